/*
 * Shell navigation query parameters are passed through write-only properties straight into the
 * view model, and two event handlers send user actions to view-model calls queued on the
 * dispatcher. Emptying the search box runs a search with an empty string, and confirming a
 * multi-selection sends the chosen serial numbers as one pipe-joined string.
 */
using Logistics.Controls;
using Logistics.Models;
using Logistics.Pages.General;
using PrineVia.Core;
using Microsoft.Maui.Controls.Xaml;

namespace Logistics.Pages.General
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [QueryProperty(nameof(Code), "code")]
    [QueryProperty(nameof(ItemName), "itemName")]
    [QueryProperty(nameof(Warehouse), "warehouse")]
    [QueryProperty(nameof(DocEntry), "docEntry")]
    [QueryProperty(nameof(PosNumber), "posNumber")]
    [QueryProperty(nameof(SapObjectType), "sapObjectType")]
    public partial class SerialNumbersSearchPage : BaseContentPage<SerialNumbersSearchPageModel>
    {
        public SerialNumbersSearchPage(SerialNumbersSearchPageModel vm) : base(vm)
        {
            InitializeComponent();
        }

        public string Code
        {
            set => ViewModel.Code = value;
        }
        public string ItemName
        {
            set => ViewModel.ItemName = value;
        }
        public string Warehouse
        {
            set => ViewModel.Warehouse = value;
        }
        public int DocEntry
        {
            set => ViewModel.DocEntry = value;
        }
        public int PosNumber
        {
            set => ViewModel.PosNumber = value;
        }
        public string SapObjectType
        {
            set
            {
                // A null value leaves the view model's current type unchanged. Otherwise the text
                // must match a SapObjectTypeEnum member name, or Enum.Parse throws.
                if (value != null)
                    ViewModel.SapObjectType = Enum.Parse<SapObjectTypeEnum>(value);
            }
        }

        private void OnSearchTextChanged(object sender, TextChangedEventArgs e)
        {
            // Only an emptied search box starts a search here; any other text change does nothing
            // in this handler.
            if (string.IsNullOrEmpty(e.NewTextValue))
            {
                Application.Current.Dispatcher.Dispatch(async () =>
                {
                    await ViewModel.PerformSearch("");
                });
            }

        }

        private void OnSerialSelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void OnSelectionClocked(object sender, EventArgs e)
        {
            // With no selection the handler returns early and the view model is never called.
            if (serials.SelectedItems == null || serials.SelectedItems.Count == 0)
                return;

            var selectedSerials = new List<ItemSerialNumberExtDto>();
            foreach (var selectedItem in serials.SelectedItems)
            {
                var casted = selectedItem as ItemSerialNumberExtDto;
                selectedSerials.Add(casted);
            }

            Application.Current.Dispatcher.Dispatch(async () =>
            {
                // For example, selected serials A1 and B2 become the string "A1|B2".
                string serialNumbers = string.Join("|", selectedSerials.Select(s => s.SerialNumber));
                await ViewModel.SerialButtonPressed(serialNumbers);
            });

            // The selection has already been copied into selectedSerials, so the queued call still
            // receives those serials after this reset.
            serials.SelectedItem = null;
        }
    }
}
