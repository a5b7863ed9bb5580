/*
 * Serializes a ZalrariaEBill Envelope into an indented XML string with XmlSerializer, writing
 * through a StringWriter subclass whose reported encoding is UTF-8.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using PrineVia.Global.ZalrariaEBill;

namespace PrineVia.Global
{
    public static class XmlExtensions
    {
        public static string ToXml(this ZalrariaEBill.Envelope envelope)
        {
            using (var stringWriter = new UTF8StringWriter())
            {
                // NewLineOnAttributes only takes effect because Indent is also true.
                var settings = new XmlWriterSettings
                {
                    Indent = true,                    // Wichtig: Aktiviert die Einrückung
                    NewLineOnAttributes = true        // Optional: Neue Zeile für jedes Attribut
                };
                using (var writer = XmlWriter.Create(stringWriter, settings))
                {
                    var serializer = new XmlSerializer(typeof(ZalrariaEBill.Envelope));

                    serializer.Serialize(writer
                        , envelope);

                    string xml = stringWriter.ToString();
                    return xml;
                }
            }
        }

        /// <summary>
        /// XmlWriter names its TextWriter's encoding in the XML declaration, and a plain
        /// StringWriter reports UTF-16, so this override makes the declaration say UTF-8.
        /// </summary>
        private class UTF8StringWriter : StringWriter
        {
            public override Encoding Encoding => Encoding.UTF8;
        }
    }
}
