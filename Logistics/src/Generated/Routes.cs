namespace Logistics.Generated;

/// <summary>Shell routes: each is the page class name (see ConfigurePageModelExtensions).</summary>
public static class Routes
{
    public const string BatchNumberDetailPage = nameof(Pages.General.BatchNumberDetailPage);
    public const string SerialNumberDetailPage = nameof(Pages.General.SerialNumberDetailPage);
}
