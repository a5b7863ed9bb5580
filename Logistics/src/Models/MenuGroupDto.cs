/*
 * A list of menu entries that also carries a group title and a short name.
 */
namespace Logistics.Models;

public class MenuGroupDto : List<MenuEntryDto>
{
    public string GroupTitle { get; set; }
    public string GroupShortName { get; set; }
}
