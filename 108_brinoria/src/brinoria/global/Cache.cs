using System;
using System.Collections.Concurrent;

namespace brinoria.global
{
    /// <summary>
    /// Thread Safe implementation of cache
    /// </summary>
    internal class Cache<TKey, TValue>
    {
        private readonly ConcurrentDictionary<TKey, CacheItem<TValue>> _cache =
            new ConcurrentDictionary<TKey, CacheItem<TValue>>();

        /// <summary>
        /// TryAdd never overwrites: storing an existing key keeps the old value and its expiry, and
        /// the call gives no sign of this.
        /// </summary>
        public void Store(TKey key, TValue value, TimeSpan expiresAfter)
            => _cache.TryAdd(key, new CacheItem<TValue>(value, expiresAfter));

        public void Store(TKey key, TValue value)
            => _cache.TryAdd(key, new CacheItem<TValue>(value));

        /// <summary>
        /// Returns default(TValue) both for a missing key and for an expired one, so a stored
        /// default cannot be told apart from a miss.
        /// </summary>
        public TValue Get(TKey key)
        {
            // The lookup and the read happen in one step, so a key removed by another thread gives a
            // miss.
            if (!_cache.TryGetValue(key, out var cachedItem)) return default(TValue);

            // Expiry is checked only on read. An entry stored with a 10-minute span and read 10
            // minutes or more later is removed at that point.
            if (cachedItem.ExpiresAfter.HasValue
                && DateTimeOffset.Now - cachedItem.Created >= cachedItem.ExpiresAfter)
            {
                // This item has expired; remove it from cache.
                _cache.TryRemove(key, out var removedItem);
                return default(TValue);
            }

            return cachedItem.Value;
        }
    }
}
