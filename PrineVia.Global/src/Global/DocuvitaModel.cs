/*
 * Carries one stored document object as a plain data record: its tree position, file and version
 * data, voucher, mail and approval fields, and typed extra attributes held in five dictionaries,
 * one per value kind (bool, currency as double, date-time, integer, string). The five
 * extended-attribute classes share a base that holds an object number and a type-definition
 * number, and each adds one nullable Value. No method here checks or links the fields, so whatever
 * fills or reads the record must keep them consistent.
 */
using System;
using System.Collections.Generic;

namespace PrineVia.Global
{
    public class DocuvitaObject
    {
        public int Parentobject { get; set; }
        public bool IsLink { get; set; }
        public string Fulltext { get; set; }
        public int Objectid { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The nullable members default to null, while the plain int members default to 0, so a
        /// zero in fields such as Approvedby or Deleteflagsetby cannot be told apart from a value
        /// that was never set.
        /// </summary>
        public DateTime? Dateedited { get; set; }
        public int Usercreated { get; set; }
        public int? Useredited { get; set; }
        public int Deleteflag { get; set; }
        public int Status { get; set; }
        public int? Checkoutuser { get; set; }
        public string Checkoutlocation { get; set; }
        public string Abspath { get; set; }
        public string Otpath { get; set; }
        public string Fileextension { get; set; }
        public int? Versioncount { get; set; }
        public string Createdusername { get; set; }
        public string Editedusername { get; set; }
        public int? Notecount { get; set; }
        public int Systemreference { get; set; }
        public string Barcode { get; set; }
        public string Documenttype { get; set; }
        public DateTime? Voucherdate { get; set; }
        public string Vouchertype { get; set; }
        public string Vouchernumber { get; set; }
        public string Externalvouchernumber { get; set; }
        public string Transactionkey { get; set; }
        public string Transactiontype { get; set; }
        public DateTime? Validfrom { get; set; }
        public DateTime? Validuntil { get; set; }
        public int Deleteflagsetby { get; set; }
        public DateTime? Deleteflagsetdate { get; set; }
        public DateTime? Hiddenflagsetdate { get; set; }
        public int? Deletereason { get; set; }
        public int Approvalstatuscode { get; set; }
        public int Approvedby { get; set; }
        public int Approvedversion { get; set; }
        public int Latestversion { get; set; }
        public int Filesize { get; set; }
        public string Filehash { get; set; }
        public string Extmetadata { get; set; }
        public string Mailfrom { get; set; }
        public string Mailto { get; set; }
        public string Mailcc { get; set; }
        public string Mailbcc { get; set; }
        public string Mailsubject { get; set; }
        public string Mailmessageid { get; set; }
        public DateTime? Mailsenddate { get; set; }
        public int Mailparentmailid { get; set; }
        public int Activeworkflowcount { get; set; }
        /// <summary>
        /// Objecttype starts at 3 for every new instance unless a caller or deserializer overwrites
        /// it.
        /// </summary>
        public int Objecttype { get; set; } = 3;
        public int AccessRight { get; set; }
        /// <summary>
        /// The extended-attribute dictionaries are null until assigned, so readers must check for
        /// null before any lookup; the int key is whatever the code that fills them chooses.
        /// </summary>
        public Dictionary<int, dtoExtendedboolattributes> ExBA { get; set; }
        public Dictionary<int, dtoExtendedcurrencyattributes> ExCA { get; set; }
        public Dictionary<int, dtoExtendeddatetimeattributes> ExDA { get; set; }
        public Dictionary<int, dtoExtendednumericattributes> ExNA { get; set; }
        public Dictionary<int, dtoExtendedstringattributes> ExSA { get; set; }
        /// <summary>
        /// Datecreated is stamped with the local DateTime.Now when the instance is constructed, so
        /// an object built now and saved later carries its construction time unless the field is
        /// set explicitly.
        /// </summary>
        public DateTime Datecreated { get; set; } = DateTime.Now;
    }
    public class dtoExtendedboolattributes : dtoExtendedattributes
    {
        public bool? Value { get; set; }
    }
    public class dtoExtendedcurrencyattributes : dtoExtendedattributes
    {
        public double? Value { get; set; }
    }
    public class dtoExtendeddatetimeattributes : dtoExtendedattributes
    {
        public DateTime? Value { get; set; }
    }
    public class dtoExtendednumericattributes : dtoExtendedattributes
    {
        public int? Value { get; set; }
    }
    public class dtoExtendedstringattributes : dtoExtendedattributes
    {
        public string Value { get; set; }
    }
    public class dtoExtendedattributes
    {
        public int Object { get; set; }
        public int Objecttypedefinition { get; set; }
    }
}
