/*
 * A reduced form of DocuvitaObject holding only its identity, tree, barcode, name, validity and
 * voucher fields, with no file, mail, approval or extended-attribute data; every member here has
 * the same name, type and default as its counterpart in the full class.
 */
using System;

namespace PrineVia.Global
{
    public class DocuvitaObjectLight
    {
        public int Parentobject { get; set; }
        public int Systemreference { get; set; }
        public int Objectid { get; set; }
        public string Barcode { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsLink { get; set; }

        public string Documenttype { get; set; }
        public DateTime? Voucherdate { get; set; }
        public string Vouchertype { get; set; }
        public string Vouchernumber { get; set; }
        public string Externalvouchernumber { get; set; }
        public DateTime? Validfrom { get; set; }
        public DateTime? Validuntil { get; set; }
        /// <summary>
        /// As in the full object, Datecreated takes the local time of construction and Objecttype
        /// starts at 3.
        /// </summary>
        public DateTime Datecreated { get; set; } = DateTime.Now;
        public int Objecttype { get; set; } = 3;

    }
}
