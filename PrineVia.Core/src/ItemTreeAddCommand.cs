/*
 * Links one parent ItemCode to a list of child item codes for the ItemTreeAdd route.
 */
using System.Collections.Generic;
namespace PrineVia.Core;
public class ItemTreeAddCommand : CommandBase
{
    public const string Route = "api/Item/ItemTreeAdd";
    public override string ApiRoute => Route;
    public string ItemCode { get; set; }
    public List<string> ItemChildes { get; set; }
    /// <summary>
    /// Stores the caller's list reference itself, so later changes to that list show in the
    /// command.
    /// </summary>
    public static ItemTreeAddCommand Create(string itemCode, List<string> itemChildes)
        => new ItemTreeAddCommand()
        {
            ItemCode = itemCode,
            ItemChildes = itemChildes,
        };
}
