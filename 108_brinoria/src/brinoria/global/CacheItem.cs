/*
 * Wraps a cached value with its creation time, taken when the item is built, and an optional
 * lifetime; Cache.Get removes the item once that lifetime has elapsed.
 */
using System;

namespace brinoria.global
{
    /// <summary>
    /// A Simple Key, Value class with time
    /// </summary>
    internal class CacheItem<T>
    {
        public CacheItem(T value, TimeSpan expiresAfter)
        {
            Value = value;
            this.ExpiresAfter = expiresAfter;
        }

        public CacheItem(T value)
        {
            Value = value;
        }

        public T Value { get; }

        internal DateTimeOffset Created { get; } = DateTimeOffset.Now;

        internal TimeSpan? ExpiresAfter { get; }

    }
}
