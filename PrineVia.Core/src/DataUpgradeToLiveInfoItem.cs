/*
 * Holds a transaction fee, a numeric limit and that limit's period as text.
 */
namespace PrineVia.Core;

public class DataUpgradeToLiveInfoItem
{
    public double TransactionFee { get; set; }
    public double Limit { get; set; }
    public string? LimitPeriode { get; set; }
}
