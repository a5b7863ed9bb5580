/*
 * Checks the XML the core library writes: the cXML status envelope shared by CXmlResponse and
 * IDocResponse, the EDocXml export with its element order and base category per type, and the job
 * files that BatchPrintDto saves. BatchPrintDtoTests give each test its own temporary folder,
 * created with the instance and deleted recursively in Dispose, and read a saved job file back
 * into one line for comparison.
 */
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using PrineVia.Core;
using PrineVia.Global;
using Xunit;

namespace PrineVia.Tests;

public class CXmlResponseTests
{
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ConvertToXml_WritesStatusWithDoctype(bool idoc)
    {
        // Both response types must give the same envelope, so one theory covers both.
        var xml = idoc ? new IDocResponse(500, "Fail", "P1").ConvertToXml() : new CXmlResponse(500, "Fail", "P1").ConvertToXml();
        Assert.StartsWith("<?xml version=\"1.0\"?><!DOCTYPE cXML SYSTEM \"http://xml.cxml.org/schemas/cXML/1.1.007/cXML.dtd\"><cXML ", xml);
        // XmlReader refuses a DOCTYPE by default; Ignore skips it so the document loads without
        // reading the DTD.
        using var reader = XmlReader.Create(new StringReader(xml), new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore });
        var root = XDocument.Load(reader).Root;
        Assert.Equal(("1.1.007", "P1"), ((string)root.Attribute("version"), (string)root.Attribute("payloadID")));
        // The timestamp is a time with a numeric offset and no fractional seconds.
        Assert.Matches(@"^\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d[+-]\d\d:\d\d$", (string)root.Attribute("timestamp"));
        // The Response element must deserialize as PostResponse, so the status code and
        // description are checked on the deserialized object.
        var status = (PostResponse)new XmlSerializer(typeof(PostResponse)).Deserialize(root.Element("Response").CreateReader());
        Assert.Equal(("500", "Fail"), (status.Status.Code, status.Status.CodeDesc));
    }
}

public class EDocXmlTests
{
    [Fact]
    public void ToXml_WritesBaseElementsTypeAndExtraFields()
    {
        var doc = new EDocXml(EdocTypeEnum.Lieferung) { ObjectId = 7, ObjectType = 15, VoucherType = "LS", VoucherNumber = "1001", FileName = "f.pdf", Link = true };
        doc.AdditionalFields["Kunde"] = "C1";
        var xml = doc.ToXml();
        Assert.StartsWith("<?xml version=\"1.0\" encoding=\"UTF-8\"?><Lieferung>", xml);
        var root = XDocument.Parse(xml).Root;
        // Elements come in a fixed order, unset strings are written as empty elements, and the
        // extra fields follow the base elements.
        Assert.Equal(
            "ObjectId=7 ObjectType=15 DocumentFileName= Vouchertype=LS Vouchernumber=1001 DocumentName= FileName=f.pdf DocumentCategory= DocumentBaseCategory=Sales Link=true EDocType=Lieferung Kunde=C1",
            string.Join(" ", root.Elements().Select(e => $"{e.Name}={e.Value}")));
        // Link is written only when set, so a new document has no Link element.
        Assert.Null(XDocument.Parse(new EDocXml(EdocTypeEnum.Artikel).ToXml()).Root.Element("Link"));
    }

    [Theory]
    [InlineData(EdocTypeEnum.Geschäftspartner, "Masterdata")]
    [InlineData(EdocTypeEnum.Eingangszahlung, "Sales")]
    [InlineData(EdocTypeEnum.Ausgangszahlung, "Purchase")]
    [InlineData(EdocTypeEnum.Journalbuchung, "Undefined")]
    public void DocumentBaseCategory_ByType(EdocTypeEnum type, string expected)
        => Assert.Equal(expected, new EDocXml(type).DocumentBaseCategory);
}

public sealed class BatchPrintDtoTests : IDisposable
{
    private readonly DirectoryInfo _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pv-" + Guid.NewGuid().ToString("N")));

    public void Dispose() => _dir.Delete(true);

    private static string Read(string file)
    {
        var x = XDocument.Load(file);
        var t = x.Root.Element("type");
        var ps = x.Root.Element("paramsets").Element("paramset").Element("params").Elements("param");
        // Flattens the job to "root mode/layoutid/formtype: key=value ...", keeping the params in
        // document order.
        return $"{x.Root.Name} {t.Attribute("mode").Value}/{t.Attribute("layoutid").Value}/{t.Attribute("formtype").Value}: " + string.Join(" ", ps.Select(p => $"{p.Attribute("key").Value}={p.Attribute("value").Value}"));
    }

    [Fact]
    public void Save_WritesJobFileNamedAfterJob()
    {
        var dto = new BatchPrintDto { DocEntry = 42, PrintDef = "Def1", LayoutId = "L1", Printer = "P1" };
        dto.CustomParams["Copies"] = "2";
        dto.Save(_dir.FullName);
        // The file name is built from mode, form type, print definition and DocEntry; 133 is what
        // an unset FormType writes.
        Assert.Equal("job Print/L1/133: DocEntry=42 PrintDef=Def1 Printer=P1 Copies=2", Read(Path.Combine(_dir.FullName, "Print_133_Def1_42.xml")));
    }

    [Fact]
    public void Save_WithoutDocEntryOrPrinter_GivenName()
    {
        new BatchPrintDto { BatchPrintMode = BatchPrintModeEnum.PDF, FormType = SapFormTypeEnum.Delivery, PrintDef = "D" }.Save(_dir.FullName, "x.xml");
        // Unset DocEntry and Printer add no params, and an unset LayoutId is written empty.
        Assert.Equal("job PDF//140: PrintDef=D", Read(Path.Combine(_dir.FullName, "x.xml")));
        // Save does not create a missing folder.
        Assert.Throws<DirectoryNotFoundException>(() => new BatchPrintDto().Save(Path.Combine(_dir.FullName, "none")));
    }
}
