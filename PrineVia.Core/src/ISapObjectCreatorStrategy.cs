/*
 * Each strategy adds or updates objects of one ObjectType using its DtoType; the factory returns
 * the strategy for an object type string.
 */
namespace PrineVia.Core;

public interface ISapObjectCreatorStrategy
{
    Task<SapObjectCreatorResponse> AddObject(object payload);
    Task<SapObjectCreatorResponse> UpdateObject(string sapObjectId, object payload);

    public string ObjectType { get; }
    public Type DtoType { get; }
}

public interface ISapObjectCreatorStrategyFactory
{
    ISapObjectCreatorStrategy GetStrategy(string objectType);
}
