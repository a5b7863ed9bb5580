/*
 * Drives the app's stock-info screens end to end on a simulated phone against an in-memory backend
 * store, then checks both what the screens show and what the store recorded. OpenStockInfo signs
 * in, picks a tenant and returns the list page's model, which the tests then read directly instead
 * of parsing the screen. The small helpers wait for a page or a model state and pass the rendered
 * screen as the assertion message, so a timeout shows what was on the phone. The last test skips
 * the pages and calls the backend routes through the app's own registered client.
 */
using System.Net;
using Logistics.Pages.General;
using Logistics.Pages.StockInfo;
using Logistics.Services;
using Microsoft.Extensions.DependencyInjection;
using PrineVia.Core;
using Xunit;

namespace Logistics.Tests;

public class StockInfoTests(BackendFixture fixture) : AppTest(fixture)
{
    /// <summary>
    /// Returns the model only once it is the current one; the cast at the end relies on the second
    /// wait having seen a StockInfoItemsPageModel.
    /// </summary>
    private async Task<StockInfoItemsPageModel> OpenStockInfo()
    {
        await StartAtLogin();
        await SignIn();
        await ChooseTenant();
        await Phone.Go("StockInfoItemsPage");
        Assert.True(await Phone.WaitForPage<StockInfoItemsPage>(), await Phone.Show());
        Assert.True(await Phone.WaitFor(p => p.CurrentModel is StockInfoItemsPageModel), await Phone.Show());
        return (StockInfoItemsPageModel)Phone.CurrentModel;
    }

    /// <summary>
    /// Waits until the detail model has loaded its item and that item's code matches, so a detail
    /// page still showing another item does not pass.
    /// </summary>
    private async Task Detail(string itemCode) =>
        Assert.True(await Phone.WaitFor(p => p.CurrentModel is StockInfoItemDetailPageModel { ItemDetail: { } d } && d.ItemCode == itemCode), await Phone.Show());

    /// <summary>
    /// Checks the text against the whole rendered page after the tap, so a value shown elsewhere on
    /// the screen also satisfies it.
    /// </summary>
    private async Task Tab(string tab, params string[] shown)
    {
        await Phone.Tap(tab);
        var page = await Phone.Show();
        foreach (var text in shown)
            Assert.Contains(text, page);
    }

    private async Task BackTo<TPage>() where TPage : Page
    {
        await Phone.Back();
        Assert.True(await Phone.WaitForPage<TPage>(), await Phone.Show());
    }

    /// <summary>
    /// Gives "29" followed by an 11-digit random number, 13 characters in all; the tests rely on
    /// the store not knowing this code yet.
    /// </summary>
    private static string NewBarcode() => "29" + Random.Shared.NextInt64(10_000_000_000, 99_999_999_999);

    [Fact]
    public async Task SearchByText_GroupsByItemGroup_DetailTabsAndBatchAndSerialDetails()
    {
        var model = await OpenStockInfo();
        // The store is locked because the backend reads it concurrently; Z9000 has no item group
        // and exists only for this one search, then is removed so later steps and tests see the
        // seed data.
        lock (Backend.Store)
            Backend.Store.Items.Add(new() { ItemCode = "Z9000", ItemName = "Spacer M8", Unit = "PC" });
        await Phone.Search("M8");
        lock (Backend.Store)
            Backend.Store.Items.RemoveAll(i => i.ItemCode == "Z9000");
        // The model keeps the search result after Z9000 is removed, so its group, listed first
        // under the fixed no-group label, is still there.
        Assert.Equal(["Keine Artikelgruppe definiert", "101 - Fasteners"], model.Items.Select(g => g.Name));
        await Phone.Search("4012345");
        Assert.Equal(["100 - Chemicals", "101 - Fasteners", "102 - Tools"], model.Items.Select(g => g.Name));
        // Index 1 is the "101 - Fasteners" group from the assert above, which lists A1000 and then
        // A1001.
        Assert.Equal(["A1000", "A1001"], model.Items[1].Select(i => i.ItemCode));

        await Phone.Tap("A1000");
        await Detail("A1000");
        Assert.Contains("Hex bolt M8x40", await Phone.Show());
        // The on-hand figure is read from the store at run time rather than written in, so stock
        // moved by other tests does not break this check.
        await Tab("On hand", Backend.Store.OnHand("A1000").ToString(), "01-A-01");
        await Tab("Booked", "Goods receipt PO (4711)", "Delivery (5120)");
        await Tab("Open orders", "Nordbolt Fasteners", "Hartmann Bau GmbH");
        await Tab("General", "Fasteners");
        await BackTo<StockInfoItemsPage>();

        await Phone.Tap("B2000");
        await Detail("B2000");
        await Tab("Batch numbers", "LOT-2401", "LOT-2402", "LOT-2403");
        await Phone.Tap("LOT-2402");
        Assert.True(await Phone.WaitFor(p => p.CurrentModel is BatchNumberDetailPageModel { ItemDetail.BatchNumber: "LOT-2402" }), await Phone.Show());
        // The batch detail carries the owning item code and the warehouse of the batch, here B2000
        // in warehouse 01.
        Assert.Equal(("B2000", "01"), (((BatchNumberDetailPageModel)Phone.CurrentModel).ItemDetail.ItemCode, ((BatchNumberDetailPageModel)Phone.CurrentModel).ItemDetail.Warehouse));
        await BackTo<StockInfoItemDetailPage>();
        await BackTo<StockInfoItemsPage>();

        await Phone.Tap("S3000");
        await Detail("S3000");
        await Tab("Batch numbers", "SN-0001", "SN-0003");
        await Phone.Tap("SN-0003");
        Assert.True(await Phone.WaitFor(p => p.CurrentModel is SerialNumberDetailPageModel { ItemDetail.SerialNumber: "SN-0003" }), await Phone.Show());
        Assert.Equal("02", ((SerialNumberDetailPageModel)Phone.CurrentModel).ItemDetail.Warehouse);
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task Scan_ItemBarcodeOpensTheItem_BatchAndSerialOpenTheirDetail()
    {
        await OpenStockInfo();
        // An item barcode skips the list and opens that item's detail directly.
        await Phone.Scan("4012345000048");
        await Detail("S3000");
        await BackTo<StockInfoItemsPage>();

        // A batch or serial number resolves to its item, so the detail model holds both the number
        // and the owning item code.
        await Phone.Scan("LOT-2403");
        Assert.True(await Phone.WaitFor(p => p.CurrentModel is BatchNumberDetailPageModel { ItemDetail: { BatchNumber: "LOT-2403", ItemCode: "B2000" } }), await Phone.Show());
        await BackTo<StockInfoItemsPage>();

        await Phone.Scan("SN-0001");
        Assert.True(await Phone.WaitFor(p => p.CurrentModel is SerialNumberDetailPageModel { ItemDetail: { SerialNumber: "SN-0001", ItemCode: "S3000" } }), await Phone.Show());
        Assert.Empty(Phone.Errors);
    }

    [Theory]
    [InlineData("A1000", "bolt", "Box of 50", 2)]
    [InlineData("S3000", "drill", "Piece", 1)]
    public async Task UnknownBarcode_AssignedToAnItemInAUnit_IsFoundByTheNextScan(string itemCode, string search, string unit, int uomEntry)
    {
        await OpenStockInfo();
        var code = NewBarcode();
        await Phone.Scan(code);
        // Scanning an unknown code raises a prompt; the empty answer leads on to BarcodeAddPage,
        // whereas the "no" answer in the decline test below stays on the list.
        await Phone.Answer("");
        Assert.True(await Phone.WaitForPage<BarcodeAddPage>(), await Phone.Show());
        await Phone.Search(search);
        await Phone.Tap(itemCode);
        await Phone.Answer("");
        // The unit is chosen by name and the store records it as UomEntry, which the InlineData
        // pairs as 2 for "Box of 50" on A1000 and 1 for "Piece" on S3000.
        await Phone.Answer(unit);
        Assert.True(await Phone.WaitForPage<StockInfoItemsPage>(), await Phone.Show());
        await Phone.Answer("");
        Assert.Contains(Backend.Store.FindItem(itemCode).Barcodes, b => b.BcdCode == code && b.UomEntry == uomEntry);

        // Scanning the same code again now opens the item, which shows the barcode was stored
        // under it.
        await Phone.Scan(code);
        await Detail(itemCode);
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task PrintLabels_RecordsTheAmountPerItem()
    {
        // LabelPrints is shared across tests, so only the entries added after this count are
        // compared.
        var before = Backend.Store.LabelPrints.Count;
        await OpenStockInfo();
        foreach (var (item, amount) in new[] { ("A1000", 3), ("B2000", 12) })
        {
            await Phone.Search(item);
            await Phone.Tap(item);
            await Detail(item);
            // The answer is queued before the tap because tapping "Barcodes" asks for the amount
            // straight away.
            Phone.QueueAnswer(amount.ToString());
            await Phone.Tap("Barcodes");
            await BackTo<StockInfoItemsPage>();
        }
        Assert.Equal([("A1000", 3), ("B2000", 12)], Backend.Store.LabelPrints.Skip(before).Select(l => (l.ItemCode, l.Amount)));
    }

    [Fact]
    public async Task PrintLabels_AnAmountThatIsNotANumber_PrintsNothing()
    {
        var before = Backend.Store.LabelPrints.Count;
        await OpenStockInfo();
        await Phone.Scan("4012345000017");
        await Detail("A1000");
        Phone.QueueAnswer("three");
        await Phone.Tap("Barcodes");
        // An amount that does not parse leaves the print log unchanged and the phone on the detail
        // page.
        Assert.Equal(before, Backend.Store.LabelPrints.Count);
        Assert.Single(Phone.Dialogs);
        Assert.IsType<StockInfoItemDetailPage>(Phone.CurrentPage);
    }

    [Fact]
    public async Task UnknownBarcode_DeclinedAtThePrompt_AddsNothing()
    {
        await OpenStockInfo();
        var code = NewBarcode();
        await Phone.Scan(code);
        // Before any answer, the single pending dialog names the scanned code.
        Assert.Contains(code, Assert.Single(Phone.PendingDialogs).Message);
        await Phone.Answer("no");
        Assert.IsType<StockInfoItemsPage>(Phone.CurrentPage);
        Assert.Null(Backend.Store.FindItem(code));
    }

    [Fact]
    public async Task ItemRoutes_FilterByWarehouse_RefuseTakenBarcodesAndEmptyPrints_AndTellUnknownBatches()
    {
        await OpenStockInfo();
        // The routes are called through the client the app registered, so they pass through the
        // same transport and alerts as the pages do.
        var api = Phone.Services.GetRequiredService<FlurlSapClient>();

        var inWhs02 = await api.Call<ItemSearchResponse>(ItemSearchQuery.Route, ItemSearchQuery.Create(0, 50, "fulltext", "", "warehouse", "02"));
        // Filtering by warehouse 02 returns each item's on-hand quantity in that warehouse, in the
        // order B2000, A1000, S3000.
        Assert.Equal([("B2000", 6.0), ("A1000", 200.0), ("S3000", 1.0)], inWhs02.Items.Select(i => (i.ItemCode, i.OnHand)));

        var taken = ItemUpdateBarcodeCommand.Create();
        (taken.ItemCode, taken.Barcode) = ("A1001", "4012345000017");
        Phone.QueueAnswer(""); // the client's alert of each refusal but a not-found
        // The second queued answer serves the BadRequest refusal of the zero-amount print below.
        Phone.QueueAnswer("");
        // The barcode already belongs to A1000, so assigning it to A1001 is refused with Conflict
        // and the owner stays A1000.
        Assert.Equal(HttpStatusCode.Conflict, (await api.Call<ItemUpdateBarcodeResponse>(ItemUpdateBarcodeCommand.Route, taken)).ResponseStatus);
        Assert.Equal("A1000", Backend.Store.FindItem("4012345000017").ItemCode);

        var before = Backend.Store.LabelPrints.Count;
        // An amount of 0 is refused with BadRequest and nothing is added to the print log.
        Assert.Equal(HttpStatusCode.BadRequest, (await api.Call<ResponseBase>(PrintItemLabelQuery.Route, PrintItemLabelQuery.Create("A1000", 0))).ResponseStatus);
        Assert.Equal(before, Backend.Store.LabelPrints.Count);

        // With suppressNotFound the unknown batch comes back as OK with an empty batch number,
        // while LOT-2401 asked for in warehouse 02 gives NotFound.
        var unknown = await api.Call<ItemBatchResponse>(ItemByBatchQuery.Route, ItemByBatchQuery.Create("B2000", "LOT-9999", suppressNotFound: true));
        Assert.Equal((HttpStatusCode.OK, ""), (unknown.ResponseStatus, unknown.Value.BatchNumber));
        Assert.Equal(HttpStatusCode.NotFound, (await api.Call<ItemBatchResponse>(ItemByBatchQuery.Route, ItemByBatchQuery.Create("B2000", "LOT-2401", warehouse: "02"))).ResponseStatus);
        // A serial number passed to the scan query resolves to its item code, S3000.
        Assert.Equal("S3000", (await api.Call<ItemSearchScanResponse>(ItemSearchScanQuery.Route, ItemSearchScanQuery.Create("SN-0002", SapObjectTypeEnum.InventoryCounting, 0))).Value);
    }
}
