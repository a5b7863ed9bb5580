/*
 * Observable counterpart of the plain menu entry: each generated property raises a change
 * notification when set, so bound views refresh. The translator is handed to the base class.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace Logistics.Models;

public partial class MenuEntryDtoExt(ITranslator translator) : BaseDtoExt(translator)
{
    [ObservableProperty]
    public partial string Title { get; set; }

    [ObservableProperty]
    public partial string Subtitle { get; set; }

    [ObservableProperty]
    public partial string Icon { get; set; }

    [ObservableProperty]
    public partial IRelayCommand Command { get; set; }

    [ObservableProperty]
    public partial string Badge { get; set; }

    [ObservableProperty]
    public partial PermissionEnum Subscription { get; set; }
    
    public override string ToString()
    {
        // Returns only the permission name, not the title, so this is what shows wherever the
        // entry is printed as text.
        return this.Subscription.ToString();
    }
}
