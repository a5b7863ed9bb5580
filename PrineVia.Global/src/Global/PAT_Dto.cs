/*
 * Holds payment terms fields; the text form is period type, a space and the count, so type "X"
 * with count 30 gives "X 30".
 */
namespace PrineVia.Global
{
    public class PAT_Dto
    {
        public string PaymentTermsType { get; set; }

        public string TimeReference { get; set; }
        
        public string PeriodType { get; set; }

        public int PeriodCount { get; set; }

        public override string ToString() => $"{PeriodType} {PeriodCount}";
    }
}
