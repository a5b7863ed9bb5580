/*
 * Extends IMongoRepository with a single asynchronous write of a LoggingCommand.
 */
namespace PrineVia.Core;

public interface ILoggingRepository : IMongoRepository
{
    Task WriteAsync(LoggingCommand command);
}
