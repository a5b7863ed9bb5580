/*
 * Marks a message as a command, and each command must report its cost as an integer.
 */
namespace PrineVia.Core
{
    public interface ICommand : IMessage
    {
        int CommandCost();
    }
}
