/*
 * Key-based cache with absolute expiry. Add returns a bool, Set returns nothing, and Remove
 * returns an object.
 */
using System;

namespace PrineVia.Core
{
    public interface ICache
    {
        bool Add(string key, object value, DateTimeOffset absoluteExpiration);
        bool Contains(string key);
        object Get(string key);
        object Remove(string key);
        void Set(string key, object value, DateTimeOffset absoluteExpiration);
    }
}
