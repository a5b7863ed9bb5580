/*
 * Exercises the file, XML and retry helpers of the global library. The file tests work in a fresh
 * temporary folder per test, removed in Dispose. XmlTests read one shared document, loaded once in
 * the static constructor, through typed getters for present, empty, missing and malformed nodes.
 * RetryTests count calls in a closure to show how many attempts run and which failures are
 * collected.
 */
using System.Globalization;
using System.Xml;
using PrineVia.Global;
using Xunit;

namespace PrineVia.Tests;

public sealed class FileHelperTests : IDisposable
{
    private readonly DirectoryInfo _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pv-" + Guid.NewGuid().ToString("N")));

    public void Dispose() => _dir.Delete(true);

    /// <summary>
    /// Writes the text into the test folder and returns the file's full path.
    /// </summary>
    private string NewFile(string name, string text)
    {
        var path = Path.Combine(_dir.FullName, name);
        File.WriteAllText(path, text);
        return path;
    }

    [Fact]
    public void ReorgFolder_DeletesLogsOlderThanTheirStamp()
    {
        var logs = Directory.CreateDirectory(Path.Combine(_dir.FullName, "logs")).FullName;
        // Both files are created now, so only the stamp in the name tells them apart; the 2020
        // stamp is past the limit given as 30 and is the one file removed, as the return value of
        // 1 counts.
        File.WriteAllText(Path.Combine(logs, "app-202001011530.log"), "");
        File.WriteAllText(Path.Combine(logs, $"app-{DateTime.Now:yyyyMMddHHmm}.log"), "");
        Assert.Equal(1, FileHelper.ReorgFolder(_dir.FullName, "logs", "*.log", 30));
        Assert.Single(Directory.GetFiles(logs));
    }

    [Fact]
    public void Json_RoundTripsThroughFile()
    {
        var file = new FileInfo(Path.Combine(_dir.FullName, "v.json"));
        file.SerializeJson(new ValueV2Dto { Key = "k", LongValue = 3, DecimalValue = 1.5m });
        var back = file.DeserializeJson<ValueV2Dto>();
        Assert.Equal(("k", 3L, 1.5m), (back.Key, back.LongValue.Value, back.DecimalValue.Value));
        // Reading a missing file throws rather than returning null.
        Assert.Throws<FileNotFoundException>(() => new FileInfo(Path.Combine(_dir.FullName, "none.json")).DeserializeJson<ValueV2Dto>());
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TryMove_OntoExistingTarget_ReplacesOrFailsAfterRetries(bool replace)
    {
        var source = NewFile("s.txt", "new");
        var target = NewFile("t.txt", "old");
        // With replace false the existing target stays, the source is kept and the error is an
        // IOException; with replace true the target is overwritten and the source is gone.
        Assert.Equal(replace, FileHelper.TryMove(source, target, 2, 1, out var error, replace));
        Assert.Equal((replace ? "new" : "old", !replace, !replace), (File.ReadAllText(target), File.Exists(source), error is IOException));
    }

    [Fact]
    public void CopyDeleteReadable_WithRetries()
    {
        var source = NewFile("s.txt", "x");
        var copy = Path.Combine(_dir.FullName, "sub", "c.txt");
        // The copy succeeds although the sub folder did not exist beforehand.
        Assert.True(FileHelper.TryCopy(source, copy, 1, 0));
        Assert.Equal("x", File.ReadAllText(copy));
        Assert.True(FileHelper.IsFileReadable(copy, 1, 0));
        Assert.True(FileHelper.TryDelete(copy, 1, 0));
        Assert.False(File.Exists(copy));
        // Deleting a file that is already gone still reports success.
        Assert.True(FileHelper.TryDelete(copy, 1, 0));
        // A missing file is not readable, and the out error holds a FileNotFoundException.
        Assert.False(FileHelper.IsFileReadable(copy, 2, 1, out var error));
        Assert.IsType<FileNotFoundException>(error);
    }
}

public class XmlTests
{
    private static readonly XmlDocument Doc = new();
    static XmlTests() => Doc.LoadXml("<r><i>12</i><d>1.5</d><b>true</b><e/><t>15.03.2024</t><bad>x</bad><a n=\"v\" f=\"true\" g=\"ja\"/></r>");

    [Fact]
    public void ReadsTypedNodesAndAttributes_Invariant()
    {
        // In de-DE the comma is the decimal separator, so reading "1.5" as 1.5 shows the getters
        // parse culture-independently.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        Assert.Equal(("12", 12, 1.5, 1.5m, true), (Xml.GetNodeAsString(Doc, "r/i"), Xml.GetNodeAsInt(Doc, "r/i"), Xml.GetNodeAsDouble(Doc, "r/d"), Xml.GetNodeAsDecimal(Doc, "r/d", (decimal?)null), Xml.GetNodeAsBoolean(Doc, "r/b")));
        Assert.Equal(new DateTime(2024, 3, 15), Xml.GetNodeAsDateTime(Doc, "r/t", "dd.MM.yyyy", null));
        Assert.Equal(("v", true), (Xml.GetAttributeAsString(Doc, "r/a", "n"), Xml.GetAttributeAsBoolean(Doc, "r/a", "f", false)));
    }

    [Fact]
    public void MissingOrEmptyNodes_GiveDefaults()
    {
        // A missing node gives null for strings and the passed default otherwise; an empty node
        // gives "" as a string and the default for numbers.
        Assert.Equal((null, "", 5, null, 2.5, 3m, true), (Xml.GetNodeAsString(Doc, "r/x"), Xml.GetNodeAsString(Doc, "r/e"), Xml.GetNodeAsInt(Doc, "r/e", 5), Xml.GetNodeAsInt(Doc, "r/x", (int?)null), Xml.GetNodeAsDouble(Doc, "r/x", 2.5), Xml.GetNodeAsDecimal(Doc, "r/e", 3m), Xml.GetNodeAsBoolean(Doc, "r/x", true)));
        Assert.Null(Xml.GetNodeAsDateTime(Doc, "r/e", "dd.MM.yyyy", null));
        // A missing attribute and a missing element both fall back to the given default.
        Assert.Equal(("d", true), (Xml.GetAttributeAsString(Doc, "r/a", "x", "d"), Xml.GetAttributeAsBoolean(Doc, "r/x", "f", true)));
    }

    [Fact]
    public void InvalidContent_Throws()
    {
        Assert.Throws<FormatException>(() => Xml.GetNodeAsInt(Doc, "r/bad"));
        // Boolean text that does not parse throws instead of falling back to the default.
        Assert.Throws<FormatException>(() => Xml.GetAttributeAsBoolean(Doc, "r/a", "g", false));
        // Text that does not fit the date format throws.
        Assert.Throws<FormatException>(() => Xml.GetNodeAsDateTime(Doc, "r/i", "dd.MM.yyyy", null));
    }
}

public class RetryTests
{
    [Fact]
    public async Task Do_RetriesUntilSuccess()
    {
        int calls = 0;
        // The delegate throws on calls 1 and 2 and returns 3 on the third, which Do passes back.
        Assert.Equal(3, Retry.Do(() => ++calls < 3 ? throw new IOException() : calls, TimeSpan.Zero));
        calls = 0;
        Retry.Do(() => { if (++calls < 2) throw new IOException(); }, TimeSpan.Zero);
        Assert.Equal(2, calls);
        calls = 0;
        // The async form retries the same way, here succeeding on the third call.
        await Retry.DoAsync(async () => { await Task.Yield(); if (++calls < 3) throw new IOException(); }, TimeSpan.FromMilliseconds(1));
        Assert.Equal(3, calls);
    }

    [Fact]
    public async Task Exhausted_ThrowsEveryFailure()
    {
        int calls = 0;
        // With 2 attempts allowed both fail, and the AggregateException keeps every failure in
        // order, messages "1" then "2".
        var ex = Assert.Throws<AggregateException>(() => Retry.Do<int>(() => throw new IOException((++calls).ToString()), TimeSpan.Zero, 2));
        Assert.Equal(new[] { "1", "2" }, ex.InnerExceptions.Select(e => e.Message));
        // The delegate throws before returning a task; such throws are retried and collected too,
        // 4 for 4 attempts.
        var aex = await Assert.ThrowsAsync<AggregateException>(() => Retry.DoAsync<int>(() => throw new IOException(), TimeSpan.Zero, 4));
        Assert.Equal(4, aex.InnerExceptions.Count);
    }
}
