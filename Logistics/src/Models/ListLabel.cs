namespace Logistics.Models;

/// <summary>
/// Represents a list label with title, description, and copy functionality
/// </summary>
public class ListLabel
{
    public string Title { get; set; }
    public string Description { get; set; }
    /// <summary>
    /// Defaults to the copy icon, whatever CanCopy is set to.
    /// </summary>
    public string ImageSource { get; set; } = "ico_140_copy";
    public bool CanCopy { get; set; }
}
