/*
 * Abstract base for query messages that adds no members to MessageBase.
 */
namespace PrineVia.Core;

public abstract class QueryBase : MessageBase
{
}
