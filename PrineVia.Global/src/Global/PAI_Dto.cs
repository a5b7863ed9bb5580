// ReSharper disable UnusedAutoPropertyAccessor.Global

namespace PrineVia.Global
{
    /// <summary>
    /// Holds payment conditions, guarantee means and payment means as plain text.
    /// </summary>
    public class PAI_Dto
    {
        public string PaymentConditions { get; set; }

        public string GuaranteeMeans { get; set; }

        public string PaymentMeans { get; set; }

        /// <summary>
        /// A null payment means gives an empty string.
        /// </summary>
        public override string ToString() => PaymentMeans ?? "";
    }
}
