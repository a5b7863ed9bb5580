/*
 * Builds an EDIFACT DESADV interchange in memory: the interchange object carries envelope header
 * and trailer fields and exactly one message, which holds dates, references, parties, transport
 * details and packaging. The full constructor fills the fixed syntax and message codes and the
 * three dates. Callers then fill parties through the Set methods and the packaging tree through
 * AddItems or AddPackage. Packings form a flat list where entry "1" is the root, and each later
 * package points to it by ParentIdentifier while the root keeps a count per package type. AddItems
 * only takes effect before any packing exists, so call order matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

// ReSharper disable InconsistentNaming
// ReSharper disable UnusedAutoPropertyAccessor.Global
// ReSharper disable MemberCanBePrivate.Global
namespace PrineVia.Global
{
    public class EdifactDesadvInterchange_Dto
    {
        /// <summary>
        /// Leaves every member at its default, for callers that set all values themselves.
        /// </summary>
        public EdifactDesadvInterchange_Dto()
        {
            
        }
        
        /// <summary>
        /// Needs all three dates; orderReferenz may be null or empty, and then no order reference
        /// is attached. Sender id, recipient id and reverse routing address are copied as given,
        /// while routing address, application reference, priority, acknowledgement request and test
        /// indicator keep their defaults.
        /// </summary>
        public EdifactDesadvInterchange_Dto(string senderId,string recipientId,string reverseRoutingAddress,string documentNumber,string orderReferenz,DateTime messageDate,DateTime deliveryDate,DateTime despatchDate)
            : this()
        {
            this.SyntaxIdentifier = "UNOC";
            this.SyntaxVersion = 3;
            
            SenderId = senderId;
            RecipientId = recipientId;

            // Both partner fields get the same fixed value whatever sender and recipient ids are
            // passed.
            PartnerIDCodeQualifier = "14";
            ParterIDCode = "14";

            ReverseRoutingAddress = reverseRoutingAddress;

            // The reference is an eight-letter prefix followed by all decimal digits of the UTC
            // tick count; the trailer copies it so that header and trailer references stay equal.
            ControlRef = "ZALRARIA" + DateTime.UtcNow.Ticks.ToString();
            TrailerControlReference = ControlRef;
            // A count of one matches the single Message this class can hold.
            TrailerControlCount = 1;

            // Uses local time, unlike the UTC ticks used for the control reference above.
            DateOfPreparation = DateTime.Now;
            CommunicationsAgreementID = "EANCOM";
            // Message type, version and agency codes are fixed here. The message reference and its
            // trailer reference are built from the same prefix plus the document number, so they
            // match at construction, and the dates are wrapped by Date_Dto factory methods.
            Message = new EdifactDesadv_Dto
            {
                MessageName = "351",
                MessageType = "DESADV",
                Version = "D",
                ReleaseNumber = "96A",
                ControllingAgency = "UN",
                AssociationAssignedCode = "EAN005",

                MessageFunction = 9,

                MessageRef = "MREF" + documentNumber,
                DocumentNumber = documentNumber,

                MessageDate = Date_Dto.MessageDate(messageDate),
                DeliveryDate = Date_Dto.DeliveryDate(deliveryDate),
                DespatchDate = Date_Dto.DespatchDate(despatchDate),
                
                TrailerMessageReference = "MREF" + documentNumber,

            };
            // A fixed count; nothing in this class recomputes it as parties, references or
            // packages are added.
            Message.TrailerMessageSegmentsCount = 999; 

            // A null or empty order reference leaves OrderReferenz null rather than creating an
            // empty reference.
            if (!string.IsNullOrEmpty(orderReferenz))
            {
                Message.OrderReferenz = Reference_Dto.OrderReferenz(orderReferenz);
            }
        }

        public string SyntaxIdentifier { get; set; }

        public int SyntaxVersion { get; set; }

        public string SenderId { get; set; }

        public string PartnerIDCodeQualifier { get; set; }

        public string ReverseRoutingAddress { get; set; }

        public string RecipientId { get; set; }

        public string ParterIDCode { get; set; }

        public string RoutingAddress { get; set; }

        public DateTime DateOfPreparation { get; set; }

        public string ControlRef { get; set; }

        public string ApplicationReference { get; set; }

        public string ProcessingPriority { get; set; }

        public int? AckRequest { get; set; }

        public string CommunicationsAgreementID { get; set; }

        public int TestIndicator { get; set; }

        public EdifactDesadv_Dto Message { get; set; }

        public int TrailerControlCount { get; set; }

        public string TrailerControlReference { get; set; }
    }
    
    public class EdifactDesadv_Dto
    {
        public string MessageRef { get; set; }

        public string MessageType { get; set; }

        public string Version { get; set; }

        public string ReleaseNumber { get; set; }

        public string ControllingAgency { get; set; }

        public string AssociationAssignedCode { get; set; }

        public string CommonAccessRef { get; set; }

        public string MessageName { get; set; }
        
        public string DocumentNumber { get; set; }

        public int MessageFunction { get; set; }

        public Date_Dto MessageDate { get; set; }

        public Date_Dto DeliveryDate { get; set; }

        public Date_Dto DespatchDate { get; set; }

        public Date_Dto DueDate { get; set; }

        public List<Remark_Dto> Remarks { get; set; }

        public Reference_Dto OrderReferenz { get; set; }

        public Reference_Dto CarrierReference { get; set; }
        
        public Reference_Dto DeliveryNoteNumber { get; set; }

        public Reference_Dto CarrierTrackingNumber { get; set; }

        public Reference_Dto CustomerReferenceNumber { get; set; }

        public Party_Dto Buyer { get; set; }

        public Party_Dto Supplier { get; set; }

        public Party_Dto Shipper { get; set; }

        public Party_Dto Invoicee { get; set; }

        public Party_Dto DeliveryParty { get; set; }
        
        public Party_Dto ShipFromParty { get; set; }

        public Party_Dto UltimateConsignee { get; set; }

        public Party_Dto Carrier { get; set; }

        public DetailsOfTransport_Dto DetailsOfTransport { get; set; }

        /// <summary>
        /// A flat list where entry "1" is the root and later entries are children naming it in
        /// ParentIdentifier; it stays null until AddItems or AddPackage first runs.
        /// </summary>
        public List<ConsignmentPacking_Dto> ConsignmentPackings { get; set; }

        public ControlTotal_Dto ControlTotal { get; set; }

        public int TrailerMessageSegmentsCount { get; set; }
        
        public string TrailerMessageReference { get; set; }

        /// <summary>
        /// Overwrites Carrier and DetailsOfTransport on every call, using the enum member's name as
        /// the carrier identifier. The two references are only set for non-empty input, so an empty
        /// argument leaves any earlier reference in place instead of clearing it.
        /// </summary>
        public void SetCarrierInformation(Edifact_CarrierTypeEnum carrierName, string carrierTrackingNumber, string deliveryNoteNumber)
        {
            Carrier = new Party_Dto
            {
                PartyFunctionCode = "CA",
                Identification = new NameAndAddress_Dto.PartyIdentificationDetails_Dto
                {
                    Identifier = carrierName.ToString()
                },
            };

            DetailsOfTransport = new DetailsOfTransport_Dto
            {
                CodeQualifier = "20",
                TransportModeNameCode = "30",
                TransportMeansDescriptionCode = "31",
            };

            if (!string.IsNullOrEmpty(carrierTrackingNumber))
            {
                CarrierTrackingNumber = Reference_Dto.CarrierTrackingNumber(carrierTrackingNumber);
            }

            if (!string.IsNullOrEmpty(deliveryNoteNumber))
            {
                DeliveryNoteNumber = Reference_Dto.DeliveryNoteNumber(deliveryNoteNumber);
            }
        }

        /// <summary>
        /// Keeps an existing Buyer object but always replaces its function code and identification.
        /// Name, street and VAT number are only replaced for non-empty input, so earlier values
        /// survive. Zip code, city and country are assigned unconditionally and become null when
        /// omitted.
        /// </summary>
        public void SetBuyer(string identification, string name = null, string addressLine1 = null, string addressLine2 = null, string zipCode = null, string city = null, string country = null, string vatNumber = null)
        {
            if (Buyer == null)
            {
                Buyer = new Party_Dto();
            }

            Buyer.PartyFunctionCode = "BY";
            Buyer.Identification = new NameAndAddress_Dto.PartyIdentificationDetails_Dto
            {
                Identifier = identification,
                CodeListResponsibleAgencyCode = "9",
            };

            if (!string.IsNullOrEmpty(name))
            {
                Buyer.Name = new NameAndAddress_Dto.PartyName_Dto
                {
                    Part1 = name
                };
            }

            if (!string.IsNullOrEmpty(addressLine1))
            {
                // Line2 is stored only together with a non-empty Line1; a second line passed alone
                // is dropped.
                Buyer.Street = new NameAndAddress_Dto.AddressLines_Dto
                {
                    Line1 = addressLine1,
                    Line2 = addressLine2,
                };
            }

            Buyer.PostalIdentificationCode = zipCode;
            Buyer.City = city;
            Buyer.CountryNameCode = country;

            if (!string.IsNullOrEmpty(vatNumber))
            {
                Buyer.VatRegistrationNumber = new ReferenceAndDate_Dto
                {
                    CodeQualifier = "VA",
                    Identifier = vatNumber,
                };
            }
        }

        /// <summary>
        /// Same rules as SetBuyer, applied to the Invoicee party with its own function code.
        /// </summary>
        public void SetInvoicee(string identification, string name = null, string addressLine1 = null, string addressLine2 = null, string zipCode = null, string city = null, string country = null, string vatNumber = null)
        {
            if (Invoicee == null)
            {
                Invoicee = new Party_Dto();
            }

            Invoicee.PartyFunctionCode = "IV";
            Invoicee.Identification = new NameAndAddress_Dto.PartyIdentificationDetails_Dto
            {
                Identifier = identification,
                CodeListResponsibleAgencyCode = "9",
            };

            if (!string.IsNullOrEmpty(name))
            {
                Invoicee.Name = new NameAndAddress_Dto.PartyName_Dto
                {
                    Part1 = name
                };
            }

            if (!string.IsNullOrEmpty(addressLine1))
            {
                Invoicee.Street = new NameAndAddress_Dto.AddressLines_Dto
                {
                    Line1 = addressLine1,
                    Line2 = addressLine2,
                };
            }

            Invoicee.PostalIdentificationCode = zipCode;
            Invoicee.City = city;
            Invoicee.CountryNameCode = country;

            if (!string.IsNullOrEmpty(vatNumber))
            {
                Invoicee.VatRegistrationNumber = new ReferenceAndDate_Dto
                {
                    CodeQualifier = "VA",
                    Identifier = vatNumber,
                };
            }
        }

        /// <summary>
        /// Same rules as SetBuyer for the Supplier; in addition, a non-empty external customer
        /// number is appended to OtherReferences.
        /// </summary>
        public void SetSupplier(string identification, string name = null, string addressLine1 = null, string addressLine2 = null, string zipCode = null, string city = null, string country = null, string vatNumber = null, string externalCustomerNumber = null)
        {
            if (Supplier == null)
            {
                Supplier = new Party_Dto();
            }

            Supplier.PartyFunctionCode = "SU";
            Supplier.Identification = new NameAndAddress_Dto.PartyIdentificationDetails_Dto
            {
                Identifier = identification,
                CodeListResponsibleAgencyCode = "9",
            };

            if (!string.IsNullOrEmpty(name))
            {
                Supplier.Name = new NameAndAddress_Dto.PartyName_Dto
                {
                    Part1 = name
                };
            }

            if (!string.IsNullOrEmpty(addressLine1))
            {
                Supplier.Street = new NameAndAddress_Dto.AddressLines_Dto
                {
                    Line1 = addressLine1,
                    Line2 = addressLine2,
                };
            }

            Supplier.PostalIdentificationCode = zipCode;
            Supplier.City = city;
            Supplier.CountryNameCode = country;

            if (!string.IsNullOrEmpty(vatNumber))
            {
                Supplier.VatRegistrationNumber = new ReferenceAndDate_Dto
                {
                    CodeQualifier = "VA",
                    Identifier = vatNumber,
                };
            }

            if (!string.IsNullOrEmpty(externalCustomerNumber))
            {
                // Appends without checking for an existing entry, so calling SetSupplier twice
                // with the same number stores it twice.
                if (Supplier.OtherReferences == null) Supplier.OtherReferences = new List<ReferenceAndDate_Dto>();

                Supplier.OtherReferences.Add(new ReferenceAndDate_Dto
                {
                    CodeQualifier = "IT",
                    Identifier = externalCustomerNumber,
                });
            }
        }

        /// <summary>
        /// Only acts while no packing list exists, and then creates root packing "1" with the items
        /// attached directly. After AddPackage or an earlier AddItems call the list exists and the
        /// items are not added. The list is stored by reference, so later changes by the caller
        /// show through.
        /// </summary>
        public void AddItems(List<LineItem_Dto> items)
        {
            if(ConsignmentPackings == null)
            {
                ConsignmentPackings = new List<ConsignmentPacking_Dto>();

                var consignmentPacking = new ConsignmentPacking_Dto
                {
                    Identifier = "1",
                    LineItems = items,
                };
                ConsignmentPackings.Add(consignmentPacking);
            }
        }

        /// <summary>
        /// Adds one package as a new child packing under root "1" and counts it in the root's
        /// aggregate package of the same type. An existing list must contain a packing with
        /// identifier "1", which both AddItems and this method create.
        /// </summary>
        public void AddPackage(string packageNumber, Edifact_PackageTypeEnum packageTypeRaw, string shipmentNumber, string sscc, decimal? weight, string weightUnit, List<LineItem_Dto> items)
        {
            // Index 1 of the split enum name becomes the package type, so the member name needs at
            // least one underscore or packageType[1] throws IndexOutOfRangeException; any parts
            // after a second underscore are ignored.
            var packageType = packageTypeRaw.ToString().Split('_');

            ConsignmentPacking_Dto parentPacking;
            if (ConsignmentPackings == null)
            {
                ConsignmentPackings = new List<ConsignmentPacking_Dto>();

                parentPacking = new ConsignmentPacking_Dto
                {
                    Identifier = "1",
                    Packages = new List<Package_Dto>(),
                };
                ConsignmentPackings.Add(parentPacking);
            }
            else
            {
                // Find returns null when no packing has identifier "1", and the next line then
                // throws NullReferenceException.
                parentPacking = ConsignmentPackings.Find(p => p.Identifier == "1");
                if (parentPacking.Packages == null) parentPacking.Packages = new List<Package_Dto>();
            }



            // The identifier is the list count plus one, taken before this packing is appended:
            // with only the root present the first package gets "2" and the next "3". It stays
            // unique only as long as packings are never removed from the list.
            var consignmentPacking = new ConsignmentPacking_Dto
            {
                ParentIdentifier = parentPacking.Identifier,
                Identifier = (ConsignmentPackings.Count + 1).ToString(),
                LineItems = items,
                Packages = new List<Package_Dto>(),
            };

            // Aggregation of Packages
            var aggregatePackage = parentPacking.Packages.FirstOrDefault(p => p.PackageType == packageType[1]);
            // The root holds one aggregate per package type. Its quantity is kept as a string, so
            // it is parsed, incremented and written back: "2" becomes "3", and a null or
            // non-numeric value restarts from 0 and becomes "1".
            if(aggregatePackage == null)
            {
                aggregatePackage = new Package_Dto
                {
                    PackageType = packageType[1],
                    ResponsibleAgencyCode = "9",
                };
                parentPacking.Packages.Add(aggregatePackage);
            }
            var currentQuantity = int.TryParse(aggregatePackage.PackageQuantity, out var parsedQuantity) ? parsedQuantity : 0;
            aggregatePackage.PackageQuantity = (currentQuantity + 1).ToString();

            // Each individual package counts as one and carries the SSCC as its goods identity;
            // sscc is stored as given, even when null.
            var package = new Package_Dto
            {
                PackageQuantity = "1",
                PackagingRelatedInformation = "52", // In diesem Datenelement wird jeder Karton mit einer 52 gekennzeichnet
                PackageType = packageType[1], // packageType.ToString() es kommt BE_CT und es erwartet CT
                PackageIdentifications = new PackageIdentificationDetails_Dto
                {
                    MarkingInstruction = "33E",
                    GoodsIdentity = new GoodsIdentityNumber_Dto
                    {
                        ObjectIdentificationCode = "BJ",
                        ObjectIdentifier = sscc,
                    },
                },
                ResponsibleAgencyCode = "9",
            };


            // Measurements stay null when no weight is given, and weightUnit is copied without any
            // check.
            if (weight != null)
            {
                package.Measurements = new List<Measurement_Dto>
                {
                    new Measurement_Dto
                    {
                        PurposeCode = "PD",
                        MeasuredAttribute = "AAB",
                        UnitCode = weightUnit,
                        Value = weight.Value,
                    }
                };
            }

            consignmentPacking.Packages.Add(package);

            // Appended last, after its identifier was computed from a count that did not include
            // it.
            ConsignmentPackings.Add(consignmentPacking);
        }

        public void SetUltimateConsigneeContactInfo(string phone, string fax = null, string email = null)
        {
        }

        /// <summary>
        /// Same rules as SetBuyer for the ultimate consignee, without a VAT number.
        /// </summary>
        public void SetUltimateConsignee(string identification, string name = null, string addressLine1 = null, string addressLine2 = null, string zipCode = null, string city = null, string country = null)
        {
            if (UltimateConsignee == null)
            {
                UltimateConsignee = new Party_Dto();
            }

            UltimateConsignee.PartyFunctionCode = "UC";
            UltimateConsignee.Identification = new NameAndAddress_Dto.PartyIdentificationDetails_Dto
            {
                Identifier = identification,
                CodeListResponsibleAgencyCode = "9",
            };

            if (!string.IsNullOrEmpty(name))
            {
                UltimateConsignee.Name = new NameAndAddress_Dto.PartyName_Dto
                {
                    Part1 = name
                };
            }

            if (!string.IsNullOrEmpty(addressLine1))
            {
                UltimateConsignee.Street = new NameAndAddress_Dto.AddressLines_Dto
                {
                    Line1 = addressLine1,
                    Line2 = addressLine2,
                };
            }

            UltimateConsignee.PostalIdentificationCode = zipCode;
            UltimateConsignee.City = city;
            UltimateConsignee.CountryNameCode = country;
        }

        /// <summary>
        /// Same rules as SetBuyer for the delivery party, without a VAT number.
        /// </summary>
        public void SetDeliveryParty(string identification, string name = null, string addressLine1 = null, string addressLine2 = null, string zipCode = null, string city = null, string country = null)
        {
            if (DeliveryParty == null)
            {
                DeliveryParty = new Party_Dto();
            }

            DeliveryParty.PartyFunctionCode = "DP";
            DeliveryParty.Identification = new NameAndAddress_Dto.PartyIdentificationDetails_Dto
            {
                Identifier = identification,
                CodeListResponsibleAgencyCode = "9",
            };

            if (!string.IsNullOrEmpty(name))
            {
                DeliveryParty.Name = new NameAndAddress_Dto.PartyName_Dto
                {
                    Part1 = name
                };
            }

            if (!string.IsNullOrEmpty(addressLine1))
            {
                DeliveryParty.Street = new NameAndAddress_Dto.AddressLines_Dto
                {
                    Line1 = addressLine1,
                    Line2 = addressLine2,
                };
            }

            DeliveryParty.PostalIdentificationCode = zipCode;
            DeliveryParty.City = city;
            DeliveryParty.CountryNameCode = country;
        }

        /// <summary>
        /// Same rules as SetBuyer for the ship-from party, without a VAT number.
        /// </summary>
        public void SetShipFromParty(string identification, string name = null, string addressLine1 = null, string addressLine2 = null, string zipCode = null, string city = null, string country = null)
        {
            if (ShipFromParty == null)
            {
                ShipFromParty = new Party_Dto();
            }

            ShipFromParty.PartyFunctionCode = "SF";
            ShipFromParty.Identification = new NameAndAddress_Dto.PartyIdentificationDetails_Dto
            {
                Identifier = identification,
                CodeListResponsibleAgencyCode = "9",
            };

            if (!string.IsNullOrEmpty(name))
            {
                ShipFromParty.Name = new NameAndAddress_Dto.PartyName_Dto
                {
                    Part1 = name
                };
            }

            if (!string.IsNullOrEmpty(addressLine1))
            {
                ShipFromParty.Street = new NameAndAddress_Dto.AddressLines_Dto
                {
                    Line1 = addressLine1,
                    Line2 = addressLine2,
                };
            }

            ShipFromParty.PostalIdentificationCode = zipCode;
            ShipFromParty.City = city;
            ShipFromParty.CountryNameCode = country;
        }
    }
}
