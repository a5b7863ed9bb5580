/*
 * Settings page code-behind: hands its SettingsPageModel to BaseContentPage, then builds the
 * compiled XAML layout.
 */
using Logistics.Controls;

namespace Logistics.Pages.Profile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : BaseContentPage<SettingsPageModel>
    {
        public SettingsPage(SettingsPageModel vm) : base(vm)
        {
            // Runs after the base constructor has received the view model.
            InitializeComponent();
        }
    }
}
