/*
 * Lets the user pick an item, either by full-text search or by barcode scan, and returns the
 * chosen item code to the previous page. PerformSearch stores the expression in _filter and
 * reloads Items: up to 50 matches in WarehouseCode, mapped and grouped by item group. A scan looks
 * up the raw barcode and, if that finds nothing, a parsed value. A hit navigates back with the
 * item code, while a miss offers to add the barcode. ButtonPressed navigates back with the tapped
 * code.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;

namespace Logistics.Pages.General;

public partial class StockInfoItemsSearchPageModel : BaseViewModel
{
	private LegacyMapper _mapper;
	/// <summary>
	/// Last search expression. Because it starts empty, an initial empty search does not reload.
	/// </summary>
	private string _filter;

	#region Properties
	public string WarehouseCode { get; internal set; }

	[ObservableProperty]
	ObservableCollection<ItemListGroupExtDto> items;
	#endregion

	public StockInfoItemsSearchPageModel(FlurlBrabevoClient flurlClientBrabevo, FlurlSapClient flurlClientSap, LegacyMapper mapper, ITranslator translator, IBarcodeService barcodeService)
		: base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
	{
		_mapper = mapper;
		_filter = string.Empty;
	}

	protected override async Task<bool> RefreshData(OriginEnum origin)
	{
		return true;
	}

	[RelayCommand]
	public void Scan()
	{
		Scanner.Scan();
	}

	protected override async Task ScanReceived(BarcodeScanner.Mobile.BarcodeResult scan)
	{
		try
		{
			GS1.AnalyzeScan(scan);

			var rawBarcode = GS1.GetRawScan();
			var parsedBarcode = GS1.GetScan("01|241", null);

			ItemSearchResponse? searchResult;

			// Runs at most two lookups: the raw scan first, then the parsed value if it is
			// non-empty and differs. After the switch both values are equal, so a second miss ends
			// the loop.
			while (true)
			{
				var itemSearchQuery = PrineVia.Core.ItemSearchQuery.Create(0, 1, "scanner", rawBarcode, "", "");
				itemSearchQuery.SuppressNotFound = true;

				searchResult = await FlurlSapClient.Call<ItemSearchResponse>("api/Item/ItemSearch", itemSearchQuery, false, true);
				if (searchResult != null && searchResult.Items.FirstOrDefault() != null) break;
				if (!string.IsNullOrEmpty(parsedBarcode) && parsedBarcode != rawBarcode)
					rawBarcode = parsedBarcode;
				else
					break;
			}

			// On a miss, rawBarcode holds the last code tried, so the prompt and the add page
			// receive the parsed value when the fallback ran.
			if (searchResult == null || searchResult.Items.FirstOrDefault() == null)
			{
				var addNewItem = await Shell.Current.DisplayAlert(Translator.GetTranslation("UnknownBarcode"), String.Format(Translator.GetTranslation("UnknownBarcodeLookupOrAddItem"), rawBarcode), Translator.GetTranslation("Adding"), Translator.GetTranslation("Cancel"));
				if (!addNewItem) return;
				await Shell.Current.GoToEncodedAsync($"BarcodeAddPage?code={rawBarcode}", null);
			}
			else
			{
				// Goes back one page and passes the first hit's item code as the selection query
				// parameter.
				await Shell.Current.GoToEncodedAsync("..?selection=" + searchResult.Items.First().ItemCode, true);
			}
		}
		catch (Exception ex)
		{
			await Shell.Current.DisplayAlert("Error", ex.Message, "OK");
		}
	}

	[RelayCommand]
	public async Task PerformSearch(string expression)
	{
		if (_filter == null) _filter = string.Empty;
		// A case-insensitive match with the previous expression skips the reload.
		if (_filter.Equals(expression, StringComparison.InvariantCultureIgnoreCase)) return;
		_filter = expression;
		await LoadItems();
	}

	private async Task LoadItems()
	{
		Items = await LoadItemsAndTransform();
	}

	private async Task<ObservableCollection<ItemListGroupExtDto>> LoadItemsAndTransform()
	{
		var itemSearchQuery = PrineVia.Core.ItemSearchQuery.Create(0, 50, "fulltext", _filter, "warehouse", WarehouseCode);
		var searchResult = await FlurlSapClient.Call<ItemSearchResponse>("api/Item/ItemSearch", itemSearchQuery, true, true);
		// A null response yields an empty collection, which clears the displayed list.
		if (searchResult == null) return new ObservableCollection<ItemListGroupExtDto>();
		var mappedItems = _mapper.Map(searchResult.Items);

		List<ItemListGroupExtDto> groups = new();
		string lastGroupCode = string.Empty;
		ItemListGroupExtDto? current = null;
		// Groups come from consecutive runs of equal group codes, so the response order decides
		// the grouping. Codes A, A, B, A give three groups: A(2), B(1), A(1).
		foreach (var item in mappedItems)
		{
			if (current == null || item.ItmsGrpCod != lastGroupCode)
			{
				if (current != null) groups.Add(current);
				var groupName = string.IsNullOrEmpty(item.ItmsGrpCod) ? "Keine Artikelgruppe definiert" : item.ItmsGrpFormated;
				current = new(groupName, new());
				lastGroupCode = item.ItmsGrpCod;
			}
			current.Add(item);
		}
		// Adds the last open group; with no items, no group is added.
		if (current != null) groups.Add(current);
		return new(groups);
	}

	[RelayCommand]
	public async Task ButtonPressed(string itemCode)
	{
		await Shell.Current.GoToEncodedAsync("..?selection=" + itemCode, true);
	}
}
