/*
 * Models one INVOIC message as nested DTOs and offers builder methods that fill its sections with
 * fixed code values. The party setters reuse an existing Party_Dto and overwrite its fields.
 * AddItem grows the line list lazily. SummarizeTax keeps one tax entry per rate and adds amounts
 * into it across calls. Nothing here counts segments or checks totals against the lines, so the
 * caller decides what to set and in which order.
 */
namespace PrineVia.Global
{
    /// <summary>
    /// EDIFACT INVOIC message
    /// </summary>
    public class EdifactInvoic_Dto
    {
        // UNH+UNIFI00001+INVOIC:D:96A:UN:EAN008'
        public string MessageRef { get; set; }
        public string MessageType { get; set; }
        public string Version { get; set; }
        public string ReleaseNumber { get; set; }
        public string ControllingAgency { get; set; }
        public string AssociationAssignedCode { get; set; }
        public string CommonAccessRef { get; set; }

        // BGM+380+LSUIF00010' Messagen Informationen
        public string MessageName { get; set; }
        public string DocumentNumber { get; set; }
        public int MessageFunction { get; set; }

        public Date_Dto MessageDate { get; set; } // 137
        public Date_Dto DeliveryDate { get; set; } // 35
        public Date_Dto DocDueDate { get; set; } // 13
        public Date_Dto NetDueDate { get; set; } // 206

        public List<Remark_Dto> Remarks { get; set; }

        public Reference_Dto OrderNumber { get; set; } // ON
        public Reference_Dto BuyersOrderNumber { get; set; } // ON
        public Reference_Dto DeliveryNoteNumber { get; set; } // AAK
        public Reference_Dto CustomerReferenceNumber { get; set; } // CR
        public Reference_Dto InvoiceNumber { get; set; } // IV

        public Party_Dto Supplier { get; set; } // SU
        public Party_Dto Invoicee { get; set; } // IV
        public Party_Dto DeliveryParty { get; set; } // DP

        public CUX_Dto Currency { get; set; }

        public PAI_Dto PaymentInstructions { get; set; }
        public PAT_Dto PaymentTerms { get; set; }
        public PCD_Dto PercentageDetails { get; set; }

        /// <summary>
        /// Filled through AddItem, which creates the list on first use; until then Lines is null,
        /// not empty.
        /// </summary>
        public List<LineItem_Dto> Lines { get; set; }

        public char? UNS { get; set; } // UNS set only once per document

        public Summary_Dto Summary { get; set; }

        public ControlTotal_Dto ControlTotal { get; set; }

        /// <summary>
        /// The invoice interchange constructor sets this to a fixed value, and nothing in this
        /// class computes it.
        /// </summary>
        public Int32 TrailerMessageSegmentsCount { get; set; }
        public string TrailerMessageReference { get; set; }

        /// <summary>
        /// Replaces any earlier Currency with a new CUX_Dto, so only the currency from the last
        /// call is kept; the usage and type codes are fixed.
        /// </summary>
        public void SetCurrency(string isoCurrency)
        {
            this.Currency = new CUX_Dto()
            {
                CurrencyUsage = "2",
                CurrencyIdentificationIso = isoCurrency,
                CurrencyType = "4",
            };
        }

        /// <summary>
        /// Always replaces PaymentTerms, with PeriodCount set to dueDays. A null, zero or negative
        /// discount leaves PercentageDetails untouched, so a discount set by an earlier call stays
        /// in place.
        /// </summary>
        public void SetPaymentTerms(int dueDays, decimal? discountPercent)
        {
            this.PaymentTerms = new PAT_Dto()
            {
                PaymentTermsType = "1",
                TimeReference = "5",
                PeriodType = "D",
                PeriodCount = dueDays
            };

            if (discountPercent != null && discountPercent.Value > 0)
            {
                this.PercentageDetails = new PCD_Dto()
                {
                    PercentageType = "7",
                    PercentageBasisIdentification = "13",
                    Percentage = discountPercent.Value,
                };
            }
        }

        /// <summary>
        /// Creates Supplier on first use and otherwise updates the existing one in place.
        /// Identification is always replaced. Name, street and VAT number are replaced only when
        /// non-empty, so an earlier value survives a call that omits them, while postal code, city
        /// and country are always overwritten, even with null. Each call with an external customer
        /// number appends another IT reference, so repeated calls add duplicates.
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

            // Line2 is copied only alongside a non-empty Line1, so an addressLine2 passed on its
            // own is dropped.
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
        /// Follows the same pattern as SetSupplier, with function code IV and no external customer
        /// number. Identification is always replaced; name, street and VAT only when non-empty;
        /// postal code, city and country are always overwritten.
        /// </summary>
        public void SetInvoicee(string identification, string name = null, string addressLine1 = null, string addressLine2 = null,
            string zipCode = null, string city = null, string country = null, string vatNumber = null)
        {
            if (this.Invoicee == null)
                this.Invoicee = new Party_Dto();
            this.Invoicee.PartyFunctionCode = "IV";
            this.Invoicee.Identification = new NameAndAddress_Dto.PartyIdentificationDetails_Dto()
            {
                Identifier = identification,
                CodeListResponsibleAgencyCode = "9"
            };

            if (!string.IsNullOrEmpty(name))
                this.Invoicee.Name = new NameAndAddress_Dto.PartyName_Dto()
                {
                    Part1 = name
                };

            if (!string.IsNullOrEmpty(addressLine1))
                this.Invoicee.Street = new NameAndAddress_Dto.AddressLines_Dto()
                {
                    Line1 = addressLine1,
                    Line2 = addressLine2
                };

            this.Invoicee.PostalIdentificationCode = zipCode;
            this.Invoicee.City = city;
            this.Invoicee.CountryNameCode = country;

            if (!string.IsNullOrEmpty(vatNumber))
                this.Invoicee.VatRegistrationNumber = new ReferenceAndDate_Dto()
                {
                    CodeQualifier = "VA", // VAT registration number
                    Identifier = vatNumber
                };
        }

        /// <summary>
        /// Follows the same pattern for the delivery party, with code DP and no VAT number or other
        /// references. A null identification still yields an Identification object, with a null
        /// Identifier.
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
        /// Creates the list on first use and appends without checking for duplicates or null items,
        /// so lines keep the order in which they were added.
        /// </summary>
        public void AddItem(LineItem_Dto item)
        {
            if (this.Lines == null)
                this.Lines = new List<LineItem_Dto>();

            this.Lines.Add(item);
        }

        /// <summary>
        /// Accumulates VAT per rate: the first call for a rate creates a TaxDetails_Dto with zero
        /// amounts, and later calls add to it. E.g. (19, 3.80, 20) followed by (19, 1.90, 10)
        /// leaves one entry with TaxAmount 5.70 and TaxableAmount 30, while a call with rate 7 adds
        /// a second entry.
        /// </summary>
        public void SummarizeTax(decimal taxPercent, decimal taxAmount, decimal taxableAmount = 0, decimal totalLineItemsAmount = 0)
        {
            if (this.Summary == null)
                this.Summary = new Summary_Dto();

            if (this.Summary.Taxes == null)
                this.Summary.Taxes = new List<TaxDetails_Dto>();

            // Rates are compared with decimal equality, which ignores scale, so 19 and 19.00 share
            // one entry.
            TaxDetails_Dto tax = this.Summary.Taxes.Where(t => t.Rate == taxPercent).FirstOrDefault();
            if (tax == null)
            {
                tax = new TaxDetails_Dto()
                {
                    Code = "7",
                    Rate = taxPercent,
                    TaxType = "VAT",
                    TaxAmount = new MOA_Dto()
                    {
                        Amount = 0,
                        Code = "124"
                    },
                    TaxableAmount = new MOA_Dto()
                    {
                        Amount = 0,
                        Code = "125"
                    },
                };
                Summary.Taxes.Add(tax);
            }

            tax.TaxAmount.Amount = tax.TaxAmount.Amount + taxAmount;
            // The default taxableAmount of 0 leaves the running taxable sum unchanged.
            tax.TaxableAmount.Amount = tax.TaxableAmount.Amount + taxableAmount;

            // The line-items total is created lazily and only for a non-zero amount, so an entry
            // whose calls all passed 0 keeps TotalLineItemsAmount null. Negative amounts are added
            // like any other.
            if (totalLineItemsAmount != 0)
            {
                if (tax.TotalLineItemsAmount == null)
                    tax.TotalLineItemsAmount = new MOA_Dto()
                    {
                        Amount = 0,
                        Code = "79"
                    };

                tax.TotalLineItemsAmount.Amount = tax.TotalLineItemsAmount.Amount + totalLineItemsAmount;
            }
        }
    }
}
