/*
 * Generic contract for handling one message type; T must implement IMessage.
 */
namespace PrineVia.Core;

public interface IHandler<T> where T : IMessage
{
    Task Handle(T message);
}
