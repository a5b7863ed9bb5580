/*
 * A MAUI resource dictionary filled from its paired XAML markup.
 */
using Microsoft.Maui.Controls;

namespace App.Brabevo.Resources.Styles;

public partial class SmallDeviceTheme : ResourceDictionary
{
    public SmallDeviceTheme()
    {
        // Without this call the dictionary stays empty.
        InitializeComponent();
    }
}
