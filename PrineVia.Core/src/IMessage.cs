/*
 * Any message sent to the API names the route it is posted to.
 */
namespace PrineVia.Core;

public interface IMessage
{
    string ApiRoute { get; }
}
