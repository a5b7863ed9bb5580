/*
 * Drives the picking screens end to end through the simulated phone against the in-memory backend
 * store, then checks both the page models and the stored picking lists, packages, batches, serials
 * and stock. Each test instance reloads picking lists and packages from seed.json in its
 * constructor and snapshots the whole store. Its Dispose puts stock, batches and serials back from
 * that snapshot. The private helpers build on one another: signing in, then the document list,
 * then a document, then a line. Every wait goes through Expect, so a failed wait reports the
 * rendered page.
 */
using Backend;
using Logistics.Pages.General;
using Logistics.Pages.Picklist;
using Newtonsoft.Json;
using Xunit;

namespace Logistics.Tests;

/// <summary>Picking (seed: documents 101 and 102 on picking list 1, 103 alone on list 2, 104 on none; 102 holds return lines: A1000, B2000, S3000).
/// Each test puts documents, packages and stock back as they were.</summary>
public class PicklistTests : AppTest, IDisposable
{
    /// <summary>
    /// Whole store serialized right after the seed lists are put in, so it records stock, batches
    /// and serials as they were before the test touched them.
    /// </summary>
    private readonly string _saved;

    public PicklistTests(BackendFixture fixture) : base(fixture)
    {
        // Picking lists and packages come fresh from the seed file for every test, because xUnit
        // builds a new instance per test; the store itself is shared with the backend, hence the
        // lock.
        var seed = Store.Load(Path.Combine(AppContext.BaseDirectory, "seed.json"));
        lock (Backend.Store)
        {
            (Backend.Store.Picklists, Backend.Store.Packages) = (seed.Picklists, seed.Packages);
            // Taken inside the same lock, so no request can change the store between the swap and
            // the snapshot.
            _saved = JsonConvert.SerializeObject(Backend.Store);
        }
    }

    /// <summary>
    /// Runs the inherited Dispose first, then restores only stock, batches and serials from the
    /// snapshot; picking lists and packages are reset by the next constructor instead.
    /// </summary>
    void IDisposable.Dispose()
    {
        Dispose();
        var seed = JsonConvert.DeserializeObject<Store>(_saved);
        lock (Backend.Store)
            (Backend.Store.Stock, Backend.Store.Batches, Backend.Store.Serials) = (seed.Stock, seed.Batches, seed.Serials);
    }

    /// <summary>
    /// Single throws if the seed holds no document with that entry, or more than one.
    /// </summary>
    private Picklist Doc(int docEntry) => Backend.Store.Picklists.Single(d => d.DocEntry == docEntry);
    /// <summary>
    /// Pos is the line's PosNumber, not its index in the list.
    /// </summary>
    private Picklist.PicklistLine Line(int docEntry, int pos) => Doc(docEntry).Lines.Single(l => l.PosNumber == pos);
    /// <summary>
    /// Polls the condition through Phone.WaitFor and, on timeout, fails with the rendered page as
    /// the message; the page text is fetched even when the wait succeeds.
    /// </summary>
    private async Task Expect(Func<bool> condition) => Assert.True(await Phone.WaitFor(_ => condition()), await Phone.Show());
    /// <summary>
    /// Casts the current model without waiting, so call it only after an Expect has confirmed the
    /// page.
    /// </summary>
    private T Model<T>() => (T)Phone.CurrentModel;

    private async Task SignedIn(string route)
    {
        await StartAtLogin();
        await SignIn();
        await ChooseTenant();
        await Phone.Go(route);
    }

    /// <summary>
    /// Waits until all four seeded documents (101 to 104) are listed, so later lookups by DocEntry
    /// cannot miss one that has not loaded yet.
    /// </summary>
    private async Task<PicklistsPageModel> OnPicklists()
    {
        await SignedIn("PicklistsPage");
        await Expect(() => (Phone.CurrentModel as PicklistsPageModel)?.Picklists.Count == 4);
        return Model<PicklistsPageModel>();
    }

    private async Task<PicklistPageModel> OpenDoc(int docEntry)
    {
        var list = await OnPicklists();
        await Phone.Run("ButtonPressed", list.Picklists.Single(p => p.DocEntry == docEntry));
        return await DocPage(docEntry);
    }

    /// <summary>
    /// Waits for both the document and its grouped item lines, because PicklistItems is filled
    /// after the page model appears.
    /// </summary>
    private async Task<PicklistPageModel> DocPage(int docEntry)
    {
        await Expect(() => Phone.CurrentModel is PicklistPageModel { Picklist: { } p, PicklistItems: not null } && p.DocEntry == docEntry);
        return Model<PicklistPageModel>();
    }

    /// <summary>
    /// Flattens the groups in order, so assertions on this list also check the order in which lines
    /// are shown.
    /// </summary>
    private static List<string> Lines(PicklistPageModel m) => m.PicklistItems.SelectMany(g => g).Select(l => l.ItemCode).ToList();

    private async Task<T> OpenLine<T>(int docEntry, string itemCode) where T : class
    {
        await OpenDoc(docEntry);
        return await Press<T>(itemCode);
    }

    /// <summary>Taps the line of the item on the open document.</summary>
    private async Task<T> Press<T>(string itemCode) where T : class
    {
        await Phone.Tap(itemCode);
        // The model is read through dynamic because the detail and return models share an
        // OrderItem property but are different types.
        await Expect(() => Phone.CurrentModel is T && ((dynamic)Phone.CurrentModel).OrderItem?.ItemCode == itemCode);
        return Model<T>();
    }

    [Fact]
    public async Task FindPicklist_BySearchAndByScan_OpensIt()
    {
        var list = await OnPicklists();
        // The search text is matched without regard to case against the document shown as
        // "Hartmann Bau GmbH", and the list model is filtered in place, which is why the same list
        // object is checked.
        await Phone.Search("hartmann");
        await Expect(() => list.Picklists.Count == 1);
        await Phone.Run("ButtonPressed", list.Picklists[0]);
        var doc = await DocPage(101);
        Assert.Equal(["A1000", "B2000", "S3000", "A1001"], Lines(doc));
        Assert.Contains("Hartmann Bau GmbH", await Phone.Show());
        await Phone.Go("..");
        // Going back must return the very same list model instance, not a fresh one.
        await Expect(() => Phone.CurrentModel == list);
        // Scanning this code on the list is expected to open document 102 directly, with its pick
        // line A1001 shown ahead of the return lines.
        await Phone.Scan("7002|1");
        Assert.Equal(["A1001", "A1000", "B2000", "S3000"], Lines(await DocPage(102)));
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task OpenPickingList_ShowsItsDocuments_OrOpensItsOnlyOne()
    {
        await SignedIn("PicklistPickingListPage");
        // Picking list 1 holds documents 101 and 102 and picking list 2 holds only 103, so two
        // entries are shown.
        await Expect(() => (Phone.CurrentModel as PicklistPickingListPageModel)?.Picklists.Count == 2);
        var waves = Model<PicklistPickingListPageModel>();
        await Phone.Run("ButtonPressed", waves.Picklists.Single(w => w.PicklistEntry == 1));
        // A picking list with two documents opens a filtered document list.
        await Expect(() => Phone.CurrentModel is PicklistsPageModel { Picklists.Count: 2 });
        Assert.Equal([101, 102], Model<PicklistsPageModel>().Picklists.Select(p => p.DocEntry));
        await Phone.Go("..");
        await Phone.Run("ButtonPressed", waves.Picklists.Single(w => w.PicklistEntry == 2));
        // A picking list with a single document skips the list and opens that document, keeping
        // its PicklistEntry.
        Assert.Equal(2, (await DocPage(103)).PicklistEntry);
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task PickByQuantity_InPiecesAndBoxes_AndResetOnTheShipTab()
    {
        // A1001 is position 3 on document 101 and opens with its full ordered quantity of 20.
        var line = await OpenLine<PicklistDetailPageModel>(101, "A1001");
        Assert.Equal(20, line.Quantity);
        await Phone.Set("Quantity", "15");
        await Phone.Run("Action");
        var doc = await DocPage(101);
        Assert.Equal(15, Line(101, 3).Counted);
        // A partial count of 15 out of 20 keeps the line on the open list.
        Assert.Contains("A1001", Lines(doc));
        await Phone.Tap("Pick");
        await Phone.Tap("Ship");
        // Only lines with a count are listed on the Ship tab, so A1001 is the only one left.
        await Expect(() => Lines(doc).SequenceEqual(["A1001"]));
        line = await Press<PicklistDetailPageModel>("A1001");
        Assert.Equal(15, line.Quantity);
        await Phone.Set("Quantity", "0");
        // Setting a counted line back to 0 asks for confirmation, and "Continue" accepts the
        // reset.
        Phone.QueueAnswer("Continue");
        await Phone.Run("Action");
        await DocPage(101);
        Assert.Equal(0, Line(101, 3).Counted);
        await Phone.Go("..");
        await Phone.Run("ButtonPressed", Model<PicklistsPageModel>().Picklists.Single(p => p.DocEntry == 103));
        await DocPage(103);
        line = await Press<PicklistDetailPageModel>("A1000");
        Phone.QueueAnswer("Box of 50");
        await Phone.Run("MeasureUnitChangePressed");
        // Switching A1000 on document 103 to "Box of 50" converts its open 100 pieces into 2
        // boxes.
        await Expect(() => line.OrderItem.MeasureUnitCode == "BOX" && line.Quantity == 2);
        await Phone.Set("Quantity", "1");
        await Phone.Run("Action");
        await DocPage(103);
        // One box is booked as 50 pieces: 1 × 50 = 50.
        Assert.Equal(50, Line(103, 0).Counted);
        // This barcode is expected to open the line already in the box unit, with one box
        // proposed.
        await Phone.Scan("4012345000024");
        await Expect(() => Phone.CurrentModel is PicklistDetailPageModel { OrderItem.MeasureUnitCode: "BOX" });
        Assert.Equal(1, Model<PicklistDetailPageModel>().Quantity);
        await Phone.Run("Action");
        Assert.Equal(["B2000"], Lines(await DocPage(103)));
        // The second box brings the count to 50 + 50 = 100, which completes the line, so only
        // B2000 remains open.
        Assert.Equal(100, Line(103, 0).Counted);
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task PickByBatchScan_BooksTheBatchOnTheLine()
    {
        var line = await OpenLine<PicklistDetailPageModel>(101, "B2000");
        // B2000 is handled by batch, so each batch scan asks for a quantity, answered by the
        // queued value.
        Assert.True(line.ItemBatch);
        Phone.QueueAnswer("3");
        await Phone.Scan("LOT-2401");
        await Expect(() => line.PicklistBatchLines?.Count == 1);
        Phone.QueueAnswer("2");
        await Phone.Scan("LOT-2402");
        await Expect(() => line.PicklistBatchLines?.Count == 2);
        // Each scanned batch becomes its own batch line, and the line's count is their sum: 3 + 2
        // = 5.
        Assert.Equal([("LOT-2401", 3.0), ("LOT-2402", 2.0)], Line(101, 1).Batches.Select(b => (b.Number, b.Quantity)));
        Assert.Equal(5, Line(101, 1).Counted);
        await Phone.Run("Info");
        await Expect(() => Phone.CurrentPage is Pages.StockInfo.StockInfoItemDetailPage);
        await Phone.Go("..");
        await Phone.Run("BatchButtonPressed", line.PicklistBatchLines.Single(b => b.BatchNumber == "LOT-2402"));
        // A booked batch opens its detail page with removal allowed.
        await Expect(() => Phone.CurrentModel is BatchNumberDetailPageModel { Removeable: true });
        await Phone.Run("Remove");
        await Expect(() => Phone.CurrentModel == line && line.PicklistBatchLines?.Count == 1);
        Phone.QueueAnswer("1");
        // Action on a batch line asks for a quantity (1) and then offers the two known batches to
        // choose from.
        await Phone.Run("Action");
        await Expect(() => Phone.CurrentModel is BatchNumbersSearchPageModel { BatchNumbers.Count: 2 });
        await Phone.Run("BatchButtonPressed", "LOT-2402");
        await Expect(() => Phone.CurrentModel == line && line.PicklistBatchLines?.Count == 2);
        // After LOT-2402 is removed and booked again with 1, the count is 3 + 1 = 4.
        Assert.Equal(4, Line(101, 1).Counted);
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task PickBySerialScan_ThenRemoveOne()
    {
        var line = await OpenLine<PicklistDetailPageModel>(101, "S3000");
        // Scanning a serial number books it right away as one piece.
        await Phone.Scan("SN-0001");
        await Phone.Run("Action");
        // Action on a serial line opens the serial number search rather than saving a quantity.
        await Expect(() => Phone.CurrentModel is SerialNumbersSearchPageModel);
        await Phone.Run("SerialButtonPressed", "SN-0002");
        await Expect(() => Phone.CurrentModel == line && line.PicklistSerialLines?.Count == 2);
        // Each serial counts as one piece, so two serials give a count of 2.
        Assert.Equal(2, Line(101, 2).Counted);
        await Phone.Run("SerialButtonPressed", line.PicklistSerialLines.Single(s => s.SerialNumber == "SN-0001"));
        await Expect(() => Phone.CurrentModel is SerialNumberDetailPageModel { Code: "SN-0001" });
        await Phone.Run("Remove");
        await Expect(() => Phone.CurrentModel == line && line.PicklistSerialLines?.Count == 1);
        // Removing SN-0001 leaves only SN-0002 stored on position 2, and the count drops to 1.
        Assert.Equal(["SN-0002"], Line(101, 2).Serials.Select(s => s.Number));
        Assert.Equal(1, Line(101, 2).Counted);
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task BookReturnLines_ByQuantityAndByBatch()
    {
        // A1000 on document 102 is a return line, so it opens the return detail model, where
        // quantities are negative.
        var line = await OpenLine<PicklistDetailReturnPageModel>(102, "A1000");
        await Phone.Set("Quantity", "-4");
        await Phone.Run("Action");
        await DocPage(102);
        Assert.Equal(-4, Line(102, 1).Counted);
        await Press<PicklistDetailReturnPageModel>("B2000");
        Phone.QueueAnswer("2");
        await Phone.Scan("LOT-2401");
        // On a return line the scanned batch quantity 2 is stored as −2, both on the batch and on
        // the line count.
        await Expect(() => Line(102, 2).Counted == -2);
        Assert.Equal(-2, Line(102, 2).Batches.Single(b => b.Number == "LOT-2401").Quantity);
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task ScansWithHiddenQuantities_CountEachPiece_UpOnPickLinesAndDownOnReturnLines()
    {
        await OpenDoc(103);
        // The preference is set after the document opens but before the line is pressed, so the
        // detail page reads it when it opens.
        Phone.Preferences.Set("__hideQuantities", true);
        var line = await Press<PicklistDetailPageModel>("A1000");
        // One scan string carrying the same code twice counts as two pieces when quantities are
        // hidden.
        await Phone.Scan("4012345000017|4012345000017");
        await Expect(() => line.Quantity == 2);
        // Opens the return page of document 102 position 1 directly by route and query parameters,
        // without going back through the list.
        await Phone.Go("PicklistDetailReturnPage?docEntry=102&objType=Orders&itemcode=A1000&pos=1&pickMode=Pick&picklistEntry=1");
        await Expect(() => Phone.CurrentModel is PicklistDetailReturnPageModel { OrderItem.ItemCode: "A1000" });
        await Phone.Scan("4012345000017");
        await Phone.Scan("4012345000017");
        // On a return line each scanned piece counts down, so two scans give −2.
        await Expect(() => Model<PicklistDetailReturnPageModel>().Quantity == -2);
        await Phone.Run("Action");
        await Expect(() => Line(102, 1).Counted == -2);
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task EditScreens_SaveBatchAndSerialOnReturnLines()
    {
        var line = await OpenLine<PicklistDetailReturnPageModel>(102, "B2000");
        // Action on a batch return line opens the batch edit screen instead of asking for a
        // quantity.
        await Phone.Run("Action");
        await Expect(() => Phone.CurrentModel is BatchNumberEditPageModel { ItemDetail: not null });
        await Phone.Set("ItemDetail.BatchNumber", "LOT-2402");
        await Phone.Run("Save");
        await Expect(() => Phone.CurrentModel == line && line.PicklistBatchLines?.Count == 1);
        // The saved batch is stored with a negative quantity of −2 on position 2.
        Assert.Equal(-2, Line(102, 2).Batches.Single(b => b.Number == "LOT-2402").Quantity);
        await Phone.Run("BatchButtonPressed", line.PicklistBatchLines.Single());
        // A booked return batch opens its detail page with editing allowed.
        await Expect(() => Phone.CurrentModel is BatchNumberDetailPageModel { Editable: true });
        await Phone.Run("Edit");
        await Expect(() => Phone.CurrentModel is BatchNumberEditPageModel { ItemDetail: not null });
        await Phone.Set("ItemDetail.Quantity", "1");
        await Phone.Run("Save");
        await Expect(() => Phone.CurrentModel == line);
        // The edited quantity 1 is stored with the return sign as −1.
        Assert.Equal(-1, Line(102, 2).Counted);
        await Phone.Go("..");
        await Press<PicklistDetailReturnPageModel>("S3000");
        await Phone.Run("Action");
        await Expect(() => Phone.CurrentModel is SerialNumberEditPageModel { ItemDetail: not null });
        await Phone.Set("ItemDetail.SerialNumber", "SN-0099");
        await Phone.Run("Save");
        await Expect(() => Phone.CurrentModel is PicklistDetailReturnPageModel);
        Assert.Equal(["SN-0099"], Line(102, 3).Serials.Select(s => s.Number));
        // A serial entered on a return line counts as −1.
        Assert.Equal(-1, Line(102, 3).Counted);
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task Packages_AddEditDelete_AndBulkScanIntoOne()
    {
        var doc = await OpenDoc(101);
        Phone.QueueAnswer("Carton L");
        // The queued answer picks the package type from a choice, and the test expects "Carton L"
        // to be stored as type 2.
        await Phone.Run("AddPackage");
        await Expect(() => doc.Packages?.Count == 1);
        var package = Backend.Store.Packages.Single(p => p.DocEntry == 101);
        Assert.Equal(2, package.PackageType);
        await Phone.Run("BulkAdd");
        // Bulk scanning opens with the newly added package already selected.
        await Expect(() => Phone.CurrentModel is PicklistBulkPageModel { SelectedPackage.PackageNum: var n } && n == package.PackageNum);
        foreach (var code in new[] { "4012345000017", "4012345000017", "LOT-2402", "SN-0002" })
            await Phone.Scan(code);
        await Phone.Run("BookIn");
        await DocPage(101);
        // Two scans of the same item count 2 pieces; the batch and serial scans count one piece
        // each; A1001 is not scanned and stays at 0.
        Assert.Equal([2.0, 1, 1, 0], Doc(101).Lines.Select(l => l.Counted));
        Assert.Equal(package.PackageNum, Line(101, 1).Batches.Single(b => b.Number == "LOT-2402").PackageNum);
        // Repeated item scans make one content entry; batch and serial contents are listed by
        // their number, item contents by item code.
        Assert.Equal(["A1000", "LOT-2402", "SN-0002"], package.Contents.Select(c => c.Number ?? c.ItemCode));
        await Phone.Run("EditPackage", doc.Packages.Single());
        await Expect(() => Phone.CurrentModel is PicklistPackageDetailPageModel { PackageDetail: not null });
        await Phone.Scan("TRK-4711");
        // Tracking number and express flag are stored on the package as "Y"/"N" strings, and
        // dangerous goods stays "N".
        await Phone.Set("PackageDetail.IsExpress", true);
        await Phone.Run("Save");
        await DocPage(101);
        Assert.Equal(("TRK-4711", "Y", "N"), (package.TrackingNumber, package.Express, package.DangerousGoods));
        await Phone.Run("EditPackage", doc.Packages.Single());
        await Expect(() => Phone.CurrentModel is PicklistPackageDetailPageModel { PackageDetail: not null });
        Phone.QueueAnswer("");
        await Phone.Run("DeletePackage");
        // Deleting a package removes it from the store and detaches every batch that pointed to
        // it.
        await Expect(() => Phone.CurrentModel == doc && doc.Packages.Count == 0);
        Assert.Empty(Backend.Store.Packages);
        // A batch detached from a package gets PackageNum −1 but keeps its quantity, so the line
        // count stays 1.
        Assert.Equal(-1, Line(101, 1).Batches.Single().PackageNum);
        Assert.Equal(1, Line(101, 1).Counted);
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task CountAll_Reset_ThenPost_TakesTheStock()
    {
        var doc = await OpenDoc(104);
        // SaveAll counts every open line in full, so no open line is left on the list.
        await Phone.Run("SaveAll");
        await Expect(() => doc.PicklistItems.Count == 0);
        Assert.Equal([1.0, 5.0], Doc(104).Lines.Select(l => l.Counted));
        // The serial line (position 0) gets one serial and a count of 1; position 1 gets its full
        // 5.
        Assert.Single(Line(104, 0).Serials);
        Phone.QueueAnswer("Continue");
        // Cancel on the document resets every count after confirmation, so both lines are open
        // again.
        await Phone.Run("Cancel");
        await Expect(() => Lines(doc).Count == 2);
        Assert.All(Doc(104).Lines, l => Assert.Equal(0, l.Counted));
        await Phone.Run("SaveAll");
        var serial = Line(104, 0).Serials.Single().Number;
        // On-hand stock for A1001 in warehouse "01" is read before posting so the drop can be
        // checked.
        var a1001 = Backend.Store.OnHand("A1001", "01");
        Phone.QueueAnswer("Continue");
        // Posting after "Continue" closes the document and returns to the document list.
        await Phone.Run("Save");
        await Expect(() => Phone.CurrentModel is PicklistsPageModel);
        Assert.True(Doc(104).Closed);
        // Posting removes the 5 counted pieces from stock and removes the picked serial from the
        // store.
        Assert.Equal(a1001 - 5, Backend.Store.OnHand("A1001", "01"));
        Assert.DoesNotContain(Backend.Store.Serials, s => s.SerialNumber == serial);
        await Expect(() => Model<PicklistsPageModel>().Picklists.All(p => p.DocEntry != 104));
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task Mistakes_AboveOrdered_UnknownBatch_EmptyBulk_ChangeNothing()
    {
        // A1000 on document 101 is ordered 10 times, so 12 is rejected with a dialog and the
        // detail page stays open.
        var line = await OpenLine<PicklistDetailPageModel>(101, "A1000");
        Phone.QueueAnswer("OK");
        await Phone.Set("Quantity", "12");
        await Phone.Run("Action");
        Assert.Contains(Phone.Dialogs, d => d.Title == "Not saved" && d.Message == "The quantity exceeds the ordered quantity of 10.");
        Assert.Same(line, Phone.CurrentModel);
        await Phone.Go("..");
        await Press<PicklistDetailPageModel>("B2000");
        Phone.QueueAnswer("OK");
        await Phone.Scan("LOT-9999");
        Assert.Contains(Phone.Dialogs, d => d.Title == "Unknown batch" && d.Message == "Batch LOT-9999 is unknown.");
        await Phone.Go("..");
        await Phone.Run("BulkAdd");
        // The wait for Barcodes keeps BookIn from running before the bulk page is ready.
        await Expect(() => Phone.CurrentModel is PicklistBulkPageModel { Barcodes: not null });
        Phone.QueueAnswer("Cancel");
        await Phone.Run("BookIn");
        Assert.Contains(Phone.Dialogs, d => d.Title == "Booking not possible" && d.Message == "No barcodes were scanned.");
        // None of the three rejected attempts changed any count on document 101.
        Assert.All(Doc(101).Lines, l => Assert.Equal(0, l.Counted));
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task QuantityLimits_StockAndReturnSign()
    {
        // Every stock row of A1000 in warehouse "01" is set to 30 before the line opens, so the
        // proposed quantity comes from this changed stock.
        lock (Backend.Store)
            Backend.Store.Stock.Where(s => s.ItemCode == "A1000" && s.WhsCode == "01").ToList().ForEach(s => s.Quantity = 30);
        var line = await OpenLine<PicklistDetailPageModel>(103, "A1000");
        // The proposal is capped at the available stock of 60, below the 100 ordered on document
        // 103.
        Assert.Equal(60, line.Quantity);
        Phone.QueueAnswer("Cancel");
        await Phone.Set("Quantity", "100");
        await Phone.Run("Action");
        Assert.Contains(Phone.Dialogs, d => d.Message == "The quantity exceeds the stock of 60.");
        // A rejected quantity resets the field to the capped proposal.
        Assert.Equal(60, line.Quantity);
        await Phone.Go("PicklistDetailReturnPage?docEntry=102&objType=Orders&itemcode=A1000&pos=1&pickMode=Pick&picklistEntry=1");
        await Expect(() => Phone.CurrentModel is PicklistDetailReturnPageModel { OrderItem.ItemCode: "A1000" });
        // A return line opened with −4 accepts only values from −4 up to below zero: 2 fails on
        // the sign and −5 fails on the lower limit.
        foreach (var (qty, message) in new[] { ("2", "A return quantity must be negative (at most -4)."), ("-5", "The quantity must not be below -4.") })
        {
            Phone.QueueAnswer("Cancel");
            await Phone.Set("Quantity", qty);
            await Phone.Run("Action");
            Assert.Contains(Phone.Dialogs, d => d.Message == message);
        }
        Assert.All(Doc(103).Lines.Concat(Doc(102).Lines), l => Assert.Equal(0, l.Counted));
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task Scans_OnTheDocument_UnknownBarcode_ItemNotOnIt_AndScanOnlySetting()
    {
        var doc = await OpenDoc(103);
        Phone.QueueAnswer("OK");
        await Phone.Scan("9999999999999");
        // A barcode unknown to the backend offers an "Add" button in its dialog.
        Assert.Contains(Phone.Dialogs, d => d.Title == "Unknown barcode" && d.Buttons.Contains("Add"));
        Phone.QueueAnswer("OK");
        await Phone.Scan("4012345000048");
        Assert.Contains(Phone.Dialogs, d => d.Title == "Unknown barcode" && d.Message.Contains("4012345000048"));
        // Neither rejected scan leaves the document page.
        Assert.Same(doc, Phone.CurrentModel);
        // With scan-only picking on, tapping a line is refused with a prompt to scan.
        Phone.Preferences.Set("__itemScanningPicklistOnly", true);
        Phone.QueueAnswer("OK");
        await Phone.Tap("0");
        Assert.Contains(Phone.Dialogs, d => d.Message == "Please scan the item.");
        Assert.Same(doc, Phone.CurrentModel);
        // Scanning the item's barcode still opens its line while scan-only picking is on.
        await Phone.Scan("4012345000017");
        await Expect(() => Phone.CurrentModel is PicklistDetailPageModel { OrderItem.ItemCode: "A1000" });
        Assert.Empty(Phone.Errors);
    }
}
