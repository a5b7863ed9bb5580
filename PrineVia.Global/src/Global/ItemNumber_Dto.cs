/*
 * Holds an item number with its type and code list fields; the responsible agency is left out of
 * the text form.
 */
namespace PrineVia.Global
{
    public class ItemNumber_Dto
    {
        public string Number { get; set; }

        public string Type { get; set; }

        public string CodeListQualifier { get; set; }

        public string CodeListResponsibleAgency { get; set; }

        public override string ToString() => $"{Number} {Type} {CodeListQualifier}";
    }
}
