/*
 * Extension methods that scan a V1_2_025 cXML document's Items in order. They return the first
 * Request or Header found, or null if there is none.
 */
using V025 = PrineVia.CXml.V1_2_025.cXml;

namespace PrineVia.CXml.V1_2_014.cXml
{
    public static partial class CXmlExtension
    {
        public static V025.Request GetRequest(this V025.cXML request)
        {            
            foreach (var item in request.Items)
            {
                if (item is V025.Request result)
                    return result;
            }
            return null;
        }

        /// <summary>
        /// Returns null, not an exception, when the request holds an item of some other type.
        /// </summary>
        public static V025.OrderRequest GetOrderRequest(this V025.Request item)
        {
            return item.Item as V025.OrderRequest;
        }

        public static V025.Header GetHeader(this V025.cXML request)
        {
            foreach (var item in request.Items)
            {
                if (item is V025.Header result)
                    return result;
            }
            return null;
        }
    }
}
