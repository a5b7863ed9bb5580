/*
 * Shell navigation hands this page the item, warehouse, unit and document-position values through
 * query keys, and each one is forwarded to the view model. The page itself only turns user actions
 * into view-model calls: clearing the search box reruns an empty search, and tapping a batch sends
 * its batch number. Both calls run through the application dispatcher.
 */
using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

using Logistics.Controls;

namespace Logistics.Pages.General
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [QueryProperty("Code", "code")]
    [QueryProperty("ItemName", "itemName")]
    [QueryProperty("Warehouse", "warehouse")]
    [QueryProperty("MeasureUnitCode", "measureUnitCode")]
    [QueryProperty("DocEntry", "docEntry")]
    [QueryProperty("PosNumber", "posNumber")]
    [QueryProperty("SapObjectType", "sapObjectType")]
    public partial class BatchNumbersSearchPage : BaseContentPage<BatchNumbersSearchPageModel>
    {
        /// <summary>
        /// The view model is handed to the base page, which exposes it as ViewModel for every
        /// setter and handler below.
        /// </summary>
        public BatchNumbersSearchPage(BatchNumbersSearchPageModel vm) : base(vm)
        {
            InitializeComponent();
        }


        /// <summary>
        /// These properties are write-only: Shell assigns them from the matching query keys when
        /// the page is navigated to, and each value goes straight into ViewModel.
        /// </summary>
        public string Code
        {
            set
            {
                ViewModel.Code = value;
            }
        }

        public string ItemName
        {
            set
            {
                ViewModel.ItemName = value;
            }
        }

        public string Warehouse
        {
            set
            {
                ViewModel.Warehouse = value;
            }
        }

        public string MeasureUnitCode
        {
            set
            {
                ViewModel.MeasureUnitCode = value;
            }
        }

        public int DocEntry
        {
            set
            {
                ViewModel.DocEntry = value;
            }
        }

        public int PosNumber
        {
            set
            {
                ViewModel.PosNumber = value;
            }
        }

        public string SapObjectType
        {
            set
            {
                // A missing sapObjectType query value leaves the view model's current type
                // unchanged.
                if (value != null)
                {
                    // Enum.Parse matches enum member names case-sensitively and throws if the text
                    // matches no member of SapObjectTypeEnum.
                    ViewModel.SapObjectType = Enum.Parse<PrineVia.Core.SapObjectTypeEnum>(value);
                }
            }
        }

        /// <summary>
        /// Only an emptied search box triggers work here; typing non-empty text does not search
        /// from this handler.
        /// </summary>
        void OnSearchTextChanged(object sender, TextChangedEventArgs e)
        {
            // Detetta la rimozione di testo

            if (string.IsNullOrEmpty(e.NewTextValue))
            {
                // Aggiorna l'azione di ricerca
                Application.Current.Dispatcher.Dispatch(async () => await ViewModel.PerformSearch(""));
            }
        }

        void OnBatchSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing SelectedItem at the end of this method raises the event again with an empty
            // selection, and this early return ignores that second call.
            if (e.CurrentSelection == null || e.CurrentSelection.Count == 0)
            {
                return;
            }

            var cardBatch = (CollectionView)sender;

            Application.Current.Dispatcher.Dispatch(async () => {

                // Recupera il lotto selezionato
                var batch = e.CurrentSelection[0] as Models.ItemBatchNumberExtDto;

                if (batch != null)
                {
                    // Esegui il comando con l'oggetto selezionato
                    await ViewModel.BatchButtonPressed(batch.BatchNumber);
                }
            });

            // Resetting the selection lets the same batch be tapped again and still raise
            // SelectionChanged.
            cardBatch.SelectedItem = null;
        }

    }
}
