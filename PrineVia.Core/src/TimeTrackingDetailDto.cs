/*
 * Extends production order details with a stamp, resource text and time-tracking entries.
 */
namespace PrineVia.Core;

public class TimeTrackingDetailDto : ProductionOrderDetailDto
{
    public string? Stamped { get; set; }
    public string? Ressource { get; set; }

    public List<TimeTrackingDto>? Times { get; set; }
}
