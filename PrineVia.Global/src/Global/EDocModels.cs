/*
 * Builds a flat XML description of a business document. EDocXml fixes its document type at
 * construction and derives from it a base category of Masterdata, Sales, Purchase or Undefined.
 * Its ToXml creates a fresh XmlDocument, gets a declared root element named after the type from
 * GetRootElement, writes the base fields, then the type, then any additional fields, and returns
 * the whole document as a string through the ToXml extension.
 */
using System.Collections.Generic;
using System.Xml;

namespace PrineVia.Global
{
    public static class EDocExtensions
    {
        /// <summary>
        /// Expects an empty document: it appends the UTF-8 declaration first and then the root
        /// element named by the enum's ToString; a document that already has a root cannot take a
        /// second one, and XmlDocument throws in that case.
        /// </summary>
        public static XmlElement GetRootElement(this XmlDocument xDocument, EdocTypeEnum edocType)
        {
            /* Die Start-Root (<?xml version="1.0" encoding="utf-8"?>) erzeugen. */
            xDocument.AppendChild(xDocument.CreateXmlDeclaration("1.0", "UTF-8", null));

            /* Das Object im Root erstellen. */
            return xDocument.AppendChild(xDocument.CreateElement(edocType.ToString())) as XmlElement;
        }
        /// <summary>
        /// Returns the markup as it stands, with no indentation or line breaks added.
        /// </summary>
        public static string ToXml(this XmlDocument xDocument)
        {
            return xDocument.OuterXml;
        }

        /// <summary>
        /// Groups document types into base categories; for example Lieferung yields "Sales" and
        /// Wareneingang yields "Purchase". Types listed under "Undefined" and any type not listed
        /// at all end in the same "Undefined" result.
        /// </summary>
        public static string GetDocumentBaseCategory(this EdocTypeEnum value)
        {
            switch (value)
            {
                case EdocTypeEnum.Artikel:
                case EdocTypeEnum.Geschäftspartner:
                case EdocTypeEnum.Chargendetails:
                case EdocTypeEnum.GPKatalog:
                    return "Masterdata";
                case EdocTypeEnum.Serviceabruf:
                case EdocTypeEnum.Angebot:
                case EdocTypeEnum.Ausgangsrechnung:
                case EdocTypeEnum.Kundenauftrag:
                case EdocTypeEnum.Lieferung:
                case EdocTypeEnum.Retoure:
                case EdocTypeEnum.Verkaufsgutschrift:
                case EdocTypeEnum.Ausgangsvorausrechnung:
                case EdocTypeEnum.Ausgangsanzahlungsrechnung:
                case EdocTypeEnum.Eingangszahlung:
                    return "Sales";
                case EdocTypeEnum.Lieferantenanfrage:
                case EdocTypeEnum.Bestellung:
                case EdocTypeEnum.Eingangsrechnung:
                case EdocTypeEnum.Einkaufsgutschrift:
                case EdocTypeEnum.Eingangsvorausrechnung:
                case EdocTypeEnum.Einkaufsanzahlungsrechnung:
                case EdocTypeEnum.Wareneingang:
                case EdocTypeEnum.Speditionsbeleg:
                case EdocTypeEnum.Ausgangszahlung:
                    return "Purchase";
                case EdocTypeEnum.Rahmenvertrag:
                case EdocTypeEnum.Produktionsauftrag:
                case EdocTypeEnum.Journalbuchung:
                    return "Undefined";
                default:
                    return "Undefined";
            }
        }
    }

    public class EDocXml
    {
        /// <summary>
        /// Set only by the constructor, so the root element name and DocumentBaseCategory stay
        /// fixed for the object's lifetime.
        /// </summary>
        public EdocTypeEnum EDocType { get; private set; }

        public int ObjectId { get; set; }
        public int ObjectType { get; set; }
        public string VoucherType { get; set; }
        public string VoucherNumber { get; set; }
        public string DocumentFileName { get; set; }
        public string DocumentName { get; set; }
        public string FileName { get; set; }
        public string DocumentCategory { get; set; }
        public string CategoryKey { get; set; }
        /// <summary>
        /// Recomputed from EDocType on every read rather than stored.
        /// </summary>
        public string DocumentBaseCategory { get { return EDocExtensions.GetDocumentBaseCategory(EDocType); } }

        public bool? Link { get; set; }

        /// <summary>
        /// Starts empty rather than null; in ToXml each key is passed on as an element name and
        /// each value as its text.
        /// </summary>
        public Dictionary<string, string> AdditionalFields { get; set; } = new Dictionary<string, string>();

        public EDocXml(EdocTypeEnum edocType)
        {
            this.EDocType = edocType;
        }

        /// <summary>
        /// Writes the fixed fields under parent in the order shown; the voucher elements are named
        /// "Vouchertype" and "Vouchernumber", spelled differently from the properties, so consumers
        /// of the XML must use those spellings.
        /// </summary>
        public void RenderBaseElements(XmlNode parent)
        {
            Xml.AppendNodeWithText(parent, nameof(ObjectId), ObjectId.ToString());
            Xml.AppendNodeWithText(parent, nameof(ObjectType), ObjectType.ToString());
            Xml.AppendNodeWithText(parent, nameof(DocumentFileName), DocumentFileName);
            Xml.AppendNodeWithText(parent, "Vouchertype", VoucherType);
            Xml.AppendNodeWithText(parent, "Vouchernumber", VoucherNumber);
            Xml.AppendNodeWithText(parent, nameof(DocumentName), DocumentName);
            Xml.AppendNodeWithText(parent, nameof(FileName), FileName);
            Xml.AppendNodeWithText(parent, nameof(DocumentCategory), DocumentCategory);
            Xml.AppendNodeWithText(parent, nameof(DocumentBaseCategory), DocumentBaseCategory);
            // Link is written only when it has a value, and as "true" or "false", because
            // bool.ToString gives "True" or "False" and ToLower turns that into lower case.
            if (Link.HasValue)
            {
                Xml.AppendNodeWithText(parent, nameof(Link), Link.Value.ToString().ToLower());
            }
        }

        /// <summary>
        /// Builds a new document on each call, so repeated calls return independent strings and
        /// never reuse an earlier root.
        /// </summary>
        public string ToXml()
        {
            var xml = new XmlDocument();
            var root = xml.GetRootElement(EDocType);

            RenderBaseElements(root);

            // EDocType is written after the base elements and before the additional fields.
            Xml.AppendNodeWithText(root, nameof(EDocType), EDocType.ToString());
            // Dictionary enumeration order is not guaranteed, so consumers should not rely on the
            // order of the additional elements.
            foreach (var item in AdditionalFields)
            {
                Xml.AppendNodeWithText(root, item.Key, item.Value);
            }

            return xml.ToXml();
        }
    }
}
