/*
 * Plain country record: an id and two description strings, with no derived logic.
 */
namespace PrineVia.Core
{
    public class BlpCountry
    {
        public string id { get; set; }
        public string description { get; set; }
        public string externalDescription { get; set; }
    }
}
