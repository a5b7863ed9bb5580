/*
 * Backs a content view whose constructor does nothing beyond building its XAML-declared layout.
 */
namespace Logistics.Controls;

public partial class ListButtonSingleLineView : ContentView
{
	public ListButtonSingleLineView()
	{
		InitializeComponent();
	}
}
