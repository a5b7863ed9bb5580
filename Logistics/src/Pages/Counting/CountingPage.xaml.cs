/*
 * Hosts the counting view and hands its UI events to the view model. The docEntry query value goes
 * straight into the view model, and tab changes and row taps are queued on the UI dispatcher so
 * the view model's async handlers run outside the event call.
 */
using Logistics.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Devices;
using System.Runtime.CompilerServices;
using Logistics.Models;

namespace Logistics.Pages.Counting
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [QueryProperty(nameof(DocEntry), "docEntry")]
    public partial class CountingPage : BaseContentPage<CountingPageModel>
    {
        public CountingPage(CountingPageModel vm) : base(vm)
        {
            InitializeComponent();
            InitializeLayout();
        }

        /// <summary>
        /// Write-only, because it exists only so Shell can pass the docEntry query value through to
        /// the view model.
        /// </summary>
        public int DocEntry { set { ViewModel.DocEntry = value; } }

        private void OnSelectedTabIndexChanged(object sender, SelectedPositionChangedEventArgs e)
        {
            if (TabHostButton == null)
            {
                return;
            }

            // The handler returns at once and OnTabChanged runs later on the dispatcher with the
            // selected position.
            Microsoft.Maui.Controls.Application.Current.Dispatcher.Dispatch(async () => {
                await ViewModel.OnTabChanged(e.SelectedPosition);
            });
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(e.CurrentSelection == null || e.CurrentSelection.Count == 0 )
            {
                return;
            }
            var cv = (CollectionView)sender;
            Microsoft.Maui.Controls.Application.Current.Dispatcher.Dispatch(async () => {
                var line = e.CurrentSelection[0] as CountingLineExtDto;

                await ViewModel.ButtonPressed(line);
            });
            // Clearing the selection lets the same row be tapped again, and the empty selection
            // this raises is dropped by the check above.
            cv.SelectedItem = null;
        }
    }
}
