namespace Logistics.Models;

/// <summary>
/// Represents a list button with type, title, and description for UI display
/// </summary>
public class ListButton
{
    public ListButtonTypeEnum ListButtonType { get; set; }

    public string ImageSource
    {
        // Image name is the enum member name, so resources must match it.
        get => $"{ListButtonType}";
    }

    public string Title { get; set; }
    public string Description { get; set; }
}
