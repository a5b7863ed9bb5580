/*
 * Extension methods that walk a V1_2_031 cXML document's Items in order. They hand back the first
 * Request or Header, or null when no item matches.
 */
using V031 = PrineVia.CXml.V1_2_031.cXml;

namespace PrineVia.CXml.V1_2_014.cXml
{
    public static partial class CXmlExtension
    {
        public static V031.Request GetRequest(this V031.cXML request)
        {            
            foreach (var item in request.Items)
            {
                if (item is V031.Request result)
                    return result;
            }
            return null;
        }

        /// <summary>
        /// Yields null when the Request's item is not an OrderRequest.
        /// </summary>
        public static V031.OrderRequest GetOrderRequest(this V031.Request item)
        {
            return item.Item as V031.OrderRequest;
        }

        public static V031.Header GetHeader(this V031.cXML request)
        {
            foreach (var item in request.Items)
            {
                if (item is V031.Header result)
                    return result;
            }
            return null;
        }
    }
}
