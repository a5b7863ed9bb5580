/*
 * Runs stock transfers and transfer requests through the phone UI against the shared backend
 * store, then asserts on the store's drafts, on-hand quantities, batches and serials. The
 * constructor snapshots the whole store as JSON, and Dispose swaps the transfers, stock, batches
 * and serials back from that snapshot, so stock moved by one test does not leak into the next.
 * Open signs in and waits for the draft's line count, OpenLine and LinePage wait until a line's
 * batches or serials are loaded, and AddBySearch and AddByScan queue prompt answers before the
 * step that raises them. Confirm answers the confirmation that Save, Delete, Cancel and
 * line-removal commands ask for.
 */
using Backend;
using Logistics.Pages.General;
using Logistics.Pages.StockTransfer;
using Logistics.Pages.StockTransferRequest;
using Newtonsoft.Json;
using PrineVia.Core;
using Xunit;

namespace Logistics.Tests;

/// <summary>Stock transfers and transfer requests (seed: draft 1 = transfer 01→02, 2 = request 01→02, 3 = transfer 02→01).
/// Each test puts the store's transfers and stock back as they were.</summary>
public class StockTransferTests : AppTest, IDisposable
{
    /// <summary>
    /// JSON of the store, taken under lock when the test class is created, before any test step
    /// changes the store.
    /// </summary>
    private readonly string _saved;

    public StockTransferTests(BackendFixture fixture) : base(fixture)
    {
        // Serializing gives a detached copy, so later changes to the live store do not reach it.
        lock (Backend.Store) _saved = JsonConvert.SerializeObject(Backend.Store);
    }

    void IDisposable.Dispose()
    {
        // Runs the inherited Dispose before the store is restored.
        Dispose();
        // Only these four collections are put back; other store contents, such as items, barcodes
        // or label prints, keep whatever the test left.
        var seed = JsonConvert.DeserializeObject<Store>(_saved);
        lock (Backend.Store)
            (Backend.Store.Transfers, Backend.Store.Stock, Backend.Store.Batches, Backend.Store.Serials) = (seed.Transfers, seed.Stock, seed.Batches, seed.Serials);
    }

    private Store Store => Backend.Store;
    /// <summary>
    /// Single throws when no draft or more than one has that DocEntry, so it also fails for a draft
    /// that was discarded.
    /// </summary>
    private Transfer Draft(int docEntry) => Store.Transfers.Single(t => t.DocEntry == docEntry);
    private async Task Expect<TPage>() where TPage : Page => Assert.True(await Phone.WaitForPage<TPage>(), await Phone.Show());
    /// <summary>
    /// Polls until the count equals the expected value; a null count, as while a list has not
    /// loaded yet, never matches.
    /// </summary>
    private async Task Lines(Func<int?> count, int expected) => Assert.True(await Phone.WaitFor(_ => count() == expected), await Phone.Show());

    private async Task Confirm(string command, object arg = null)
    {
        // Queued before Run, because the command raises its confirmation while it runs and takes
        // the next queued answer.
        Phone.QueueAnswer("Continue");
        await Phone.Run(command, arg);
    }

    private async Task<StockTransferPageModel> OpenTransfer(int lines) => await Open<StockTransferPage, StockTransferPageModel>(lines, m => m.Items?.Count);
    private async Task<StockTransferRequestPageModel> OpenRequest(int lines) => await Open<StockTransferRequestPage, StockTransferRequestPageModel>(lines, m => m.Items?.Count);

    /// <summary>
    /// Navigates by the page type's name and casts the current model to T, so TPage and T must be a
    /// matching page and model.
    /// </summary>
    private async Task<T> Open<TPage, T>(int lines, Func<T, int?> count) where TPage : Page
    {
        await StartAtLogin();
        await SignIn();
        await ChooseTenant();
        await Phone.Go(typeof(TPage).Name);
        await Expect<TPage>();
        var model = (T)Phone.CurrentModel;
        await Lines(() => count(model), lines);
        return model;
    }

    private async Task<T> OpenLine<TPage, T>(string itemCode) where TPage : Page
    {
        await Phone.Tap(itemCode);
        return await LinePage<TPage, T>();
    }

    /// <summary>Waits for the line page to have loaded its line (and its batches or serials).</summary>
    private async Task<T> LinePage<TPage, T>() where TPage : Page
    {
        await Expect<TPage>();
        // A batch-managed line counts as loaded once its batch lines exist and a serial one once
        // its serial lines exist; a null method means the item itself is not loaded yet, and any
        // other method needs nothing more.
        static bool Loaded(ManagementMethodEnum? method, object batches, object serials) => method switch
        {
            ManagementMethodEnum.Batch => batches != null, ManagementMethodEnum.Serial => serials != null, null => false, _ => true
        };
        Assert.True(await Phone.WaitFor(p => p.CurrentModel switch
        {
            StockTransferItemPageModel m => Loaded(m.Item?.ManagementMethod, m.BatchLines, m.SerialLines),
            StockTransferRequestItemPageModel m => Loaded(m.Item?.ManagementMethod, m.BatchLines, m.SerialLines),
            _ => false
        }), await Phone.Show());
        // Lets pending work finish so the returned model is not changed under the test by a late
        // load.
        await Phone.WaitIdle();
        return (T)Phone.CurrentModel;
    }

    private async Task AddBySearch(string search, string itemCode, params string[] answers)
    {
        await Phone.Run("AddCommand");
        await Expect<StockInfoItemsSearchPage>();
        await Phone.Search(search);
        Assert.True(await Phone.WaitFor(p => ((StockInfoItemsSearchPageModel)p.CurrentModel).Items?.Count > 0), await Phone.Show());
        // Answers are queued in the order the selection asks for them, for example "3" as the
        // quantity for A1001, or "Piece" as the unit for B2000.
        foreach (var answer in answers) Phone.QueueAnswer(answer);
        // the host does not yet show a grouped list's rows: run what the row's selection runs
        await Phone.Run("ButtonPressedCommand", itemCode);
    }

    private async Task AddByScan(string code, params string[] answers)
    {
        await Phone.Run("AddCommand");
        await Expect<StockInfoItemsSearchPage>();
        // The scan happens on the search page and adds the scanned item to the document, taking
        // the queued answers in order.
        foreach (var answer in answers) Phone.QueueAnswer(answer);
        await Phone.Scan(code);
    }

    [Fact]
    public async Task Transfer_AddPlainBatchAndSerialItems_BySearchAndScan_Post()
    {
        // Clears every draft so the page opens with no lines.
        lock (Store) Store.Transfers.Clear();
        var model = await OpenTransfer(0);
        await AddBySearch("Washer", "A1001", "3");
        await Lines(() => model.Items?.Count, 1);
        await AddByScan("4012345000017", "Box of 50", "2");
        await Lines(() => model.Items?.Count, 2);

        // S3000's barcode needs no answer; its line page opens so the serial can be scanned.
        await AddByScan("4012345000048");
        await LinePage<StockTransferItemPage, StockTransferItemPageModel>();
        await Phone.Scan("SN-0002");
        Assert.Equal("SN-0002", Assert.Single(((StockTransferItemPageModel)Phone.CurrentModel).SerialLines).SerialNumber);
        await Phone.Back();
        await Expect<StockTransferPage>();

        await AddBySearch("Adhesive", "B2000", "Piece");
        await LinePage<StockTransferItemPage, StockTransferItemPageModel>();
        // The batch quantity is asked for after the batch scan, so its answer is queued first.
        Phone.QueueAnswer("5");
        await Phone.Scan("LOT-2402");
        Assert.Equal(5, Assert.Single(((StockTransferItemPageModel)Phone.CurrentModel).BatchLines).Quantity);
        await Phone.Back();
        await Lines(() => model.Items?.Count, 4);
        // The A1000 line added as "Box of 50" shows its unit on the document page.
        Assert.Contains("BOX", await Phone.Show());

        await Confirm("SaveCommand");
        Assert.True(Store.Transfers.Single().Closed);
        // Worked: A1001 goes from 500 and 0 to 497 and 3, and A1000, with 2 boxes of 50, moves 100
        // units, ending at 50 in 01 and 300 in 02.
        Assert.Equal((497, 3), (Store.OnHand("A1001", "01"), Store.OnHand("A1001", "02")));
        Assert.Equal((50, 300), (Store.OnHand("A1000", "01"), Store.OnHand("A1000", "02")));
        // B2000's bin 01-B-01 in warehouse 01 ends at 7 after the batch line of 5 is posted.
        Assert.Equal(7, Store.OnHand("B2000", "01", "01-B-01"));
        Assert.Equal("02", Store.Serials.Single(x => x.SerialNumber == "SN-0002").WhsCode);
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task Transfer_ChangeQuantity_RemoveLineBatchAndSerial_Post_MovesTheStock()
    {
        var model = await OpenTransfer(4);
        Assert.Equal(("01", "02"), (model.SelectedSourceWarehouse.WhsCode, model.SelectedTargetWarehouse.WhsCode));
        Assert.Contains("Hex bolt M8x40", await Phone.Show());

        await OpenLine<StockTransferItemPage, StockTransferItemPageModel>("A1000");
        await Phone.Set("Quantity", "7");
        // ActionCommand writes the changed quantity into the stored draft right away, before the
        // document is posted.
        await Phone.Run("ActionCommand");
        await Expect<StockTransferPage>();
        Assert.Equal(7, Draft(1).Lines.Single(l => l.ItemCode == "A1000").Quantity);

        await OpenLine<StockTransferItemPage, StockTransferItemPageModel>("A1001");
        // DeleteCommand removes the line from the stored draft once the confirmation is answered.
        await Confirm("DeleteCommand");
        await Expect<StockTransferPage>();
        Assert.DoesNotContain(Draft(1).Lines, l => l.ItemCode == "A1001");

        var line = await OpenLine<StockTransferItemPage, StockTransferItemPageModel>("B2000");
        // The batch line to remove is passed as the command argument, and only LOT-2401 stays on
        // the page.
        await Confirm("BatchButtonPressedCommand", line.BatchLines.Single(b => b.BatchNumber == "LOT-2402"));
        Assert.Equal("LOT-2401", Assert.Single(line.BatchLines).BatchNumber);
        await Phone.Back();
        await Expect<StockTransferPage>();

        line = await OpenLine<StockTransferItemPage, StockTransferItemPageModel>("S3000");
        await Confirm("SerialButtonPressedCommand", line.SerialLines.Single(s => s.SerialNumber == "SN-0002"));
        Assert.Equal("SN-0001", Assert.Single(line.SerialLines).SerialNumber);
        await Phone.Back();
        await Expect<StockTransferPage>();

        // Read just before posting, so the check below measures only the 7 moved by this post.
        var (bolts01, bolts02) = (Store.OnHand("A1000", "01"), Store.OnHand("A1000", "02"));
        await Confirm("SaveCommand");
        Assert.True(Draft(1).Closed);
        // After posting, the page is left with no lines.
        Assert.Empty(model.Items);
        Assert.Equal((bolts01 - 7, bolts02 + 7), (Store.OnHand("A1000", "01"), Store.OnHand("A1000", "02")));
        // A1001 stays at 500 in 01 because its line was deleted before posting.
        Assert.Equal(500, Store.OnHand("A1001", "01"));
        Assert.Equal((32, 4), (Store.OnHand("B2000", "01"), Store.Batches.Single(b => b.BatchNumber == "LOT-2401" && b.WhsCode == "02").Quantity));
        // Only SN-0001 remained on the line, so it moves to 02 while SN-0002 stays in 01.
        Assert.Equal(("02", "01"), (Store.Serials.Single(s => s.SerialNumber == "SN-0001").WhsCode, Store.Serials.Single(s => s.SerialNumber == "SN-0002").WhsCode));
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task Transfer_DiscardAnotherDraft_ClearsItWithoutMovingStock()
    {
        var model = await OpenTransfer(4);
        // Switching the warehouses to 02 and 01 loads draft 3, which has one line.
        await Phone.Set("SelectedSourceWarehouse", "02");
        await Phone.Set("SelectedTargetWarehouse", "01");
        await Lines(() => model.Items?.Count, 1);
        var bolts = Store.OnHand("A1000", "02");

        // Cancel deletes draft 3 from the store without posting it, and draft 1 for the other
        // direction stays open.
        await Confirm("CancelCommand");
        Assert.DoesNotContain(Store.Transfers, t => t.DocEntry == 3);
        Assert.Empty(model.Items);
        Assert.Equal(bolts, Store.OnHand("A1000", "02"));
        Assert.False(Draft(1).Closed);
    }

    [Fact]
    public async Task Request_AddPlainAndSerialItems_Post_RecordsTheRequest()
    {
        // Removes only requests and keeps the transfer drafts.
        lock (Store) Store.Transfers.RemoveAll(t => t.Type == StockTransferEnum.Request);
        var model = await OpenRequest(0);
        await AddBySearch("Washer", "A1001", "4");
        await Lines(() => model.Items?.Count, 1);
        await AddByScan("4012345000048");
        await LinePage<StockTransferRequestItemPage, StockTransferRequestItemPageModel>();
        await Phone.Scan("SN-0001");
        Assert.Equal("SN-0001", Assert.Single(((StockTransferRequestItemPageModel)Phone.CurrentModel).SerialLines).SerialNumber);
        await Phone.Back();
        await Lines(() => model.Items?.Count, 2);

        // Posting a request closes it and records its lines but moves no stock: A1001 stays at 500
        // in 01 and 0 in 02, and SN-0001 stays in 01.
        await Confirm("SaveCommand");
        var request = Store.Transfers.Single(t => t.Type == StockTransferEnum.Request);
        Assert.True(request.Closed);
        Assert.Equal([("A1001", 4.0), ("S3000", 1.0)], request.Lines.Select(l => (l.ItemCode, l.Quantity)));
        Assert.Equal((500, 0), (Store.OnHand("A1001", "01"), Store.OnHand("A1001", "02")));
        Assert.Equal("01", Store.Serials.Single(x => x.SerialNumber == "SN-0001").WhsCode);
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task Request_ChangeQuantity_RemoveBatch_Post_RecordsItWithoutMovingStock()
    {
        var model = await OpenRequest(2);
        await OpenLine<StockTransferRequestItemPage, StockTransferRequestItemPageModel>("A1000");
        await Phone.Set("Quantity", "8");
        await Phone.Run("ActionCommand");
        await Expect<StockTransferRequestPage>();
        Assert.Equal(8, Draft(2).Lines.Single(l => l.ItemCode == "A1000").Quantity);

        var line = await OpenLine<StockTransferRequestItemPage, StockTransferRequestItemPageModel>("B2000");
        // 1.5 answers the quantity asked after the batch scan and is refused with the
        // invalid-quantity dialog; the other two answers take what is asked next.
        foreach (var answer in new[] { "1.5", "OK", "" }) Phone.QueueAnswer(answer);
        await Phone.Scan("LOT-2402");
        Assert.Contains(Phone.Dialogs, d => d.Title == "Invalid quantity");
        // Removing the line's only batch line leaves the stored draft line with no batches.
        await Confirm("BatchButtonPressedCommand", Assert.Single(line.BatchLines));
        Assert.Empty(Draft(2).Lines.Single(l => l.ItemCode == "B2000").SerialBatches);
        await Phone.Back();
        await Expect<StockTransferRequestPage>();

        var bolts = Store.OnHand("A1000", "01");
        await Confirm("SaveCommand");
        Assert.True(Draft(2).Closed);
        Assert.Empty(model.Items);
        // The request post leaves the warehouse 01 stock as it was and draft 1 open.
        Assert.Equal(bolts, Store.OnHand("A1000", "01"));
        Assert.False(Draft(1).Closed);
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task Check_QuantityAboveStock_IsRefusedAndReset()
    {
        await OpenTransfer(4);
        var line = await OpenLine<StockTransferItemPage, StockTransferItemPageModel>("A1001");
        // 501 is one above the 500 of A1001 on hand in warehouse 01.
        await Phone.Set("Quantity", "501");
        // Answers the save-cancelled dialog; afterwards the page's quantity is reset to the 500 on
        // hand and the stored line keeps its 5.
        Phone.QueueAnswer("Abbrechen");
        await Phone.Run("ActionCommand");
        Assert.Contains(Phone.Dialogs, d => d.Title == "Speichern abgebrochen");
        Assert.Equal(500, line.Quantity);
        Assert.Equal(5, Draft(1).Lines.Single(l => l.ItemCode == "A1001").Quantity);
    }

    [Fact]
    public async Task Check_QuantityZero_AddsNothing()
    {
        await OpenTransfer(4);
        // The scanned item is given a quantity of 0 and the refusal is answered OK, so draft 1
        // keeps its 4 lines and its quantities.
        await AddByScan("4012345000055", "0", "OK");
        await Expect<StockTransferPage>();
        Assert.Contains(Phone.Dialogs, d => d.Title == "Ungültige Menge");
        Assert.Equal(5, Draft(1).Lines.Single(l => l.ItemCode == "A1001").Quantity);
        Assert.Equal(4, Draft(1).Lines.Count);
    }

    [Fact]
    public async Task Check_UnknownBatch_IsNotAdded()
    {
        await OpenTransfer(4);
        var line = await OpenLine<StockTransferItemPage, StockTransferItemPageModel>("B2000");
        Phone.QueueAnswer("OK");
        // The unknown batch is reported in a dialog answered OK, and neither the page nor the
        // stored line gains a third batch.
        await Phone.Scan("LOT-9999");
        Assert.Contains(Phone.Dialogs, d => d.Title == "Unknown batch" && d.Message == "Batch LOT-9999 is unknown.");
        Assert.Equal(2, line.BatchLines.Count);
        Assert.Equal(2, Draft(1).Lines.Single(l => l.ItemCode == "B2000").SerialBatches.Count);
    }
}
