/*
 * Declares scheduler storage: reading entries with active and system filters or by integer id,
 * existence checks, inserting system and created entries, enabling or disabling, and per-field
 * updates keyed by id.
 */
using System.Threading.Tasks;

namespace PrineVia.Core;

public interface ISchedulerRepository : IMongoRepository
{
    Task UpdateLastRunAsync(SchedulerUpdateLastRunCommand command);

    Task<List<SchedulerDto>> GetSchedulerAsync(bool onlyActive, bool includeSystem);
    Task<List<SchedulerDto>> GetSchedulerVisibleOnlyAsync();
    Task<SchedulerDto> GetSchedulerByIdAsync(int id);

    Task<bool> SchedulerExistsAsync(int id);
    Task InsertSystemSchedulerAsync(SchedulerDto item);
    Task SchedulerCreateAsync(SchedulerCreateCommand command);
    Task SchedulerEnableAsync(int id);
    Task SchedulerDisableAsync(int id);
    /// <summary>
    /// Time, interval, from, until, days and months are all passed as strings, so their formats are
    /// left to implementations.
    /// </summary>
    Task SchedulerUpdateTimeIntervalAsync(int id, string time, string interval);
    Task SchedulerUpdatePropertyValueAsync(int id, string propertyValue);
    Task SchedulerUpdateDescriptionAsync(int id, string description);
    Task SchedulerUpdateIntervalActiveFromUntilCommandAsync(int id, string from, string until);
    Task SchedulerUpdateRunDaysCommandAsync(int id, string days);
    Task SchedulerUpdateRunMonthsCommandAsync(int id, string months);
}
