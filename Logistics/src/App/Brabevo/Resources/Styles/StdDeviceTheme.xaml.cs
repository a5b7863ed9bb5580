/*
 * Code-behind for a MAUI resource dictionary whose entries come from its paired XAML.
 */
using Microsoft.Maui.Controls;

namespace App.Brabevo.Resources.Styles;

public partial class StdDeviceTheme : ResourceDictionary
{
	public StdDeviceTheme()
	{
		// Loads the XAML-declared resources; without this call the dictionary stays empty.
		InitializeComponent();
	}
}
