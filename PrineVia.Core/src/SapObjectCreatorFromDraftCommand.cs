/*
 * Request for creating an object from a stored draft, identified only by its DraftId.
 */
using PrineVia.Core;

namespace PrineVia.Core;

public class SapObjectCreatorFromDraftCommand : CommandBase
{
    public const string Route = "api/SapObjectCreator/CreateSapObjectFromDraft";
    public override string ApiRoute => Route;

    /// <summary>
    /// The null! initialiser satisfies the non-nullable annotation without supplying a value; the
    /// property stays null until it is set, for example by Create.
    /// </summary>
    public string DraftId { get; set; } = null!;

    public static SapObjectCreatorFromDraftCommand Create(string draftId) => 
        new()
        {
           DraftId = draftId
        };
}
