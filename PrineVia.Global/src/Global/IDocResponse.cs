/*
 * Builds a cXML status response from a status code and message, 200 and "OK" unless given, and a
 * payload string used as the payloadID attribute. ConvertToXml writes a cXML root with version,
 * payloadID and local timestamp, then a Response element holding a Status element with code and
 * text, and returns the serialized string.
 */
using System;
using System.Xml;

namespace PrineVia.Global
{
    public class IDocResponse
    {
        public int Status { get; set; } = 200;
        public string Message { get; set; } = "OK";
        public string Payload { get; set; }

        public string ConvertToXml()
        {
            //Create XmlDocument
            var xmlDoc = new XmlDocument();
            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", null, null));

            //Root
            XmlElement root = (XmlElement)xmlDoc.AppendChild(xmlDoc.CreateElement("cXML"));
            root.SetAttribute("version", "1.1.007");
            root.SetAttribute("payloadID", Payload);
            // The zzz part appends the local offset from UTC, such as +01:00, so the timestamp
            // carries its own time zone.
            root.SetAttribute("timestamp", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz"));

            var response = Xml.AppendNode(root, "Response");

            XmlNode status = Xml.AppendNode(response, "Status");
            ((XmlElement)status).SetAttribute("code", this.Status.ToString());
            ((XmlElement)status).SetAttribute("text", this.Message);

            string xml = xmlDoc.OuterXml;
            // The DOCTYPE for the cXML DTD is inserted by replacing "?>" in the serialized text,
            // which puts it right after the XML declaration written above.
            xml = xml.Replace("?>", "?><!DOCTYPE cXML SYSTEM \"http://xml.cxml.org/schemas/cXML/1.1.007/cXML.dtd\">");
            return xml;
        }

        public IDocResponse(int status, string message, string payload)
        {
            this.Status = status;
            this.Message = message;
            this.Payload = payload;
        }
        /// <summary>
        /// Keeps the default status 200 and message "OK" and sets only the payload.
        /// </summary>
        public IDocResponse(string payload)
        {
            this.Payload = payload;
        }

        public IDocResponse()
        {
        }
    }
}
