/*
 * Plain data classes that carry JSON payloads to and from an external document service through
 * Newtonsoft.Json, with no shared state and no required call order between them. BlpLedgerAccounts
 * and BlpIncoterms are master-data records: their attributes fill missing strings with "" on read
 * and leave nulls out on write. A ShouldSerialize method drops an empty incoterm list from the
 * output. The remaining classes nest into two trees: an invoice document with accounting, item and
 * extra-cost positions, and an order confirmation with positions, confirmations, surcharges and
 * schedule lines. Status, task and metadata classes sit beside these trees.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace PrineVia.Core
{
    /// <summary>
    /// Ledger account record; only name carries JSON handling rules, so id and accountNumber stay
    /// null when the payload lacks them.
    /// </summary>
    public class BlpLedgerAccounts
    {
        public string id { get; set; } = null!;
        public string accountNumber { get; set; } = null!;

        /// <summary>
        /// When the incoming JSON has no name, Json.NET fills it from DefaultValue with "", so it
        /// is not left null. On output a null name is skipped, but "" is still written because
        /// Populate alone does not drop default values.
        /// </summary>
        [DefaultValue("")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public string name { get; set; } = null!;
    }

    /// <summary>
    /// Incoterm record whose serialized list is built through the single-value BlpIncoterm setter.
    /// method and organizationID hold the defaults "replace" and "1", and these go out unless a
    /// caller overwrites them.
    /// </summary>
    public class BlpIncoterms
    {
        public string id { get; set; } = null!;
        /// <summary>
        /// The list is created when the object is built, so the BlpIncoterm setter can add to it
        /// straight away. Assigning a new list discards any values the setter added earlier.
        /// </summary>
        public List<string> blpIncoterms { get; set; } = new();
        public string method { get; set; } = "replace";
        public string organizationID { get; set; } = "1";

        /// <summary>
        /// Keeps the last value assigned, even when that value was empty or already in the list.
        /// </summary>
        private string blpIncoterm = null!;
        /// <summary>
        /// Write-only from outside, because the getter is private: each assignment feeds
        /// blpIncoterms instead of being read back. Setting "X", then "Y", then "X" leaves
        /// blpIncoterms as ["X", "Y"].
        /// </summary>
        public string BlpIncoterm
        {
            private get => blpIncoterm;
            set
            {
                blpIncoterm = value;
                // Null, empty and repeated values are not added, so the list holds each non-empty
                // code once, in the order it was first set.
                if (!string.IsNullOrEmpty(value) && !blpIncoterms.Contains(value))
                {
                    blpIncoterms.Add(value);
                }
            }
        }
        /// <summary>
        /// Json.NET calls this by name before writing blpIncoterms; returning false for an empty
        /// list leaves the property out of the JSON entirely instead of sending [].
        /// </summary>
        public bool ShouldSerializeblpIncoterms()
        {
            return blpIncoterms.Count > 0;
        }

        /// <summary>
        /// A missing value is read as "" and a null one is left out on write. The DefaultValue
        /// applies only when reading, so code that builds this object directly still starts with
        /// null here.
        /// </summary>
        [DefaultValue("")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public string? externalDescription { get; set; } = null!;
        public bool locationRequired { get; set; }

    }


    /// <summary>
    /// A page of document metadata; documents has no initializer, so it is null when the payload
    /// omits it.
    /// </summary>
    public class BlpDocumentsMeta
    {
        public List<BlpDocumentMeta>? documents { get; set; }
        public int start { get; set; }
    }

    /// <summary>
    /// errors and tags are typed object, so Json.NET can read any JSON shape into them (object,
    /// array or scalar) without a fixed class.
    /// </summary>
    public class BlpDocumentMeta
    {
        public bool accept_duplicate { get; set; }
        public string? batch_id { get; set; }
        public string? category { get; set; }
        public string? create_time { get; set; }
        public string? doc_id { get; set; }
        public string? document_type { get; set; }
        public bool edit_pending { get; set; }
        public string? edit_time { get; set; }
        public string? edit_user { get; set; }
        public object? errors { get; set; }
        public string? external_database_id { get; set; }
        public string? name { get; set; }
        public string? original_doc_id { get; set; }
        public string? status { get; set; }
        public object? tags { get; set; }
    }

    /// <summary>
    /// Full invoice document with header amounts and three position lists. The amounts are
    /// independent doubles, and no code here checks that they add up.
    /// </summary>
    public class BlpDocument
    {
        public string? bank_account_id { get; set; }
        public bool block_payment { get; set; }
        public string currency { get; set; } = null!;
        public object? delivery_note_num { get; set; }
        public double discount { get; set; }
        public List<string>? discount_date { get; set; }
        public string document_name { get; set; } = null!;
        public string? document_type_v1 { get; set; }
        public bool financial_invoice { get; set; }
        public string? fiscal_month { get; set; }
        public string? fiscal_year { get; set; }
        /// <summary>
        /// The DateTime fields are not nullable, so a date missing from the payload reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime invoice_date { get; set; }
        public DateTime due_date { get; set; }
        public DateTime due_date1 { get; set; }

        public DateTime posting_date { get; set; }
        public string invoice_num { get; set; } = null!;
        public string invoice_type { get; set; } = null!;
        public object? order_num { get; set; }
        public object? project_num { get; set; }
        public object? purchase_order_num { get; set; }
        public string receiver_id { get; set; } = null!;
        public string receiver_name { get; set; } = null!;
        public string sender_id { get; set; } = null!;
        public string? sender_name { get; set; }
        public bool skip_duplicate_check { get; set; }
        public bool skip_partnercheck { get; set; }
        public string? skip_partnercheck_reason { get; set; }
        public string? source_type { get; set; }
        public double subtotal { get; set; }
        public double sum_additional_costs { get; set; }
        public double sum_items { get; set; }
        public double tax { get; set; }
        public double tax_rate { get; set; }
        public double total { get; set; }
        /// <summary>
        /// Elements are object, so a list holding mixed JSON value types still deserializes.
        /// </summary>
        public List<object>? value_date { get; set; }
        public string? vendor_text { get; set; }

        public string? payment_slip_iban { get; set; }
        public string? payment_slip_reference_id { get; set; }
        public string? payment_slip_bank_account { get; set; }
        public string? payment_slip_qr_code { get; set; }
        public string? payment_slip_receiver_city { get; set; }
        public string? payment_slip_receiver_name { get; set; }

        public string? person_responsible_id { get; set; }

        /// <summary>
        /// The three position lists start empty, so new positions can be added without a null
        /// check. The type still allows null, and a JSON null in the payload replaces the empty
        /// list.
        /// </summary>
        public List<BlpAccountingPosition>? accounting_positions { get; set; } = new();

        public List<BlpExtraCostPosition>? extra_cost_positions { get; set; } = new();

        public List<BlpItemPosition>? positions { get; set; } = new();
    }

    /// <summary>
    /// One booking line of a document; the gross, net and tax prices are separate fields, and
    /// nothing here derives one from the others.
    /// </summary>
    public class BlpAccountingPosition
    {
        public string account_id { get; set; } = null!;
        public string company_code { get; set; } = null!;
        public string? contra_account { get; set; }
        public string? description { get; set; }
        public double gross_accounting_price { get; set; }
        public bool is_input_tax_account { get; set; }
        public double net_accounting_price { get; set; }
        public int pos_num { get; set; }
        public string? project_id { get; set; }
        public string? sender_id { get; set; }
        public double tax_accounting_price { get; set; }
        public double tax_rate { get; set; }
        public string? vat_id { get; set; }
        public string? cost_center_id_1 { get; set; }
        public string? cost_center_id_2 { get; set; }
    }

    /// <summary>
    /// One article line of an invoice, with its order and delivery references kept as optional
    /// strings.
    /// </summary>
    public class BlpItemPosition
    {
        public string? article_description { get; set; }
        public string? article_id { get; set; }
        public string? article_code { get; set; }
        public string? delivery_id { get; set; }
        public string? delivery_num { get; set; }
        public string? delivery_position_id { get; set; }
        public string? general_ledger_account_id { get; set; }
        public double gross_total_price { get; set; }
        public string? invoice_amount_unit { get; set; }
        public string? order_unit { get; set; }
        public int pos_num { get; set; }
        public string? purchase_order_id { get; set; }
        public string? purchase_order_num { get; set; }
        public string? purchase_order_position_id { get; set; }
        public string? purchase_order_position_type { get; set; }
        public double quantity_delivered { get; set; }
        public double quantity_invoiced { get; set; }
        public double quantity_invoiced_in_order_price_unit { get; set; }
        public double quantity_invoiced_in_order_unit { get; set; }
        public string? referenceDocumentFiscalYear { get; set; }
        public string? reference_num { get; set; }
        public List<object>? surcharges { get; set; }
        /// <summary>
        /// Held as decimal, unlike the double amounts around it, so it keeps the exact decimal
        /// digits of the rate.
        /// </summary>
        public decimal tax_rate { get; set; }
        public double total_price { get; set; }
        public double unit_price { get; set; }
        public double unit_price_before_surcharges_and_discounts { get; set; }
        public double unit_price_discount { get; set; }
        public bool use_partner_article_code { get; set; }
        public bool use_unit_price { get; set; }
        public string vat_id { get; set; } = null!;

        /// <summary>
        /// Starts at 1, so a position built in code without setting it carries 1 rather than 0.
        /// </summary>
        public int price_unit { get; set; } = 1;
    }

    /// <summary>
    /// Additional charge on a document; name and prediction_id are declared non-null, but nothing
    /// here enforces that.
    /// </summary>
    public class BlpExtraCostPosition
    {
        public double amount { get; set; }
        public string? blp_digital_name { get; set; }
        public string? company_code { get; set; }
        public double gross_amount { get; set; }
        public string? id { get; set; }
        public string name { get; set; } = null!;
        public string prediction_id { get; set; } = null!;
        public string? vat_id { get; set; }
    }

    /// <summary>
    /// errors starts as an empty list, so callers can enumerate it even when the payload sends no
    /// errors.
    /// </summary>
    public class BlpDocumentStatusResponse
    {
        public string? category { get; set; }
        public List<string> errors { get; set; } = new();
    }

    /// <summary>
    /// Wrapper around the workflow task list of a document; the list starts empty.
    /// </summary>
    public class BlpDocumentInfo
    {
        public List<BlpTaskInfo> task_infos { get; set; } = new();
    }

    public class BlpTaskInfo
    {
        public string assigned_user { get; set; } = null!;
        public DateTime finish_time { get; set; }
        public bool is_active { get; set; }
        public bool is_done { get; set; }
        public string name { get; set; } = null!;
        public DateTime start_time { get; set; }
        public string workflow_name { get; set; } = null!;
    }

    /// <summary>
    /// Order confirmation header. Unlike BlpDocument, its lists have no initializers and stay null
    /// when the payload omits them.
    /// </summary>
    public class BlpOrderConfirmationDocument
    {
        public string? cash_discount_id { get; set; }
        public object? commission_number { get; set; }
        public string currency { get; set; } = null!;

        public string document_name { get; set; } = null!;
        public List<string>? expected_delivery_date { get; set; }
        public object? expected_delivery_week { get; set; }
        public List<BlpExtraCostPosition>? extra_cost_positions { get; set; }
        public string? fiscal_year { get; set; }
        public string? incoterm_id { get; set; }
        public string? last_change_date { get; set; }
        public string? last_change_date_time { get; set; }
        public string? net_cash_discount_id { get; set; }
        /// <summary>
        /// This is the only header date parsed into DateTime; posting_date and the last-change
        /// dates are kept as the raw strings received.
        /// </summary>
        public DateTime order_confirmation_date { get; set; }
        public string order_confirmation_num { get; set; } = null!;
        public List<BlpOrderConfirmationPosition>? positions { get; set; }
        public string? posting_date { get; set; }
        public string? purchase_order_type { get; set; }
        public string? receiver_id { get; set; }
        public List<string>? reference_num { get; set; }
        public List<BlpOrderConfirmationScheduleLine>? schedule_lines { get; set; }
        public string? sender_id { get; set; }
        public string? sender_name { get; set; }
        public string? source_type { get; set; }
        public double subtotal { get; set; }
        public double tax { get; set; }
        public double total { get; set; }
    }

    /// <summary>
    /// One confirmed order line, holding its per-line confirmations and surcharge blocks.
    /// </summary>
    public class BlpOrderConfirmationPosition
    {
        public string amount_unit { get; set; } = null!;
        public string article_code { get; set; } = null!;
        public string article_description { get; set; } = null!;
        public string? article_id { get; set; }
        public List<BlpOrderConfirmation>? confirmations { get; set; }
        public DateTime expected_delivery_date { get; set; }
        public string expected_delivery_week { get; set; } = null!;
        public string id { get; set; } = null!;
        public List<object>? info_record_price_conditions { get; set; }
        public bool is_first_order_confirmation { get; set; }
        public int pos_num { get; set; }
        public bool position_canceled { get; set; }
        public object? price_conditions { get; set; }
        /// <summary>
        /// No initializer here, so an unset value is 0, unlike the default of 1 in BlpItemPosition.
        /// </summary>
        public int price_unit { get; set; }
        public string? purchase_order_id { get; set; }
        public string purchase_order_num { get; set; } = null!;
        public string? purchase_order_position_id { get; set; }
        public string? purchase_order_position_type { get; set; }
        public double quantity { get; set; }
        public double quantity_ordered_before_confirmation { get; set; }
        public DateTime statistical_delivery_date { get; set; }
        public List<BLPOCSurchargesAndDiscount>? surcharges_and_discounts { get; set; }
        public double total_price { get; set; }
        public double unit_price { get; set; }
        public double unit_price_before_surcharges_and_discounts { get; set; }
        public double unit_price_discount { get; set; }
        public bool use_expected_delivery_date { get; set; }
        public bool use_partner_article_code { get; set; }
        public bool use_unit_price { get; set; }
    }

    /// <summary>
    /// Wrapper that groups surcharge and discount entries for one position; the entry list is null
    /// when absent.
    /// </summary>
    public class BLPOCSurchargesAndDiscount
    {
        public List<BLPOCSurchargesAndDiscountEntry>? surcharges_and_discount_entries { get; set; }
    }

    /// <summary>
    /// type and value are kept as received; nothing here interprets type or applies value to a
    /// price.
    /// </summary>
    public class BLPOCSurchargesAndDiscountEntry
    {
        public string? description { get; set; }
        public string type { get; set; } = null!;
        public double value { get; set; }
    }

    /// <summary>
    /// All dates in a confirmation stay strings, so no date parsing happens when it is read.
    /// </summary>
    public class BlpOrderConfirmation
    {
        public string confirmation_type { get; set; } = null!;
        public string? creation_date { get; set; }
        public string? delivery_date { get; set; }
        public string delivery_date_category { get; set; } = null!;
        public bool not_confirmed { get; set; }
        public double quantity { get; set; }
        public string reference { get; set; } = null!;
        public string? statistical_delivery_date { get; set; }
    }

    /// <summary>
    /// Schedule line of an order confirmation, linked to an order and position by id strings.
    /// </summary>
    public class BlpOrderConfirmationScheduleLine
    {
        public string? id { get; set; }
        public bool not_confirmed { get; set; }
        public string? promised_delivery_date { get; set; }
        public string? purchase_order_id { get; set; }
        public string? purchase_order_position_id { get; set; }
        public double quantity { get; set; }
        public string? schedule_id { get; set; }
        public bool schedule_line_deleted { get; set; }
        public string? statistical_delivery_date { get; set; }
    }
}
