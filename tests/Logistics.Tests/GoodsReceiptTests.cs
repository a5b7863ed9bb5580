/*
 * Exercises goods receipts on the phone against the shared backend's purchase documents. It covers
 * finding a document by scan or search, receiving plain, batch and serial lines by quantity, GS1
 * scans and the edit pages, resetting counts, and posting. Documents, stock, batches and serials
 * are reseeded when each test starts and again when it ends, because posting adds stock that would
 * otherwise carry over. The helpers On, Until, Opened, OpenLine and Receive each wait for the
 * phone before the next step. Assertions read both the page models and the backend lines, through
 * Doc and Line.
 */
using Logistics.Pages.GoodsReceipt;
using Xunit;

namespace Logistics.Tests;

public class GoodsReceiptTests : AppTest, IDisposable
{
    /// <summary>Each test starts from the seeded purchase documents and stock (posting adds stock).</summary>
    public GoodsReceiptTests(BackendFixture fixture) : base(fixture) => Reseed();

    private void Reseed()
    {
        var seeded = global::Backend.Store.Load(Path.Combine(AppContext.BaseDirectory, "seed.json"));
        // One tuple assignment under the store's lock swaps all four collections; counting lists
        // are left alone.
        lock (Backend.Store)
            (Backend.Store.PurchaseDocuments, Backend.Store.Stock, Backend.Store.Batches, Backend.Store.Serials) = (seeded.PurchaseDocuments, seeded.Stock, seeded.Batches, seeded.Serials);
    }

    /// <summary>
    /// The class re-implements IDisposable, so xUnit's Dispose call reaches this method. It reseeds
    /// and then calls AppTest's public Dispose, which disposes the phone and deletes the data
    /// directory.
    /// </summary>
    void IDisposable.Dispose()
    {
        Reseed();
        Dispose();
    }

    private Backend.PurchaseDocument Doc(int docEntry) => Backend.Store.PurchaseDocuments.Single(d => d.DocEntry == docEntry);
    private Backend.PurchaseDocument.PurchaseLine Line(int docEntry, int lineNum) => Doc(docEntry).Lines.Single(l => l.LineNum == lineNum);

    /// <summary>
    /// Waits until the current model is a T that also passes ready, then returns it; on timeout the
    /// shown page text becomes the failure message.
    /// </summary>
    private async Task<T> On<T>(Func<T, bool> ready) where T : class
    {
        Assert.True(await Phone.WaitFor(p => p.CurrentModel is T m && ready(m)), await Phone.Show());
        return (T)Phone.CurrentModel;
    }

    private async Task Until(Func<bool> condition) => Assert.True(await Phone.WaitFor(_ => condition()), await Phone.Show());

    private async Task<GoodsReceiptsPageModel> OnReceipts()
    {
        await StartAtLogin();
        await SignIn();
        await ChooseTenant();
        await Phone.Go("GoodsReceiptsPage");
        return await On<GoodsReceiptsPageModel>(m => m.GoodsReceipts?.Count == 3);
    }

    /// <summary>
    /// Requires both the DocEntry and loaded item groups before a test reads the page.
    /// </summary>
    private Task<GoodsReceiptPageModel> Opened(int docEntry) => On<GoodsReceiptPageModel>(m => m.GoodsReceipt?.DocEntry == docEntry && m.GoodsReceiptItems?.Count > 0);

    private async Task<GoodsReceiptPageModel> OpenBySearch(string search, int docEntry)
    {
        var list = await OnReceipts();
        await Phone.Search(search);
        await Until(() => list.GoodsReceipts.Count == 1);
        await Phone.Run("ButtonPressed", list.GoodsReceipts.Single());
        return await Opened(docEntry);
    }

    private static List<string> Shown(GoodsReceiptPageModel m) => m.GoodsReceiptItems.SelectMany(g => g).Select(l => l.ItemCode).ToList();

    private async Task<GoodsReceiptDetailPageModel> OpenLine(GoodsReceiptPageModel doc, string itemCode)
    {
        await Phone.Tap(itemCode);
        // Also waits for the source warehouse, which the tests set or read, so the line page must
        // have filled it in.
        return await On<GoodsReceiptDetailPageModel>(m => m.OrderItem?.ItemCode == itemCode && m.SelectedSourceWarehouse != null);
    }

    /// <summary>
    /// One line's full round trip: open it, enter the quantity, run Action and wait to be back on
    /// the document page.
    /// </summary>
    private async Task Receive(GoodsReceiptPageModel doc, string itemCode, string qty)
    {
        await OpenLine(doc, itemCode);
        await Phone.Set("Quantity", qty);
        await Phone.Run("Action");
        await Until(() => Phone.CurrentModel == doc);
    }

    [Fact]
    public async Task FindByScanAndSearch_OpensTheDocument_AndSwitchesBetweenAllAndOpenLines()
    {
        var list = await OnReceipts();
        Assert.Equal([4001, 4002, 4003], list.GoodsReceipts.Select(r => r.DocNum));
        // Scanning TH-2026-15 on the list page opens document 302 without a search; its lines are
        // grouped by warehouse, 01 then 02.
        await Phone.Scan("TH-2026-15");
        var doc = await Opened(302);
        Assert.Contains("Toolhouse Trading", await Phone.Show());
        Assert.Equal(["01", "02"], doc.GoodsReceiptItems.Select(g => g.First().Warehouse));

        await Phone.Go("..");
        // Search narrows the list: nordbolt leaves two documents and 4001 leaves one.
        await Phone.Search("nordbolt");
        await Until(() => list.GoodsReceipts.Count == 2);
        await Phone.Search("4001");
        await Until(() => list.GoodsReceipts.Count == 1);
        await Phone.Run("ButtonPressed", list.GoodsReceipts.Single());
        doc = await Opened(301);
        Assert.Equal(["A1000", "B2000", "A1001", "S3000"], Shown(doc));

        // With A1000 received in full, Checked shows only the lines still open, and New shows all
        // four again.
        await Receive(doc, "A1000", "100");
        await Phone.Tap("Checked");
        await Until(() => Shown(doc).SequenceEqual(["B2000", "A1001", "S3000"]));
        await Phone.Tap("New");
        await Until(() => Shown(doc).Count == 4);
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task ReceiveByQuantity_IntoAChosenWarehouseAndUnit_InBothCountModes()
    {
        var doc = await OpenBySearch("4001", 301);
        var line = await OpenLine(doc, "A1000");
        Assert.True(line.ItemClassic);
        Assert.Equal(100, line.Quantity);
        // The queued answer picks the unit in the choice dialog. Switching to BOX turns the
        // prefilled 100 into 2, so entering 1 below stores 1 × 50 = 50 in base units, received
        // into 02.
        Phone.QueueAnswer("Box of 50");
        await Phone.Run("MeasureUnitChangePressed");
        await Until(() => line.OrderItem.MeasureUnitCode == "BOX" && line.Quantity == 2);
        await Phone.Set("SelectedSourceWarehouse", "02");
        await Phone.Set("Quantity", "1");
        await Phone.Run("Action");
        await Until(() => Phone.CurrentModel == doc);
        Assert.Equal((50d, "02"), (Line(301, 0).Counted, Line(301, 0).ReceiveWhs));

        await Phone.Tap("Checked");
        await Until(() => Shown(doc).Contains("A1001"));
        // A second entry on a line adds to the first. After 30, the prefill is 120, which is the
        // 150 that SaveAll counts for this line less 30; entering 20 then leaves Counted at 30 +
        // 20 = 50.
        await Receive(doc, "A1001", "30");
        line = await OpenLine(doc, "A1001");
        Assert.Equal(120, line.Quantity);
        await Phone.Set("Quantity", "20");
        await Phone.Run("Action");
        await Until(() => Phone.CurrentModel == doc);
        Assert.Equal((50d, "02"), (Line(301, 2).Counted, Line(301, 2).ReceiveWhs));
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task CountAll_Reset_AndPost_AddTheStockAndCloseWhatWasReceivedInFull()
    {
        var doc = await OpenBySearch("4001", 301);
        // SaveAll counts each plain line at its open quantity and leaves the batch line (1) and
        // serial line (3) at 0.
        await Phone.Run("SaveAll");
        Assert.Equal([100d, 0, 150, 0], Doc(301).Lines.Select(l => l.Counted));
        Phone.QueueAnswer("yes");
        await Phone.Run("Cancel");
        Assert.All(Doc(301).Lines, l => Assert.Equal(0, l.Counted));
        await Phone.Run("SaveAll");
        // Stock is read before posting so the check is relative to whatever the seed holds.
        var a1000 = Backend.Store.OnHand("A1000", "01");
        Phone.QueueAnswer("yes");
        // Posting closes only the two lines received in full. The document stays open with its
        // batch and serial lines, and its single receipt carries both received lines.
        await Phone.Run("Save");
        await On<GoodsReceiptsPageModel>(_ => true);

        Assert.Equal([true, false, true, false], Doc(301).Lines.Select(l => l.Closed));
        Assert.False(Doc(301).Closed);
        Assert.Equal([("A1000", 100d), ("A1001", 150)], Doc(301).Receipts.Single().Lines.Select(l => (l.ItemCode, l.Quantity)));
        Assert.Equal(a1000 + 100, Backend.Store.OnHand("A1000", "01"));
        Assert.Equal(150, Backend.Store.OnHand("A1001", "02"));
        Assert.Empty(Phone.Errors);
    }

    /// <summary>
    /// ASCII group separator, which ends a variable-length field in a GS1 scan.
    /// </summary>
    private const char GS = '\u001d';

    [Fact]
    public async Task ReceiveBatches_ByGs1ScanAndOnTheEditPage()
    {
        var doc = await OpenBySearch("4001", 301);
        var line = await OpenLine(doc, "B2000");
        Assert.True(line.ItemBatch);
        Phone.QueueAnswer("10");
        // ]C1 is the GS1-128 symbology prefix. AI 01 carries B2000's GTIN and AI 10 the batch,
        // closed by GS. AI 17 gives the expiry 2028-06-30 and AI 11 the production date
        // 2026-11-01. The scan has no quantity AI, so the prompt still asks and is answered 10.
        await Phone.Scan($"]C10104012345000031" + $"10LOT-2501{GS}1728063011261101");
        await Until(() => line.GoodsReceiptBatchLines?.Count == 1);

        await Phone.Run("Action");
        Assert.True(await Phone.WaitForPage<Pages.General.BatchNumberEditPage>(), await Phone.Show());
        // On the edit page the scan fills the batch LOT-2502, the expiry 2029-01-31 and, through
        // AI 37, the quantity 14, so Counted becomes 10 + 14 = 24.
        await Phone.Scan($"]C110LOT-2502{GS}17290131" + "3714");
        await Phone.Run("Save");
        await Until(() => Phone.CurrentModel == line && line.GoodsReceiptBatchLines?.Count == 2);

        var b = Line(301, 1);
        Assert.Equal([("LOT-2501", 10d, new DateTime(2028, 6, 30)), ("LOT-2502", 14, new DateTime(2029, 1, 31))],
            b.Batches.Select(x => (x.BatchNumber, x.Quantity, x.ExpirationDate.Value)));
        Assert.Equal(new DateTime(2026, 11, 1), b.Batches[0].ManufacturDate);
        Assert.Equal(24, b.Counted);
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task ReceiveSerials_ByScanAndOnTheEditPage()
    {
        var doc = await OpenBySearch("4001", 301);
        var line = await OpenLine(doc, "S3000");
        Assert.True(line.ItemSerial);
        // A plain scan is taken whole as the serial. In the GS1 scan, AI 21 is the variable-length
        // serial, so the 15 stays part of 15SN-1002, and AI 10 after the GS sets the lot LOT-A.
        await Phone.Scan("SN-1001");
        await Phone.Scan($"]C12115SN-1002{GS}10LOT-A");
        await Until(() => line.GoodsReceiptSerialLines?.Count == 2);
        await Phone.Run("Action");
        Assert.True(await Phone.WaitForPage<Pages.General.SerialNumberEditPage>(), await Phone.Show());
        await Phone.Set("ItemDetail.SerialNumber", "SN-1003");
        await Phone.Run("Save");
        await Until(() => Phone.CurrentModel == line && line.GoodsReceiptSerialLines?.Count == 3);

        var s = Line(301, 3);
        Assert.Equal(["SN-1001", "15SN-1002", "SN-1003"], s.Serials.Select(x => x.SerialNumber));
        Assert.Equal("LOT-A", s.Serials[1].LotNumber);
        Assert.Equal(3, s.Counted);
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task EditAndRemove_ABatchAndASerial()
    {
        var doc = await OpenBySearch("4001", 301);
        var line = await OpenLine(doc, "B2000");
        Phone.QueueAnswer("10");
        await Phone.Scan("LOT-2501");
        Phone.QueueAnswer("5");
        await Phone.Scan("LOT-2502");
        await Until(() => line.GoodsReceiptBatchLines?.Count == 2);
        await Phone.Run("BatchButtonPressed", line.GoodsReceiptBatchLines[0]);
        await On<Pages.General.BatchNumberDetailPageModel>(m => m.ItemDetail != null);
        await Phone.Run("Edit");
        await On<Pages.General.BatchNumberEditPageModel>(m => m.InEditMode == true);
        await Phone.Set("ItemDetail.Quantity", "8");
        await Phone.Run("Save");
        await Until(() => Phone.CurrentModel == line && line.GoodsReceiptBatchLines?.Count == 2 && line.GoodsReceiptBatchLines[0].Quantity == 8);
        await Phone.Run("BatchButtonPressed", line.GoodsReceiptBatchLines[1]);
        await On<Pages.General.BatchNumberDetailPageModel>(m => m.ItemDetail != null);
        await Phone.Run("Remove");
        await Until(() => Phone.CurrentModel == line && line.GoodsReceiptBatchLines?.Count == 1);
        Assert.Equal([("LOT-2501", 8d)], Line(301, 1).Batches.Select(b => (b.BatchNumber, b.Quantity)));

        await Phone.Go("..");
        line = await OpenLine(doc, "S3000");
        await Phone.Scan("SN-1001");
        await Phone.Scan("SN-1002");
        await Until(() => line.GoodsReceiptSerialLines?.Count == 2);
        await Phone.Run("SerialButtonPressed", line.GoodsReceiptSerialLines[0]);
        await On<Pages.General.SerialNumberDetailPageModel>(m => m.ItemDetail != null);
        await Phone.Run("Edit");
        await On<Pages.General.SerialNumberEditPageModel>(m => m.ItemDetail?.SerialNumber == "SN-1001");
        await Phone.Set("ItemDetail.SerialNumber", "SN-1009");
        await Phone.Run("Save");
        await Until(() => Phone.CurrentModel == line && line.GoodsReceiptSerialLines?.FirstOrDefault()?.SerialNumber == "SN-1009");
        await Phone.Run("SerialButtonPressed", line.GoodsReceiptSerialLines[1]);
        await On<Pages.General.SerialNumberDetailPageModel>(m => m.ItemDetail != null);
        await Phone.Run("Remove");
        await Until(() => Phone.CurrentModel == line && line.GoodsReceiptSerialLines?.Count == 1);
        Assert.Equal(["SN-1009"], Line(301, 3).Serials.Select(x => x.SerialNumber));
        // After the batch is edited from 10 to 8 and one of the two serials is removed, the counts
        // are 8 and 1.
        Assert.Equal((8d, 1d), (Line(301, 1).Counted, Line(301, 3).Counted));
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task Mistakes_OverDeliveryCancelled_LotQuantityZero_ItemNotOnTheDocument()
    {
        var doc = await OpenBySearch("4001", 301);
        var line = await OpenLine(doc, "A1000");
        // 120 is more than the 100 open, so Action raises an alert naming 120; answering Cancel
        // stays on the line and counts nothing.
        await Phone.Set("Quantity", "120");
        Phone.QueueAnswer("Cancel");
        await Phone.Run("Action");
        Assert.Contains(Phone.Dialogs, d => d.Kind == "alert" && d.Message?.Contains("120") == true);
        Assert.Same(line, Phone.CurrentModel);
        Assert.Equal(0, Line(301, 0).Counted);

        await Phone.Go("..");
        line = await OpenLine(doc, "B2000");
        // The answers are used in order: 0 for the quantity prompt, ok for the alert refusing 0,
        // and Cancel for the repeated prompt. Skip(1) leaves out the earlier over-delivery alert.
        Phone.QueueAnswer("0");
        Phone.QueueAnswer("ok");
        Phone.QueueAnswer("Cancel");
        await Phone.Scan("LOT-2501");
        Assert.Equal(["prompt", "alert", "prompt"], Phone.Dialogs.Skip(1).Select(d => d.Kind));
        Assert.Empty(Line(301, 1).Batches);

        // ../.. pops both the line page and the document page, back to the list.
        await Phone.Go("../..");
        var list = await On<GoodsReceiptsPageModel>(_ => true);
        await Phone.Search("4003");
        await Until(() => list.GoodsReceipts.Count == 1);
        await Phone.Run("ButtonPressed", list.GoodsReceipts.Single());
        doc = await Opened(303);
        Phone.QueueAnswer("ok");
        // A1000's barcode is not on document 303, so the dialog names the barcode and the document
        // stays open.
        await Phone.Scan("4012345000017");
        Assert.True(await Phone.WaitFor(p => p.Dialogs.Any(d => d.Message?.Contains("4012345000017") == true)), await Phone.Show());
        Assert.Same(doc, Phone.CurrentModel);
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task Post_RefusesAnEmptyReceipt_KeepsAPartlyReceivedLineOpen_AndClosesTheDocumentWhenAllIsIn()
    {
        var doc = await OpenBySearch("4003", 303);
        // Posting with nothing received: yes confirms, the empty answer closes the refusal alert,
        // and no receipt is written.
        Phone.QueueAnswer("yes");
        Phone.QueueAnswer(""); // the refusal's alert
        await Phone.Run("Save");
        Assert.Same(doc, Phone.CurrentModel);
        Assert.Empty(Doc(303).Receipts);

        await Receive(doc, "A1001", "150");
        Phone.QueueAnswer("yes");
        await Phone.Run("Save");
        var list = await On<GoodsReceiptsPageModel>(_ => true);
        // A part receipt records Delivered 150 but keeps the line open. Reopening offers the
        // remaining 250, and receiving that closes the document.
        Assert.Equal((150d, false), (Line(303, 0).Delivered, Line(303, 0).Closed));
        await Phone.Run("ButtonPressed", list.GoodsReceipts.Single());
        doc = await Opened(303);
        Assert.Equal(250, doc.GoodsReceiptItems.Single().Single().Quantity);
        await Phone.Run("SaveAll");
        Phone.QueueAnswer("yes");
        await Phone.Run("Save");
        await On<GoodsReceiptsPageModel>(_ => true);
        Assert.True(Doc(303).Closed);
        Assert.Equal([150d, 250], Doc(303).Receipts.Select(r => r.Lines.Single().Quantity));
        // An empty search lists the open documents again, and 4003 is gone now that it is closed.
        await Phone.Search("");
        await Until(() => list.GoodsReceipts.Select(r => r.DocNum).SequenceEqual([4001, 4002]));
    }

    [Fact]
    public async Task BatchesAndSerials_CountAllLeavesThemForTheirNumbers_ATakenSerialIsRefused_PostingStocksThem()
    {
        var doc = await OpenBySearch("4002", 302);
        await Phone.Run("SaveAll");
        Assert.Equal([0d, 50, 0], Doc(302).Lines.Select(l => l.Counted));
        var line = await OpenLine(doc, "S3000");
        // No answer is queued, so the refusal of a serial already in stock stays pending until
        // Answer dismisses it, and nothing is added.
        await Phone.Scan("SN-0001");
        var refusal = Assert.Single(Phone.PendingDialogs);
        Assert.Equal(("alert", "Error", "serial SN-0001 of S3000 exists already"), (refusal.Kind, refusal.Title, refusal.Message));
        await Phone.Answer("");
        await Phone.Scan("SN-2001");
        await Until(() => line.GoodsReceiptSerialLines?.Count == 1);
        Assert.Equal(["SN-2001"], Line(302, 0).Serials.Select(x => x.SerialNumber));
        await Phone.Go("..");
        line = await OpenLine(doc, "B2000");
        Phone.QueueAnswer("12");
        await Phone.Scan("LOT-2601");
        await Until(() => line.GoodsReceiptBatchLines?.Count == 1);
        await Phone.Go("..");
        Phone.QueueAnswer("yes");
        await Phone.Run("Save");
        await On<GoodsReceiptsPageModel>(_ => true);

        // The S3000 line, with one serial received, stays open while the others close. Posting
        // puts that serial into stock at 01 and the 12 of the batch at 02.
        Assert.Equal([false, true, true], Doc(302).Lines.Select(l => l.Closed));
        Assert.Contains(Backend.Store.Serials, x => (x.ItemCode, x.SerialNumber, x.WhsCode) == ("S3000", "SN-2001", "01"));
        Assert.Contains(Backend.Store.Batches, b => (b.ItemCode, b.BatchNumber, b.WhsCode, b.Quantity) == ("B2000", "LOT-2601", "02", 12));
        Assert.Empty(Phone.Errors);
    }
}
