/*
 * Loads one item's details from the SAP-side API by the item's code and exposes them for binding.
 * It also offers commands to open batch or serial number detail pages and to print item labels.
 * Code must be set before RefreshData runs, and the navigation commands read ItemDetail, so they
 * depend on a prior successful load.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;
using Logistics.Generated;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Services;

namespace Logistics.Pages.StockInfo
{
    public partial class StockInfoItemDetailPageModel
        : BaseViewModel
    {
        private readonly LegacyMapper _mapper;

        [ObservableProperty]
        public ItemDetailExtDto itemDetail;
        public string Code { get; internal set; }

        public StockInfoItemDetailPageModel(
            FlurlBrabevoClient flurlClientBrabevo,
            FlurlSapClient flurlClientSap,
            LegacyMapper mapper,
            ITranslator translator,
            IBarcodeService barcodeService)
            : base(flurlClientBrabevo,
                  flurlClientSap,
                  translator,
                  barcodeService)
        {
            _mapper = mapper;
        }

        protected override async Task<bool> RefreshData(OriginEnum origin)
        {
            // With no code there is nothing to request; this reports success and leaves ItemDetail
            // unchanged.
            if (Code == null)
            {
                return true;
            }

            ItemQuery query = ItemQuery.Create(Code);

            var answer = await FlurlSapClient
                .Call<ItemResponse>("api/Item/ItemByCode", query!, true, true);

            // A null response reports failure and keeps any previously loaded ItemDetail.
            if (answer == null)
            {
                return false;
            }

            ItemDetail = _mapper.Map(answer.Item!);

            return true;
        }

        [RelayCommand]
        public async Task BatchButtonPressed(string batchNumber)
        {
            // The item code comes from the loaded ItemDetail, not from Code, so ItemDetail must be
            // non-null here.
            await Shell.Current
                 .GoToEncodedAsync($"{Generated.Routes.BatchNumberDetailPage}?itemcode={ItemDetail.ItemCode}&code={batchNumber}");
        }

        [RelayCommand]
        public async Task SerialButtonPressed(string serialNumber)
        {
            await Shell.Current
                .GoToEncodedAsync($"{Generated.Routes.SerialNumberDetailPage}?itemcode={ItemDetail.ItemCode}&code={serialNumber}");
        }

        [RelayCommand]
        public async Task PrintItemLabel()
        {
            var answer = await Shell.Current.DisplayPromptAsync(
                    Translator.GetTranslation("Quantity"),
                    Translator.GetTranslation("HowManyLabels"));

            // A cancelled prompt or text such as "abc" fails to parse and nothing is printed.
            // Input such as "0" or "-3" parses and is sent as entered.
            if (int.TryParse(answer, out int quantity))
            {

                // This builds the query from Code rather than from ItemDetail.ItemCode.
                PrintItemLabelQuery query = PrintItemLabelQuery.Create(Code, quantity);

                await FlurlSapClient
                    .Call<ResponseBase>("api/Item/PrintLabel", query!, true, true);

            }
        }
    }
}
