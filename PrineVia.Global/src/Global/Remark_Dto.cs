/*
 * Holds a remark's qualifier, function code and free text.
 */
namespace PrineVia.Global
{
    public class Remark_Dto
    {
        public string CodeQualifier { get; set; }

        public string FunctionCode { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// With both parts null the result is "-", once Trim removes the outer spaces.
        /// </summary>
        public override string ToString() => (CodeQualifier + " - " + Text).Trim();
    }
}
