/*
 * Carries a scan result through the messenger. The payload's properties can only be set when it is
 * created.
 */
using BarcodeScanner.Mobile;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace Logistics.Services;

/// <summary>
/// Receivers read the payload from the message's Value.
/// </summary>
public class ScanningMessage(ScannerPayload value) : ValueChangedMessage<ScannerPayload>(value);

public class ScannerPayload
{
    public BarcodeResult Barcode { get; init; }
    public bool IsScanning { get; init; }
    public ScannerTypeEnum ScannerType { get; init; }
}
