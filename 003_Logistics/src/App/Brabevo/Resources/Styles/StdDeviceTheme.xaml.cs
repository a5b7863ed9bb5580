using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace App.Brabevo.Resources.Styles;

[XamlFilePath("Resources/Styles/StdDeviceTheme.xaml")]
public partial class StdDeviceTheme : ResourceDictionary
{
	public StdDeviceTheme()
	{
		InitializeComponent();
	}
}
