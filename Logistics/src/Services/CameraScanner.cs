/*
 * Puts camera scanning behind the scanner service interface. Scan opens a camera popup on the main
 * thread and publishes any result as a ScanningMessage of type Camera. Init, OnResume and
 * OnDestroy do nothing here.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using BarcodeScanner.Mobile;
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Mvvm.Messaging;
using Logistics.Pages.Popups;

namespace Logistics.Services;

public class CameraScanner(ITranslator translator) : IBarcodeService
{
    public void Init(object context = null)
    {
    }

    public void Scan() => MainThread.BeginInvokeOnMainThread(async () =>
    {
        try
        {
            var popup = await Application.Current!.MainPage!.ShowPopupAsync<BarcodeResult>(new PopupCameraScannerPage(translator));
            // A null result, as when the popup closes without a barcode, sends no message. Errors
            // are only written to standard error.
            if (popup is { } barcode)
                WeakReferenceMessenger.Default.Send(new ScanningMessage(new ScannerPayload { Barcode = barcode, ScannerType = ScannerTypeEnum.Camera }));
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e);
        }
    });

    public void OnResume()
    {
    }

    public void OnDestroy()
    {
    }
}
