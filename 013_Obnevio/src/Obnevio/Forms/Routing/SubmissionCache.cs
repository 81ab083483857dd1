using System.Collections.Concurrent;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// A process-wide cache of named caches: each entry (cache name, key) holds named values, e.g. a step's
    /// deserialized flow object and the time its definition was last updated.
    /// </summary>
    public static class SubmissionCache
    {
        public static readonly object _lock = new object();

        private static readonly ConcurrentDictionary<string, ConcurrentDictionary<string, object>> Entries =
            new ConcurrentDictionary<string, ConcurrentDictionary<string, object>>();

        public static bool Cached(string cacheName, string key)
        {
            return Entries.ContainsKey(cacheName + "\n" + key);
        }

        public static T Get<T>(string cacheName, string key, string field)
        {
            return Entries.TryGetValue(cacheName + "\n" + key, out var values) && values.TryGetValue(field, out object value) && value is T typed ? typed : default(T);
        }

        public static void Set(string cacheName, string key, string field, object value)
        {
            Entries.GetOrAdd(cacheName + "\n" + key, _ => new ConcurrentDictionary<string, object>())[field] = value;
        }
    }
}
