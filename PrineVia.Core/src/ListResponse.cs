/*
 * A response carrying a list. Values starts empty.
 */
namespace PrineVia.Core;

public class ListResponse<T> : ResponseBase
{
    public List<T> Values { get; set; } = new List<T>();
}
