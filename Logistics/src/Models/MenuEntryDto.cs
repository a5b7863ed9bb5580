/*
 * Plain menu entry data: display texts, an icon name, the command to run and the required
 * permission.
 */
using CommunityToolkit.Mvvm.Input;

namespace Logistics.Models;

public class MenuEntryDto
{
    public string Title { get; set; }
    public string Subtitle { get; set; }
    public string Icon { get; set; }
    /// <summary>
    /// Badge starts empty rather than null.
    /// </summary>
    public string Badge { get; set; } = "";
    public IRelayCommand Command { get; set; }
    public PermissionEnum Subscription { get; set; }
}
