/*
 * Generic response that adds a single Value of type T to the status fields.
 */
namespace PrineVia.Core;

public class SingleResponse<T> : ResponseBase
{
    public T Value { get; set; }
}
