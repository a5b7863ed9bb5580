/*
 * Shows a translated camera-scanner popup whose result is a detected barcode. Scan turns scanning
 * on, Torch flips the light, and the first detection closes the popup with that barcode.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using BarcodeScanner.Mobile;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Maui.Views;
using System.Linq;
using System.Threading.Tasks;

namespace Logistics.Pages.Popups;

public partial class PopupCameraScannerPage : Popup<BarcodeResult>
{
    public string Title { get; set; }
    public string FirstLine { get; set; }
    public bool CanCancel { get; set; } = true;
    public string ImageSource { get; set; }

    ITranslator _translator;

    public PopupCameraScannerPage(ITranslator translator)
    {
        // Sets the binding source to the popup itself so the XAML can bind to Title, FirstLine and
        // the commands.
        BindingContext = this;
        _translator = translator;

        Title = _translator.GetTranslation("CameraScanner");
        FirstLine = _translator.GetTranslation("CameraScannerDesc");
        Methods.SetSupportBarcodeFormat(BarcodeFormats.All);
        InitializeComponent();
    }

    void OnAbortClocked(object sender, EventArgs e)
    {
        // Closing without a result gives the caller the default value (null) instead of a barcode.
        CloseAsync();
    }

    void Camera_OnDetected(object sender, OnDetectedEventArg e)
    {
        // Camera changes and closing the popup are done through the dispatcher, which runs them on
        // the UI thread.
        Dispatcher.Dispatch(async () =>
        {
            Camera.TorchOn = false;
            Camera.IsScanning = false;

			var results = e.BarcodeResults;
			// An empty result list yields null, so the popup still closes.
			var result = results.FirstOrDefault();

			await CloseAsync(result);
        });
    }

    [RelayCommand]
    void Torch()
    {
        Camera.TorchOn = !Camera.TorchOn;
    }

    [RelayCommand]
    async Task Scan()
    {
        Camera.IsScanning = true;
    }
}
