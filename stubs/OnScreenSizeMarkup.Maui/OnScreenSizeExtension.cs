// Stand-in for OnScreenSizeMarkup.Maui: written from how the app's XAML calls it; picks Small on a
// display narrower than 360 device-independent units, else Default (also when no display is known).
using System.ComponentModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Devices;

namespace OnScreenSizeMarkup.Maui;

public class OnScreenSizeExtension : IMarkupExtension
{
    public object Small { get; set; }
    public object Default { get; set; }

    public object ProvideValue(IServiceProvider serviceProvider)
    {
        var value = Default;
        try
        {
            var display = DeviceDisplay.Current.MainDisplayInfo;
            if (Small != null && display.Density > 0 && Math.Min(display.Width, display.Height) / display.Density < 360) value = Small;
        }
        catch (Exception) { }
        var type = ((serviceProvider?.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget)?.TargetProperty as BindableProperty)?.ReturnType;
        return value is string text && type != null && type != typeof(object) ? TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text) : value;
    }
}
