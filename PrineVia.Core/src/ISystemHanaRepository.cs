/*
 * Creates user tables: the platform set from a command, plus separate mobile, item attribute and
 * change history tables.
 */
namespace PrineVia.Core;

public interface ISystemHanaRepository : IRepository
{
    // platform user table (only for hana)
    Task CreateUserTablesAsync(SystemHanaCreateUserTablesCommand command);
    
    Task CreateMobileUserTable(CreateMobileUserTableCommand command);
    
    Task CreateItemAttributeUserTable(CreateItemAttributeUserTableCommand command);
    
    Task CreateChangeHistoryUserTable(CreateChangeHistoryUserTableCommand command);
}
