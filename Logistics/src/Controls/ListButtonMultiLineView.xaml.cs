/*
 * Code-behind for a view whose XAML is compiled at build time.
 */
namespace Logistics.Controls;

[XamlCompilation(XamlCompilationOptions.Compile)] 
public partial class ListButtonMultiLineView
{
    public ListButtonMultiLineView()
    {
        // Builds the XAML layout; named elements are null before this.
        InitializeComponent();
    }
}
