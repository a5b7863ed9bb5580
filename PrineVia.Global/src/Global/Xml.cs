/*
 * Static helpers for building and reading System.Xml DOM trees. The append methods create an
 * element in the parent's owning document and attach it as the last child. The typed getters
 * select one node by XPath relative to parent and return the caller's default when nothing matches
 * or the text is empty. Otherwise the text is parsed with the invariant culture, and malformed
 * text throws. Overloads with a nullable default let callers receive null for an absent node.
 */
using System.Globalization;
using System.Xml;

namespace PrineVia.Global
{
  public class Xml
  {
    // ***********************************************************************
    // Funktionalitaet:   fügt an das Parent x-beliebige Kind-Knoten an
    //
    // erwartete Parameter:   Parent: Parent
    //                        Name:   Name des Childs
    //                        Text:   Value des Nodes
    //
    // zurueckgelieferte Werte:   neu erstellter Knoten
    // ***********************************************************************
    public static XmlNode AppendNodeWithText(XmlNode parent, string name, string text, bool setLanguageAttr = false)
    {
      XmlElement newNode;

      // Relies on parent.OwnerDocument, so parent must be a node inside a document; an XmlDocument
      // itself has a null OwnerDocument.
      newNode = parent.OwnerDocument.CreateElement(name);
      // Null, empty or whitespace-only text leaves the element empty, e.g. <name/>.
      if (!string.IsNullOrWhiteSpace(text))
      {
        newNode.InnerText = text;
      }
      if (setLanguageAttr)
      {
        // Sets the fixed language value "de-CH" on the new element.
        newNode.SetAttribute("xml:lang", "de-CH");
      }
      return parent.AppendChild(newNode);
    }

    public static XmlNode AppendNode(XmlNode parent, string name)
    {
      XmlElement newNode;

      newNode = parent.OwnerDocument.CreateElement(name);
      return parent.AppendChild(newNode);
    }

    // ***********************************************************************
    // Funktionalitaet:   ermittelt ein Attribut eines Knotens in String-Form
    //
    // erwartete Parameter:   parent
    //                        xPath:   Ort des Attributs
    //                        name:   Name des Attributs
    //
    // zurueckgelieferte Werte:   Value des Attributs
    // ***********************************************************************
    public static string GetAttributeAsString(XmlNode parent, string xPath, string name, string defaultValue = null)
    {
      // The as-cast turns a match that is not an element, such as an attribute or text node, into
      // null, which yields defaultValue just like no match.
      var xmlelement = parent.SelectSingleNode(xPath) as XmlElement;
      if (xmlelement != null && xmlelement.HasAttribute(name))
      {
        // An attribute that exists but is empty returns an empty string, not defaultValue.
        return xmlelement.GetAttribute(name);
      }
      return defaultValue;
    }

    public static bool GetAttributeAsBoolean(XmlNode parent, string xPath, string name, bool defaultValue)
    {

      var xmlelement = parent.SelectSingleNode(xPath) as XmlElement;
      if (xmlelement != null && xmlelement.HasAttribute(name))
      {
        // bool.Parse accepts only true or false, in any letter case and with surrounding
        // whitespace; "1" or "yes" throws.
        return bool.Parse(xmlelement.GetAttribute(name));
      }
      return defaultValue;
    }

    // ***********************************************************************
    // Funktionalitaet:   ermittelt den Wert eines Knotens in String-Form
    //
    // erwartete Parameter:   parent
    //                        xPath:   Ort des Attributs
    //
    // zurueckgelieferte Werte:   Inhalt des Knotens
    // ***********************************************************************
    public static string GetNodeAsString(XmlNode parent, string xPath)
    {
      XmlNode node;

      node = parent.SelectSingleNode(xPath);
      if (node != null)
      {
        // InnerText joins the text of all descendants, so a node with child elements returns their
        // combined text.
        return node.InnerText;
      }
      else
      {
        return null;
      }
    }

    public static int GetNodeAsInt(XmlNode parent, string xPath, int defaultValue = 0)
    {
      XmlNode node;

      node = parent.SelectSingleNode(xPath);
      // Only a missing node or empty text falls back to the default. Text such as "abc" or "1.5"
      // makes int.Parse throw.
      if (node != null && !string.IsNullOrEmpty(node.InnerText))
      {
        return int.Parse(node.InnerText, CultureInfo.InvariantCulture);
      }
      else
      {
        return defaultValue;
      }
    }

    /// <summary>
    /// Overload resolution picks this version only for a nullable or null argument; GetNodeAsInt(p,
    /// x) and GetNodeAsInt(p, x, 5) use the one above.
    /// </summary>
    public static int? GetNodeAsInt(XmlNode parent, string xPath, int? defaultValue)
    {
      XmlNode node;

      node = parent.SelectSingleNode(xPath);
      if (node != null && !string.IsNullOrEmpty(node.InnerText))
      {
        return int.Parse(node.InnerText, CultureInfo.InvariantCulture);
      }
      else
      {
        return defaultValue;
      }
    }

    public static double GetNodeAsDouble(XmlNode parent, string xPath, double defaultValue = 0)
    {
      XmlNode node;

      node = parent.SelectSingleNode(xPath);
      if (node != null && !string.IsNullOrEmpty(node.InnerText))
      {
        // The invariant culture reads "." as the decimal separator, so "2.5" gives 2.5.
        return double.Parse(node.InnerText, CultureInfo.InvariantCulture);
      }
      else
      {
        return defaultValue;
      }
    }

    public static double? GetNodeAsDouble(XmlNode parent, string xPath, double? defaultValue)
    {
      XmlNode node;

      node = parent.SelectSingleNode(xPath);
      if (node != null && !string.IsNullOrEmpty(node.InnerText))
      {
        return double.Parse(node.InnerText, CultureInfo.InvariantCulture);
      }
      else
      {
        return defaultValue;
      }
    }

    public static decimal GetNodeAsDecimal(XmlNode parent, string xPath, decimal defaultValue = 0)
    {
      XmlNode node;

      node = parent.SelectSingleNode(xPath);
      if (node != null && !string.IsNullOrEmpty(node.InnerText))
      {
        // Using decimal avoids binary rounding: "0.1" stays exactly 0.1.
        return decimal.Parse(node.InnerText, CultureInfo.InvariantCulture);
      }
      else
      {
        return defaultValue;
      }
    }

    public static decimal? GetNodeAsDecimal(XmlNode parent, string xPath, decimal? defaultValue)
    {
      XmlNode node;

      node = parent.SelectSingleNode(xPath);
      if (node != null && !string.IsNullOrEmpty(node.InnerText))
      {
        return decimal.Parse(node.InnerText, CultureInfo.InvariantCulture);
      }
      else
      {
        return defaultValue;
      }
    }

    public static bool GetNodeAsBoolean(XmlNode parent, string xPath, bool defaultValue = false)
    {
      XmlNode node;

      node = parent.SelectSingleNode(xPath);
      if (node != null && !string.IsNullOrEmpty(node.InnerText))
      {
        // Follows the same parsing rule as GetAttributeAsBoolean.
        return bool.Parse(node.InnerText);
      }
      else
      {
        return defaultValue;
      }
    }

    public static DateTime? GetNodeAsDateTime(XmlNode parent, string xPath, string pattern, DateTime? defaultValue)
    {
      XmlNode node;

      node = parent.SelectSingleNode(xPath);
      if (node != null && !string.IsNullOrEmpty(node.InnerText))
      {
        // The text must match pattern exactly, otherwise a FormatException is thrown.
        return DateTime.ParseExact(node.InnerText, pattern, CultureInfo.InvariantCulture);
      }
      else
      {
        return defaultValue;
      }
    }
  }
}
