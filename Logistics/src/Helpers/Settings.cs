/*
 * Stores the app theme preference and classifies the current screen. The theme is kept in
 * Preferences as the enum name under the key "Theme" and defaults to Light. ScreenInformations
 * returns a pair (fullscreen, isSmall). For manufacturer "Apple", it works out an iPhone model
 * identifier and clears fullscreen for listed identifiers. It then compares the main display
 * height against a threshold for that identifier's group. Any other manufacturer gets plain height
 * and width cutoffs instead.
 */
using System;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;

namespace Logistics.Helpers
{
    public static class Settings
    {
        const Microsoft.Maui.ApplicationModel.AppTheme DefaultTheme = Microsoft.Maui.ApplicationModel.AppTheme.Light;

        public static Microsoft.Maui.ApplicationModel.AppTheme Theme
        {
            // A stored string that is not an AppTheme name makes Enum.Parse throw; the default is
            // used only when the key is absent.
            get => Enum.Parse<Microsoft.Maui.ApplicationModel.AppTheme>(
                Preferences.Get(
                    nameof(Theme),
                    Enum.GetName(DefaultTheme)));
            // Writes the enum name, e.g. "Dark", which is the form the getter parses.
            set => Preferences.Set(nameof(Theme), value.ToString());
        }
    
        public static (bool, bool) ScreenInformations()
        {
            // Starting values are fullscreen and not small; isSmall stays false for any Apple
            // identifier the switch below does not list.
            bool fullscreen = true;
            bool isSmall = false;
            if (Microsoft.Maui.Devices.DeviceInfo.Manufacturer == "Apple")
            {
                string model;

                // For virtual devices the identifier comes from the lowercased device name instead
                // of DeviceInfo.Model; an unlisted name falls back to "iPhone14,4".
                if (Microsoft.Maui.Devices.DeviceInfo.DeviceType == Microsoft.Maui.Devices.DeviceType.Virtual)
                {
                    switch (Microsoft.Maui.Devices.DeviceInfo.Name.ToLowerInvariant())
                    {
                        case "iphone 6": model = "iPhone8,2"; break;
                        case "iphone 7": model = "iPhone9,3"; break;
                        case "iphone 8": model = "iPhone10,1"; break;
                        case "iphone 8 plus": model = "iPhone10,2"; break;
                        case "iphone se": model = "iPhone12,8"; break;
                        case "iphone 11": model = "iPhone12,1"; break;
                        case "iphone 12 mini": model = "iPhone13,1"; break;
                        case "iphone 12": model = "iPhone13,2"; break;
                        case "iphone 13 mini": model = "iPhone14,4"; break;
                        case "iphone 13": model = "iPhone14,5"; break;
                        default: model = "iPhone14,4"; break;
                    }
                }
                else
                {
                    model = Microsoft.Maui.Devices.DeviceInfo.Model;
                }

                // Splits e.g. "iPhone10,2" into "iPhone10" and "2"; modelParts[1] is read only
                // after the first part matches iPhone10 or iPhone12, so those identifiers are
                // expected to contain a comma.
                var modelParts = model.Split(',');
                if (modelParts[0] == "iPhone7" || modelParts[0] == "iPhone8" || modelParts[0] == "iPhone9" || modelParts[0] == "iPod9")
                    fullscreen = false;

                // Only minors 1, 2, 4 and 5 are cleared here, so "iPhone10,3" keeps fullscreen
                // true.
                if (modelParts[0] == "iPhone10" && (modelParts[1] == "1" || modelParts[1] == "2" || modelParts[1] == "4" || modelParts[1] == "5"))
                    fullscreen = false;

                if (modelParts[0] == "iPhone12" && modelParts[1]=="8")
                    fullscreen = false;

                var main = DeviceDisplay.MainDisplayInfo;
                // Matches the full identifier; e.g. "iPhone10,1" with a display height of 1136
                // gives 1136 < 1334, so isSmall is true, while a height of 1334 gives false.
                switch (model)
                {
                    case "iPod9,1":
                    case "iPhone7,2":
                    case "iPhone8,1":
                    case "iPhone9,1":
                    case "iPhone8,4":
                    case "iPhone9,3":
                    case "iPhone10,1":
                    case "iPhone10,4":
                    case "iPhone12,8":
                        isSmall = main.Height < 1334; // 4.7 inch iPhones
                        break;
                    case "iPhone8,2":
                    case "iPhone9,2":
                    case "iPhone7,1":
                    case "iPhone9,4":
                    case "iPhone10,2":
                    case "iPhone10,5":
                        isSmall = main.Height < 2208; // 5.5 inch iPhones
                        break;
                    case "iPhone13,1":
                    case "iPhone14,4":
                        isSmall = main.Height < 2340; // 5.4 inch iPhones
                        break;
                    case "iPhone11,2":
                    case "iPhone10,3":
                    case "iPhone12,3":
                    case "iPhone10,6":
                        isSmall = main.Height < 2436; // 5.8 inch iPhones
                        break;
                    case "iPhone12,1":
                    case "iPhone11,8":
                        isSmall = main.Height < 1792; // 6.1 inch	iPhones
                        break;
                    case "iPhone13,2":
                    case "iPhone14,2":
                    case "iPhone14,5":
                    case "iPhone13,3":
                        isSmall = main.Height < 2532; // 6.1 inch	iPhones
                        break;
                    case "iPhone11,4":
                    case "iPhone12,5":
                    case "iPhone11,6":
                        isSmall = main.Height < 2688; // 6.5 inch iPhones
                        break;
                    case "iPhone13,4":
                    case "iPhone14,3":
                        isSmall = main.Height < 2778; // 6.7 inch iPhones
                        break;
                }
                return (fullscreen, isSmall);
            }
            else
            {
                // Android Devices
                var main = DeviceDisplay.MainDisplayInfo;
                // E.g. a display 1080 wide and 2400 high gives fullscreen true (2400 > 1400) and
                // isSmall false (1080 is not under 600).
                fullscreen = main.Height > 1400;
                isSmall = main.Width < 600;
            }

            // Only the non-Apple path reaches this return, because the Apple branch returns inside
            // its own block.
            return (fullscreen, isSmall);
        }
    }
}
