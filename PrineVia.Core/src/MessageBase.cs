/*
 * Gives each message its API route and a user code.
 */
namespace PrineVia.Core;

public abstract class MessageBase : IMessage
{
    public abstract string ApiRoute { get; }
    public string UserCode { get; set; }
}
