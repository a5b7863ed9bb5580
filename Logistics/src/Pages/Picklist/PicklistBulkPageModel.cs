/*
 * Page model for booking a batch of scanned barcodes against a picklist document in one request.
 * On refresh it reads the packaging-allocation preference, loads the document's package list from
 * the SAP API, preselects the last package and clears the barcode list. Each scan appends the text
 * before the first '|' as a barcode. BookIn posts all collected barcodes with the selected package
 * number to the batch count endpoint and navigates back on an OK status. DocEntry, SapObjectType,
 * DraftEntry and PicklistEntry should be set before refresh, because they feed both requests.
 */
using System.Diagnostics.CodeAnalysis;
using BarcodeScanner.Mobile;
using banditoth.MAUI.Multilanguage.Interfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Services;
using Microsoft.Maui.Storage;
using Microsoft.Maui.Controls;
using static Logistics.Constants;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;
using System.Linq;

namespace Logistics.Pages.Picklist;

public partial class PicklistBulkPageModel : BaseViewModel
{
    readonly LegacyMapper _mapper;

    public int DocEntry { get; internal set; }
    public SapObjectTypeEnum SapObjectType { get; internal set; }
    public PickMode PickMode { get; internal set; }
    public int PicklistEntry { get; internal set; }
    public int DraftEntry { get; set; }
    
    [ObservableProperty] public bool showPackagingAllocation;
    [ObservableProperty] public string actionButtonDesc;
    [ObservableProperty] public ObservableCollection<BarcodesDto> barcodes;
    [ObservableProperty] public ObservableCollection<OrderPackageExtDto> packages;
    [ObservableProperty] public OrderPackageExtDto selectedPackage;

    public PicklistBulkPageModel(FlurlBrabevoClient flurlClientBrabevo, FlurlSapClient flurlClientSap, LegacyMapper mapper, ITranslator translator, IBarcodeService barcodeService) 
        : base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
    {
        _mapper = mapper;
    }

    protected override async Task RefreshData(OriginEnum origin)
    {
        ShowPackagingAllocation = Preferences.Get("__packagingItemAllocation", false);
        await LoadHeaderData();
        // The barcode list is replaced after packages load, so every refresh discards earlier
        // scans.
        Barcodes = new ObservableCollection<BarcodesDto>();
    }

    [RelayCommand]
    public void Scan()
    {
        Scanner.Scan();
    }
    
    [RelayCommand]
    public async Task BookIn()
    {
        if (Barcodes.Count == 0)
        {
            await Shell.Current.DisplayAlert(
                Translator.GetTranslation("BookingNotPossible"), 
                Translator.GetTranslation("NoBarcodesAdded"), 
                Translator.GetTranslation("Cancel"));
            return;
        }

        // -1 is sent when no package is selected, for example when the package list came back
        // empty or null.
        int packageNum = SelectedPackage == null ? -1 : SelectedPackage.PackageNum;
        List<string> barcodesList = Barcodes.Select(x => x.Barcode).ToList();
        var cmd = PicklistBatchCountCommand.Create(DocEntry, SapObjectType, barcodesList, DraftEntry, PicklistEntry, packageNum);
        
        var response = await FlurlSapClient.Call<PicklistBatchCountResponse>("api/Picklist/BatchCount", cmd, false, true);
        // On a null response or any non-OK status, the page stays open with its barcodes kept, so
        // the user can retry.
        if (response?.ResponseStatus == System.Net.HttpStatusCode.OK)
        {
            await Shell.Current.GoToAsync("..", true);
        }
    }

    protected override async Task ScanReceived(BarcodeResult scans)
    {
        try
        {
            // Only the segment before the first '|' is kept: "ABC|12" becomes "ABC", and a value
            // without '|' is kept whole.
            var value = scans.RawValue.Split('|').FirstOrDefault();
            Barcodes.Add(new BarcodesDto {Barcode = value});
        }
        catch (Exception e)
        {
            // Any exception is shown as an alert instead of propagating, including one raised when
            // Barcodes is still null before the first refresh.
            await Shell.Current.DisplayAlert("Error", e.Message, "OK");
        }
    }

    private async Task LoadHeaderData()
    {
        await LoadPackages();
    }

    private async Task LoadPackages()
    {
        var cmd = PicklistPackageListQuery.Create(DocEntry, SapObjectType, DraftEntry);
        var response = await FlurlSapClient.Call<PicklistPackageListResponse>("api/Picklist/PackageList", cmd, true, true);
        // A null response leaves Packages and SelectedPackage as they were.
        if(response == null) return;
        // Packages are mapped only when the collection is null or empty, so later refreshes keep
        // the existing list and ignore the new response values.
        if (Packages == null || Packages.Count == 0)
        {
            Packages = new ObservableCollection<OrderPackageExtDto>(_mapper.Map(response.Values));
        }
        // Selection resets to the last package on every successful load, or to null if the list is
        // empty.
        SelectedPackage = Packages.LastOrDefault();
    }

    [RelayCommand]
    public async Task SerialButtonPressed(BarcodesDto line)
    {
    
    }
    
    public class BarcodesDto
    {
        public string Barcode { get; set; }
    }
}
