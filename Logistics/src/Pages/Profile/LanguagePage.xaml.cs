/*
 * Code-behind for a page that passes its LanguagePageModel to the base page, then builds the
 * XAML-declared interface.
 */
using banditoth.MAUI.Multilanguage;
using Logistics.Controls;

namespace Logistics.Pages.Profile;

public partial class LanguagePage : BaseContentPage<LanguagePageModel>
{
    public LanguagePage(LanguagePageModel vm) : base(vm)
    {
        InitializeComponent();
    }

    private void OnTextChanged(object sender, TextChangedEventArgs e)
    {

    }
}
