/*
 * View model for the detail page of one goods-receipt line: it loads the line and its options from
 * the backend, lets the user count it or add batch or serial numbers, and posts the counts.
 * RefreshData reads two preferences and calls LoadHeaderData, which fills Warehouses, OrderItem,
 * the measure units, SelectedSourceWarehouse and Quantity. It then picks the view mode from
 * OrderItem.ManagementMethod and loads the batch or serial lines. Action, ScanReceived and the
 * navigation commands all read OrderItem, so a successful header load must come first. Choosing
 * another unit of measure reloads the header with that unit.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using BarcodeScanner.Mobile;
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;
using PrineVia.Global;
using Flurl.Http;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Pages.General;
using Logistics.Pages.Popups;
using Logistics.Services;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Storage;
using System.Collections.ObjectModel;
using System.Net;
using UraniumUI.Dialogs;

namespace Logistics.Pages.GoodsReceipt;

/// <summary>
/// ViewModel for the goods receipt detail page.
/// </summary>
public partial class GoodsReceiptDetailPageModel : BaseViewModel
{
    // == Fields ======================================================================================================

    private readonly LegacyMapper              _mapper;
    /// <summary>
    /// Records which pick remarks have already been shown, so the popup is not repeated on every
    /// refresh.
    /// </summary>
    private readonly IMemoryCache              _memoryCache;
	/// <summary>
	/// Unit options for the current item, replaced on each header load and passed to the selection
	/// service when the user changes unit.
	/// </summary>
	private List<ItemMeasureUnitDto>           _measureUnits          = [];
    /// <summary>
    /// Built in the constructor from the client and ShowUnitSelectionPopup, so the service uses
    /// this page's dialog to ask for a unit.
    /// </summary>
    private readonly MeasureUnitSelectionService _measureUnitSelectionService;
	/// <summary>
	/// Re-read from preferences on every refresh; when false, UpdateUnitOfMeasureSelectionEnabled
	/// leaves the selection flag unchanged.
	/// </summary>
	private bool                               _switchUnitOfMeasurePermitted;

	// == Properties & Indexers =======================================================================================

	/// <summary>
	/// Dialog service
	/// </summary>
	public IDialogService DialogService    { get; }

	/// <summary>
	/// Goods receive ID - (DocEntry, BinAbs, DraftEntry)
	/// </summary>
	public int            DocEntry         { get; internal set; }

	/// <summary>
	/// Sap Object Type 
	/// </summary>
	public SapObjectTypeEnum SapObjectType { get; internal set; }

	/// <summary>
	/// Item ID
	/// </summary>
	public string?        ItemCode         { get; internal set; }

	/// <summary>
	/// Receiving document line number
	/// </summary>
	public int            PosNumber        { get; internal set; }

	/// <summary>
	/// Count mode
	/// </summary>
	public CountMode      CountMode        { get; internal set; }

	/// <summary>
	/// Selection
	/// </summary>
	public string?        Selection        { get; internal set; }

	/// <summary>
	/// Bin item ID
	/// </summary>
	public int            BinAbs           { get; internal set; }

	/// <summary>
	/// Draft document line number
	/// </summary>
	public int            DraftPosNumber   { get; internal set; }

	/// <summary>
	/// Draft document entry number
	/// </summary>
	public int            DraftEntry       { get; internal set; }

	/// <summary>
	/// GS1 code raw barcode from scanning
	/// </summary>
	public string?        RawBarcode       { get; internal set; }

	/// <summary>
	/// Unit of measure code
	/// </summary>
	public string?        MeasureUnitCode  { get; internal set; }

	/// <summary>
	/// Set from the "__hideQuantities" preference on each refresh; CalculateQuantity uses it to
	/// choose between a prefilled quantity and an empty or default one.
	/// </summary>
	[ObservableProperty]
	public bool showQuantity;

	/// <summary>
	/// ItemClassic, ItemBatch and ItemSerial are set together in RefreshData, so that after a load
	/// exactly one of them is true.
	/// </summary>
	[ObservableProperty]
	public bool itemClassic = true;

	[ObservableProperty]
	public bool itemBatch;

	[ObservableProperty]
	public bool itemSerial;

	/// <summary>
	/// Quantity the user enters; null leaves the field empty.
	/// </summary>
	[ObservableProperty]
	public double? quantity;

	[ObservableProperty]
	public string actionButtonDesc;

	[ObservableProperty]
	public GoodsReceiptsItemDetailExtDto orderItem;

	[ObservableProperty]
	public ObservableCollection<GoodsReceiptBatchLineDto> goodsReceiptBatchLines;

	[ObservableProperty]
	public ObservableCollection<GoodsReceiptSerialLineDto> goodsReceiptSerialLines;

	[ObservableProperty]
	public ObservableCollection<WarehouseExtDto> warehouses;

	[ObservableProperty]
	public WarehouseExtDto selectedSourceWarehouse;

	/// <summary>
	/// True only when switching is permitted, the item is not serial-managed and more than one unit
	/// exists.
	/// </summary>
	[ObservableProperty]
	public bool unitOfMeasureSelectionEnabled;
	
	// == Constructors ================================================================================================

	public GoodsReceiptDetailPageModel(FlurlBrabevoClient flurlClientBrabevo, FlurlSapClient flurlClientSap, LegacyMapper mapper, IMemoryCache memoryCache, banditoth.MAUI.Multilanguage.Interfaces.ITranslator translator, IBarcodeService barcodeService, IDialogService dialogService)
		: base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
	{
		_mapper               = mapper;
		_memoryCache          = memoryCache;
		// The service gets ShowUnitSelectionPopup as its callback, which reads OrderItem, so it
		// can only be used after a header load.
		_measureUnitSelectionService = new MeasureUnitSelectionService(flurlClientSap, ShowUnitSelectionPopup);

		DialogService = dialogService;
	}


	// == Methods =====================================================================================================

	protected override async Task<bool> RefreshData(OriginEnum origin)
	{
		// Both preferences are read before any loading, so CalculateQuantity and
		// UpdateUnitOfMeasureSelectionEnabled see the current settings.
		ShowQuantity = !Preferences.Get("__hideQuantities", false);
		_switchUnitOfMeasurePermitted = Preferences.Get("__switchUnitOfMeasureEnabled", false);

		// With no Selection, the page loads normally; otherwise the Selection text is handled as
		// if it had been scanned.
		if (string.IsNullOrEmpty(Selection)) 
		{
			await LoadHeaderData();

			// LoadHeaderData catches its own errors and leaves OrderItem null if the first load
			// fails; returning false reports the failed refresh.
			if (OrderItem is null)
				return false;

			// The management method sets the view flags, the action button label and the list to
			// load; unmanaged items only get the quantity editor.
			switch (OrderItem.ManagementMethod)
			{
				case ManagementMethodEnum.BatchNumber:
					ItemClassic       = false;
					ItemBatch         = true;
					ItemSerial        = false;
					ActionButtonDesc  = Translator.GetTranslation("AddBatch");
					await LoadBatchLines();
					break;
				case ManagementMethodEnum.SerialNumber:
					ItemClassic       = false;
					ItemBatch         = false;
					ItemSerial        = true;
					ActionButtonDesc  = Translator.GetTranslation("AddSerial");
					await LoadSerialLines();
					break;
				default:
					ItemClassic       = true;
					ItemBatch         = false;
					ItemSerial        = false;
					ActionButtonDesc  = Translator.GetTranslation("Save");
					break;
			}
		}
		else
		{
			// The selection is wrapped as a Code128 text scan. ScanReceived reads OrderItem, so
			// this path expects OrderItem to be set by an earlier load.
			await ScanReceived(new BarcodeResult { BarcodeFormat = BarcodeFormats.Code128, BarcodeType = BarcodeTypes.Text, RawValue = Selection});
		}

        return true;
    }

	[RelayCommand]
    public void Scan() { Scanner.Scan(); }

	[RelayCommand]
	public async Task Info() { await Shell.Current.GoToEncodedAsync($"StockInfoItemDetailPage?code={ItemCode}"); }

    [RelayCommand]
    public async Task Action()
    {
        // Unmanaged items are counted and posted directly from here. Batch and serial items open
        // an edit page that gets the line keys, warehouse and unit through the query string.
        switch (OrderItem.ManagementMethod)
        {
            case ManagementMethodEnum.None:
                // Gives the total the line would reach after this count, and -1 for an unknown
                // count mode, so that case never triggers the over-delivery prompt.
                var countedQty = GetCountedQtyByCountMode(OrderItem);

				// Example: with multiple-step counting, CountedQty 8 and Quantity 5 give 13, which
				// exceeds OrderedQty 10 and asks the user to confirm. A null total compares false
				// and skips the prompt.
				if (countedQty > OrderItem.OrderedQty)
				{
					bool answer = await Shell.Current.DisplayAlert(
						Translator.GetTranslation("OverDelivery"),
						string.Format(
							Translator.GetTranslation("OverDeliveryDesc"),
							OrderItem.OrderedQty,
							countedQty
						),
						Translator.GetTranslation("Continue"),
						Translator.GetTranslation("Cancel")
					);

					if (!answer)
					{
						return;
					}
				}

				// Without a warehouse matching the item, nothing is posted.
				if (SelectedSourceWarehouse is null)
					return;

				// Only the entered Quantity is sent, with the count mode, so the server can tell
				// an increment from a full count.
				var command = GoodsReceiptLineCountCommand.Create(OrderItem.ItemCode!, Quantity.GetValueOrDefault(), OrderItem.CountMode, OrderItem.PosNumber, 
                    OrderItem.DocEntry, OrderItem.ObjType, OrderItem.BinAbs, OrderItem.BinPosNumber, 
                    OrderItem.DraftPosNumber, OrderItem.DraftEntry, SelectedSourceWarehouse!.WhsCode, OrderItem.MeasureUnitCode);

                // The page closes only on an OK status. Any other result keeps the user here with
                // the entered values.
                var response = await FlurlSapClient.Call<GoodsReceiptLineCountResponse>("api/GoodsReceipt/LineCount", command);

                if (response?.ResponseStatus == HttpStatusCode.OK)
                {
                    await Shell.Current.GoToAsync("..", true);
                }
                break;
            case ManagementMethodEnum.BatchNumber:
                // The current Quantity and MeasureUnitCode go along as query values to prefill the
                // batch editor.
                await Shell.Current.GoToEncodedAsync($"{nameof(BatchNumberEditPage)}?itemcode={OrderItem.ItemCode}&pos={OrderItem.PosNumber}&docEntry={OrderItem.DocEntry}&objType={SapObjectType}&qty={Quantity}&draftPosNumber={OrderItem.DraftPosNumber}&draftEntry={OrderItem.DraftEntry}&warehouse={SelectedSourceWarehouse!.WhsCode}&measureUnitCode={MeasureUnitCode}");
                break;
            case ManagementMethodEnum.SerialNumber:
                await Shell.Current.GoToEncodedAsync($"{nameof(SerialNumberEditPage)}?itemcode={OrderItem.ItemCode}&pos={OrderItem.PosNumber}&docEntry={OrderItem.DocEntry}&objType={SapObjectType}&draftPosNumber={OrderItem.DraftPosNumber}&draftEntry={OrderItem.DraftEntry}&warehouse={SelectedSourceWarehouse!.WhsCode}&measureUnitCode={MeasureUnitCode}");
                break;
        }
    }

    /// <summary>
    /// In multiple steps the entered amount is added to what was already counted; counting at once
    /// replaces it. Null operands give null.
    /// </summary>
    private double? GetCountedQtyByCountMode(GoodsReceiptsItemDetailExtDto orderItemDetailExtDto)
    {
        switch (orderItemDetailExtDto.CountMode)
        {
            case CountMode.CountInMultipleSteps:
                return OrderItem.CountedQty + Quantity;
            case CountMode.CountAtOnce:
                return Quantity;
            default:
                return -1;
        }
    }

    /// <summary>
    /// Any exception, from the backend or from parsing, is shown as an error alert, and the scan is
    /// then dropped.
    /// </summary>
    protected override async Task ScanReceived(BarcodeResult scan)
    {
        try
        {

            // For unmanaged items a scan only identifies the item and adds one to Quantity;
            // nothing is posted until Action runs.
            if (OrderItem.ManagementMethod == ManagementMethodEnum.None)
            {
                GS1.AnalyzeScan(scan);
                var rawBarcode       = GS1.GetRawScan();
                // A parsed GS1 value is taken only for GS1-relevant items ("Y"), as a fallback
                // when the raw barcode finds no item.
                var parsedBarcode    = OrderItem.GS1Relevance == "Y" ? GS1.GetScan("01|241") : null;

                // At most two lookups: first with the raw scan, then with the parsed value. After
                // the switch, parsedBarcode equals rawBarcode and the loop ends. A code matching a
                // different item ends the scan without changing anything.
                while (true)
                {
                    var itemSearchScanResponse = await FlurlSapClient.Call<ItemSearchScanResponse>("api/Item/ItemSearchScan", ItemSearchScanQuery.Create(rawBarcode, SapObjectType, OrderItem.DocEntry, true));

                    if (itemSearchScanResponse is not null && itemSearchScanResponse.Value.HasValue())
                    {
                        if (!itemSearchScanResponse.Value.Equals(OrderItem.ItemCode)) 
							return;

                        Quantity += 1;
                        return;
                    }

                    if (parsedBarcode.HasNoValue() || parsedBarcode == rawBarcode)
                        break;

                    rawBarcode = parsedBarcode;
                }
            }
            else
            {
                // Batch and serial scans post right away as one step of a multiple-step count. The
                // bin fields are -1, and the branches below set the quantity and the batch or
                // serial detail.
                var command = GoodsReceiptLineCountCommand.Create(OrderItem.ItemCode!, 1,
                                CountMode.CountInMultipleSteps, OrderItem.PosNumber, OrderItem.DocEntry, OrderItem.ObjType,
                                -1, -1, OrderItem.DraftPosNumber, OrderItem.DraftEntry,
                                SelectedSourceWarehouse!.WhsCode, OrderItem.MeasureUnitCode);

                if (OrderItem.ManagementMethod == ManagementMethodEnum.BatchNumber)
                {
                    string? qty = null;
                    GS1.AnalyzeScan(scan);

                    ItemBatchNumberDetail? batchNumberDetail;

                    // When the item is not GS1-relevant, or the analysis found no elements, the
                    // whole raw scan is used as the batch number.
                    if (OrderItem.GS1Relevance == "N" || GS1.Buffer.Count == 0) 
                    {
                        batchNumberDetail = new ItemBatchNumberDetail() { BatchNumber = GS1.GetRawScan() };
                    }
                    else
                    {
                        batchNumberDetail = new ItemBatchNumberDetail()
                        {
                            BatchNumber     = GS1.GetScan("10"),
                            Quantity        = GS1.GetScan("37", 0d),
                            ExpirationDate  = GS1.GetScan("17|15", (DateTime?)null), // this is a set yymmdd|yymm00|000000, and yymm00 is the last day of the month
                            ManufacturDate  = GS1.GetScan("11", (DateTime?)null)
                        };
                    }

                    while (true) 
                    {
                        // The prompt is prefilled with the open quantity (OrderedQty minus
                        // CountedQty, for example 10 - 4 = 6) and allows four numeric characters.
                        qty = await Shell.Current.DisplayPromptAsync(batchNumberDetail.BatchNumber ?? "", Translator.GetTranslation("HowManyLots"), "OK", "Cancel", initialValue: (OrderItem.OrderedQty - OrderItem.CountedQty).ToString(), maxLength: 4, keyboard: Keyboard.Numeric);

						// Cancel or an empty entry drops the scan without posting.
						if (string.IsNullOrEmpty(qty))
							return;

                        // Zero is rejected with an alert and the prompt is shown again until the
                        // user enters another value or cancels.
                        if (qty == "0")
                           await Shell.Current.DisplayAlert(Translator.GetTranslation("InvalidQuantity"), Translator.GetTranslation("InvalidQuantityDesc"), "OK");
                        else
                            break;
                    }
                    // A value that is not a whole number makes int.Parse throw; the outer catch
                    // shows it as an error.
                    command.Quantity = int.Parse(qty);
                    command.SerialBatchNum = batchNumberDetail.BatchNumber;
                    command.BatchNumberDetail = batchNumberDetail;
                }

                // Serial numbers are posted one unit per scan, with the identifiers filled from
                // the GS1 elements when available.
                if (OrderItem.ManagementMethod == ManagementMethodEnum.SerialNumber)
                {
                    GS1.AnalyzeScan(scan);

                    ItemSerialNumberDetail? serialNumberDetail;

                    if (OrderItem.GS1Relevance == "N" || GS1.Buffer.Count == 0) 
                    {
                        serialNumberDetail = new ItemSerialNumberDetail() { SerialNumber = GS1.GetRawScan() };
                    }
                    else
                    {
                        serialNumberDetail = new ItemSerialNumberDetail()
                        {
                            SerialNumber               = GS1.GetScan("21|240"),
                            ExpirationDate             = GS1.GetScan("17|15", (DateTime?)null), // this is a set yymmdd|yymm00|000000, and yymm00 is the last day of the month
                            InDate                     = GS1.GetScan("13", (DateTime?)null), // date of packaging
                            LotNumber                  = GS1.GetScan("10"),
                            ManufacturerSerialNumber   = GS1.GetScan("00"), // this is the serial number given by the manufacturer, logistic identifier
                            ManufacturDate             = GS1.GetScan("11", (DateTime?)null)
                        };
                    }
                    command.Quantity = 1;
                    command.SerialBatchNum = serialNumberDetail.SerialNumber;
                    command.SerialNumberDetail = serialNumberDetail;
                }

                var response = await FlurlSapClient.Call<GoodsReceiptLineCountResponse>("api/GoodsReceipt/LineCount", command);

                // After a successful post, the header and the matching line list are reloaded so
                // the counted quantity and the lists show the new state.
                if (response?.ResponseStatus == HttpStatusCode.OK)
                {
                    await LoadHeaderData();
                    switch (OrderItem.ManagementMethod)
                    {
                        case ManagementMethodEnum.None:
                            break;
                        case ManagementMethodEnum.BatchNumber:
                            await LoadBatchLines();
                            break;
                        case ManagementMethodEnum.SerialNumber:
                            await LoadSerialLines();
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
            }
        }
        catch (Exception ex)
        {
            await Shell.Current.DisplayAlert("Error", ex.Message, "OK");
        }
    }
    
    /// <summary>
    /// Loads warehouses, then the line detail, measure units and derived UI state.
    /// unitOfMeasureCode asks for the line in another unit; ignoreRawBarcode sends an empty barcode
    /// so the scan that opened the page no longer filters the query.
    /// </summary>
    private async Task LoadHeaderData(string? unitOfMeasureCode = null, bool ignoreRawBarcode = false)
    {
        try
        {
            var warehouseResponse = await FlurlSapClient.Call<WarehouseResponse>("api/Inventory/Warehouse", WarehouseQuery.Create(false), true);
            if (warehouseResponse is not null)
            {
				// Collections bound to the UI are replaced on the main thread.
				await MainThread.InvokeOnMainThreadAsync(() =>
				{
					Warehouses = new ObservableCollection<WarehouseExtDto>( _mapper.Map( warehouseResponse.Values ) );
				});
			}

			// Counting in multiple steps asks only for open rows; counting at once asks for all
			// rows.
			var goodsReceiptsMode = CountMode == CountMode.CountInMultipleSteps ? GoodsReceiptsMode.OpenRows : GoodsReceiptsMode.AllRows;

            var query = GoodsReceiptItemDetailQuery.Create(ItemCode!, DocEntry, PosNumber, goodsReceiptsMode, SapObjectType, BinAbs,
                                                            DraftPosNumber, DraftEntry, ignoreRawBarcode ? string.Empty : RawBarcode!);

            if (!string.IsNullOrEmpty(unitOfMeasureCode))
            {
                query.MeasureUnitCode = unitOfMeasureCode;
            }
            
            var response = await FlurlSapClient.Call<GoodsReceiptItemDetailResponse>("api/GoodsReceipt/ItemDetail", query);
            // A null response keeps the previous OrderItem and skips every later step.
            if (response is null) 
                return;

            OrderItem = _mapper.Map(response.Value!);

			// The page's count mode is copied onto the item because GetCountedQtyByCountMode and
			// CalculateQuantity read it from OrderItem.
			OrderItem.CountMode = CountMode;

            // Units are fetched for every load, so the enable flag always matches the item just
            // loaded.
            _measureUnits = await _measureUnitSelectionService.FetchMeasureUnits(OrderItem.ItemCode!);
            UpdateUnitOfMeasureSelectionEnabled();

			await LoadPackages();

			await MainThread.InvokeOnMainThreadAsync(() =>
			{
				// The warehouse is matched by WhsCode; if it is not in the list the selection is
				// null, and Action posts nothing for unmanaged items.
				SelectedSourceWarehouse = Warehouses?.FirstOrDefault(w => w.WhsCode == OrderItem.Warehouse);
				Quantity = CalculateQuantity();
			});

			await HandlePickRemarksAsync();
        }
        catch (Exception ex)
        {
            await Shell.Current.DisplayAlert("Error", ex.Message, "OK");
        }
    }

	/// <summary>
	/// With ShowQuantity on, counting at once shows the counted amount or the line quantity, while
	/// multiple steps show the rest (Quantity 10, counted 4 gives 6).
	/// </summary>
	private double? CalculateQuantity()
	{
		if (ShowQuantity)
		{
			return OrderItem.CountMode == CountMode.CountAtOnce
				? OrderItem.CountedQty ?? OrderItem.Quantity
				: OrderItem.Quantity - (OrderItem.CountedQty ?? 0);
		}

		// With quantities hidden, a line opened from a scan starts at 1, otherwise the field is
		// empty. An existing at-once count still wins.
		var defaultQuantity = !string.IsNullOrEmpty(RawBarcode) ? 1.0 : (double?)null;

		return OrderItem.CountMode == CountMode.CountAtOnce && OrderItem.CountedQty != null
			? OrderItem.CountedQty
			: defaultQuantity;
	}

	/// <summary>
	/// Shows the item's pick remarks at most once per object type and item while the cache entry
	/// lives.
	/// </summary>
	private async Task HandlePickRemarksAsync()
	{
		if (string.IsNullOrEmpty(OrderItem.PickRemarks))
		{
			return;
		}

		// The key combines object type and item code, so the same item under another document type
		// shows its remarks again.
		var cacheKey = $"K-{SapObjectType}-{OrderItem.ItemCode}";
		var cacheEntryOptions = new MemoryCacheEntryOptions()
			.SetSlidingExpiration(TimeSpan.FromMinutes(3));

		// If the message was already shown, we exit.
		if (_memoryCache.TryGetValue(cacheKey, out _))
		{
			return;
		}

		// The key is stored before the popup is awaited, so a second refresh while the popup is
		// open finds it and skips the popup. The entry expires after three minutes without access.
		_memoryCache.Set(cacheKey, DateTime.UtcNow, cacheEntryOptions);

		var popup = new PopupPage(
			Translator.GetTranslation("Information"),
			Translator.GetTranslation("GoodsReceiptHint"),
			OrderItem.PickRemarks,
			Translator.GetTranslation("OK"),
			null,
			PopupPage.ColorStyleEnum.LornedexBlue
		);

		await Application.Current!.MainPage!.ShowPopupAsync<PopupResultEnum>(popup);
    }

    private async Task LoadPackages() { }

    /// <summary>
    /// Line keys come from the page properties and the draft keys from OrderItem. A null response
    /// gives an empty list, so the bound collection is never left unset by this method.
    /// </summary>
    private async Task LoadBatchLines()
    {
        var response = await FlurlSapClient.Call<GoodsReceiptBatchLinesResponse>("api/GoodsReceipt/BatchLines", GoodsReceiptBatchLinesQuery.Create(PosNumber, DocEntry, SapObjectType, OrderItem.DraftPosNumber, OrderItem.DraftEntry));

        GoodsReceiptBatchLines = response is not null ? new ObservableCollection<GoodsReceiptBatchLineDto>(response.Values) : new ObservableCollection<GoodsReceiptBatchLineDto>();
    }

    private async Task LoadSerialLines()
    {
        var response = await FlurlSapClient.Call<GoodsReceiptSerialLinesResponse>("api/GoodsReceipt/SerialLines", GoodsReceiptSerialLinesQuery.Create(PosNumber, DocEntry, SapObjectType, OrderItem.DraftPosNumber, OrderItem.DraftEntry));

        GoodsReceiptSerialLines = response is not null ? new ObservableCollection<GoodsReceiptSerialLineDto>(response.Values) : new ObservableCollection<GoodsReceiptSerialLineDto>() ;
    }

    /// <summary>
    /// Opens the batch detail with removeable=true and the line number, so the entry can be removed
    /// there.
    /// </summary>
    [RelayCommand]
    public async Task BatchButtonPressed(GoodsReceiptBatchLineDto batch)
    {
        await Shell.Current.GoToEncodedAsync($"{nameof(BatchNumberDetailPage)}?itemcode={OrderItem.ItemCode}&pos={PosNumber}&code={batch.BatchNumber}&docEntry={DocEntry}&draftPosNumber={OrderItem.DraftPosNumber}&draftEntry={OrderItem.DraftEntry}&objType={SapObjectType}&removeable=true&lineNum={batch.LineNum}&qty={batch.Quantity}");
    }

    [RelayCommand]
    public async Task SerialButtonPressed(GoodsReceiptSerialLineDto serial)
    {
        await Shell.Current.GoToEncodedAsync($"{nameof(SerialNumberDetailPage)}?itemcode={OrderItem.ItemCode}&pos={PosNumber}&code={serial.SerialNumber}&docEntry={DocEntry}&draftPosNumber={OrderItem.DraftPosNumber}&draftEntry={OrderItem.DraftEntry}&objType={SapObjectType}&removeable=true&lineNum={serial.LineNum}");
    }

    /// <summary>
    /// Does nothing while selection is disabled, which covers the cases of no switching preference,
    /// serial items and a single unit.
    /// </summary>
    [RelayCommand]
    public async Task MeasureUnitChangePressed()
    {
        if(!UnitOfMeasureSelectionEnabled)
            return;

        var selectedUnit = await _measureUnitSelectionService.SelectMeasureUnit(_measureUnits);

		// Cancel returns null. A unit with UomEntry -1 is also ignored.
		if (selectedUnit is null || selectedUnit.UomEntry == -1)
            return;

        // The raw barcode is ignored on reload so the query depends only on the line and the new
        // unit.
        await LoadHeaderData(selectedUnit.UomCode, true);
        // Taken from the reloaded item, so later navigation passes the unit the server actually
        // returned.
        MeasureUnitCode = OrderItem.MeasureUnitCode;
    }


    /// <summary>
    /// Callback for the selection service: a radio-button dialog preselecting the item's current
    /// unit and labelling options by UomName.
    /// </summary>
    private async Task<ItemMeasureUnitDto?> ShowUnitSelectionPopup(ItemMeasureUnitDto[] unitOptions)
    {
        var selectedOption = unitOptions.FirstOrDefault(u=>u.UomCode == OrderItem.MeasureUnitCode);
        return await DialogService.DisplayRadioButtonPromptAsync(Translator.GetTranslation("UnitOfMeasureSelection"), unitOptions, selectedOption, "Ok", Translator.GetTranslation("Cancel"), "UomName");
    }

    private void UpdateUnitOfMeasureSelectionEnabled()
    {
        // When switching is not permitted the flag keeps its previous value, false by default.
        if (!_switchUnitOfMeasurePermitted)
            return;

        if (OrderItem.ManagementMethod == ManagementMethodEnum.SerialNumber)
        {
            UnitOfMeasureSelectionEnabled = false;
            return;
        }
        
       // A null or single-entry unit list disables selection.
       UnitOfMeasureSelectionEnabled = _measureUnits?.Count > 1;
	}
}
