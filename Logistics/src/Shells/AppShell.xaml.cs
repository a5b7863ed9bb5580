/*
 * Code-behind for a Shell whose layout comes from its paired XAML markup.
 */
namespace Logistics.Shells
{
    public partial class AppShell : Shell
    {
        public AppShell()
        {
            // Builds the XAML-declared elements; without this call the shell stays empty.
            InitializeComponent();
        }
    }
}
