/*
 * Declares one asynchronous step that creates user tables from a command.
 */
namespace PrineVia.Core;

public interface ISystemRepository : IRepository
{
    Task CreateUserTablesAsync(SystemCreateUserTablesCommand command);
}
