using System;
using System.Collections.Generic;
using System.Runtime.Caching;

namespace Obnevio.Forms.CommonUtils.CacheStorage
{
    /// <summary>
    /// The results of dashboard queries kept in the application's memory, by cache key, with the byte ids of the
    /// entries they were built from. Each reader gets its own copy.
    /// </summary>
    public static class Table
    {
        private static readonly MemoryCache _Cache = new MemoryCache("Obnevio.Forms.CacheStorage");

        public static void Add(string key, Dictionary<string, object> data, List<byte[]> dataBytes)
        {
            _Cache.Set(key, Tuple.Create(new Dictionary<string, object>(data), new List<byte[]>(dataBytes ?? new List<byte[]>())), ObjectCache.InfiniteAbsoluteExpiration);
        }

        /// <summary>
        /// The results kept under the key; empty when there are none.
        /// </summary>
        public static void Get(string key, out Dictionary<string, object> data, out List<byte[]> dataBytes)
        {
            var entry = _Cache.Get(key) as Tuple<Dictionary<string, object>, List<byte[]>>;
            data = entry == null ? new Dictionary<string, object>() : new Dictionary<string, object>(entry.Item1);
            dataBytes = entry == null ? new List<byte[]>() : new List<byte[]>(entry.Item2);
        }
    }
}
