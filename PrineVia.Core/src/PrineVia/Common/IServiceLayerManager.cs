/*
 * Declares upsert and delete operations on SAP objects, each in four overloads that pair an object
 * type given as text or as a HanaTableEnum value with an id given as text or as an integer.
 */
using PrineVia.Core;

namespace PrineVia.Common;

public interface IServiceLayerManager
{
    /// <summary>
    /// The new() constraint means T must have a public parameterless constructor.
    /// </summary>
    Task<T> UpsertSapObject<T>(string objectType, object payload, string id) where T : new();
    Task<T> UpsertSapObject<T>(HanaTableEnum objectType, object payload, string id) where T : new();
    Task<T> UpsertSapObject<T>(string objectType, object payload, int id) where T : new();
    Task<T> UpsertSapObject<T>(HanaTableEnum objectType, object payload, int id) where T : new();

    Task<T> DeleteSapObject<T>(string objectType, string id) where T : new();
    Task<T> DeleteSapObject<T>(HanaTableEnum objectType, string id) where T : new();
    Task<T> DeleteSapObject<T>(string objectType, int id) where T : new();
    Task<T> DeleteSapObject<T>(HanaTableEnum objectType, int id) where T : new();
}
