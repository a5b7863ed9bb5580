/*
 * Shapes business partner data for Newtonsoft.Json, turning flat single values into the nested
 * lists and objects of the JSON. Each capitalised setter with a private getter stores its value
 * and also pushes it into a list, or into the first bank account or address, creating that entry
 * on first use; private getters keep these flat properties out of the default serialized output,
 * so only the lists they feed appear. ShouldSerialize methods drop empty lists, DefaultValue with
 * Ignore drops null or empty strings, and "Y" text flags become booleans. Setting a value to null
 * or empty never removes what an earlier set added.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System.ComponentModel;
using System;

namespace PrineVia.Core
{

    /// <summary>
    /// One address entry; BlpBusinessPartner fills only the first one through its address setters.
    /// </summary>
    public class BlpAddresses
    {
        /// <summary>
        /// Has no ShouldSerialize method, so it is always written, as an empty array when no lines
        /// were added.
        /// </summary>
        public List<string> addressLines { get; set; } = new List<string>();
        /// <summary>
        /// Null and "" both match the declared default, so either drops city from the JSON; the
        /// same holds for every string below marked this way.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string city { get; set; }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string country { get; set; }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string name { get; set; }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string postBox { get; set; }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string postalCode { get; set; }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string street { get; set; }
    }

    /// <summary>
    /// A contact person built the same way as the partner: single values set through capitalised
    /// setters collect into lists, and text flags become booleans.
    /// </summary>
    public class BlpExternalContactPerson
    {
        public string id { get; set; }
        private string emailAddress;
        /// <summary>
        /// Also adds the address to emailAddresses unless it is null, empty or already present;
        /// List.Contains compares case-sensitively, so "a@x" and "A@x" are both kept. Setting it
        /// twice with different values leaves both in the list.
        /// </summary>
        public string EmailAddress
        {
            private get => emailAddress; set
            {
                emailAddress = value;
                if (!string.IsNullOrEmpty(value) && !emailAddresses.Contains(value))
                {
                    emailAddresses.Add(value);
                }
            }
        }
        public List<string> emailAddresses { get; set; } = new List<string>();
        /// <summary>
        /// Newtonsoft calls this by name to skip emailAddresses when empty; the list must not be
        /// null, as Count is read here and Contains in the setter.
        /// </summary>
        public bool ShouldSerializeemailAddresses()
        {
            return emailAddresses.Count > 0;
        }
        public List<string> faxNumbers { get; set; } = new List<string>();
        public bool ShouldSerializefaxNumbers()
        {
            return faxNumbers.Count > 0;
        }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string givenName { get; set; }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string jobTitle { get; set; }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string language { get; set; }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string middleName { get; set; }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string name { get; set; }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string surname { get; set; }
        private string telephoneNumber;
        /// <summary>
        /// Same collecting rule as EmailAddress, feeding telephoneNumbers.
        /// </summary>
        public string TelephoneNumber
        {
            private get => telephoneNumber; set
            {
                telephoneNumber = value;
                if (!string.IsNullOrEmpty(value) && !telephoneNumbers.Contains(value))
                {
                    telephoneNumbers.Add(value);
                }
            }
        }
        public List<string> telephoneNumbers { get; set; } = new List<string>();
        public bool ShouldSerializetelephoneNumbers()
        {
            return telephoneNumbers.Count > 0;
        }
        public string businessPartnerID { get; set; }
        /// <summary>
        /// The private getter keeps the text out of the JSON; deleted below is true only for
        /// exactly "Y", so "y", "N" or null give false.
        /// </summary>
        public string DeletedText { private get; set; }
        public bool deleted => DeletedText == "Y";
        public string IsDefaultText { private get; set; }
        public bool isDefault => IsDefaultText == "Y";
    }

    /// <summary>
    /// The partner record; bank and address setters all write into element 0 of their list, so
    /// through the setters at most one bank account and one address can exist.
    /// </summary>
    public class BlpBusinessPartner
    {
        public string id { get; set; }
        /// <summary>
        /// Dropped from the JSON when 0.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue(0)]
        public int idInt { get; set; }
        /// <summary>
        /// Mirrors id under a second JSON name and has no setter of its own.
        /// </summary>
        public string originalid => id;
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string name { get; set; }
        private string alternateName;
        /// <summary>
        /// Feeds alternateNames with the same rule as the other list setters: skip null or empty,
        /// skip exact duplicates.
        /// </summary>
        public string AlternateName
        {
            private get => alternateName; set
            {
                alternateName = value;
                if (!string.IsNullOrEmpty(value) && !alternateNames.Contains(value))
                {
                    alternateNames.Add(value);
                }
            }
        }
        public List<string> alternateNames { get; set; } = new List<string>();
        public bool ShouldSerializealternateNames()
        {
            return alternateNames.Count > 0;
        }
        private string telephoneNumber;
        public string TelephoneNumber
        {
            private get => telephoneNumber; set
            {
                telephoneNumber = value;
                if (!string.IsNullOrEmpty(value) && !telephoneNumbers.Contains(value))
                {
                    telephoneNumbers.Add(value);
                }
            }
        }
        public List<string> telephoneNumbers { get; set; } = new List<string>();
        public bool ShouldSerializetelephoneNumbers()
        {
            return telephoneNumbers.Count > 0;
        }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string website { get; set; }
        private string emailAddress;
        public string EmailAddress
        {
            private get => emailAddress; set
            {
                emailAddress = value;
                if (!string.IsNullOrEmpty(value) && !emailAddresses.Contains(value))
                {
                    emailAddresses.Add(value);
                }
            }
        }
        public List<string> emailAddresses { get; set; } = new List<string>();
        public bool ShouldSerializeemailAddresses()
        {
            return emailAddresses.Count > 0;
        }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string language { get; set; }
        /// <summary>
        /// Serialized under the JSON name "type", always written, and "SUPPLIER" unless set
        /// otherwise.
        /// </summary>
        [JsonProperty("type")]
        public string bussinessPartnerType { get; set; } = "SUPPLIER";
        public string DeletedText { private get; set; }
        public bool deleted => DeletedText == "Y";
        /// <summary>
        /// Same as deleted: disabled is true only when the text is exactly "Y".
        /// </summary>
        public string DisabledText { private get; set; }
        public bool disabled => DisabledText == "Y";
        private string accountId;
        /// <summary>
        /// Null, empty and "0" are stored in the backing field but create or change no bank
        /// account, which fits BlpBankAccount leaving out "0". Any other value creates the first
        /// account or overwrites its accountId.
        /// </summary>
        public string AccountId
        {
            private get => accountId; set
            {
                accountId = value;
                if (!string.IsNullOrEmpty(value) && accountId != "0")
                {
                    if (bankAccounts.Count == 0)
                    {
                        bankAccounts.Add(new BlpBankAccount { accountId = value });
                    }
                    else
                    {
                        bankAccounts[0].accountId = value;
                    }
                }
            }
        }
        private string bankName;
        /// <summary>
        /// Like the other bank setters, creates bankAccounts[0] holding only this field if the list
        /// is empty, else overwrites that field on element 0. Example: BankName "A" then Bic "B"
        /// yields one account with name "A" and BIC "B", whatever the order.
        /// </summary>
        public string BankName
        {
            private get => bankName; set
            {
                bankName = value;
                if (!string.IsNullOrEmpty(value))
                {
                    if (bankAccounts.Count == 0)
                    {
                        bankAccounts.Add(new BlpBankAccount { name = value });
                    }
                    else
                    {
                        bankAccounts[0].name = value;
                    }
                }
            }
        }
        private string bic;
        public string Bic
        {
            private get => bic; set
            {
                bic = value;
                if (!string.IsNullOrEmpty(value))
                {
                    if (bankAccounts.Count == 0)
                    {
                        bankAccounts.Add(new BlpBankAccount { BIC = value });
                    }
                    else
                    {
                        bankAccounts[0].BIC = value;
                    }
                }
            }
        }
        private string iban;
        /// <summary>
        /// An empty or null IBAN leaves an earlier IBAN in bankAccounts[0] while the backing field
        /// is cleared.
        /// </summary>
        public string Iban
        {
            private get => iban; set
            {
                iban = value;
                if (!string.IsNullOrEmpty(value))
                {
                    if (bankAccounts.Count == 0)
                    {
                        bankAccounts.Add(new BlpBankAccount { IBAN = value });
                    }
                    else
                    {
                        bankAccounts[0].IBAN = value;
                    }
                }
            }
        }
        private string swift;
        public string Swift
        {
            private get => swift; set
            {
                swift = value;
                if (!string.IsNullOrEmpty(value))
                {
                    if (bankAccounts.Count == 0)
                    {
                        bankAccounts.Add(new BlpBankAccount { SWIFT = value });
                    }
                    else
                    {
                        bankAccounts[0].SWIFT = value;
                    }
                }
            }
        }
        private string accountNumber;
        public string AccountNumber
        {
            private get => accountNumber; set
            {
                accountNumber = value;
                if (!string.IsNullOrEmpty(value))
                {
                    if (bankAccounts.Count == 0)
                    {
                        bankAccounts.Add(new BlpBankAccount { accountNumber = value });
                    }
                    else
                    {
                        bankAccounts[0].accountNumber = value;
                    }
                }
            }
        }
        /// <summary>
        /// A public field rather than a property; Newtonsoft writes public fields too, and the
        /// method below still controls it, so an empty list is omitted.
        /// </summary>
        public List<BlpBankAccount> bankAccounts = new List<BlpBankAccount>();
        public bool ShouldSerializebankAccounts()
        {
            return bankAccounts.Count > 0;
        }
        private string addressName;
        /// <summary>
        /// Address setters follow the same first-entry rule on addresses as the bank setters on
        /// bankAccounts, so name, city, street and the rest merge into one BlpAddresses.
        /// </summary>
        public string AddressName
        {
            private get => addressName; set
            {
                addressName = value;
                if (!string.IsNullOrEmpty(value))
                {
                    if (addresses.Count == 0)
                    {
                        addresses.Add(new BlpAddresses { name = value });
                    }
                    else
                    {
                        addresses[0].name = value;
                    }
                }
            }
        }
        private string city;
        public string City
        {
            private get => city; set
            {
                city = value;
                if (!string.IsNullOrEmpty(value))
                {
                    if (addresses.Count == 0)
                    {
                        addresses.Add(new BlpAddresses { city = value });
                    }
                    else
                    {
                        addresses[0].city = value;
                    }
                }
            }
        }
        private string country;
        /// <summary>
        /// "LB" is replaced by "UNKNOWN_COUNTRY" before anything is stored, so both the backing
        /// field and addresses[0].country receive the replacement; every other value passes through
        /// unchanged.
        /// </summary>
        public string Country
        {
            private get => country; set
            {
                if (value == "LB")
                {
                    value = "UNKNOWN_COUNTRY";
                }

                // set value
                country = value;
                if (!string.IsNullOrEmpty(value))
                {
                    if (addresses.Count == 0)
                    {
                        addresses.Add(new BlpAddresses { country = value });
                    }
                    else
                    {
                        addresses[0].country = value;
                    }
                }
            }
        }
        private string postBox;
        public string PostBox
        {
            private get => postBox; set
            {
                postBox = value;
                if (!string.IsNullOrEmpty(value))
                {
                    if (addresses.Count == 0)
                    {
                        addresses.Add(new BlpAddresses { postBox = value });
                    }
                    else
                    {
                        addresses[0].postBox = value;
                    }
                }
            }
        }
        private string postalCode;
        public string PostalCode
        {
            private get => postalCode; set
            {
                postalCode = value;
                if (!string.IsNullOrEmpty(value))
                {
                    if (addresses.Count == 0)
                    {
                        addresses.Add(new BlpAddresses { postalCode = value });
                    }
                    else
                    {
                        addresses[0].postalCode = value;
                    }
                }
            }
        }
        private string street;
        public string Street
        {
            private get => street; set
            {
                street = value;
                if (!string.IsNullOrEmpty(value))
                {
                    if (addresses.Count == 0)
                    {
                        addresses.Add(new BlpAddresses { street = value });
                    }
                    else
                    {
                        addresses[0].street = value;
                    }
                }
            }
        }
        /// <summary>
        /// Null or empty fields of the entry are then dropped by the attributes on BlpAddresses.
        /// </summary>
        public List<BlpAddresses> addresses { get; set; } = new List<BlpAddresses>();
        public bool ShouldSerializeaddresses()
        {
            return addresses.Count > 0;
        }
        /// <summary>
        /// The tax and VAT ids are each dropped from the JSON when null or empty.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string taxID { get; set; }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string taxID1 { get; set; }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string taxID2 { get; set; }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string taxID3 { get; set; }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string vatIdentificationNumber { get; set; }
        private string ledgerAccountNumber;
        /// <summary>
        /// Collects into accountNumbers, not bankAccounts, so it is separate from AccountNumber
        /// above.
        /// </summary>
        public string LedgerAccountNumber
        {
            private get => ledgerAccountNumber; set
            {
                ledgerAccountNumber = value;
                if (!string.IsNullOrEmpty(value) && !accountNumbers.Contains(value))
                {
                    accountNumbers.Add(value);
                }
            }
        }
        public List<string> accountNumbers { get; set; } = new List<string>();
        public bool ShouldSerializeaccountNumbers()
        {
            return accountNumbers.Count > 0;
        }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string defaultDeliveryAddressID { get; set; }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string defaultInvoiceAddressID { get; set; }
        /// <summary>
        /// Contacts are only added to this list directly; no setter here fills it, and an empty
        /// list is omitted.
        /// </summary>
        public List<BlpExternalContactPerson> externalContactPersons { get; set; } = new List<BlpExternalContactPerson>();
        public bool ShouldSerializeexternalContactPersons()
        {
            return externalContactPersons.Count > 0;
        }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string paymentConditionID { get; set; }
        private string comment;
        /// <summary>
        /// Collects into comments with the same rule; the same text set twice is stored once.
        /// </summary>
        public string Comment
        {
            private get => comment; set
            {
                comment = value;
                if (!string.IsNullOrEmpty(value) && !comments.Contains(value))
                {
                    comments.Add(value);
                }
            }
        }
        public List<string> comments { get; set; } = new List<string>();
        public bool ShouldSerializecomments()
        {
            return comments.Count > 0;
        }
    }

}
