/*
 * Business partner data objects, a short list form, and a change-history type closed over
 * KeyField. CountryISO derives a two-letter code from LangCode, and ToString formats both partner
 * classes as "code - name". The child lists have no initializers and stay null until assigned.
 */
using System;
using System.Collections.Generic;

namespace PrineVia.Core
{
    public class BusinessPartnerDto
    {
        public string CardCode { get; set; } = null!;

        public string CardName { get; set; } = null!;

        public string CardFName { get; set; } = null!;

        public string CardType { get; set; } = null!;

        public string GroupNum { get; set; } = null!;

        public string? GroupNumDesc { get; set; }

        public string GroupCode { get; set; } = null!;

        public string GroupName { get; set; } = null!;

        public string CmpPrivate { get; set; } = null!;

        public string? Currency { get; set; }

        public string Phone1 { get; set; } = null!;

        public string Phone2 { get; set; } = null!;

        public string Mobile { get; set; } = null!;

        public string Fax { get; set; } = null!;

        public string Email { get; set; } = null!;

        public string Website { get; set; } = null!;

        public double Balance { get; set; }

        public string UID { get; set; } = null!;

        public string? ContactPerson { get; set; }

        public int SalesPersonCode { get; set; }

        public string? SalesPersonName { get; set; } = null!;

        public int LangCode { get; set; }

        /// <summary>
        /// Computed and read-only; it changes whenever LangCode changes.
        /// </summary>
        public string CountryISO
        {
            get
            {
                // Only 3, 13 and 22 map to their own codes; any other value, including an unset 0,
                // gives "DE". For example, LangCode 13 yields "IT".
                return LangCode switch
                {
                    3 => "EN",
                    13 => "IT",
                    22 => "FR",
                    _ => "DE",
                };
            }
        }

        public DateTime CreateDate { get; set; }

        public DateTime UpdateDate { get; set; }

        public string Active { get; set; } = null!;

        /// <summary>
        /// Addresses, ContactEmployees and Properties are null until assigned, despite their
        /// non-null types.
        /// </summary>
        public List<AddressDto> Addresses { get; set; } = null!;

        public List<ContactEmployeesDto> ContactEmployees { get; set; } = null!;

        public List<PropertyDto> Properties { get; set; } = null!;

        /// <summary>
        /// Gives "C1 - Name" for CardCode "C1" and CardName "Name"; null parts show as empty text.
        /// </summary>
        public override string ToString()
        {
            return $"{CardCode} - {CardName}";
        }
    }

    public class BusinessPartnerListDto
    {
        public string CardCode { get; set; } = null!;

        public string CardName { get; set; } = null!;

        public override string ToString()
        {
            return $"{CardCode} - {CardName}";
        }
    }

    /// <summary>
    /// Adds no members; its whole shape comes from ChangeHistoryBaseDto closed over KeyField.
    /// </summary>
    public class ChangeHistoryDto : ChangeHistoryBaseDto<KeyField>
    {

    }
}
