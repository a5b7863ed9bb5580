/*
 * Drives an inventory counting page for the counting list identified by DocEntry. RefreshData
 * reads the ad hoc preferences and loads the list header, then InitAllCountingLines queries the
 * lines once per CountingMode and merges them into one flat list, which is used for barcode lookup
 * and the counted total. A tab change reloads only the selected mode into CountingLines, grouped
 * by bin. A scan is resolved on the server and then either opens an existing line or, depending on
 * the ad hoc settings and user prompts, adds or moves the item into this list and opens it.
 * _currentModeEnum is shared state: it decides which mode's load fills CountingLines and is passed
 * as the mode on every navigation.
 */
using System.Collections.ObjectModel;
using BarcodeScanner.Mobile;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;
using PrineVia.Global;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Services;
using banditoth.MAUI.Multilanguage.Interfaces;

namespace Logistics.Pages.Counting;

public partial class CountingPageModel : BaseViewModel
{
    /// <summary>
    /// Zero means no list is set yet, and OnTabChanged ignores tab changes while it is zero.
    /// </summary>
    public int DocEntry { get; internal set; }

    [ObservableProperty]
    public int selectedIndex;

    [ObservableProperty]
    public Counte counte;

    [ObservableProperty]
    public CountingListDetailExtDto countingListDetail;

    [ObservableProperty]
    public ObservableCollection<CountingLineGroupExtDto> countingLines;

    [ObservableProperty]
    public bool adHocEnabled;
    
    [ObservableProperty]
    public bool adHocAddArticleEnabled;

    /// <summary>
    /// Flat list of lines from all modes, holding each item code and mode pair once. LookupBarcode
    /// searches it, and AllCountingLines is a copy of it taken after each full reload.
    /// </summary>
    private List<CountingLineGroupWithMode> _allCountingLinesInternal = [];

    [ObservableProperty]
    ObservableCollection<CountingLineGroupWithMode> allCountingLines = [];

    private readonly LegacyMapper _mapper;

    public CountingPageModel(FlurlBrabevoClient flurlClientBrabevo, FlurlSapClient flurlClientSap, LegacyMapper mapper, ITranslator translator, IBarcodeService barcodeService)
        : base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
    {
        _mapper = mapper;
    }

    protected override async Task<bool> RefreshData(OriginEnum origin)
    {
        // The preferences are read on every refresh, so a changed setting takes effect at the next
        // refresh.
        AdHocEnabled = Preferences.Get("__adHocInventurEnabled", false);
        AdHocAddArticleEnabled = Preferences.Get("__adHocInventurAddArticleEnabled", false);
        
        var query = InventoryCountingListDetailQuery.Create(DocEntry);
        
        // A null response returns true without touching the current state, so the previously
        // loaded data stays on screen.
        if (await FlurlSapClient.Call<InventoryCountingListDetailResponse>(
            "api/Inventory/CountingListDetail",
            query,
            true,
            true) is not { } response) return true;

        CountingListDetail = _mapper.Map(response.Value);

        Counte = CountingListDetail.Taker1;
        
        await InitAllCountingLines();

        return true;
    }

    /// <summary>
    /// Holds the enum's default value until the first tab change.
    /// </summary>
    CountingMode _currentModeEnum;

    internal async Task OnTabChanged(object selectedPosition)
    {
        if (DocEntry != 0 && selectedPosition != null)
        {
            // The tab position is cast straight to CountingMode, so tab order maps onto enum
            // values by number.
            _currentModeEnum = (CountingMode)Convert.ToInt32(selectedPosition);
            await LoadCountingLinesByMode(_currentModeEnum);
        }
    }

    [RelayCommand]
    public void Scan()
    {
        Scanner.Scan();
    }

    protected override async Task ScanReceived(BarcodeResult scan)
    {
        try
        {
            // AnalyzeScan has to run first, because GetRawScan and GetScan read the result it
            // stores.
            GS1.AnalyzeScan(scan);

            var rawBarcode = GS1.GetRawScan();
            // This alternative value is tried only when the raw scan finds no item.
            var parsedBarcode = GS1.GetScan("01|241", null);

            // Runs at most twice. After rawBarcode is set to parsedBarcode the two are equal, so
            // the else-if fails on the next miss and the loop breaks.
            while (true)
            {
                var itemSearchScanQuery = ItemSearchScanQuery.Create(rawBarcode, SapObjectTypeEnum.otCountingListDetail, DocEntry, true);

                var itemSearchScanResponse = await FlurlSapClient.Call<ItemSearchScanResponse>(
                    "api/Item/ItemSearchScan",
                    itemSearchScanQuery,
                    true,
                    true);

                if (itemSearchScanResponse is not null && itemSearchScanResponse.Value.HasValue())
                {
                    var itemCode = itemSearchScanResponse.Value;
                    // The server confirmed the item, but the line is looked up locally. If it is
                    // not among the loaded lines, the add path runs with the item code already
                    // known.
                    var countingLine = LookupBarcode(rawBarcode);

                    if (countingLine is not null)
                    {
                        var counterId = FlurlBrabevoClient.AuthState.SapUserName;
                        await Shell.Current.GoToEncodedAsync("CountingItemPage" + $"?docEntry={DocEntry}&counterId={counterId}&lineNum={countingLine.LineNum}&mode={(int)_currentModeEnum}&itemBarcode={rawBarcode}");
                        return;
                    }
                    
                    // A known item that is missing from this list goes through the same add rules
                    // as an unknown barcode.
                    bool shouldAdd = await ShouldAddCountingLine(rawBarcode);
                    if (!shouldAdd)
                    {
                        return;
                    }

                    await TryResolveAndAddCountingLine(rawBarcode, itemCode);

                    return;
                }
                else if (parsedBarcode.HasValue() && parsedBarcode != rawBarcode)
                {
                    // try parsed barcode
                    rawBarcode = parsedBarcode;
                }
                else
                {
                    break; // Exit loop if no valid item found
                }
            }

            // handle unrecognized barcode
            bool shouldTryAdd = await ShouldAddCountingLine(rawBarcode);
            if (shouldTryAdd)
            {
                await TryResolveAndAddCountingLine(rawBarcode);
            }
            return;
        }
        catch (Exception ex)
        {
            // Every failure in the scan path ends in a plain alert showing the exception message.
            await Shell.Current.DisplayAlert("Error", ex.Message, "OK");
        }
    }

    private async Task TryResolveAndAddCountingLine(string barcode, string itemCode = "")
    {
        // Adding requires the list to have a warehouse; without one the user is told which
        // document number lacks it.
        if (string.IsNullOrEmpty(CountingListDetail.Warehouse))
        {
            await Shell.Current.DisplayAlert(
                Translator.GetTranslation("AdHocInventurNoWarehouse"), 
                string.Format(Translator.GetTranslation("AdHocInventurNoWarehouseDesc"), CountingListDetail.DocNum), 
                "OK");
            return;
        }

        // An empty itemCode means the scan was not resolved yet, so an item search by barcode is
        // made; an unknown barcode stops here with an alert.
        if (string.IsNullOrEmpty(itemCode))
        {
            var (itemExists, foundItemCode) = await CheckIfItemExistsInSystem(barcode);
            itemCode = foundItemCode;
            if (!itemExists)
            {
                await Shell.Current.DisplayAlert(
                    Translator.GetTranslation("UnknownBarcode"), 
                    string.Format(Translator.GetTranslation("ItemNotFoundDesc"), barcode), 
                    "OK");
                return;
            }
        }

        await AddNewCountingLine(barcode, itemCode);
    }

    private async Task AddNewCountingLine(string barcode, string itemCode)
    {
        // Checks whether the item already sits in a counting list for the same warehouse; if it
        // does, the method returns after the move prompt whatever the user answers.
        var (isInCountingList, sourceDocEntry, sourceDocNum) = await CheckIfItemAlreadyInCountingList(itemCode);

        if (isInCountingList)
        {
            var moveItem = await PromptToMoveItem(sourceDocNum);
            if (moveItem)
            {
                // Moves the item from the list that holds it into this one; sourceDocEntry is -1
                // when the server's DocEntry did not parse as an integer.
                var moveCommand = InventoryMoveCountingListItemCommand.Create(itemCode, sourceDocEntry, DocEntry);
                var moveResponse = await FlurlSapClient.Call<InventoryMoveCountingListItemResponse>(
                    "api/Inventory/MoveCountingListItem",
                    moveCommand,
                    false,
                    true);

                if (moveResponse?.ResponseStatus == System.Net.HttpStatusCode.OK)
                {
                    await NavigateToNewLine(barcode);
                }
            }
            return;
        }

        var addCommand = InventoryCountingAddLineCommand.Create(DocEntry, itemCode, 0D, -1);
        var addResponse = await FlurlSapClient.Call<InventoryCountingAddLineResponse>(
            "api/Inventory/CountingAddLine",
            addCommand,
            false,
            true);

        // Only an OK status leads on; any other result ends the flow without a message from this
        // method.
        if (addResponse?.ResponseStatus == System.Net.HttpStatusCode.OK)
        {
            await NavigateToNewLine(barcode);
        }
    }
    
    private async Task NavigateToNewLine(string barcode)
    {
        // Reloads every mode so the new line is present in _allCountingLinesInternal before it is
        // looked up.
        await InitAllCountingLines();
        
        var line = LookupBarcode(barcode);
        // If the line still cannot be found by barcode, the page stays where it is.
        if (line is null) return;
        
        var counterId = FlurlBrabevoClient.AuthState.SapUserName;
        await Shell.Current.GoToEncodedAsync("CountingItemPage" + $"?docEntry={DocEntry}&counterId={counterId}&lineNum={line.LineNum}&mode={(int)_currentModeEnum}&itemBarcode={barcode}");
        // SelectedIndex is set only after navigation has been requested.
        SelectedIndex = 1;
    }
    
    private async Task InitAllCountingLines()
    {
        // Cleared first because the de-duplication in LoadCountingLinesByMode only compares
        // against entries already in this list.
        _allCountingLinesInternal.Clear();

        // Modes load one after another; the load for the current mode also replaces CountingLines.
        foreach (CountingMode mode in Enum.GetValues(typeof(CountingMode)))
        {
            await LoadCountingLinesByMode(mode);
        }
        
        AllCountingLines = new ObservableCollection<CountingLineGroupWithMode>(_allCountingLinesInternal);
        // CountedLinesCount is computed, so its change has to be raised by hand after
        // AllCountingLines is replaced.
        OnPropertyChanged(nameof(CountedLinesCount));
    }

    private async Task LoadCountingLinesByMode(CountingMode mode)
    {
        var query = InventoryCountingLinesQuery.Create(DocEntry, (int)mode);

        if (await FlurlSapClient.Call<InventoryCountingLinesResponse>(
            "api/Inventory/CountingLines",
            query,
            true,
            true) is not { } response) return;
        
        var idLines = Transform2CountingLineGroup(DocEntry, response.Values);

        if (mode == _currentModeEnum)
        {
            CountingLines = idLines;
        }

        // Flattens the bin groups and skips any line whose item code and mode already exist in the
        // flat list.
        var newEntries = idLines
            .SelectMany(group => group)
            .Select(line => new CountingLineGroupWithMode(line, (int)mode))
            .Where(entry => !_allCountingLinesInternal.Any(x => x.CountingLine.ItemCode.Equals(entry.CountingLine.ItemCode) && x.Mode.Equals(entry.Mode)))
            .ToList();

        _allCountingLinesInternal.AddRange(newEntries);
    }

    /// <summary>
    /// Groups consecutive lines that share a BinCode, so it depends on input order: bins A, A, B, A
    /// give three groups, A, B and A. Each mapped line also gets the list id.
    /// </summary>
    private ObservableCollection<CountingLineGroupExtDto> Transform2CountingLineGroup(int countingListId, List<CountingLineDto> countingLines)
    {
        var mappedLines = _mapper.Map(countingLines);
        var groups = new List<CountingLineGroupExtDto>();

        var binCode = string.Empty;
        CountingLineGroupExtDto? group = null;
        foreach (var line in mappedLines)
        {
            line.CountingListId = countingListId;
            // The first line always opens a group; after that a new group starts whenever BinCode
            // changes.
            if (group == null || line.BinCode != binCode)
            {
                if (group != null)
                    groups.Add(group);
                group = new CountingLineGroupExtDto()
                {
                    WhsCode = "Lagerplatz: " + line.BinCode
                };
                binCode = line.BinCode;
            }

            group.Add(line);
        }

        // Adds the last open group; empty input gives an empty collection.
        if (group != null)
            groups.Add(group);

        return new ObservableCollection<CountingLineGroupExtDto>(groups);
    }

    /// <summary>
    /// Pairs a line with the mode it was loaded under, so the same item can appear once per mode.
    /// </summary>
    public record CountingLineGroupWithMode(
        CountingLineExtDto CountingLine,
        int Mode
    );

    /// <summary>
    /// Counts only over the AllCountingLines snapshot, which is refreshed only by
    /// InitAllCountingLines.
    /// </summary>
    public int CountedLinesCount => 
        AllCountingLines.Count(x => x.Mode == (int)CountingMode.Counted);
    
    // A barcode alapján megkeresi a sort
    private CountingLineExtDto? LookupBarcode(string barcode)
    {
        // Matches an exact registered barcode or the item code; with several matches, the first in
        // load order across modes wins.
        return _allCountingLinesInternal
            .Select(x => x.CountingLine)
            .FirstOrDefault(line => line.BarCodes.Any(b => b.BcdCode.Equals(barcode)) || line.ItemCode.Equals(barcode));
    }
    
    /// <summary>
    /// Searches by barcode for one result; the item counts as found only if that result has a
    /// non-empty item code.
    /// </summary>
    private async Task<(bool found, string itemCode)> CheckIfItemExistsInSystem(string barcode)
    {
        string itemCode = string.Empty;

        var itemSearchQuery = ItemSearchQuery.Create(0, 1, "barcode", barcode, "", "");
        itemSearchQuery.SuppressNotFound = true;

        var itemSearchResponse = await FlurlSapClient.Call<ItemSearchResponse>(
            "api/Item/ItemSearch",
            itemSearchQuery,
            true,
            true);

        if (itemSearchResponse is null || itemSearchResponse.Items.Count <= 0)
            return (false, itemCode);

        var firstItem = itemSearchResponse.Items.FirstOrDefault();
        itemCode = firstItem?.ItemCode ?? string.Empty;

        return (!string.IsNullOrEmpty(itemCode), itemCode);
    }

    private async Task<(bool isInCountingList, int sourceDocEntry, string sourceDocNum)> CheckIfItemAlreadyInCountingList(string itemCode)
    {
        var warehouse = CountingListDetail.Warehouse;

        var checkQuery = InventoryCheckIfItemAlreadyInCountingListQuery.Create(itemCode, warehouse);
        
        var checkResponse = await FlurlSapClient.Call<InventoryCheckIfItemAlreadyInCountingListResponse>(
            "api/Inventory/CheckIfItemAlreadyInCountingList",
            checkQuery,
            true,
            true);

        // Only an OK response with IsInCountingList set counts as a hit; null or any other status
        // is treated as absent, and the line is then added.
        if (checkResponse is { ResponseStatus: System.Net.HttpStatusCode.OK, IsInCountingList: true })
        {
            return (
                true,
                int.TryParse(checkResponse.Value.DocEntry, out var docEntry) ? docEntry : -1, checkResponse.Value.DocNum
            );
        }
        
        return (false, 0, string.Empty);
    }

    /// <summary>
    /// Ad hoc enabled with an ad hoc list adds without asking. A non-ad-hoc list with adding
    /// disabled shows an alert and returns false. Every other combination, including IsAdHoc values
    /// other than Y or N, asks the user.
    /// </summary>
    private async Task<bool> ShouldAddCountingLine(string barcode)
    {
        // if ad hoc inventory is enabled and it's an ad hoc counting list 
        if (AdHocEnabled && CountingListDetail.IsAdHoc == "Y")
        {
            return true;
        }
        // if adding articles is not enabled and it is not an ad hoc counting list
        if (!AdHocAddArticleEnabled && CountingListDetail.IsAdHoc == "N")
        {
            await Shell.Current.DisplayAlert(
                Translator.GetTranslation("UnknownBarcode"),
                string.Format(Translator.GetTranslation("UnknownBarcodeCountingDesc"), barcode),
                "OK"
            );
            return false;
        }

        // In all other cases ask the user
        return await PromptToAddNewCountingLine(barcode);
    }

    private async Task<bool> PromptToAddNewCountingLine(string barcode)
    {
        // DisplayAlert returns true for the accept button (create item) and false for the cancel
        // button (choose item), so choosing an item ends the scan handling.
        return await Shell.Current.DisplayAlert(
            Translator.GetTranslation("UnknownBarcode"),
            string.Format(Translator.GetTranslation("CountingListCreateOrChooseItem"), barcode),
            Translator.GetTranslation("CountingListCreateItem"),
            Translator.GetTranslation("CountingListChooseItem")
        );
    }

    private async Task<bool> PromptToMoveItem(string docNum)
    {
        // Returns true only when the user accepts moving the item out of the list with the given
        // document number.
        return await Shell.Current.DisplayAlert(
            Translator.GetTranslation("ItemAlreadyInCountingList"),
            string.Format(Translator.GetTranslation("ItemAlreadyInCountingListDesc"), docNum),
            Translator.GetTranslation("Yes"),
            Translator.GetTranslation("No")
        );
    }
    
    [RelayCommand]
    public async Task ButtonPressed(CountingLineExtDto line)
    {
        // When this preference is set, a line can be opened only by scanning; a tap just shows a
        // notice.
        var itemScanningCountingOnly = Preferences.Get("__itemScanningCountingOnly", false);
        
        if (itemScanningCountingOnly)
        {
            await Shell.Current.DisplayAlert(Translator.GetTranslation("Information"), Translator.GetTranslation("CountingItemScanningOnly"), "OK");
        }
        else
        {
            // Unlike scan navigation, this passes no counterId or itemBarcode.
            await Shell.Current.GoToAsync("CountingItemPage" + $"?docEntry={DocEntry}&lineNum={line.LineNum}&mode={(int)_currentModeEnum}");
        }
    }
}
