/*
 * Drives a hardware barcode scanner through the EMDK library. Init passes this object as the
 * listener when requesting an EMDKManager, and the manager then arrives in OnOpened, which gets
 * the BarcodeManager, subscribes to its connection events and rebuilds the scanner with a hard
 * trigger and its current config. Each decoded label is turned into a ScannerPayload and broadcast
 * as a ScanningMessage through WeakReferenceMessenger. The three fields form a chain: the scanner
 * comes from the barcode manager, which comes from the EMDK manager. OnClosed and OnDestroy tear
 * that chain down from the scanner upwards.
 */
using Android.App;
using BarcodeScanner.Mobile;
using CommunityToolkit.Mvvm.Messaging;
using Logistics.Interfaces;
using Logistics.Models;
using Symbol.XamarinEMDK;
using Symbol.XamarinEMDK.Barcode;

namespace Logistics.Platforms.Android.Services;

/// <summary>
/// Deriving from Java.Lang.Object lets the instance be handed to Java code as an
/// EMDKManager.IEMDKListener.
/// </summary>
public class ZebraScannerService : Java.Lang.Object, IZebraScanner, EMDKManager.IEMDKListener
{
    private EMDKManager? _emdkManager;
    private BarcodeManager? _barcodeManager;
    private Scanner? _scanner;

    public void OnClosed()
    {
        // Unlike OnDestroy, this returns before touching the scanner when no EMDK manager is held.
        if (_emdkManager == null)
        {
            return;
        }

        DeInitScanner();

        if (_barcodeManager != null)
        {
            _barcodeManager.Connection -= barcodeManager_Connection;
            _barcodeManager = null;
        }

        _emdkManager.Release();
        _emdkManager = null;
    }

    public void OnOpened(EMDKManager p0)
    {
        _emdkManager = p0;
        try
        {
            _barcodeManager = (BarcodeManager)_emdkManager.GetInstance(EMDKManager.FEATURE_TYPE.Barcode);
            if (_barcodeManager != null)
            {
                // Removing the handler before adding it keeps exactly one subscription when
                // OnOpened and OnResume run repeatedly on the same manager.
                _barcodeManager.Connection -= barcodeManager_Connection;
                _barcodeManager.Connection += barcodeManager_Connection;
            }

            // InitScanner does nothing while a scanner exists, so the old one must be released
            // first or it would be kept.
            DeInitScanner();

            InitScanner();
            SetTrigger();
            SetDecoders();
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
            // The exception is logged and then rethrown to the EMDK caller, whereas OnResume only
            // logs it.
            throw;
        }
    }

    public void Init(object? context = null)
    {
        // The argument is cast with as, so anything that is not an Android Context is passed as
        // null. A failed request is only logged, and the fields stay unset.
        var results = EMDKManager.GetEMDKManager(context as global::Android.Content.Context, this);
        if (results == null || results.StatusCode != EMDKResults.STATUS_CODE.Success)
        {
            Console.Error.WriteLine("EMDKManager object creation failed.");
            return;
        }

        Console.WriteLine("EMDKManager object creation succeeded.");
    }

    public void Scan()
    {
        // Lazy creation; the scanner can still be null afterwards if no barcode manager is held or
        // no device was returned.
        if (_scanner == null)
        {
            InitScanner();
        }

        if (_scanner == null)
        {
            return;
        }

        try
        {
            // Enable may have failed in InitScanner, leaving a scanner object that exists but
            // cannot read.
            if (_scanner.IsEnabled)
            {
                _scanner.Read();
            }
            else
            {
                Console.Error.WriteLine("Scanner is not enabled");
            }
        }
        catch (ScannerException e)
        {
            Console.WriteLine(e.StackTrace);
        }
    }

    public void OnResume()
    {
        if (_emdkManager == null)
        {
            return;
        }

        try
        {
            // The barcode manager is fetched again on resume and then goes through the same
            // rebuild steps as OnOpened, but errors here are swallowed.
            _barcodeManager =
                (BarcodeManager)_emdkManager.GetInstance(EMDKManager.FEATURE_TYPE.Barcode);
            if (_barcodeManager != null)
            {
                _barcodeManager.Connection -= barcodeManager_Connection;
                _barcodeManager.Connection += barcodeManager_Connection;
            }

            DeInitScanner();

            InitScanner();
            SetTrigger();
            SetDecoders();
        }
        catch (Exception ex)
        {
            Console.Error.Write("Exception: " + ex.StackTrace);
        }
    }

    public void OnDestroy()
    {
        // The scanner is released even if the EMDK manager is already gone.
        DeInitScanner();

        if (_barcodeManager != null)
        {
            _barcodeManager.Connection -= barcodeManager_Connection;
            _barcodeManager = null;
        }

        if (_emdkManager == null)
        {
            return;
        }

        _emdkManager.Release();
        _emdkManager = null;
    }

    private void barcodeManager_Connection(object? sender, BarcodeManager.ScannerConnectionEventArgs e)
    {
        // On Connected the scanner is fully rebuilt. On Disconnected only the scanner is released,
        // and the barcode manager subscription is kept so that a later Connected can rebuild it.
        var state = e.P1;
        if (state == BarcodeManager.ConnectionState.Connected)
        {
            DeInitScanner();

            InitScanner();
            SetTrigger();
            SetDecoders();
            return;
        }

        if (state == BarcodeManager.ConnectionState.Disconnected)
        {
            DeInitScanner();
        }
    }

    private void InitScanner()
    {
        // Returns early so repeated calls are idempotent; it needs the barcode manager set by
        // OnOpened or OnResume.
        if (_scanner != null || _barcodeManager == null)
        {
            return;
        }

        _scanner = _barcodeManager.GetDevice(BarcodeManager.DeviceIdentifier.Default);

        if (_scanner != null)
        {
            _scanner.Data -= scanner_Data;
            _scanner.Data += scanner_Data;
            _scanner.Status -= scanner_Status;
            _scanner.Status += scanner_Status;
            try
            {
                // If Enable throws, the scanner object is kept but IsEnabled stays false, so Scan
                // and SetDecoders skip it.
                _scanner.Enable();
            }
            catch (ScannerException e)
            {
                Console.Error.WriteLine(e.StackTrace);
            }
        }
        else
        {
            Console.Error.WriteLine("Failed to get the scanner device!");
        }
    }

    private void DeInitScanner()
    {
        if (_scanner == null)
        {
            return;
        }

        try
        {
            // Each release stage has its own try block, so a failing Disable still lets the
            // handlers be removed and Release be attempted. The field is cleared either way.
            _scanner.CancelRead();
            _scanner.Disable();
        }
        catch (ScannerException e)
        {
            Console.WriteLine(e.StackTrace);
        }

        _scanner.Data -= scanner_Data;
        _scanner.Status -= scanner_Status;

        try
        {
            _scanner.Release();
        }
        catch (ScannerException e)
        {
            Console.WriteLine(e.StackTrace);
        }

        _scanner = null;
    }

    private void scanner_Status(object? sender, Scanner.StatusEventArgs e)
    {
        // Idle status marks the end of a read. A new Read is issued after a 100 ms pause, so
        // reading restarts each time as long as a scanner exists.
        if (e.P0.State == StatusData.ScannerStates.Idle)
        {
            try
            {
                try
                {
                    Thread.Sleep(100);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                }

                // The null-conditional call covers DeInitScanner having cleared the field in the
                // meantime.
                _scanner?.Read();
            }
            catch (ScannerException ex)
            {
                Console.WriteLine(ex.StackTrace);
            }
            catch (NullReferenceException ex)
            {
                Console.WriteLine(ex.StackTrace);
            }
        }
    }

    /// <summary>
    /// GS1 variants, including the GS1 QR code, map to DataMatrix, and Ean128 maps to Code128.
    /// Types not listed fall back to Code128 in MapFormat.
    /// </summary>
    private static readonly Dictionary<ScanDataCollection.LabelType, BarcodeFormats> LabelTypeMap = new()
    {
        { ScanDataCollection.LabelType.Code128, BarcodeFormats.Code128 },
        { ScanDataCollection.LabelType.Code39, BarcodeFormats.Code39 },
        { ScanDataCollection.LabelType.Ean8, BarcodeFormats.Ean8 },
        { ScanDataCollection.LabelType.Ean13, BarcodeFormats.Ean13 },
        { ScanDataCollection.LabelType.Ean128, BarcodeFormats.Code128 },
        { ScanDataCollection.LabelType.Qrcode, BarcodeFormats.QRCode },
        { ScanDataCollection.LabelType.Gs1Datamatrix, BarcodeFormats.DataMatrix },
        { ScanDataCollection.LabelType.Gs1Databar, BarcodeFormats.DataMatrix },
        { ScanDataCollection.LabelType.Gs1Qrcode, BarcodeFormats.DataMatrix },
        { ScanDataCollection.LabelType.Gs1DatabarExp, BarcodeFormats.DataMatrix },
        { ScanDataCollection.LabelType.Gs1DatabarLim, BarcodeFormats.DataMatrix }
    };

    /// <summary>
    /// Only successful reads are forwarded, one message per label in the collection.
    /// </summary>
    private static void scanner_Data(object? sender, Scanner.DataEventArgs e)
    {
        var dataCollection = e.P0;

        if (dataCollection == null || dataCollection.Result != ScannerResults.Success)
        {
            return;
        }

        var scanData = dataCollection.GetScanData();
        foreach (var data in scanData)
        {
            HandleData(data);
        }
    }

    private static void HandleData(ScanDataCollection.ScanData scanData)
    {
        // The decoded string fills both DisplayValue and RawValue, the type is always Text, and
        // the payload is marked as a finished hardware scan.
        var payload = new ScannerPayload
        {
            Barcode = new BarcodeResult
            {
                BarcodeType = BarcodeTypes.Text,
                BarcodeFormat = MapFormat(scanData.LabelType),
                DisplayValue = scanData.Data,
                RawValue = scanData.Data,
                RawData = scanData.GetRawData()
            },
            IsScanning = false,
            ScannerType = ScannerTypeEnum.Hardware,
        };

        WeakReferenceMessenger.Default.Send(new ScanningMessage(payload));
    }

    private static BarcodeFormats MapFormat(ScanDataCollection.LabelType labelType)
    {
        // For example, Ean13 maps to Ean13, while any label type missing from the map yields
        // Code128.
        return LabelTypeMap.GetValueOrDefault(labelType, BarcodeFormats.Code128);
    }

    private void SetTrigger()
    {
        if (_scanner == null)
        {
            InitScanner();
        }

        if (_scanner != null)
        {
            // Hard selects the device's physical trigger.
            _scanner.TriggerType = Scanner.TriggerTypes.Hard;
        }
    }

    internal void SetDecoders()
    {
        if (_scanner == null)
        {
            InitScanner();
        }

        // The pattern requires a non-null scanner whose IsEnabled is true.
        if (_scanner is not { IsEnabled: true })
        {
            return;
        }

        try
        {
            // Writes back the configuration just read from the scanner, so no decoder settings are
            // changed.
            _scanner.SetConfig(_scanner.GetConfig());
        }
        catch (ScannerException e)
        {
            Console.WriteLine(e.StackTrace);
        }
    }
}
