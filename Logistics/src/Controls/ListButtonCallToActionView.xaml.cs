/*
 * Content view whose constructor only loads its XAML-defined layout.
 */
namespace Logistics.Controls;

public partial class ListButtonCallToActionView : ContentView
{
    public ListButtonCallToActionView()
    {
        InitializeComponent();
    }
}
