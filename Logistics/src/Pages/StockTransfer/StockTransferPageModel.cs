/*
 * Runs a stock transfer between a source and a target warehouse through a SAP-backed API.
 * RefreshData looks up the code held in Selection, asks for a unit of measure and, for
 * Ident-managed items, a quantity, then adds a line to the pending transfer; serial and batch
 * items then go to the item detail page. LoadHeaderData fills the warehouse list once, picks the
 * default source and target, and reloads the transfer lines for that pair. Save commits and Cancel
 * removes the pending transfer for the selected pair, each after a confirmation and followed by a
 * reload. Every transfer call reads WhsCode from both selected warehouses, so LoadHeaderData must
 * have set them first.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Input;
using banditoth.MAUI.Multilanguage.Interfaces;
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;
using Logistics.Helpers;
using Logistics.Models;
using Logistics.Services;
using UraniumUI.Dialogs;
using UraniumUI.Material.Controls;
using UraniumUI.Pages;

namespace Logistics.Pages.StockTransfer
{
    public partial class StockTransferPageModel : BaseViewModel
    {
        private readonly LegacyMapper  _mapper;
        /// <summary>
        /// Built in the constructor around ShowUnitSelectionPopup, so unit choices are shown
        /// through DialogService.
        /// </summary>
        private readonly MeasureUnitSelectionService _measureUnitSelectionService;
        
        [ObservableProperty]
        public ObservableCollection<WarehouseExtDto> warehouses;
        
        [ObservableProperty]
        public ObservableCollection<StrockTransferExtDto> items;
        
        [ObservableProperty]
        public WarehouseExtDto selectedSourceWarehouse;

        [ObservableProperty]
        public WarehouseExtDto selectedTargetWarehouse;
        
        public IDialogService DialogService { get; }
        
        /// <summary>
        /// Code looked up by RefreshData; when null or empty, RefreshData only reloads the header
        /// data.
        /// </summary>
        public string Selection { get; internal set; }

        public bool IsLoading { get; internal set; }
        
        public StockTransferPageModel( FlurlBrabevoClient flurlClientBrabevo, FlurlSapClient flurlClientSap, LegacyMapper mapper, ITranslator translator, Interfaces.IBarcodeService barcodeService, IDialogService dialogService) : base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
        {
            _mapper = mapper;
            _measureUnitSelectionService = new MeasureUnitSelectionService(flurlClientSap, ShowUnitSelectionPopup);
            DialogService = dialogService;
        }

        /// <summary>
        /// Returns false only when the item call yields null or the quantity prompt gives no value.
        /// A serial or batch line that was added returns true without a reload, because the page
        /// navigates away. Every other path, including a response that is not OK, reloads and
        /// returns true.
        /// </summary>
        protected override async Task<bool> RefreshData(OriginEnum origin)
        {
            if (!string.IsNullOrEmpty(Selection))
            {
                // Lookup is limited to the origin only strategy.
                var itemQuery = ItemQuery.Create(Selection, false, GoodsDistributionStrategyEnum.OriginOnly, "");

                var itemResponse = await FlurlSapClient.Call<ItemResponse>("api/Item/ItemByCode", itemQuery);

                if (itemResponse == null)
                {
                    return false;
                }

                if (itemResponse.IsOK && itemResponse.Item != null)
                {
                    // Stays 1 unless the item is Ident-managed, which is the only case that
                    // prompts.
                    var quantity = 1;
                    var item = _mapper.Map(itemResponse.Item);

                    // A null result is sent as -1 in MeasureUnit below.
                    var uom = await _measureUnitSelectionService.GetAndSelectMeasureUnit(item.ItemCode);

                    if (item.ManagementMethod == ManagementMethodEnum.Ident)
                    {
                        var quantityInput = await GetQuantityFromInput(item);

                        if (quantityInput == null)
                        {
                            return false;
                        }

                        quantity = quantityInput.Value;
                    }

                    var line = new OrderItemsLine()
                    {   
                        ItemCode = item.ItemCode,
                        Quantity = quantity,
                        MeasureUnit = uom?.UomEntry ?? -1
                    };

                    // The line joins the pending transfer identified by the current warehouse
                    // pair.
                    var lineAddCommand = StockTransactionLineAddCommand.Create(SelectedSourceWarehouse.WhsCode, SelectedTargetWarehouse.WhsCode, line, StockTransferEnum.Create, PickMode.Inventory);

                    var addResponse = await FlurlSapClient.Call<StockTransactionLineAddResponse>("api/StockTransaction/LineAdd", lineAddCommand);

                    // A failed add, or a standard item, falls through to the reload so the list
                    // shows the current lines.
                    if (addResponse?.ResponseStatus == HttpStatusCode.OK)
                    {
                        if (item.ManagementMethod == ManagementMethodEnum.Serial || item.ManagementMethod == ManagementMethodEnum.Batch)
                        {
                            // The detail page is addressed by the docEntry and lineNum the add
                            // call returned.
                            await Shell.Current.GoToAsync($"{nameof(Pages.StockTransfer.StockTransferItemPage)}?docEntry={addResponse.DocEntry}&lineNum={addResponse.LineNum}");
                            return true;
                        }
                    }
                }
            }

            await LoadHeaderData();

            return true;
        }

        [RelayCommand]
        public async Task ButtonPressed(StrockTransferExtDto item)
        {
            // Opens the detail page for an existing line using its DocEntry and LineNum.
            await Shell.Current.GoToAsync($"{nameof(StockTransferItemPage)}?docEntry={item.DocEntry}&lineNum={item.LineNum}");
        }

        [RelayCommand]
        public async Task Add()
        {
            // The item search is scoped to the source warehouse only.
            await Shell.Current.GoToAsync("StockInfoItemsSearchPage?warehouseCode=" + SelectedSourceWarehouse.WhsCode);
        }

        [RelayCommand]
        public async Task Save()
        {
            // DisplayAlert yields true only for the Continue button.
            bool res = await Shell.Current.DisplayAlert(Translator.GetTranslation("CommitStockTransfer"), Translator.GetTranslation("CommitStockTransferDesc"), Translator.GetTranslation("Continue"), Translator.GetTranslation("Cancel"));

            if (res)
            {
                // Commits the whole pending transfer for the selected pair, not a single line.
                var req = StockTransactionAddCommand.Create(SelectedSourceWarehouse.WhsCode, SelectedTargetWarehouse.WhsCode, StockTransferEnum.Create);

                var insRes = await FlurlSapClient.Call<StockTransactionAddResponse>("api/StockTransaction/Add", req);

                // Lines are reloaded only on HTTP 200; any other result leaves Items unchanged.
                if (insRes?.ResponseStatus == HttpStatusCode.OK)
                {
                    await LoadHeaderData();
                }
            }
        }

        [RelayCommand]
        public async Task Cancel()
        {
            bool res = await Shell.Current.DisplayAlert(Translator.GetTranslation("CancelStockTransfer"), Translator.GetTranslation("CancelStockTransferDesc"), Translator.GetTranslation("Continue"), Translator.GetTranslation("Cancel"));

            if (res)
            {
                var req = StockTransactionRemoveCommand.Create(SelectedSourceWarehouse.WhsCode, selectedTargetWarehouse.WhsCode, StockTransferEnum.Create);

                // Removes the whole pending transfer for the pair; the list is reloaded only on
                // HTTP 200.
                var removeResponse = await FlurlSapClient.Call<StockTransactionLineRemoveResponse>("api/StockTransaction/Remove", req);

                if (removeResponse?.ResponseStatus == HttpStatusCode.OK)
                {
                    await LoadHeaderData();
                }
            }
        }

        /// <summary>
        /// Each exit path resets IsLoading to false. A failed warehouse or lines call returns early
        /// and keeps the previous collections.
        /// </summary>
        public async Task LoadHeaderData()
        {
            IsLoading = true;

            // Warehouses are fetched only while the list is null or empty, so later calls keep the
            // user's current selections.
            if (Warehouses is null || Warehouses.Count == 0)
            {
                var whsReq = WarehouseQuery.Create(false);
                var whsRes = await FlurlSapClient.Call<WarehouseResponse>("api/Inventory/Warehouse", whsReq);

                if (whsRes != null)
                {
                    Warehouses = new ObservableCollection<WarehouseExtDto>(_mapper.Map(whsRes.Values));
                }
                else
                {
                    IsLoading = false;
                    return;
                }

                await Task.Delay(250);

                // The first warehouse flagged "Y" becomes the source and the first flagged "N" the
                // target; FirstOrDefault gives null when none matches.
                SelectedSourceWarehouse = Warehouses.FirstOrDefault(w => w.IsDefault == "Y");
                SelectedTargetWarehouse = Warehouses.FirstOrDefault(w => w.IsDefault == "N");
            }

            // Lines are always queried for the currently selected pair, whether it was just
            // defaulted or chosen by the user.
            var req = StockTransactionLinesQuery.Create(SelectedSourceWarehouse.WhsCode, SelectedTargetWarehouse.WhsCode, StockTransferEnum.Create);

            var res = await FlurlSapClient.Call<StockTransactionLinesResponse>("api/StockTransaction/Lines", req);

            if (res is null)
            {
                IsLoading = false;
                return;
            }

            // Items is replaced with a new collection rather than updated in place.
            Items = new ObservableCollection<StrockTransferExtDto>(_mapper.Map(res.Values));

            IsLoading = false;
        }

        /// <summary>
        /// Returns null when the prompt is cancelled or the input is rejected, and RefreshData then
        /// stops without adding a line.
        /// </summary>
        private async Task<int?> GetQuantityFromInput(ItemDetailExtDto item)
        {
            var result = await Shell.Current.DisplayPromptAsync(
                $"Artikel '{item.ItemCode}'",
                "Wieviele Einheiten sollen umgebucht werden?",
                "OK",
                "Cancel",
                maxLength: 4,
                initialValue: "1",
                keyboard: Keyboard.Numeric);

            if (string.IsNullOrEmpty(result))
            {
                return null;
            }

            // Zero and negative quantities are rejected. The prompt allows four characters, so the largest
            // quantity is 9999. Cancel or empty input returns null without an alert, and other
            // unparsable input shows one.
            if (int.TryParse(result, out var quantity) && quantity > 0)
            {
                return quantity;
            }

            await Shell.Current.DisplayAlert("Ungültige Menge", "Die eingegebene Mengenangabe ist ungültig.", "OK");

            return null;
        }

        private async Task<ItemMeasureUnitDto?> ShowUnitSelectionPopup(ItemMeasureUnitDto[] unitOptions)
        {
            // The first option is preselected, and each option is labelled by its UomName; First
            // throws if the array is empty.
            return await DialogService.DisplayRadioButtonPromptAsync(
                Translator.GetTranslation("UnitOfMeasureSelection"),
                unitOptions,
                unitOptions.First(),
                "Ok",
                Translator.GetTranslation("Cancel"),
                nameof(ItemMeasureUnitDto.UomName));
        }
    }
}
