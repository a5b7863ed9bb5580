/*
 * Reports a counted quantity of an item on a packlist line, keyed by AbsEntry, DocEntry and
 * position number, together with a PickMode.
 */
namespace PrineVia.Core;
public class PacklistLineCountCommand : CommandBase
{
    public const string Route = "api/Packlist/LineCount";
    public override string ApiRoute => Route;
    public int AbsEntry { get; set; }
    public int DocEntry { get; set; }
    public string ItemCode { get; set; }
    public double Quantity { get; set; }
    public PickMode PickMode { get; set; }
    public bool IsSammelauftrag { get; set; }
    /// <summary>
    /// Defaults to -1 only for instances made with new; Create always sets it from its required
    /// argument.
    /// </summary>
    public int PosNumber { get; set; } = -1;
    /// <summary>
    /// isSammelauftrag is the only optional parameter and defaults to false.
    /// </summary>
    public static PacklistLineCountCommand Create(int absEntry, int docEntry, string itemCode, double quantity, PickMode pickMode, int posNumber, bool isSammelauftrag = false)
        => new PacklistLineCountCommand()
        {
            AbsEntry = absEntry,
            DocEntry = docEntry,
            ItemCode = itemCode,
            Quantity = quantity,
            PickMode = pickMode,
            PosNumber = posNumber,
            IsSammelauftrag = isSammelauftrag,
        };
}
