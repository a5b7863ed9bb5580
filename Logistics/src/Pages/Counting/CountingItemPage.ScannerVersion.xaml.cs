/*
 * Connects the counting page to its page model. Navigation query values are forwarded into model
 * properties. OnAppearing initializes the model, then either locks the inputs for read-only mode
 * or subscribes OnBarcodeScanned to scanner input. Scanned barcodes hide the keyboard on the main
 * thread and go to the model's RefreshLockedState. The scanner handler is unregistered when the
 * page disappears or when the model reports a successful count, and it is registered again when
 * the selection popup closes. Submitting validates through the model, broadcasts ItemCountSaved,
 * then navigates back.
 */
using System.Diagnostics;
using Android.Views;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Core.Primitives;
using CommunityToolkit.Maui.Views;
using Logistics.Assets.Bartender;
using Logistics.BarcodeScanner;
using Logistics.Controls;
using Logistics.ItemSerialBatch;
using Logistics.Models;
using Logistics.Shared;
using Logistics.WarehouseTransfer;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Dispatching;
using Modal = Logistics.ItemSerialBatch.Modal;

namespace Logistics.Pages.Counting;

[XamlCompilation(XamlCompilationOptions.Compile)]
[QueryProperty(nameof(DocEntry), "docEntry")]
[QueryProperty(nameof(LineNum), "lineNum")]
[QueryProperty(nameof(Mode), "mode")]
[QueryProperty(nameof(ItemBarcode), "itemBarcode")]
[QueryProperty(nameof(Selection), "selection")]
public partial class CountingItemPage : BaseContentPage<CountingItemPageModel>
{
	/// <summary>
	/// Set to true when the selection popup opens and back to false when it closes.
	/// </summary>
	bool showingSelectionModal = false;

	public int DocEntry
	{
		set => BindingContext.DocEntry = value;
	}

	public int LineNum
	{
		set => BindingContext.LineNum = value;
	}

	public new int Mode
	{
		set => BindingContext.Mode = value;
	}

	public string ItemBarcode
	{
		set => BindingContext.ItemBarcode = value;
	}

	public int Selection
	{
		// Only the value 1 turns SelectFirst on; any other value, including 0, sets it to false.
		set => BindingContext.SelectFirst = value == 1;
	}

	public CountingItemPage(CountingItemPageModel model) : base(model)
	{
		InitializeComponent();
		BindingContext = model;

		// The model calls this after a successful count; scanner input and any playing media stop
		// so nothing on the page reacts afterwards.
		BindingContext.OnSuccessCountAction = () =>
		{
			PrineViaScanner.UnregisterHandler();
			if (mediaElement.CurrentState == MediaElementState.Playing)
			{
				mediaElement.Stop();
			}
		};
	}

	protected override void OnDisappearing()
	{
		base.OnDisappearing();

		PrineViaScanner.UnregisterHandler();

		if (mediaElement.CurrentState == MediaElementState.Playing)
		{
			mediaElement.Stop();
		}

		if (dialog != null && dialog.IsOpen)
		{
			// Captured in a local because the field is set to null just below, before the
			// dispatched close runs.
			var openDialog = dialog;
			Dispatcher.Dispatch(async () =>
                await openDialog.CloseAsync()
            );

            dialog = null;
		}
	}

	protected override async void OnAppearing()
	{
		// Init is awaited first so the Mode check below sees the value after initialization.
		await BindingContext.Init();
        
        if (BindingContext.Mode == DataEntryMode.ReadOnly)
		{
			searchBar.IsEnabled = false;
			previousRecordButton.IsEnabled = false;
			nextRecordButton.IsEnabled = false;
			
			itemCodeEntry.IsReadOnly = true;
			itemCodeEntry.IsEnabled = false;
			itemCodeEntry.BackgroundColor = Colors.Grey;
			itemCodeEntry.FontColor = Color.FromArgb("#eeeeee");
			
			plusMinusPicker.IsEnabled = false;
			plusMinusPicker.BackgroundColor = Colors.Grey;
			plusMinusPicker.DropdownColor = Color.FromArgb("#eeeeee");
			
			countEntry.IsReadOnly = true;
			countEntry.IsEnabled = false;
			countEntry.BackgroundColor = Colors.Grey;
			countEntry.FontColor = Color.FromArgb("#eeeeee");
			
			var multilingualPresenter = new banditoth.MAUI.Multilanguage.TranslateExtension
			{
				Text = "SubmitButton"
			};
			submitButton.SetBinding(Button.TextProperty, multilingualPresenter);
			// Both handlers are removed before one is added, so the button ends up with exactly
			// one NavigateBackClicked handler even if OnAppearing runs again.
			submitButton.Clicked -= SubmitButtonClicked;
			submitButton.Clicked -= NavigateBackClicked;
			submitButton.Clicked += NavigateBackClicked;
		}
        else
		{
			// Scanner input is only wired outside read-only mode, so scans do nothing on a
			// read-only page.
			PrineViaScanner.RegisterHandler(OnBarcodeScanned);
		}
	}

	public override void OnBarcodeScanned(string barcode)
	{
		Debug.WriteLine("CountingRecordPage: recognize " + nameof(BindingContext.Mode) + ": " + BindingContext.Mode);
		if (BindingContext.Mode == DataEntryMode.Recount)
			Debug.WriteLine("CountingRecordPage: already counted for OitmBarcode: " + barcode);

		// Hiding the keyboard is posted to the main thread so it works whichever thread delivers
		// the scan.
		MainThread.BeginInvokeOnMainThread(() =>
		{
			Keyboard.PlatformHide(itemCodeEntry);
		});

		BindingContext.RefreshLockedState(barcode);
	}

	async void SelectWarehouse_OnClicked(object sender, EventArgs e)
	{
		await BindingContext.SelectWarehouse();
	}

	async void SelectBin_OnClicked(object sender, EventArgs e)
	{
		await BindingContext.SelectBin();
	}

	async void SubmitButtonClicked(object sender, EventArgs e)
	{
		// A failed validation keeps the user on the page and sends no ItemCountSaved message.
		if (!await BindingContext.ValidateCounting())
			return;

		IMessageHub messageHub = Resolve<IMessageHub>();
		messageHub.Send(new ItemCountSaved());
		
		await Shell.Current.GoToAsync("..");
	}

	async void NavigateBackClicked(object sender, EventArgs e)
	{
		await Shell.Current.GoToAsync("..");
	}

	private void SelectionPopup_OnOpened(object? sender, EventArgs e)
	{
		showingSelectionModal = true;
	}

	private void SelectionPopup_OnClosed(object? sender, EventArgs e)
	{
		showingSelectionModal = false;
		// Scanning resumes once the popup is dismissed.
		PrineViaScanner.RegisterHandler(OnBarcodeScanned);
	}
}

public partial class CountingItemPage : BaseContentPage<CountingItemPageModel>
{
	/// <summary>
	/// Resolves the model from the service container and passes it to the main constructor.
	/// </summary>
	public CountingItemPage() : this(Resolve<CountingItemPageModel>())
	{ }
}
