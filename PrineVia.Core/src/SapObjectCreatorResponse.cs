/*
 * Defines the metadata for the object to create, which travels in SapObjectCreatorCommand.Meta,
 * and the response returned after creation.
 */
namespace PrineVia.Core;

public class SapObjectCreatorMetaData
{
    public string Creator { get; set; }
    public string Reference { get; set; }
    public string ObjectType { get; set; }
    /// <summary>
    /// Nullable, so an unset flag differs from false. Create always stores a concrete value, which
    /// is false unless draft is passed.
    /// </summary>
    public bool? Draft { get; set; }
    public string SapId { get; set; }
    public string JsonataExpression { get; set; }
    public string JsonataExpressionReverse { get; set; }

    public static SapObjectCreatorMetaData Create(string objectType, bool draft = false) => 
        new()
        {
            ObjectType = objectType,
            Draft = draft
        };
}


/// <summary>
/// Carries the created object's type, its ids, whether it is new, and the object itself as an
/// untyped value.
/// </summary>
public class SapObjectCreatorResponse : ResponseBase
{
    public string ObjectType { get; set; }
    public string SapId { get; set; }
    public string DraftId { get; set; }
    public bool IsNew { get; set; }
    public object SapObject { get; set; }

    public SapObjectCreatorResponse(string objectType)
    {
        ObjectType = objectType;
    }

    /// <summary>
    /// Leaves ObjectType null, whereas the other constructor sets it at creation.
    /// </summary>
    public SapObjectCreatorResponse()
    {
    }
}
