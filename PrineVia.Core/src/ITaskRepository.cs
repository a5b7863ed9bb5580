/*
 * Combines grouped key-value storage with tasks: add or delete tasks, fetch the next pending one,
 * mark it successful or faulty with appended messages, and set an external id.
 */
using System.Threading.Tasks;

namespace PrineVia.Core;

public interface ITaskRepository : IMongoRepository
{
    // key value
    Task<KeyValueDto?> GetKeyValueAsync(string group, string key);
    Task SetKeyValueAsync(KeyValueDto keyValue);

    // task
    Task AddDeleteAsync(TaskDeleteCommand command);
    Task AddTaskAsync(TaskAddCommand command);
    Task SetTaskStateSuccessfulAsync(string id, List<string> messagesToAppend);
    Task SetTaskStateFaultyAsync(string id, List<string> messagesToAppend);
    Task AppendMessagesAssync(string id, List<string> messagesToAppend);
    Task<TaskDto?> GetNextPendingTaskAsync();
    Task SetExternalIdAsync(string id, string externalId);
}
