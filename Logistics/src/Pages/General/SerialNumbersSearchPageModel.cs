/*
 * Loads serial numbers for an item through the SAP client and exposes them as a bindable
 * collection, then returns to the previous page with the one the user picks. Refresh and the
 * search command share one loader: refresh passes an empty filter, search passes the typed
 * expression. Code, Warehouse, DocEntry, PosNumber and SapObjectType all go into the query, so
 * they should be set before any load.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Services;
using System.Collections.ObjectModel;
using banditoth.MAUI.Multilanguage.Interfaces;

namespace Logistics.Pages.General;

public partial class SerialNumbersSearchPageModel : BaseViewModel
{
	private readonly LegacyMapper _mapper;

	[ObservableProperty]
	public string? code;

	[ObservableProperty]
	public string? itemName;

	[ObservableProperty]
	public ObservableCollection<ItemSerialNumberExtDto>? serialNumbers;

	public string? Warehouse { get; internal set; }

	public int DocEntry { get; internal set; } = 0;

	public int PosNumber { get; internal set; } = 0;

	public SapObjectTypeEnum SapObjectType { get; internal set; }

	public SerialNumbersSearchPageModel(
		FlurlBrabevoClient flurlClientBrabevo,
		FlurlSapClient flurlClientSap,
		LegacyMapper mapper,
		ITranslator translator,
		IBarcodeService barcodeService)
		: base(flurlClientBrabevo, flurlClientSap, translator, barcodeService) {
			_mapper = mapper;
	}

	protected override Task<bool> RefreshData(OriginEnum origin) {
		return LoadSerialNumbersAsync();
	}
		
	[RelayCommand]
	public Task PerformSearch(string expression) {
		return LoadSerialNumbersAsync(expression);
	}

	/// <summary>
	/// Returns false when the response is null or any exception is thrown, leaving SerialNumbers as
	/// it was; otherwise returns true.
	/// </summary>
	private async Task<bool> LoadSerialNumbersAsync(string searchString = "") {
		try
		{
			var queryParams = ItemSerialNumbersQuery.Create(
				itemCode: Code,
				searchString: searchString ?? string.Empty,
				warehouse: Warehouse,
				posNumber: PosNumber,
				docEntry: DocEntry,
				sapObjectType: SapObjectType
			);

			var response = await FlurlSapClient.Call<ItemSerialNumbersResponse>(
				"api/Item/ItemSerialNumbers",
				queryParams,
				true,
				true
			);

			if (response is null)
				return false;

			// A null mapping result becomes an empty list, so the page shows no rows instead of
			// binding to null.
			var mapped = _mapper.Map(response.SerialNumbers) ?? new List<ItemSerialNumberExtDto>();
			// Assigning a new collection raises a property change, so the bound list is replaced
			// as a whole.
			SerialNumbers = new ObservableCollection<ItemSerialNumberExtDto>(mapped);
			return true;
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex);
			return false;
		}
	}

	[RelayCommand]
	public async Task SerialButtonPressed(string serialNumber)
	{
		// The ".." route pops back to the previous page and passes the chosen serial in the
		// "selection" query parameter.
		await Shell.Current.GoToAsync($"..?selection={serialNumber}", true);
	}
}
