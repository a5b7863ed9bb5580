/*
 * Holds a percentage with its type and basis; the text form shows the type, a dash and the value
 * with a percent sign.
 */
namespace PrineVia.Global
{
    public class PCD_Dto
    {
        public string PercentageType { get; set; }

        public decimal Percentage { get; set; }

        public string PercentageBasisIdentification { get; set; }

        public override string ToString() => $"{PercentageType} - {Percentage}%";
    }
}
