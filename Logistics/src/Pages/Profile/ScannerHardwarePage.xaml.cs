/*
 * A page whose constructor passes the supplied page model to the generic base page, then builds
 * the layout declared in its markup.
 */
using Logistics.Controls;

namespace Logistics.Pages.Profile
{
    public partial class ScannerHardwarePage : BaseContentPage<ScannerHardwarePageModel>
    {
        public ScannerHardwarePage(ScannerHardwarePageModel vm)
            : base(vm)
        {
            InitializeComponent();
        }

        private void OnTextChanged(object? sender, TextChangedEventArgs e)
        {
        }
    }
}
