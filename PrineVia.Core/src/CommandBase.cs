/*
 * A message that is also a command, with a cost of 1 unless a subclass overrides CommandCost.
 */
namespace PrineVia.Core;

public abstract class CommandBase : MessageBase, ICommand
{
    public virtual int CommandCost() => 1;
}
