/*
 * Lets a user attach the current Code as a barcode to an item found by full-text search.
 * PerformSearch stores the filter and reloads matches from the SAP client into Items.
 * ButtonPressed asks for confirmation, may ask for a unit of measure, then sends the barcode
 * update. On success it navigates back and shows a notice.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Services;
using banditoth.MAUI.Multilanguage.Interfaces;
using System.Collections.ObjectModel;
using System.Net;

namespace Logistics.Pages.General;

public partial class BarcodeAddPageModel : BaseViewModel
{
  private readonly LegacyMapper _mapper;

  [ObservableProperty]
  public ObservableCollection<ItemListExtDto?> items;

  [ObservableProperty]
  public string code;

  public BarcodeAddPageModel(
    FlurlBrabevoClient flurlClientBrabevo,
    FlurlSapClient flurlClientSap,
    LegacyMapper mapper,
    ITranslator translator,
    IBarcodeService barcodeService
  ) : base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
  {
    _mapper = mapper;
  }

  /// <summary>
  /// Always reports success without loading anything; items arrive only through PerformSearch.
  /// </summary>
  protected override async Task<bool> RefreshData(OriginEnum origin)
  {
    return true;
  }


  private string _filter = string.Empty;

  [RelayCommand]
  public async Task PerformSearch(string expression)
  {
    // A repeat of the last search that differs only in case, such as "abc" after "ABC", sends no
    // request.
    if (_filter.Equals(expression, StringComparison.InvariantCultureIgnoreCase))
    {
      return;
    }

    _filter = expression;

    await LoadItems();
  }

  private async Task LoadItems()
  {
    var query = ItemSearchQuery.Create(0, 50, "fulltext", _filter, "", "");

    // When the call returns null or no items, Items keeps its previous results instead of being
    // cleared.
    if (await FlurlSapClient.Call<ItemSearchResponse>("api/Item/ItemSearch", query, true, true) is
        { } itemSearchResponse && itemSearchResponse.Items.Count != 0)
    {
      Items = _mapper.Map(itemSearchResponse.Items);
    }
  }

  [RelayCommand]
  public async Task ButtonPressed(ItemListExtDto item)
  {
    var confirmation = await Shell.Current
      .DisplayAlert(Translator.GetTranslation("Adding"),
        string.Format(Translator.GetTranslation("AddingBarcode"), Code, item.itemCode),
        Translator.GetTranslation("Save"),
        Translator.GetTranslation("Cancel"));

    if(!confirmation)
    {
      return;
    }

    ItemMeasureUnitDto? uom = null;

    var measureUnitsQuery = ItemMeasureUnitsQuery.Create(item.ItemCode);

    // The unit picker is skipped if the call fails, returns no units, or returns only a single
    // unit with UomEntry -1. In that case the barcode is sent without a measure unit.
    if (await FlurlSapClient.Call<ItemMeasureUnitsResponse>("api/Item/MeasureUnits", measureUnitsQuery, false, true) is
      { } measureUnitsResponse
      && measureUnitsResponse.ResponseStatus == HttpStatusCode.OK
      && measureUnitsResponse.Values.Count != 0
      && !(measureUnitsResponse.Values.Count == 1 && measureUnitsResponse.Values.Exists(u => u.UomEntry == -1)))
    {
      {
        var buttons = measureUnitsResponse.Values.Select(p => p.UomName).ToArray();
        var action = await Application.Current?.MainPage?.DisplayActionSheet(Translator.GetTranslation("SelectUom"), Translator.GetTranslation("Cancel"), null, buttons!)!;
        // Cancelling the sheet returns a text that matches no unit name, so uom stays null and the
        // method stops before saving.
        uom = measureUnitsResponse.Values.FirstOrDefault(p => p.UomName == action);
      }

      if (uom is null)
      {
        return;
      }
    }

    var command = ItemUpdateBarcodeCommand.Create();

    command.ItemCode = item.ItemCode;
    command.Barcode = Code;

    if (uom is not null)
    {
      command.MeasureUnit = uom.UomEntry;
    }

    if (await FlurlSapClient.Call<ItemUpdateBarcodeResponse>("api/Item/ItemUpdateBarcode", command, false, true) is
        { } response
        && response.ResponseStatus == HttpStatusCode.OK)
    {
      // Navigation back happens before the success alert is shown.
      await Shell.Current.GoToAsync("..", true);
      await Shell.Current
        .DisplayAlert(Translator.GetTranslation("Information"), Translator.GetTranslation("BarcodeAdded"), "OK");
    }
  }
}
