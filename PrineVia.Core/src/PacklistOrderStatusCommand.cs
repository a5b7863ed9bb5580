/*
 * Sets a pack status and a comment for the order keyed by AbsEntry and DocEntry.
 */
namespace PrineVia.Core;
public class PacklistOrderStatusCommand : CommandBase
{
    public const string Route = "api/Packlist/OrderStatus";
    public override string ApiRoute => Route;
    public int AbsEntry { get; set; }
    public int DocEntry { get; set; }
    public PackStatusEnum OrderStatus { get; set; }
    public string Comment { get; set; }
    /// <summary>
    /// Without an explicit status Create uses PackStatusEnum.Ok; an instance built with new keeps
    /// the enum's default value instead.
    /// </summary>
    public static PacklistOrderStatusCommand Create(int absEntry, int docEntry, string comment, PackStatusEnum orderStatus = PackStatusEnum.Ok)
        => new PacklistOrderStatusCommand()
        {
            AbsEntry = absEntry,
            DocEntry = docEntry,
            Comment = comment,
            OrderStatus = orderStatus,
        };
}
