/*
 * Models one ORDRSP message and provides setters that fill it with fixed code values. Currency is
 * stored as three strings, which the two currency setters overwrite together. The four party
 * setters share one pattern: create the party on first use, replace its identification, copy name,
 * street and VAT only when non-empty, and always overwrite postal code, city and country. AddItem
 * collects lines lazily, and segment counts and totals are not computed here.
 */
namespace PrineVia.Global
{
    /// <summary>
    /// Elements of an EDIFACT ORDER RESPONSE message
    /// </summary>
    public class EdifactOrdersp_Dto
    {
        /// <summary>
        /// The interchange constructor gives MessageRef and TrailerMessageReference the same value,
        /// so the header and trailer references match.
        /// </summary>
        public string MessageRef { get; set; }
        public string MessageType { get; set; }
        public string Version { get; set; }
        public string ReleaseNumber { get; set; }
        public string ControllingAgency { get; set; }
        public string AssociationAssignedCode { get; set; }
        public string CommonAccessRef { get; set; }

        // BGM+231+1000'
        public string MessageName { get; set; }
        public string DocumentNumber { get; set; }
        public int MessageFunction { get; set; }

        public Date_Dto MessageDate { get; set; } // 137
        /// <summary>
        /// Remarks has no setter method here and stays null until assigned.
        /// </summary>
        public List<Remark_Dto> Remarks { get; set; }

        /// <summary>
        /// Filled by the interchange constructor from the order reference argument when that
        /// argument is non-empty.
        /// </summary>
        public Reference_Dto OrderReferenz { get; set; }
        /// <summary>
        /// Set by the interchange constructor from the document number.
        /// </summary>
        public Reference_Dto DeliveryNoteNumber { get; set; }
        /// <summary>
        /// No method here fills CustomerReferenceNumber.
        /// </summary>
        public Reference_Dto CustomerReferenceNumber { get; set; }

        /// <summary>
        /// Each party stays null until its Set method first runs.
        /// </summary>
        public Party_Dto Buyer { get; set; }
        public Party_Dto Supplier { get; set; }
        public Party_Dto DeliveryParty { get; set; }
        public Party_Dto UltimateConsignee { get; set; }

        public string CurrencyQualifier { get; set; } // 2
        public string ISOCurrency { get; set; } // ISO 4217 Currency code
        public string CurrencyType { get; set; }

        // LIN+1++200103130312:SRV'
        public List<LineItem_Dto> Lines { get; set; }

        /// <summary>
        /// No method here fills ControlTotal, so it stays null unless a caller assigns it.
        /// </summary>
        public ControlTotal_Dto ControlTotal { get; set; }

        /// <summary>
        /// The interchange constructor sets this to a fixed value, and nothing here computes it.
        /// </summary>
        public Int32 TrailerMessageSegmentsCount { get; set; }
        public string TrailerMessageReference { get; set; }

        /// <summary>
        /// Sets qualifier 2 with type 8. SetOrderCurrency differs only in using type 9, and
        /// whichever of the two runs last decides all three fields, since the message holds one
        /// currency.
        /// </summary>
        public void SetCurrency(string isoCurrency)
        {
            this.CurrencyQualifier = "2";
            this.CurrencyType = "8";
            this.ISOCurrency = isoCurrency;
        }

        public void SetOrderCurrency(string isoCurrency)
        {
            this.CurrencyQualifier = "2";
            this.CurrencyType = "9";
            this.ISOCurrency = isoCurrency;
        }

        /// <summary>
        /// Creates Buyer on first use and updates it in place, with function code BY. Name, street
        /// and VAT number are replaced only when non-empty, so values from an earlier call survive.
        /// Postal code, city and country are always overwritten, even with null.
        /// </summary>
        public void SetBuyer(string identification, string name = null, string addressLine1 = null, string addressLine2 = null,
            string zipCode = null, string city = null, string country = null, string vatNumber = null)
        {
            if (this.Buyer == null)
                this.Buyer = new Party_Dto();
            this.Buyer.PartyFunctionCode = "BY";
            this.Buyer.Identification = new NameAndAddress_Dto.PartyIdentificationDetails_Dto()
            {
                Identifier = identification,
                CodeListResponsibleAgencyCode = "9"
            };

            if (!string.IsNullOrEmpty(name))
                this.Buyer.Name = new NameAndAddress_Dto.PartyName_Dto()
                {
                    Part1 = name
                };

            // addressLine2 is stored only together with a non-empty addressLine1.
            if (!string.IsNullOrEmpty(addressLine1))
                this.Buyer.Street = new NameAndAddress_Dto.AddressLines_Dto()
                {
                    Line1 = addressLine1,
                    Line2 = addressLine2
                };

            this.Buyer.PostalIdentificationCode = zipCode;
            this.Buyer.City = city;
            this.Buyer.CountryNameCode = country;

            if (!string.IsNullOrEmpty(vatNumber))
                this.Buyer.VatRegistrationNumber = new ReferenceAndDate_Dto()
                {
                    CodeQualifier = "VA", // VAT registration number
                    Identifier = vatNumber
                };
        }

        /// <summary>
        /// Follows the same pattern as SetBuyer with code SU, plus an IT reference appended on each
        /// call with a non-empty externalCustomerNumber, so repeated calls accumulate duplicate
        /// references.
        /// </summary>
        public void SetSupplier(string identification, string name = null, string addressLine1 = null, string addressLine2 = null,
            string zipCode = null, string city = null, string country = null, string vatNumber = null, string externalCustomerNumber = null)
        {
            if (this.Supplier == null)
                this.Supplier = new Party_Dto();
            this.Supplier.PartyFunctionCode = "SU";
            this.Supplier.Identification = new NameAndAddress_Dto.PartyIdentificationDetails_Dto()
            {
                Identifier = identification,
                CodeListResponsibleAgencyCode = "9"
            };

            if (!string.IsNullOrEmpty(name))
                this.Supplier.Name = new NameAndAddress_Dto.PartyName_Dto()
                {
                    Part1 = name
                };

            if (!string.IsNullOrEmpty(addressLine1))
                this.Supplier.Street = new NameAndAddress_Dto.AddressLines_Dto()
                {
                    Line1 = addressLine1,
                    Line2 = addressLine2
                };

            this.Supplier.PostalIdentificationCode = zipCode;
            this.Supplier.City = city;
            this.Supplier.CountryNameCode = country;

            if (!string.IsNullOrEmpty(vatNumber))
                this.Supplier.VatRegistrationNumber = new ReferenceAndDate_Dto()
                {
                    CodeQualifier = "VA", // VAT registration number
                    Identifier = vatNumber
                };

            if (!string.IsNullOrEmpty(externalCustomerNumber))
            {
                // OtherReferences is created only when the first reference is added, so a supplier
                // without one keeps a null list.
                if (this.Supplier.OtherReferences == null)
                    this.Supplier.OtherReferences = new List<ReferenceAndDate_Dto>();

                this.Supplier.OtherReferences.Add(new ReferenceAndDate_Dto()
                {
                    CodeQualifier = "IT", // Internal customer account number, identifies a party in a customer database
                    Identifier = externalCustomerNumber
                });
            }
        }

        /// <summary>
        /// Sets the delivery party with code DP; it takes no VAT number and otherwise works as
        /// SetBuyer does.
        /// </summary>
        public void SetDeliveryParty(string identification, string name = null, string addressLine1 = null, string addressLine2 = null,
            string zipCode = null, string city = null, string country = null)
        {
            if (this.DeliveryParty == null)
                this.DeliveryParty = new Party_Dto();
            this.DeliveryParty.PartyFunctionCode = "DP";
            this.DeliveryParty.Identification = new NameAndAddress_Dto.PartyIdentificationDetails_Dto()
            {
                Identifier = identification,
                CodeListResponsibleAgencyCode = "9"
            };

            if (!string.IsNullOrEmpty(name))
                this.DeliveryParty.Name = new NameAndAddress_Dto.PartyName_Dto()
                {
                    Part1 = name
                };

            if (!string.IsNullOrEmpty(addressLine1))
                this.DeliveryParty.Street = new NameAndAddress_Dto.AddressLines_Dto()
                {
                    Line1 = addressLine1,
                    Line2 = addressLine2
                };

            this.DeliveryParty.PostalIdentificationCode = zipCode;
            this.DeliveryParty.City = city;
            this.DeliveryParty.CountryNameCode = country;
        }

        /// <summary>
        /// Sets the ultimate consignee with code UC; it follows the same pattern and, like
        /// SetDeliveryParty, takes no VAT number.
        /// </summary>
        public void SetUltimateConsignee(string identification, string name = null, string addressLine1 = null, string addressLine2 = null,
            string zipCode = null, string city = null, string country = null)
        {
            if (this.UltimateConsignee == null)
                this.UltimateConsignee = new Party_Dto();
            this.UltimateConsignee.PartyFunctionCode = "UC";
            this.UltimateConsignee.Identification = new NameAndAddress_Dto.PartyIdentificationDetails_Dto()
            {
                Identifier = identification,
                CodeListResponsibleAgencyCode = "9"
            };

            if (!string.IsNullOrEmpty(name))
                this.UltimateConsignee.Name = new NameAndAddress_Dto.PartyName_Dto()
                {
                    Part1 = name
                };

            if (!string.IsNullOrEmpty(addressLine1))
                this.UltimateConsignee.Street = new NameAndAddress_Dto.AddressLines_Dto()
                {
                    Line1 = addressLine1,
                    Line2 = addressLine2
                };

            // These three fields are assigned even when null, which clears any values from an
            // earlier call.
            this.UltimateConsignee.PostalIdentificationCode = zipCode;
            this.UltimateConsignee.City = city;
            this.UltimateConsignee.CountryNameCode = country;
        }

        /// <summary>
        /// Creates Lines on first use and appends without checks, keeping call order; a null item
        /// is stored as it is.
        /// </summary>
        public void AddItem(LineItem_Dto item)
        {
            if (this.Lines == null)
                this.Lines = new List<LineItem_Dto>();

            this.Lines.Add(item);
        }
    }
}
