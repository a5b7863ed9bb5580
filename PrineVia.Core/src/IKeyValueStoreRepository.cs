/*
 * Extends IMongoRepository with key-value upsert, delete, exists, single get and list find, each
 * driven by a command or query object.
 */
using System.Threading.Tasks;

namespace PrineVia.Core;

public interface IKeyValueStoreRepository : IMongoRepository
{
    Task UpsertAsync(KeyValueStoreUpsertCommand command);
    Task DeleteAsync(KeyValueStoreDeleteCommand command);

    Task<bool> ExistsAsync(KeyValueStoreExistsQuery query);

    Task<KeyValueStoreDto> GetAsync(KeyValueStoreGetQuery query);
    
    Task<List<KeyValueStoreDto>> FindAsync(KeyValueStoreFindQuery query);
}
