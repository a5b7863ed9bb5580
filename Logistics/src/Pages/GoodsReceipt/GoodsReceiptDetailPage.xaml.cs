/*
 * Receives Shell query values as strings, parses them into view model properties, and keeps input
 * focus on the quantity field. Every setter except Selection ignores null, so an absent value
 * leaves the view model's value as it is. Hardware keys and the plus and minus buttons change the
 * quantity text directly, and a tap on a batch or serial row is passed to the view model on the
 * dispatcher.
 */
using PrineVia.Core;
using Logistics.Controls;

namespace Logistics.Pages.GoodsReceipt
{
    [QueryProperty(nameof(DocEntry), "docEntry")]
    [QueryProperty(nameof(SapObjectType), "objType")]
    [QueryProperty(nameof(ItemCode), "itemcode")]
    [QueryProperty(nameof(PosNumber), "pos")]
    [QueryProperty(nameof(CountMode), "countMode")]
    [QueryProperty(nameof(BinAbs), "binAbs")]
    [QueryProperty(nameof(DraftPosNumber), "draftPosNumber")]
    [QueryProperty(nameof(DraftEntry), "draftEntry")]
    [QueryProperty(nameof(RawBarcode), "rawBarcode")]
    [QueryProperty(nameof(Selection), "selection")]
    public partial class GoodsReceiptDetailPage : BaseContentPage<GoodsReceiptDetailPageModel>
    {
        /// <summary>
        /// Shell builds the page first and sets the query values named above on its properties only
        /// afterwards, so they are not yet available in this constructor.
        /// </summary>
        public GoodsReceiptDetailPage(GoodsReceiptDetailPageModel vm) : base(vm)
        {
            // Builds the layout; named elements exist only after this call.
            this.InitializeComponent();
        }

        /// <summary>
        /// int.Parse throws FormatException on text such as "12a"; "15" gives 15.
        /// </summary>
        public string DocEntry
        {
            set { if (value != null) ViewModel.DocEntry = int.Parse(value); }
        }
        public string SapObjectType
        {
            // Enum.Parse is case-sensitive here and throws ArgumentException for a name the enum
            // lacks.
            set { if (value != null) ViewModel.SapObjectType = Enum.Parse<SapObjectTypeEnum>(value); }
        }
        public string ItemCode
        {
            set { if (value != null) ViewModel.ItemCode = value; }
        }
        public string PosNumber
        {
            set { if (value != null) ViewModel.PosNumber = int.Parse(value); }
        }
        public string CountMode
        {
            set { if (value != null) ViewModel.CountMode = Enum.Parse<PrineVia.Core.CountMode>(value); }
        }
        public string BinAbs
        {
            set { if (value != null) ViewModel.BinAbs = int.Parse(value); }
        }
        public string DraftPosNumber
        {
            set { if (value != null) ViewModel.DraftPosNumber = int.Parse(value); }
        }
        public string DraftEntry
        {
            set { if (value != null) ViewModel.DraftEntry = int.Parse(value); }
        }
        public string RawBarcode
        {
            set { if (value != null) ViewModel.RawBarcode = value; }
        }
        public string Selection
        {
            // Unlike the other setters, this one passes null on, so a null value clears the view
            // model's Selection.
            set { ViewModel.Selection = value; }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Removing before adding keeps one subscription when the page appears several times,
            // and removing a handler that is not attached does nothing.
            this.fldQty.Loaded -= this.OnQtyLoaded;
            this.fldQty.Loaded += this.OnQtyLoaded;
        }

        private void OnQtyLoaded(object sender, EventArgs e)
        {
            this.fldQty.Focus();
        }

        /// <summary>
        /// Runs on the dispatcher; keys other than the three names go only to the base handler,
        /// which is called after any awaited action completes.
        /// </summary>
        public override void OnKeyHandled(string key)
        {
            Application.Current.Dispatcher.Dispatch(async () =>
            {
                switch (key)
                {
                    case "Enter": await this.ViewModel.Action(); break;
                    case "Increment": Increment(); break;
                    case "Decrement": Decrement(); break;
                }
                base.OnKeyHandled(key);
            });
        }

        private void OnIncrement_Clicked(object sender, EventArgs e)
        {
            this.Increment();
        }
        private void OnDecrement_Clicked(object sender, EventArgs e)
        {
            this.Decrement();
        }

        private void Increment()
        {
            this.fldQty.Focus();

            // Text that does not parse, such as an empty field, counts as 0, so plus gives "1";
            // "2.5" gives "3.5" where the current culture uses a point.
            double parsedQty = double.TryParse(this.fldQty.Text, out double currentQty) ? currentQty : 0;
            parsedQty++;

            this.fldQty.Text = parsedQty.ToString();
        }
        private void Decrement()
        {
            this.fldQty.Focus();

            double parsedQty = double.TryParse(this.fldQty.Text, out double currentQty) ? currentQty : 0;
            parsedQty--;

            // The result never goes below zero: "0.5" becomes -0.5 and shows "0", and "3" shows
            // "2".
            this.fldQty.Text = parsedQty <= 0 ? "0" : parsedQty.ToString();
        }

        private void OnBatchSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.CurrentSelection == null || e.CurrentSelection.Count == 0)
                return;

            var collectionView = (CollectionView)sender;

            Application.Current.Dispatcher.Dispatch(async () =>
            {
                // Rows of any other type are ignored.
                GoodsReceiptBatchLineDto? line = e.CurrentSelection[0] as GoodsReceiptBatchLineDto;
                if (line != null)
                    await this.ViewModel.BatchButtonPressed(line);
            });

            // Clearing the selection lets the same row be chosen again, and the empty selection
            // this raises returns at the check above.
            collectionView.SelectedItem = null;
        }
        private void OnSerialSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.CurrentSelection == null || e.CurrentSelection.Count == 0)
                return;

            var collectionView = (CollectionView)sender;

            Application.Current.Dispatcher.Dispatch(async () =>
            {
                GoodsReceiptSerialLineDto? line = e.CurrentSelection[0] as GoodsReceiptSerialLineDto;
                if (line != null)
                    await this.ViewModel.SerialButtonPressed(line);
            });

            collectionView.SelectedItem = null;
        }
        private void OnPickerChanged(object sender, object e) {
            // Queued on the dispatcher so focus returns to the quantity field after a warehouse is
            // picked, not inside the picker's own event.
            Application.Current.Dispatcher.Dispatch(() => this.fldQty.Focus());
        }
    }
}
