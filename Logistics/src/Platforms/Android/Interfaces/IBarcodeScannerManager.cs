/*
 * Disposable Android scanner manager that raises ScanReceived with EMDK scan data and can be
 * enabled or disabled, exposing whether it is enabled.
 */
using static Symbol.XamarinEMDK.Barcode.Scanner;

namespace Logistics.Platforms.Android.Interfaces;


public interface IBarcodeScannerManager : IDisposable
{
    event EventHandler<DataEventArgs> ScanReceived;
    bool IsScannerEnabled { get; }

    void Enable();
    void Disable();
}
