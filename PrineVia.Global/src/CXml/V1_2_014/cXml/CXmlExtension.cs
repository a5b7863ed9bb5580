using System;
using System.Linq;
using System.Xml;

namespace PrineVia.CXml.V1_2_014.cXml
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="uri:xades")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="uri:xades", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class TimeStamp {
        
        private HashDataInfo[] hashDataInfoField;
        
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("HashDataInfo")]
        public HashDataInfo[] HashDataInfo {
            get {
                return this.hashDataInfoField;
            }
            set {
                this.hashDataInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("EncapsulatedTimeStamp", typeof(EncapsulatedTimeStamp))]
        [System.Xml.Serialization.XmlElementAttribute("XMLTimeStamp", typeof(string))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
   
    public static partial class CXmlExtension
    {
        public static (string sender, string senderSystem, string receiver, string receiverSystem) GetIdentities(this Header header)
        {
            var sender = header.From.FirstOrDefault(d => d.domain.ToLower() == "networkid")?.Identity.Any[0].InnerText;
            var senderSystem = header.From.FirstOrDefault(d => d.domain.ToLower() == "systemid")?.Identity.Any[0].InnerText ?? "";
            var receiver =header.To.FirstOrDefault(d => d.domain.ToLower() == "networkid")?.Identity.Any[0].InnerText;
            var receiverSystem = header.To.FirstOrDefault(d => d.domain.ToLower() == "systemid")?.Identity.Any[0].InnerText ?? "";
            if (sender == null || receiver == null)
                return (null, null, null, null);
            return (sender, senderSystem, receiver, receiverSystem);
        }
        public static Request GetRequest(this cXML request)
        {            
            foreach (var item in request.Items)
            {
                if (item is Request result)
                    return result;
            }
            return null;
        }

        public static OrderRequest GetOrderRequest(this Request item)
        {
            return item.Item as OrderRequest;
        }

        public static Header GetHeader(this cXML request)
        {
            foreach (var item in request.Items)
            {
                if (item is Header result)
                    return result;
            }
            return null;
        }
    }
}
