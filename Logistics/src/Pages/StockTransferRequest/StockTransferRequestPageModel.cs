/*
 * Builds a pending stock transfer request between a source and a target warehouse through SAP API
 * calls. RefreshData adds the item code in Selection as a transfer line, asking for a unit of
 * measure and, for items without batch or serial management, a quantity; it then reloads.
 * LoadHeaderData fills the warehouse list once and loads the lines for the selected warehouse
 * pair. Save commits and Cancel removes the whole pending transaction for that pair after a
 * confirmation, then reload. Every call uses the two selected warehouses, which LoadHeaderData
 * sets on first load.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using CommunityToolkit.Mvvm.Input;
using Logistics.Pages.General;
using PrineVia.Core;
using UraniumUI.Dialogs;

namespace Logistics.Pages.StockTransferRequest;

public partial class StockTransferRequestPageModel : BaseViewModel
{
	private readonly LegacyMapper _mapper;

	[ObservableProperty]
	public ObservableCollection<WarehouseExtDto> warehouses;

	[ObservableProperty]
	public ObservableCollection<StrockTransferExtDto> items;

	[ObservableProperty]
	public WarehouseExtDto selectedSourceWarehouse;

	[ObservableProperty]
	public WarehouseExtDto selectedTargetWarehouse;

	public IDialogService DialogService { get; }

	public string Selection { get; internal set; }
	public bool IsLoading { get; internal set; }

	private readonly MeasureUnitSelectionService _measureUnitSelectionService;

	public StockTransferRequestPageModel(FlurlBrabevoClient flurlClientBrabevo, FlurlSapClient flurlClientSap, LegacyMapper mapper, ITranslator translator, IBarcodeService barcodeService,
		IDialogService dialogService)
		: base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
	{
		_mapper = mapper;
		// The callback reads DialogService only when the service invokes it, so assigning
		// DialogService on the next line is early enough.
		_measureUnitSelectionService = new(flurlClientSap, ShowUnitSelectionPopup);
		DialogService = dialogService;
	}

	protected override async Task<bool> RefreshData(OriginEnum origin)
	{
		// An empty Selection skips adding a line and only reloads the header data.
		if (!string.IsNullOrEmpty(Selection))
		{
			var request = ItemQuery.Create(Selection, false, GoodsDistributionStrategyEnum.OnlyRootDataFromSap, "");
			var itemResponse = await FlurlSapClient.Call<ItemResponse>("api/Item/ItemByCode", request, true, true);

			if (itemResponse == null)
			{
				// A null response returns false without reloading.
				return false;
			}

			if (itemResponse.IsOK && itemResponse.Item != null)
			{
				// Batch or serial managed items keep the quantity of 1. Only items with
				// ManagementMethod None prompt for a count, and cancelling that prompt aborts the
				// add.
				int quantity = 1;
				var item = _mapper.Map(itemResponse.Item);
				var uom = await _measureUnitSelectionService.GetAndSelectMeasureUnit(item.ItemCode);
				if (item.ManagementMethod == ManagementMethodEnum.None)
				{
					var enteredQuantity = await GetQuantityFromInput(item);
					if (enteredQuantity == null)
					{
						return false;
					}
					quantity = enteredQuantity.Value;
				}

				// If no unit of measure is chosen, -1 is sent as MeasureUnit.
				OrderItemsLine lineAddData = new() { ItemCode = item.ItemCode, Quantity = quantity, MeasureUnit = uom?.UomEntry ?? -1 };
				var stocktransactionLineAdd = StockTransactionLineAddCommand.Create(SelectedSourceWarehouse.WhsCode, SelectedTargetWarehouse.WhsCode, lineAddData,
					StockTransferEnum.StockTransferParameterRequest, PickMode.ByQuantity);
				var stockTransactionLineAddResponse = await FlurlSapClient.Call<StockTransactionLineAddResponse>("api/StockTransaction/LineAdd", stocktransactionLineAdd, false, true);
				if (stockTransactionLineAddResponse?.ResponseStatus == System.Net.HttpStatusCode.OK)
				{
					// Batch or serial items open the item page for the new line, using the
					// DocEntry and LineNum from the response, and return without reloading. Other
					// items, and a failed LineAdd, fall through to LoadHeaderData so the list is
					// refreshed.
					if (item.ManagementMethod == ManagementMethodEnum.BatchNumber ||
					 item.ManagementMethod == ManagementMethodEnum.SerialNumber)
					{
						await Shell.Current.GoToAsync($"{nameof(StockTransferRequestItemPage)}?docEntry={stockTransactionLineAddResponse.DocEntry}&lineNum={stockTransactionLineAddResponse.LineNum}");
						return true;
					}
				}
			}
		}

		await LoadHeaderData();
		return true;
	}

	/// <summary>
	/// Opens the item page for an existing line, with the same query parameters used after adding a
	/// managed item.
	/// </summary>
	[RelayCommand]
	public async Task ButtonPressed(StrockTransferExtDto item) => await Shell.Current.GoToAsync($"{nameof(StockTransferRequestItemPage)}?docEntry={item.DocEntry}&lineNum={item.LineNum}");
	/// <summary>
	/// The search page is limited to the current source warehouse code.
	/// </summary>
	[RelayCommand]
	public async Task Add() => await Shell.Current.GoToAsync($"{nameof(StockInfoItemsSearchPage)}?warehouseCode={SelectedSourceWarehouse.WhsCode}");

	[RelayCommand]
	public async Task Save()
	{
		// The transaction is committed only after the user confirms. The list reloads only on an
		// OK status, so a failed commit leaves the shown lines unchanged.
		var answer = await Shell.Current.DisplayAlert(Translator.GetTranslation("CommitStockTransfer"), Translator.GetTranslation("CommitStockTransferDesc"), Translator.GetTranslation("Continue"), Translator.GetTranslation("Cancel"));
		if (answer)
		{
			var stockTransactionAdd = StockTransactionAddCommand.Create(SelectedSourceWarehouse.WhsCode, SelectedTargetWarehouse.WhsCode, StockTransferEnum.StockTransferParameterRequest);
			var stockTransactionAddResponse = await FlurlSapClient.Call<StockTransactionAddResponse>("api/StockTransaction/Add", stockTransactionAdd, false, true);

			if (stockTransactionAddResponse?.ResponseStatus == System.Net.HttpStatusCode.OK)
			{
				await LoadHeaderData();
			}
		}
	}

	[RelayCommand]
	public async Task Cancel()
	{
		// Discards all pending lines for the current warehouse pair, not a single line.
		var answer = await Shell.Current.DisplayAlert(Translator.GetTranslation("CancelStockTransfer"), Translator.GetTranslation("CancelStockTransferDesc"), Translator.GetTranslation("Continue"), Translator.GetTranslation("Cancel"));
		if (answer)
		{
			var stockTransactionDiscard = StockTransactionRemoveCommand.Create(SelectedSourceWarehouse.WhsCode, SelectedTargetWarehouse.WhsCode, StockTransferEnum.StockTransferParameterRequest);
			var stockTransactionDiscardResponse = await FlurlSapClient.Call<StockTransactionLineRemoveResponse>("api/StockTransaction/Remove", stockTransactionDiscard, false, true);

			if (stockTransactionDiscardResponse?.ResponseStatus == System.Net.HttpStatusCode.OK)
			{
				await LoadHeaderData();
			}
		}
	}

	public async Task LoadHeaderData()
	{
		IsLoading = true;
		// Warehouses are fetched only while the list is null or empty, so later reloads keep the
		// user's warehouse selections.
		if (Warehouses == null || Warehouses.Count == 0)
		{
			var warehouseResponse = await FlurlSapClient.Call<WarehouseResponse>("api/Inventory/Warehouse", WarehouseQuery.Create(false), true, true);

			if (warehouseResponse != null)
			{
				Warehouses = new ObservableCollection<WarehouseExtDto>(_mapper.Map(warehouseResponse.Values));
			}

			await Task.Delay(250);
			// The source defaults to the first warehouse whose IsDefault is "Y" and the target to
			// the first whose IsDefault is "N". If either has no match, it stays null and no lines
			// are loaded.
			SelectedSourceWarehouse = Warehouses?.FirstOrDefault(w => w.IsDefault == "Y");
			SelectedTargetWarehouse = Warehouses?.FirstOrDefault(w => w.IsDefault == "N");
		}

		if (SelectedSourceWarehouse == null || SelectedTargetWarehouse == null)
		{
			IsLoading = false;
			return;
		}

		var linesQuery = StockTransactionLinesQuery.Create(SelectedSourceWarehouse.WhsCode, SelectedTargetWarehouse.WhsCode, StockTransferEnum.StockTransferParameterRequest);

		var linesResponse = await FlurlSapClient.Call<StockTransactionLinesResponse>("api/StockTransaction/Lines", linesQuery, true, true);

		// A null response keeps the previous Items and only clears IsLoading.
		if (linesResponse == null)
		{
			IsLoading = false;
			return;
		}

		Items = new ObservableCollection<StrockTransferExtDto>(_mapper.Map(linesResponse.Values));
		IsLoading = false;
	}

	private async Task<int?> GetQuantityFromInput(ItemDetailExtDto item)
	{
		// maxLength 4 limits the entry to at most 9999 units.
		var result = await Shell.Current.DisplayPromptAsync("Artikel '" + item.ItemCode + "'", "Wieviele Einheiten sollen umgebucht werden?", "OK", "Cancel", maxLength: 4, initialValue: "1", keyboard: Keyboard.Numeric);
		if (string.IsNullOrEmpty(result))
		{
			return null;
		}

		// Zero and negative quantities are rejected. A cancelled or empty prompt returns null without an alert,
		// while invalid text shows an alert first.
		if (result != "0" && int.TryParse(result, out var quantity) && quantity > 0)
		{
			return quantity;
		}
		else
		{
			await Shell.Current.DisplayAlert("Ungültige Menge", "Die eingegebene Mengenangabe ist ungültig.", "OK");
			return null;
		}
	}

	private async Task<ItemMeasureUnitDto> ShowUnitSelectionPopup(ItemMeasureUnitDto[] unitOptions)
	{
		// The first option is preselected, and each option is labelled by its UomName property.
		return await DialogService.DisplayRadioButtonPromptAsync(Translator.GetTranslation("UnitOfMeasureSelection"), unitOptions, unitOptions.First(), "Ok", Translator.GetTranslation("Cancel"), "UomName");
	}
}
