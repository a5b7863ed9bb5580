/*
 * Backs a content view; the constructor only loads the layout declared in its XAML.
 */
namespace Logistics.Controls;

public partial class ListButtonSingleLineNegativView : ContentView
{
	public ListButtonSingleLineNegativView()
	{
		InitializeComponent();
	}
}
