using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using PrineVia.Core;
using PrineVia.Global;
using Xunit;

namespace PrineVia.Tests;

public class CXmlResponseTests
{
    public static TheoryData<string, string, string> Responses => new()
    {
        { new IDocResponse(500, "Fail", "P1").ConvertToXml(), "500", "Fail" },
        { new IDocResponse("P1").ConvertToXml(), "200", "OK" },
        { new CXmlResponse(500, "Fail", "P1").ConvertToXml(), "500", "Fail" },
        { new CXmlResponse("P1").ConvertToXml(), "200", "OK" },
    };

    [Theory]
    [MemberData(nameof(Responses))]
    public void ConvertToXml_WritesStatusWithDoctype(string xml, string code, string text)
    {
        Assert.StartsWith("<?xml version=\"1.0\"?><!DOCTYPE cXML SYSTEM \"http://xml.cxml.org/schemas/cXML/1.1.007/cXML.dtd\"><cXML ", xml);
        using var reader = XmlReader.Create(new StringReader(xml), new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore });
        var root = XDocument.Load(reader).Root;
        Assert.Equal(("1.1.007", "P1"), ((string)root.Attribute("version"), (string)root.Attribute("payloadID")));
        Assert.Matches(@"^\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d[+-]\d\d:\d\d$", (string)root.Attribute("timestamp"));
        var status = (PostResponse)new XmlSerializer(typeof(PostResponse)).Deserialize(root.Element("Response").CreateReader());
        Assert.Equal((code, text), (status.Status.Code, status.Status.CodeDesc));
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
        Assert.Equal(
            "ObjectId=7 ObjectType=15 DocumentFileName= Vouchertype=LS Vouchernumber=1001 DocumentName= FileName=f.pdf DocumentCategory= DocumentBaseCategory=Sales Link=true EDocType=Lieferung Kunde=C1",
            string.Join(" ", root.Elements().Select(e => $"{e.Name}={e.Value}")));
        Assert.Null(XDocument.Parse(new EDocXml(EdocTypeEnum.Artikel).ToXml()).Root.Element("Link"));
    }

    [Theory]
    [InlineData(EdocTypeEnum.Geschäftspartner, "Masterdata")]
    [InlineData(EdocTypeEnum.Eingangszahlung, "Sales")]
    [InlineData(EdocTypeEnum.Ausgangszahlung, "Purchase")]
    [InlineData(EdocTypeEnum.Journalbuchung, "Undefined")]
    [InlineData((EdocTypeEnum)99, "Undefined")]
    public void DocumentBaseCategory_ByType(EdocTypeEnum type, string expected)
        => Assert.Equal(expected, new EDocXml(type).DocumentBaseCategory);
}

public sealed class BatchPrintDtoTests : IDisposable
{
    private readonly DirectoryInfo _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pv-" + Guid.NewGuid().ToString("N")));

    public void Dispose() => _dir.Delete(true);

    private static string Params(XDocument x) => string.Join(" ", x.Descendants("param").Select(p => $"{p.Attribute("key").Value}={p.Attribute("value").Value}"));

    [Fact]
    public void Save_WritesJobFileNamedAfterJob()
    {
        var dto = new BatchPrintDto { DocEntry = 42, PrintDef = "Def1", LayoutId = "L1", Printer = "P1" };
        dto.CustomParams["Copies"] = "2";
        dto.Save(_dir.FullName);
        var x = XDocument.Load(Path.Combine(_dir.FullName, "Print_133_Def1_42.xml"));
        var type = x.Root.Element("type");
        Assert.Equal(("job", "Print", "L1", "133"), (x.Root.Name.LocalName, type.Attribute("mode").Value, type.Attribute("layoutid").Value, type.Attribute("formtype").Value));
        Assert.Equal("DocEntry=42 PrintDef=Def1 Printer=P1 Copies=2", Params(x));
        Assert.NotNull(x.Root.Element("paramsets").Element("paramset").Element("params"));
    }

    [Fact]
    public void Save_WithoutDocEntryOrPrinter_GivenName()
    {
        new BatchPrintDto { BatchPrintMode = BatchPrintModeEnum.PDF, FormType = SapFormTypeEnum.Delivery, PrintDef = "D" }.Save(_dir.FullName, "x.xml");
        var x = XDocument.Load(Path.Combine(_dir.FullName, "x.xml"));
        Assert.Equal(("PDF", "", "140"), (x.Root.Element("type").Attribute("mode").Value, x.Root.Element("type").Attribute("layoutid").Value, x.Root.Element("type").Attribute("formtype").Value));
        Assert.Equal("PrintDef=D", Params(x));
        Assert.Throws<DirectoryNotFoundException>(() => new BatchPrintDto().Save(Path.Combine(_dir.FullName, "none")));
    }
}
