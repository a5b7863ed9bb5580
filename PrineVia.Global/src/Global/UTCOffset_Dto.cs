/*
 * Holds an hour offset with an optional ID and a code; only the hours appear as text.
 */
namespace PrineVia.Global
{
    public class UTCOffset_Dto
    {
        public int? ID { get; set; }

        public int Hours { get; set; }

        public int Code { get; set; }

        public override string ToString() => Hours.ToString();
    }
}
