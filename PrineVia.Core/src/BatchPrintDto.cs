/*
 * Describes one batch print job and renders it as a small XML job document, either as a string
 * (ToXml) or as a file (Save). Both call Render, which builds a new XmlDocument from the current
 * property values on every call, so changes made between calls show up in the next output. The
 * document has a job root holding one type element, then a paramsets > paramset > params chain
 * with one param element per key/value pair.
 */
using System.Collections.Generic;
using System.Xml;

namespace PrineVia.Core
{
    public class BatchPrintDto
    {        
        public SapFormTypeEnum FormType { get; set; } = SapFormTypeEnum.AR_Invoice;
        public BatchPrintModeEnum BatchPrintMode { get; set; } = BatchPrintModeEnum.Print;
        public int DocEntry { get; set; }
        public string PrintDef { get; set; }
        public string LayoutId { get; set; }
        public string Printer { get; set; }        
        public Dictionary<string, string> CustomParams { get; set; } = new();

        public override string ToString()
        {
            return $"{this.BatchPrintMode} -> {this.FormType} / {this.PrintDef} / {this.LayoutId} / {this.DocEntry}";
        }

        /// <summary>
        /// Builds the tree fresh each time with nothing cached, so each ToXml or Save call reflects
        /// the current property values.
        /// </summary>
        private XmlDocument Render()
        {
            XmlDocument xmldoc = new XmlDocument();
            XmlDeclaration xmldecl = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            // A new document has no root yet, so root is null and InsertBefore puts the
            // declaration in as the first node; job, appended next, becomes the root element after
            // it.
            XmlElement root = xmldoc.DocumentElement;
            xmldoc.InsertBefore(xmldecl, root);

            XmlElement job = xmldoc.CreateElement(string.Empty, "job", string.Empty);
            xmldoc.AppendChild(job);

            XmlElement type = xmldoc.CreateElement(string.Empty, "type", string.Empty);
            type.SetAttribute("mode", this.BatchPrintMode.ToString());
            type.SetAttribute("layoutid", this.LayoutId ?? "");
            type.SetAttribute("formtype", ((int)this.FormType).ToString());
            job.AppendChild(type);

            XmlElement paramsets = xmldoc.CreateElement(string.Empty, "paramsets", string.Empty);
            job.AppendChild(paramsets);
            XmlElement paramset = xmldoc.CreateElement(string.Empty, "paramset", string.Empty);
            paramsets.AppendChild(paramset);

            XmlElement parameters = xmldoc.CreateElement(string.Empty, "params", string.Empty);                    
            paramset.AppendChild(parameters);

            // Zero or negative DocEntry values emit no DocEntry param, so a default instance has
            // none.
            if (this.DocEntry > 0)
            {
                // Document number
                XmlElement docentry = xmldoc.CreateElement(string.Empty, "param", string.Empty);
                docentry.SetAttribute("key", "DocEntry");
                docentry.SetAttribute("value", this.DocEntry.ToString());            
                parameters.AppendChild(docentry);
            }

            // Print definition (to select a similar Entry)
            XmlElement printdef = xmldoc.CreateElement(string.Empty, "param", string.Empty);
            printdef.SetAttribute("key", "PrintDef");
            printdef.SetAttribute("value", this.PrintDef);
            parameters.AppendChild(printdef);

            if (!string.IsNullOrEmpty(this.Printer))
            {
                // Printer
                XmlElement printer = xmldoc.CreateElement(string.Empty, "param", string.Empty);
                printer.SetAttribute("key", "Printer");
                printer.SetAttribute("value", this.Printer);
                parameters.AppendChild(printer);
            }

            // Custom params follow the built-in ones in dictionary enumeration order; a custom key
            // such as "Printer" adds a second param element with that key rather than replacing
            // the first.
            foreach (var kvp in this.CustomParams)
            {
                // custom params
                XmlElement customParam = xmldoc.CreateElement(string.Empty, "param", string.Empty);
                customParam.SetAttribute("key", kvp.Key);
                customParam.SetAttribute("value", kvp.Value);
                parameters.AppendChild(customParam);
            }

            return xmldoc;
        }

        public string ToXml()
        {
            var xmldoc = Render();
            return xmldoc.OuterXml;
        }

        public void Save(string batchPrintPath, string fileName = "")
        {            
            if (string.IsNullOrEmpty(fileName))
            {
                // Example: mode Print, a form type with value 13, PrintDef "INV" and DocEntry 42
                // give "Print_13_INV_42.xml"; a null PrintDef leaves an empty segment,
                // "Print_13__42.xml".
                fileName = $"{this.BatchPrintMode}_{(int)this.FormType}_{this.PrintDef}_{this.DocEntry}.xml";
            }

            var xmldoc = Render();
            xmldoc.Save(System.IO.Path.Combine(batchPrintPath, fileName));
        }

    }
}
