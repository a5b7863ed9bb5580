namespace Logistics.Models;

public record NavMenuItem()
{
    public string Title { get; init; } = string.Empty; // Default value
    public string Icon { get; init; } = String.Empty; // Default value
    public ShellNavigationState Route { get; init; } = String.Empty; // Default route
    /// <summary>
    /// A with-expression copy shares this same dictionary instance.
    /// </summary>
    public IDictionary<string, object> RouteParameters { get; init; } = new Dictionary<string, object>(); // Default parameters
}
