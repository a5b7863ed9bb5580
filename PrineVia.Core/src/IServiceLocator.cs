/*
 * Resolves services by generic type or by Type, the latter possibly returning null.
 */
namespace PrineVia.Core;

public interface IServiceLocator
{
    T GetService<T>();
    
    object? GetService(Type type);
}
