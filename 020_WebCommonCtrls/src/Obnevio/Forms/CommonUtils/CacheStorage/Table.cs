using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Obnevio.Forms.CommonUtils.CacheStorage
{
    /// <summary>
    /// The application's cache of computed results: under each key, a dictionary of named results and the
    /// serialized entries that go with it. It lives as long as the process.
    /// </summary>
    public static class Table
    {
        private static readonly ConcurrentDictionary<string, KeyValuePair<Dictionary<string, object>, List<byte[]>>> _Entries
            = new ConcurrentDictionary<string, KeyValuePair<Dictionary<string, object>, List<byte[]>>>();

        /// <summary>
        /// Stores (or replaces) what the key holds.
        /// </summary>
        public static void Add(string key, Dictionary<string, object> data, List<byte[]> dataBytes)
        {
            _Entries[key] = new KeyValuePair<Dictionary<string, object>, List<byte[]>>(data, dataBytes);
        }

        /// <summary>
        /// What the key holds; an empty dictionary and list where it holds nothing.
        /// </summary>
        public static bool Get(string key, out Dictionary<string, object> data, out List<byte[]> dataBytes)
        {
            if (_Entries.TryGetValue(key, out var entry))
            {
                data = entry.Key;
                dataBytes = entry.Value;
                return true;
            }
            data = new Dictionary<string, object>();
            dataBytes = new List<byte[]>();
            return false;
        }
    }
}
