/*
 * Plain currency record: an id and two description strings, with no derived logic.
 */
namespace PrineVia.Core
{
    public class BlpCurrency
    {
        public string id { get; set; }
        public string description { get; set; }
        public string externalDescription { get; set; }
    }
}
