namespace PrineVia.Core;

/// <summary>
/// ServiceCall Detail Data
/// </summary>
public class ServiceCallDetailDto : ServiceCallDto
{
    /// <summary>
    /// Telephone number
    /// </summary>
    public string? Telephone { get; set; }

    /// <summary>
    /// Additional comment for the service call (e.g. "Please call the customer before arriving")
    /// </summary>
    public string? Comment { get; set; }

    /// <summary>
    /// Sales order entry number, if the service call is linked to a sales order
    /// </summary>
    public int OrderEntry { get; set; }

    /// <summary>
    /// Sales order number, if the service call is linked to a sales order
    /// </summary>
    public string? OrderNumber { get; set; }
}
