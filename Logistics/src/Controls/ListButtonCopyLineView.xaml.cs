/*
 * Code-behind for a XAML content view compiled at build time.
 */
namespace Logistics.Controls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ListButtonCopyLineView : ContentView
{
    public ListButtonCopyLineView()
    {
        // Builds the XAML-declared element tree, so named children exist only after this call.
        InitializeComponent();
    }
}
