/*
 * Exercises stock counting on the phone: opening seeded counting lists, counting plain, batch and
 * serial lines by quantity, scan and the edit pages, and creating ad hoc lists. Each test reseeds
 * the backend's counting lists, then walks the UI through helpers that each wait for the expected
 * page model before returning. It checks both the page models and the backend's stored lines, read
 * through List. Dialog answers are queued with QueueAnswer before the step that raises the
 * dialogs.
 */
using Logistics.Pages.Counting;
using Xunit;

namespace Logistics.Tests;

public class CountingTests : AppTest
{
    /// <summary>Each test starts from the seeded counting lists.</summary>
    public CountingTests(BackendFixture fixture) : base(fixture)
    {
        // global:: is needed because the inherited Backend field hides the Backend namespace in
        // expressions. The lists are loaded again from seed.json for every test because the
        // backend is shared by the whole collection, and earlier tests change its lists.
        var seeded = global::Backend.Store.Load(Path.Combine(AppContext.BaseDirectory, "seed.json")).CountingLists;
        // The swap is made under the store's lock so it cannot interleave with other code that
        // locks the same store.
        lock (Backend.Store)
            Backend.Store.CountingLists = seeded;
    }

    /// <summary>
    /// Reads the backend's own copy; Single throws when no list, or more than one, has that
    /// DocEntry.
    /// </summary>
    private Backend.CountingList List(int docEntry) => Backend.Store.CountingLists.Single(c => c.DocEntry == docEntry);

    private async Task<CountingsPageModel> OnCountings()
    {
        await StartAtLogin();
        await SignIn();
        await ChooseTenant();
        await Phone.Go("CountingsPage");
        // Waits for at least two lists, since the page loads them after it appears.
        Assert.True(await Phone.WaitFor(p => (p.CurrentModel as CountingsPageModel)?.CountingList?.Count >= 2), await Phone.Show());
        return (CountingsPageModel)Phone.CurrentModel;
    }

    private async Task<CountingPageModel> OpenList(int docEntry)
    {
        var lists = await OnCountings();
        await Phone.Run("ButtonPressed", lists.CountingList.Single(c => c.Id == docEntry));
        // Waits for both the matching header and at least one line, so no test reads a half-loaded
        // page.
        Assert.True(await Phone.WaitFor(p => (p.CurrentModel as CountingPageModel)?.CountingListDetail?.Id == docEntry
                                             && ((CountingPageModel)p.CurrentModel).AllCountingLines.Count > 0), await Phone.Show());
        return (CountingPageModel)Phone.CurrentModel;
    }

    /// <summary>
    /// Flattens the bin groups in display order, so assertions see item codes as they are listed on
    /// screen.
    /// </summary>
    private static List<string> Shown(CountingPageModel m) => m.CountingLines.SelectMany(g => g).Select(l => l.ItemCode).ToList();

    private async Task<CountingItemPageModel> OpenLine(CountingPageModel list, string itemCode)
    {
        await Phone.Tap(itemCode);
        Assert.True(await Phone.WaitFor(p => (p.CurrentModel as CountingItemPageModel)?.CountingLine?.ItemCode == itemCode), await Phone.Show());
        return (CountingItemPageModel)Phone.CurrentModel;
    }

    [Fact]
    public async Task OpenList_ShowsLinesByBin_AndSwitchesBetweenNotCountedAndCounted()
    {
        var list = await OpenList(1);
        var page = await Phone.Show();
        Assert.Contains("Year-end count main warehouse", page);
        Assert.Contains("Anna Berger", page);
        // Seed list 1 shows three uncounted lines, one per bin and in bin order, while A1001 is
        // its one counted line.
        Assert.Equal(["A1000", "B2000", "S3000"], Shown(list));
        Assert.Equal(["01-A-01", "01-A-02", "01-B-01"], list.CountingLines.Select(g => g.First().BinCode));
        Assert.Equal(1, list.CountedLinesCount);

        // SelectedIndex 1 switches to the counted lines and 0 switches back to the three uncounted
        // ones.
        await Phone.Set("SelectedIndex", 1);
        Assert.True(await Phone.WaitFor(_ => Shown(list).SequenceEqual(["A1001"])), await Phone.Show());
        await Phone.Set("SelectedIndex", 0);
        Assert.True(await Phone.WaitFor(_ => Shown(list).Count == 3), await Phone.Show());
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task CountLinesByQuantity_StoresTheCountAndMovesTheLineToCounted()
    {
        var list = await OpenList(1);
        var line = await OpenLine(list, "A1000");
        Assert.True(line.ItemClassic);
        await Phone.Set("Quantity", "118");
        await Phone.Run("Action");
        Assert.True(await Phone.WaitFor(_ => Phone.CurrentModel == list && !Shown(list).Contains("A1000")), await Phone.Show());
        // The backend must now hold Counted and Qty 118, and the counted total goes from 1 to 2.
        var a1000 = List(1).Lines.Single(l => l.ItemCode == "A1000");
        Assert.True(a1000.Counted);
        Assert.Equal(118, a1000.Qty);
        Assert.Equal(2, list.CountedLinesCount);

        await Phone.Set("SelectedIndex", 1);
        Assert.True(await Phone.WaitFor(_ => Shown(list).Contains("A1001")), await Phone.Show());
        // A counted line opens with its stored 480, and saving 500 replaces it: the result is 500,
        // not 980.
        line = await OpenLine(list, "A1001");
        Assert.Equal(480, line.Quantity);
        await Phone.Set("Quantity", "500");
        await Phone.Run("Action");
        Assert.True(await Phone.WaitFor(_ => Phone.CurrentModel == list), await Phone.Show());
        Assert.Equal(500, List(1).Lines.Single(l => l.ItemCode == "A1001").Qty);
        Assert.Empty(Phone.Errors);
    }

    private async Task<(CountingPageModel, Backend.CountingList)> CreateAdHocList(string remark)
    {
        await OnCountings();
        await Phone.Run("AddNewCountingList");
        Assert.True(await Phone.WaitFor(p => (p.CurrentModel as CountingListAddPageModel)?.SelectedTargetWarehouse != null), await Phone.Show());
        var add = (CountingListAddPageModel)Phone.CurrentModel;
        Assert.Equal("01", add.SelectedTargetWarehouse.WhsCode);
        await Phone.Set("SelectedTargetWarehouse", "02");
        await Phone.Set("Remark", remark);
        await Phone.Run("Save");
        // Read as soon as Run returns, so this relies on Save having stored the list by then. The
        // wait then confirms the phone opened that same list; lines are only required to be
        // non-null because a new list is empty.
        var created = Backend.Store.CountingLists.Last();
        Assert.True(await Phone.WaitFor(p => (p.CurrentModel as CountingPageModel)?.CountingListDetail?.Id == created.DocEntry
                                             && ((CountingPageModel)p.CurrentModel).CountingLines != null), await Phone.Show());
        return ((CountingPageModel)Phone.CurrentModel, created);
    }

    [Fact]
    public async Task CreateAdHocList_WithARemark_OpensTheNewList()
    {
        var (_, created) = await CreateAdHocList("Spot check shipping");
        Assert.True(created.IsAdHoc);
        Assert.Equal("02", created.Warehouse);
        Assert.Equal(("Spot check shipping", "Anna Berger"), (created.Remarks, created.Taker));
        Assert.Empty(created.Lines);
        Assert.Contains("Spot check shipping", await Phone.Show());
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task EmptyRemark_KeepsSaveOff()
    {
        await OnCountings();
        var count = Backend.Store.CountingLists.Count;
        await Phone.Run("AddNewCountingList");
        Assert.True(await Phone.WaitFor(p => (p.CurrentModel as CountingListAddPageModel)?.SelectedTargetWarehouse != null), await Phone.Show());
        var add = (CountingListAddPageModel)Phone.CurrentModel;
        // Save stays disabled for an empty remark and for one of only spaces, and Run on a
        // disabled command throws InvalidOperationException. One visible character enables Save,
        // and no list reaches the backend.
        Assert.False(add.SaveCommand.CanExecute(null));
        await Phone.Set("Remark", "   ");
        Assert.False(add.SaveCommand.CanExecute(null));
        await Assert.ThrowsAsync<InvalidOperationException>(() => Phone.Run("Save"));
        await Phone.Set("Remark", "x");
        Assert.True(add.SaveCommand.CanExecute(null));
        Assert.Equal(count, Backend.Store.CountingLists.Count);
    }

    private async Task<CountingItemPageModel> ScanLine(string barcode, string itemCode)
    {
        await Phone.Scan(barcode);
        Assert.True(await Phone.WaitFor(p => (p.CurrentModel as CountingItemPageModel)?.CountingLine?.ItemCode == itemCode), await Phone.Show());
        return (CountingItemPageModel)Phone.CurrentModel;
    }

    private async Task BackToList(CountingPageModel list)
    {
        await Phone.Go("..");
        Assert.True(await Phone.WaitFor(_ => Phone.CurrentModel == list), await Phone.Show());
    }

    [Fact]
    public async Task CountBatches_ByScanAndOnTheEditPage_ChangeACount_AndRefuseAnUnknownBatch()
    {
        var list = await OpenList(1);
        var line = await ScanLine("4012345000031", "B2000");
        Assert.True(line.ItemBatch);
        // Each queued answer feeds the quantity prompt of the next batch scan: 20 for LOT-2401 and
        // 5 for LOT-2402.
        Phone.QueueAnswer("20");
        await Phone.Scan("LOT-2401");
        Phone.QueueAnswer("5");
        await Phone.Scan("LOT-2402");
        // Pressing a counted batch first asks a question, answered yes, and then asks for a new
        // quantity; the 22 replaces the 20.
        Phone.QueueAnswer("yes");
        Phone.QueueAnswer("22");
        await Phone.Run("BatchButtonPressed", "LOT-2401");
        // An unknown batch is refused with a dialog that names it, and it is not added.
        await Phone.Scan("LOT-9999");
        Assert.Contains(Phone.Dialogs, d => d.Message?.Contains("LOT-9999") == true);

        await Phone.Run("Add");
        Assert.True(await Phone.WaitForPage<Pages.General.BatchNumberEditPage>(), await Phone.Show());
        await Phone.Set("ItemDetail.BatchNumber", "LOT-2403");
        await Phone.Set("ItemDetail.Quantity", "3");
        await Phone.Run("Save");
        Assert.True(await Phone.WaitFor(_ => Phone.CurrentModel == line && line.CountingBatchLines?.Count == 3), await Phone.Show());

        var b2000 = List(1).Lines.Single(l => l.ItemCode == "B2000");
        // Batches keep their entry order, and Qty is their sum, 22 + 5 + 3 = 30, which marks B2000
        // counted and removes it from the uncounted view.
        Assert.Equal([("LOT-2401", 22d), ("LOT-2402", 5d), ("LOT-2403", 3d)], b2000.Batches.Select(b => (b.BatchNumber, b.Quantity)));
        Assert.True(b2000.Counted);
        Assert.Equal(30, b2000.Qty);
        await BackToList(list);
        Assert.True(await Phone.WaitFor(_ => !Shown(list).Contains("B2000")), await Phone.Show());
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task CountSerials_ByScanAndOnTheEditPage_AndRemoveOne()
    {
        var list = await OpenList(1);
        var line = await ScanLine("4012345000048", "S3000");
        Assert.True(line.ItemSerial);
        await Phone.Scan("SN-0001");
        await Phone.Scan("SN-0002");
        Assert.True(await Phone.WaitFor(_ => line.CountingSerialLines?.Count == 2), await Phone.Show());
        // The yes confirms removing SN-0001, so after SN-0099 is added on the edit page there are
        // still two serials.
        Phone.QueueAnswer("yes");
        await Phone.Run("SerialButtonPressed", "SN-0001");

        await Phone.Run("Add");
        Assert.True(await Phone.WaitForPage<Pages.General.SerialNumberEditPage>(), await Phone.Show());
        await Phone.Set("ItemDetail.SerialNumber", "SN-0099");
        await Phone.Run("Save");
        Assert.True(await Phone.WaitFor(_ => Phone.CurrentModel == line && line.CountingSerialLines?.Count == 2), await Phone.Show());

        Assert.Equal(["SN-0002", "SN-0099"], List(1).Lines.Single(l => l.ItemCode == "S3000").Serials);
        Assert.Equal(["SN-0002", "SN-0099"], line.CountingSerialLines.Select(s => s.SerialNumber));
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task AdHocList_ScanAddsNewItems_MovesOneFromAnotherList_AndRefusesAnUnknownItem()
    {
        var (list, created) = await CreateAdHocList("Spot check");
        var docEntry = created.DocEntry;
        // A1001 is not on the new empty list, so scanning it adds the line.
        await ScanLine("4012345000055", "A1001");
        await BackToList(list);
        // A1000 already belongs to another list. The dialog containing 5002 is answered yes, the
        // line moves here, and list 2 no longer has it.
        Phone.QueueAnswer("yes");
        await ScanLine("4012345000017", "A1000");
        Assert.Contains(Phone.Dialogs, d => d.Message?.Contains("5002") == true);
        await Phone.Set("Quantity", "190");
        await Phone.Run("Action");
        Assert.True(await Phone.WaitFor(_ => Phone.CurrentModel == list), await Phone.Show());

        // Lines keep their scan order, and the moved line takes the 190 entered.
        Assert.Equal(["A1001", "A1000"], List(docEntry).Lines.Select(l => l.ItemCode));
        Assert.Equal(190, List(docEntry).Lines[1].Qty);
        Assert.DoesNotContain(List(2).Lines, l => l.ItemCode == "A1000");

        // The dialog count is taken first, so only dialogs raised by this scan are searched; the
        // unknown barcode adds no third line.
        var dialogs = Phone.Dialogs.Count;
        await Phone.Scan("0000000000000");
        Assert.True(await Phone.WaitFor(p => p.Dialogs.Skip(dialogs).Any(d => d.Message?.Contains("0000000000000") == true)), await Phone.Show());
        Assert.Equal(2, List(docEntry).Lines.Count);
        Assert.Empty(Phone.Errors);
    }
}
