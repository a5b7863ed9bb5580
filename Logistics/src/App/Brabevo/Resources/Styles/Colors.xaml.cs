using Microsoft.Maui.Controls;

namespace App.Brabevo.Resources.Styles;

/// <summary>
/// Defines official BRABEVO Colors and Lornedex Colors.
/// </summary>
public partial class Colors : ResourceDictionary
{
    public Colors()
    {
        this.InitializeComponent();
    }
}
