/*
 * Backs a page for creating an inventory counting document. On refresh it loads warehouses through
 * the SAP client and preselects the one flagged as default. Saving is allowed only once a
 * warehouse is chosen and the remark is not blank. Save posts a create command and, on an OK
 * status, navigates one level up to the counting page with the returned document entry.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using banditoth.MAUI.Multilanguage.Interfaces;

namespace Logistics.Pages.Counting
{
    public partial class CountingListAddPageModel : BaseViewModel
    {
        private LegacyMapper _mapper;

        [ObservableProperty]
        public ObservableCollection<WarehouseExtDto> warehouses;

        [ObservableProperty]
        public WarehouseExtDto selectedTargetWarehouse;

        [ObservableProperty]
        public string remark;

        public CountingListAddPageModel(
            Services.FlurlBrabevoClient flurlClientBrabevo,
            Services.FlurlSapClient flurlClientSap,
            LegacyMapper mapper,
            ITranslator translator,
            IBarcodeService barcodeService)
            : base(
                  flurlClientBrabevo,
                  flurlClientSap,
                  translator,
                  barcodeService)
        {
            _mapper = mapper;
            Warehouses = new ObservableCollection<WarehouseExtDto>();
            Remark = string.Empty;
        }

        /// <summary>
        /// Returns false and keeps the current list when the response is null or not OK; returns
        /// true after the list has been replaced.
        /// </summary>
        protected override async Task<bool> RefreshData(
            OriginEnum origin)
        {
            var warehouseResponse = await FlurlSapClient.Call<WarehouseResponse>(
                "api/Inventory/Warehouse",
                WarehouseQuery.Create(false),
                true,
                true);

            if (warehouseResponse == null || !warehouseResponse.IsOK)
            {
                return false;
            }

            // Assigning a new collection, rather than filling the old one, makes the generated
            // property raise a single change notification for the whole list.
            Warehouses =
                new ObservableCollection<WarehouseExtDto>(
                    _mapper.Map(warehouseResponse.Values));

            // The default is chosen on the UI dispatcher. If no warehouse has "Y", the previous
            // selection stays in place.
            await Microsoft.Maui.Controls.Application.Current.Dispatcher.DispatchAsync(() =>
            {
                var defWh = Warehouses.FirstOrDefault(w => w.IsDefault == "Y");

                if (defWh != null)
                    SelectedTargetWarehouse = defWh;

                return;
            });

            return true;
        }

        [RelayCommand(CanExecute = nameof(CanSave))]
        private async Task Save()
        {
            // The null-forgiving access relies on CanSave having required a selected warehouse
            // before the command can run.
            var req = InventoryCountingCreateCommand.Create(SelectedTargetWarehouse!.WhsCode, Remark);

            var resp = await FlurlSapClient.Call<InventoryCountingCreateResponse>(
                "api/Inventory/CountingCreate", req, false, true);

            // A null response or any other status leaves the user on this page with no message.
            if (resp?.ResponseStatus == HttpStatusCode.OK)
            {
                await Microsoft.Maui.Controls.Shell.Current.GoToAsync(
                    $"../{nameof(Pages.Counting.CountingPage)}?docEntry={resp.DocEntry}");
            }
        }

        private bool CanSave()
        {
            // A remark of only spaces counts as blank, so saving stays disabled.
            return SelectedTargetWarehouse != null && !string.IsNullOrWhiteSpace(Remark);
        }

        /// <summary>
        /// Without these notifications the Save command would keep its old enabled state after the
        /// user edits the warehouse or remark.
        /// </summary>
        partial void OnSelectedTargetWarehouseChanged(WarehouseExtDto value)
        {
            SaveCommand.NotifyCanExecuteChanged();
        }

        partial void OnRemarkChanged(string value)
        {
            SaveCommand.NotifyCanExecuteChanged();
        }
    }
}
