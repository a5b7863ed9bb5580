/*
 * Holds one catalogue message: header references, message date, remarks, buyer and supplier
 * parties, currency, catalogue line items, control totals and trailer data. The helper methods
 * fill parts of this structure with fixed qualifier codes, so callers pass only their own values:
 * SetCurrency for the currency group, SetBuyer and SetSupplier for the two parties, and AddItem
 * for each line. The party setters and AddItem create their targets on first use and update them
 * afterwards, so they can be called in any order and more than once.
 */
using System;
using System.Collections.Generic;

namespace PrineVia.Global
{
    public class EdifactPricat_Dto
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
        public List<Remark_Dto> Remarks { get; set; }
        public Party_Dto Buyer { get; set; }
        public Party_Dto Supplier { get; set; }
        public string CurrencyQualifier { get; set; }
        public string ISOCurrency { get; set; }
        public string CurrencyType { get; set; }
        public List<LineItem_Dto> CatalogDetails { get; set; }

        /// <summary>
        /// ControlTotal and the trailer fields are set by no method here and are left to the
        /// caller.
        /// </summary>
        public ControlTotal_Dto ControlTotal { get; set; }
        public int TrailerMessageSegmentsCount { get; set; }
        public string TrailerMessageReference { get; set; }

        /// <summary>
        /// Sets the currency code together with the fixed qualifier "2" and type "8"; the three are
        /// always written as a group and replace any earlier values.
        /// </summary>
        public void SetCurrency(string isoCurrency)
        {
            this.CurrencyQualifier = "2";
            this.CurrencyType = "8";
            this.ISOCurrency = isoCurrency;
        }

        /// <summary>
        /// Reuses an existing Buyer and overwrites it field by field. The party code "BY" and the
        /// identification are always replaced, and zip code, city and country are always assigned,
        /// so passing null for them clears earlier values; name, street and VAT number are replaced
        /// only when a non-empty value is given, so a second call without them keeps the earlier
        /// ones.
        /// </summary>
        public void SetBuyer(string identification, string name = null, string addressLine1 = null, string addressLine2 = null, string zipCode = null, string city = null, string country = null, string vatNumber = null)
        {
            if (this.Buyer == null)
            {
                this.Buyer = new Party_Dto();
            }
            this.Buyer.PartyFunctionCode = "BY";
            this.Buyer.Identification = new NameAndAddress_Dto.PartyIdentificationDetails_Dto()
            {
                Identifier = identification,
                CodeListResponsibleAgencyCode = "9"
            };
            if (!string.IsNullOrEmpty(name))
            {
                this.Buyer.Name = new NameAndAddress_Dto.PartyName_Dto()
                {
                    Part1 = name
                };
            }
            // addressLine2 is stored only together with a non-empty addressLine1; given alone it
            // is dropped.
            if (!string.IsNullOrEmpty(addressLine1))
            {
                this.Buyer.Street = new NameAndAddress_Dto.AddressLines_Dto()
                {
                    Line1 = addressLine1,
                    Line2 = addressLine2
                };

            }
            this.Buyer.PostalIdentificationCode = zipCode;
            this.Buyer.City = city;
            this.Buyer.CountryNameCode = country;
            if (!string.IsNullOrEmpty(vatNumber))
            {
                // The VAT number is wrapped as a reference with qualifier "VA".
                this.Buyer.VatRegistrationNumber = new ReferenceAndDate_Dto()
                {
                    CodeQualifier = "VA",
                    Identifier = vatNumber
                };
            }
        }
        /// <summary>
        /// Works like SetBuyer with party code "SU", and can also record an external customer
        /// number as an extra reference with qualifier "IT".
        /// </summary>
        public void SetSupplier(string identification, string name = null, string addressLine1 = null, string addressLine2 = null, string zipCode = null, string city = null, string country = null, string vatNumber = null, string externalCustomerNumber = null)
        {
            if (this.Supplier == null)
            {
                this.Supplier = new Party_Dto();
            }
            this.Supplier.PartyFunctionCode = "SU";
            this.Supplier.Identification = new NameAndAddress_Dto.PartyIdentificationDetails_Dto()
            {
                Identifier = identification,
                CodeListResponsibleAgencyCode = "9"
            };
            if (!string.IsNullOrEmpty(name))
            {
                this.Supplier.Name = new NameAndAddress_Dto.PartyName_Dto()
                {
                    Part1 = name
                };
            }
            if (!string.IsNullOrEmpty(addressLine1))
            {
                this.Supplier.Street = new NameAndAddress_Dto.AddressLines_Dto()
                {
                    Line1 = addressLine1,
                    Line2 = addressLine2
                };

            }
            this.Supplier.PostalIdentificationCode = zipCode;
            this.Supplier.City = city;
            this.Supplier.CountryNameCode = country;
            if (!string.IsNullOrEmpty(vatNumber))
            {
                this.Supplier.VatRegistrationNumber = new ReferenceAndDate_Dto()
                {
                    CodeQualifier = "VA",
                    Identifier = vatNumber
                };
            }
            // Each call with a number appends a new reference instead of replacing one, so calling
            // twice with the same number stores it twice.
            if (!string.IsNullOrEmpty(externalCustomerNumber))
            {
                if (this.Supplier.OtherReferences == null)
                {
                    this.Supplier.OtherReferences = new List<ReferenceAndDate_Dto>();
                }
                this.Supplier.OtherReferences.Add(new ReferenceAndDate_Dto()
                {
                    CodeQualifier = "IT",
                    Identifier = externalCustomerNumber
                });
            }
        }

        /// <summary>
        /// Creates the list on first use and appends in call order; no check is made for null or
        /// repeated items.
        /// </summary>
        public void AddItem(LineItem_Dto item)
        {

            if (this.CatalogDetails == null)
            {
                this.CatalogDetails = new List<LineItem_Dto>();
            }
            this.CatalogDetails.Add(item);
        }
    }
}
