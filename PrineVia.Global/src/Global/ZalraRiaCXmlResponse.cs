/*
 * CXmlResponse builds a cXML Response string holding one Status from its code, message and
 * payload. Code and message default to 200 and OK. PostResponse and PostStatus map the same
 * Response/Status shape for XmlSerializer.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace PrineVia.Global
{
    public class CXmlResponse
    {
        public int Status { get; set; } = 200;
        public string Message { get; set; } = "OK";

        public CXmlResponse(int status, string message, string payload)
        {
            Status = status;
            Message = message;
            Payload = payload;
        }
        public CXmlResponse(string payload)
        {
            Payload = payload;
        }
        public CXmlResponse() { }

        public string Payload { get; set; }
        /// <summary>
        /// Writes the declaration, then a cXML root carrying version, payloadID and timestamp.
        /// Response/Status with code and text follow, and a DOCTYPE is spliced into the finished
        /// text.
        /// </summary>
        public string ConvertToXml()
        {
            var doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            var root = doc.AppendChild(doc.CreateElement("cXML")) as XmlElement;
            root.SetAttribute("version", "1.1.007");
            root.SetAttribute("payloadID", Payload);
            // Local time with offset, for example 2:05 pm at UTC+2 gives T14:05:00+02:00.
            root.SetAttribute("timestamp", System.DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz"));
            var response = Xml.AppendNode(root, "Response");
            var status = Xml.AppendNode(response, "Status") as XmlElement;
            status.SetAttribute("code", this.Status.ToString());
            status.SetAttribute("text", this.Message);
            var xmlString = doc.OuterXml;

            // The DOCTYPE goes in by string replacement right after the declaration's closing
            // "?>", since it is not built as a node.
            xmlString = xmlString.Replace("?>", "?><!DOCTYPE cXML SYSTEM \"http://xml.cxml.org/schemas/cXML/1.1.007/cXML.dtd\">");

            return xmlString;
        }
    }

   
    
    [XmlRoot(ElementName = "Response")]
    public class PostResponse
    {

        [XmlElement(ElementName = "Status")]
        public PostStatus Status { get; set; }
    }

    [XmlRoot(ElementName = "Status")]
    public class PostStatus
    {

        [XmlAttribute(AttributeName = "text")]
        public string CodeDesc { get; set; }

        [XmlText]
        public string Text { get; set; }

        [XmlAttribute(AttributeName = "code")]
        public string Code { get; set; }
    }
}
