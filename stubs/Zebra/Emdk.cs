// Stand-in for the Zebra EMDK for Xamarin (Symbol.XamarinEMDK) and the few Android/Java types that
// Platforms/Android/Services/ZebraScannerService.cs touches: written from how that class calls them.
// There is no Zebra device here: GetEMDKManager reports failure and no scanner is ever handed out.

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public virtual void Dispose() { }
    }
}

namespace Android.Content
{
    public class Context : Java.Lang.Object { }
}

namespace Android.App
{
    public class Activity : Android.Content.Context { }
}

namespace Symbol.XamarinEMDK
{
    public class EMDKResults
    {
        public enum STATUS_CODE { Success, Failure }
        public STATUS_CODE StatusCode { get; init; }
    }

    public class EMDKManager : Java.Lang.Object
    {
        public interface IEMDKListener
        {
            void OnOpened(EMDKManager p0);
            void OnClosed();
        }

        public enum FEATURE_TYPE { Barcode }

        /// <summary>
        /// Always reports Failure and never calls the listener, whereas on a Zebra device the EMDK
        /// opens the manager and calls OnOpened.
        /// </summary>
        public static EMDKResults GetEMDKManager(Android.Content.Context context, IEMDKListener listener) =>
            new() { StatusCode = EMDKResults.STATUS_CODE.Failure };

        public object GetInstance(FEATURE_TYPE type) => null;
        public void Release() { }
    }
}

namespace Symbol.XamarinEMDK.Barcode
{
    public enum ScannerResults { Success, Failure }

    public class ScannerException : Exception { }

    public class ScannerConfig : Java.Lang.Object { }

    public class StatusData : Java.Lang.Object
    {
        public enum ScannerStates { Idle, Waiting, Scanning, Disabled, Error }
        public ScannerStates State { get; init; }
    }

    public class ScanDataCollection : Java.Lang.Object
    {
        public enum LabelType { Code128, Code39, Ean8, Ean13, Ean128, Qrcode, Gs1Datamatrix, Gs1Databar, Gs1Qrcode, Gs1DatabarExp, Gs1DatabarLim }

        public class ScanData : Java.Lang.Object
        {
            public string Data { get; init; }
            public LabelType LabelType { get; init; }
            public byte[] GetRawData() => System.Text.Encoding.UTF8.GetBytes(Data ?? "");
        }

        public ScannerResults Result { get; init; }
        public IList<ScanData> GetScanData() => [];
    }

    public class Scanner : Java.Lang.Object
    {
        public enum TriggerTypes { Hard, Soft }

        public class DataEventArgs(ScanDataCollection p0) : EventArgs
        {
            public ScanDataCollection P0 { get; } = p0;
        }

        public class StatusEventArgs(StatusData p0) : EventArgs
        {
            public StatusData P0 { get; } = p0;
        }

        public event EventHandler<DataEventArgs> Data;
        public event EventHandler<StatusEventArgs> Status;
        public bool IsEnabled { get; private set; }
        public TriggerTypes TriggerType { get; set; }
        public void Enable() => IsEnabled = true;
        public void Disable() => IsEnabled = false;
        /// <summary>
        /// Read does nothing, and Data and Status are never raised in this stub; the real scanner
        /// starts a read and reports through those events.
        /// </summary>
        public void Read() { }
        public void CancelRead() { }
        public void Release() { }
        public ScannerConfig GetConfig() => new();
        public void SetConfig(ScannerConfig config) { }
    }

    public class BarcodeManager : Java.Lang.Object
    {
        public enum ConnectionState { Connected, Disconnected }
        public enum DeviceIdentifier { Default }

        public class ScannerConnectionEventArgs(object p0, ConnectionState p1) : EventArgs
        {
            public object P0 { get; } = p0;
            public ConnectionState P1 { get; } = p1;
        }

        public event EventHandler<ScannerConnectionEventArgs> Connection;
        public Scanner GetDevice(DeviceIdentifier identifier) => null;
    }
}
