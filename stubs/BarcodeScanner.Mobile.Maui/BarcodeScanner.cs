// Stand-in for BarcodeScanner.Mobile.Maui (the camera barcode scanner): written from how the app calls
// it; there is no camera, so the host hands a code to CameraView.SendDetected while it is scanning.
using Microsoft.Maui.Controls;

namespace BarcodeScanner.Mobile;

[Flags]
public enum BarcodeFormats
{
    Code128 = 1, Code39 = 2, Ean8 = 4, Ean13 = 8, QRCode = 16, DataMatrix = 32, Aztec = 64,
    All_1D = Code128 | Code39 | Ean8 | Ean13, All = All_1D | QRCode | DataMatrix | Aztec,
}

public enum BarcodeTypes { Text, Ean13, Gs1CompositeBarcode }

public class BarcodeResult
{
    public string DisplayValue { get; set; }
    public string RawValue { get; set; }
    public byte[] RawData { get; set; }
    public BarcodeTypes BarcodeType { get; set; }
    public BarcodeFormats BarcodeFormat { get; set; }
}

public class OnDetectedEventArg : EventArgs
{
    public List<BarcodeResult> BarcodeResults { get; set; } = new();
}

public static class Methods
{
    public static BarcodeFormats SupportedFormats { get; private set; } = BarcodeFormats.All;
    public static void SetSupportBarcodeFormat(BarcodeFormats formats) => SupportedFormats = formats;
}

public class CameraView : View
{
    public static readonly BindableProperty IsScanningProperty = BindableProperty.Create(nameof(IsScanning), typeof(bool), typeof(CameraView), true);
    public static readonly BindableProperty TorchOnProperty = BindableProperty.Create(nameof(TorchOn), typeof(bool), typeof(CameraView), false);
    public bool IsScanning { get => (bool)GetValue(IsScanningProperty); set => SetValue(IsScanningProperty, value); }
    public bool TorchOn { get => (bool)GetValue(TorchOnProperty); set => SetValue(TorchOnProperty, value); }
    /// <summary>
    /// VibrationOnDetected and ScanInterval are only stored in this stub, and TorchOn drives no
    /// torch. The library vibrates on a detection and spaces its scans by the interval.
    /// </summary>
    public bool VibrationOnDetected { get; set; }
    public int ScanInterval { get; set; }
    public event EventHandler<OnDetectedEventArg> OnDetected;

    /// <summary>Reports a code as the camera would; ignored (false) while not scanning.</summary>
    public bool SendDetected(string code, BarcodeFormats format = BarcodeFormats.QRCode)
    {
        if (!IsScanning) return false;
        // BarcodeType is never set here, so every result reports Text whatever its format.
        var result = new BarcodeResult { DisplayValue = code, RawValue = code, RawData = System.Text.Encoding.UTF8.GetBytes(code), BarcodeFormat = format };
        OnDetected?.Invoke(this, new OnDetectedEventArg { BarcodeResults = { result } });
        return true;
    }
}
