/*
 * Device and app details held as plain settable properties with no logic or validation. Unset
 * strings stay null, the int screen values stay 0 and ZoomedView stays false.
 */
namespace PrineVia.Global
{
    public class AccountMetaAppDto
    {
        public string UniqueId { get; set; }
        public string Platform { get; set; }
        public string Manufacturer { get; set; }
        public string AppVersion { get; set; }
        public string BuildString { get; set; }
        public string Model { get; set; }
        public string OsVersion { get; set; }
        public string DeviceType { get; set; }
        public int ScreenX { get; set; }
        public int ScreenY { get; set; }
        public int ScreenDpi { get; set; }
        public string ScreenSize { get; set; }
        public bool ZoomedView { get; set; }
        public string DevicePushToken { get; set; }
    }
}
