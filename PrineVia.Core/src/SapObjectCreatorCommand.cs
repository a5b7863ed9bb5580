/*
 * Request for creating an object of the type named in Meta, from either a parsed JSON object or a
 * raw JSON string but not both. Meta is marked Required, and Validate enforces the one-payload
 * rule. Each Create overload fills exactly one payload form, so a factory-built command passes
 * unless the string passed in is null or empty. Neither factory sets DraftId.
 */
using Newtonsoft.Json.Linq;
using System.ComponentModel.DataAnnotations;

namespace PrineVia.Core;

public class SapObjectCreatorCommand : CommandBase, IValidatableObject
{
    public const string Route = "api/SapObjectCreator/CreateSapObject";
    public override string ApiRoute => Route;

    public string DraftId { get; set; }
    [Required(ErrorMessage = "Meta data is required")]
    public SapObjectCreatorMetaData Meta { get; set; }
    public JObject Payload { get; set; }
    public string PayloadJsonString { get; set; }

    public static SapObjectCreatorCommand Create(SapObjectCreatorMetaData meta, JObject payload) => 
        new()
        {
            Meta = meta,
            Payload = payload,
        };

    public static SapObjectCreatorCommand Create(SapObjectCreatorMetaData meta, string payload) =>
        new()
        {
            Meta = meta,
            PayloadJsonString = payload,
        };

    /// <summary>
    /// When run through the DataAnnotations Validator, this method is called only after attribute
    /// checks such as Required on Meta have passed. It yields at most one result, and that result
    /// names both payload members.
    /// </summary>
    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        // An empty string counts as absent: a null Payload with a PayloadJsonString of "" produces
        // this first error.
        if ((this.Payload == null) && string.IsNullOrEmpty(PayloadJsonString))
        {            
            yield return new ValidationResult(
                "Either Payload or PayloadJsonString must be provided.",
                new[] { nameof(Payload), nameof(PayloadJsonString) });            
        }
        else if((this.Payload != null) && !string.IsNullOrEmpty(PayloadJsonString))
        {            
            // Reached only when Payload is non-null and the string is non-empty, for example a
            // JObject together with "{}".
            yield return new ValidationResult(
                "Only one of Payload or PayloadJsonString can be provided, not both.",
                new[] { nameof(Payload), nameof(PayloadJsonString) });
        }
    }
}
