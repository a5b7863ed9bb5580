/*
 * Stores SapObjectCreatorCommand records: upsert returns a string id, delete returns a long, and
 * lookup is by id or by metadata.
 */
namespace PrineVia.Core;

public interface ISapObjectCreatorRepository: IMongoRepository
{
    Task<string> UpsertAsync(SapObjectCreatorCommand command, string? draftId = null);
    Task<long> DeleteAsync(string id);
    Task<SapObjectCreatorCommand?> GetAsync(string id);
    Task<List<SapObjectCreatorCommand>> GetAsyncByMeta(SapObjectCreatorMetaData meta);
}
