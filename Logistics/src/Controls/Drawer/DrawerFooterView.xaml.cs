/*
 * Code-behind for a content view whose layout comes from XAML.
 */
using Microsoft.Maui.Controls;

namespace Logistics.Controls.Drawer
{
    public partial class DrawerFooterView : ContentView
    {
        public DrawerFooterView()
        {
            // Loads the XAML-declared children; named elements stay null before this.
            InitializeComponent();
        }
    }
}
