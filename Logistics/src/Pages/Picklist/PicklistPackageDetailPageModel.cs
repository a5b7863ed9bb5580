/*
 * Backs a page that shows one pick-list package, fills its tracking number from a barcode scan,
 * and saves or deletes it. RefreshData reads DocEntry, PackageCode and DraftDocEntry to query the
 * package, so these must be set before it runs. It maps the reply into PackageDetail, which the
 * scan handler, Save and DeletePackage all read or change. Save and DeletePackage go back a page
 * only when the reply status is OK.
 */
using BarcodeScanner.Mobile;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Services;
using System.Diagnostics.CodeAnalysis;
using System.Net;

namespace Logistics.Pages.Picklist
{
    public partial class PicklistPackageDetailPageModel : BaseViewModel
    {
        /// <summary>
        /// Turns the package detail reply value into the PackageDetail object the page binds to.
        /// </summary>
        private readonly LegacyMapper _mapper;

        public int DocEntry { get; internal set; }

        public string PackageCode { get; internal set; }

        public int DraftDocEntry { get; internal set; }

        [ObservableProperty] public OrderPackageExtDto packageDetail;

        [ObservableProperty] public bool showTrackingNumber;

        public PicklistPackageDetailPageModel(FlurlBrabevoClient flurlClientBrabevo, FlurlSapClient flurlClientSap,
            LegacyMapper mapper, banditoth.MAUI.Multilanguage.Interfaces.ITranslator translator, IBarcodeService barcodeService) : base(
            flurlClientBrabevo, flurlClientSap, translator, barcodeService)
        {
            _mapper = mapper;
        }

        protected override async Task RefreshData(OriginEnum origin)
        {
            // Shows the tracking number when this preference has never been stored, since the
            // default is true.
            ShowTrackingNumber = Preferences.Get("__trackingNumberKeyName", true);
            var query =
                PicklistPackageDetailQuery.Create(DocEntry, PackageCode, SapObjectTypeEnum.PickList, DraftDocEntry);
            var response = await FlurlSapClient.Call<PicklistPackageDetailResponse>("api/Picklist/PackageDetail",
                query, true, true);
            // With no reply, PackageDetail keeps whatever it held before.
            if (response == null) return;
            PackageDetail = _mapper.Map(response.Value);
        }

        [RelayCommand]
        public void Scan()
        {
            Scanner.Scan();
        }

        protected override async Task ScanReceived(BarcodeResult scan)
        {
            // Analysis errors go to an alert, and the tracking number then stays unchanged.
            try
            {
                GS1.AnalyzeScan(scan);
                var rawScan = GS1.GetRawScan();
                // The whole raw scan text becomes the tracking number, not a single parsed
                // element.
                PackageDetail.TrackingNumber = rawScan;
            }
            catch (Exception ex)
            {
                await Shell.Current.DisplayAlert("Error", ex.Message, "OK");
            }
        }

        [RelayCommand]
        public async Task DeletePackage()
        {
            // The translated description is a format string that takes the package number.
            bool answer = await Shell.Current.DisplayAlert(Translator.GetTranslation("DeletePackage"), string.Format(Translator.GetTranslation("DeletePackageDesc"), PackageDetail.PackageNum),
                Translator.GetTranslation("Delete"), Translator.GetTranslation("Cancel"));
            if (answer)
            {
                var command = PicklistPackageDeleteCommand.Create(DocEntry, PackageDetail.PackageNum, SapObjectTypeEnum.PickList, PackageDetail.DraftDocEntry);
                // This replaces the DraftDocEntry taken from PackageDetail with the page's own
                // value.
                command.DraftDocEntry = DraftDocEntry;
                var response = await FlurlSapClient.Call<PicklistPackageDeleteResponse>("api/Picklist/PackageDelete", command, false, true);
                // A null reply or a status other than OK keeps the user on this page.
                if (response?.ResponseStatus == HttpStatusCode.OK)
                    await Shell.Current.GoToAsync("..", true);
            }
        }

        [RelayCommand]
        public async Task Save()
        {
            // The create command in Edit mode with the existing PackageNum updates this package in
            // place.
            var command = PicklistPackageCreateCommand.Create(DocEntry,
                PackageDetail.PackageType, PackageDetail.Weight, PackageDetail.WeightUnit, PackageEditMode.Edit,
                SapObjectTypeEnum.PickList, PackageDetail.PackageNum, PackageDetail.DraftDocEntry);
            // The package flags are sent as "Y" or "N" strings.
            command.Express = PackageDetail.IsExpress ? "Y" : "N";
            command.DangerousGoods = PackageDetail.IsDangerousGoods ? "Y" : "N";
            command.BulkyGoods = PackageDetail.IsBulkyGoods ? "Y" : "N";
            command.Certified = PackageDetail.IsCertified ? "Y" : "N";
            command.TrackingNumber = PackageDetail.TrackingNumber;
            PicklistPackageCreateResponse response =
                await FlurlSapClient.Call<PicklistPackageCreateResponse>("api/Picklist/PackageCreate", command,
                    false, true);
            if (response?.ResponseStatus == HttpStatusCode.OK)
                await Shell.Current.GoToAsync("..", true);
        }
    }
}
