/*
 * Wraps functions of zero to four arguments so that repeated calls reuse a recent result from one
 * process-wide MemoryCache. Each wrapper builds a string key from the wrapped delegate's method
 * name and the ToString of each argument. While a stored result is under 200 ms old, it is
 * returned without calling the function. Once it is older, the first caller marks the entry and
 * recomputes, and concurrent callers keep getting the old value. Every entry is removed outright
 * after the remove interval, which is 500 ms unless changed.
 */
using System;
using System.Linq;
using System.Runtime.Caching;

namespace Obnevio.Forms.EntityModels.Services
{

    public class FunctionCacheService
    {
        /// <summary>
        /// Shared by every wrapper of every type, so entries for different functions and overloads
        /// sit side by side in this one cache.
        /// </summary>
        private static MemoryCache _mCache = new MemoryCache("FunctionCache");
        private const int DEFAULT_CACHE_REMOVAL_INTERVAL = 500;
        /// <summary>
        /// Read each time an entry is stored, so a change applies only to entries stored after it.
        /// </summary>
        private static int _cacheRemoveInterval = DEFAULT_CACHE_REMOVAL_INTERVAL;
        /// <summary>
        /// Age in milliseconds below which a stored result is returned directly.
        /// </summary>
        private const int _cacheRefreshInterval = 200;

        /// <summary>
        /// Takes milliseconds and affects every wrapper. A value below the 200 ms refresh age makes
        /// entries expire before they turn stale, so the stale-serving path is never reached.
        /// </summary>
        public static void SetCacheRemoveInterval(int cacheTimeout)
        {
            _cacheRemoveInterval = cacheTimeout;
        }

        /// <summary>
        /// The key is the method name alone, so all calls through wrappers of the same method name
        /// share one entry.
        /// </summary>
        public static Func<TResult> Memoize<TResult>(Func<TResult> code)
        {
            return delegate
            {
                string key = code.Method.Name;

                object cache = _mCache.Get(key);
                if (cache != null)
                {
                    FunctionCacheItem functionCache = (FunctionCacheItem)cache;
                    // Example with defaults: an entry stored at 0 ms is returned at 150 ms. At 250
                    // ms the first caller recomputes while the others see isRetrieving and get the
                    // old value. After 500 ms the cache has removed the entry, so the next call
                    // recomputes with no stale fallback.
                    if (functionCache.isRetrieving || functionCache.cacheLoadTime.AddMilliseconds(_cacheRefreshInterval) > DateTime.UtcNow)
                    {
                        return (TResult)functionCache.result;
                    }

                    // The flag is set on the object held in the cache, so other callers reading it
                    // take the branch above until this call replaces the entry. If the function
                    // throws, the flag stays set and the old value keeps being served until the
                    // entry expires.
                    functionCache.isRetrieving = true;
                }

                // Reached on a miss, or by the single caller that set the flag.
                TResult result = code.Invoke();

                // A fresh item with the flag cleared replaces the marked one, which ends stale
                // serving and restarts the 200 ms age.
                var functionCacheItem = new FunctionCacheItem()
                {
                    result = result,
                    cacheLoadTime = DateTime.UtcNow,
                    isRetrieving = false,
                };

                var cacheItemPolicy = new CacheItemPolicy();
                // Absolute expiry counts from this store, not from the last read, so even
                // frequently read entries leave after the remove interval.
                cacheItemPolicy.AbsoluteExpiration = DateTimeOffset.UtcNow.AddMilliseconds(_cacheRemoveInterval);

                _mCache.Set(key, functionCacheItem, cacheItemPolicy);

                return result;
            };
        }

        /// <summary>
        /// Same refresh and expiry rules as the zero-argument form, with the argument's text
        /// appended to the key.
        /// </summary>
        public static Func<TArg, TResult> Memoize<TArg, TResult>(Func<TArg, TResult> code)
        {
            return delegate (TArg param)
            {
                string methodName = code.Method.Name;
                // A null argument becomes the text "null". Other arguments are matched by their
                // ToString text, not by reference or Equals.
                string paramName = param == null ? "null" : param.ToString();

                // Example: method Load called with 42 gives the key "Load42".
                string key = methodName + paramName;

                object cache = _mCache.Get(key);
                if (cache != null)
                {
                    FunctionCacheItem functionCache = (FunctionCacheItem)cache;
                    if (functionCache.isRetrieving || functionCache.cacheLoadTime.AddMilliseconds(_cacheRefreshInterval) > DateTime.UtcNow)
                    {
                        return (TResult)functionCache.result;
                    }

                    functionCache.isRetrieving = true;
                }

                TResult result = code.Invoke(param);

                var functionCacheItem = new FunctionCacheItem()
                {
                    result = result,
                    cacheLoadTime = DateTime.UtcNow,
                    isRetrieving = false,
                };

                var cacheItemPolicy = new CacheItemPolicy();
                cacheItemPolicy.AbsoluteExpiration = DateTimeOffset.UtcNow.AddMilliseconds(_cacheRemoveInterval);

                _mCache.Set(key, functionCacheItem, cacheItemPolicy);

                return result;
            };
        }

        /// <summary>
        /// Same rules as the one-argument form, with the key built from both arguments.
        /// </summary>
        public static Func<TArg1, TArg2, TResult> Memoize<TArg1, TArg2, TResult>(Func<TArg1, TArg2, TResult> code)
        {
            return delegate (TArg1 param1, TArg2 param2)
            {
                string methodName = code.Method.Name;
                string paramName1 = param1 == null ? "null" : param1.ToString();
                string paramName2 = param2 == null ? "null" : param2.ToString();

                string key = Key(methodName, paramName1, paramName2);

                object cache = _mCache.Get(key);
                if (cache != null)
                {
                    FunctionCacheItem functionCache = (FunctionCacheItem)cache;
                    if (functionCache.isRetrieving || functionCache.cacheLoadTime.AddMilliseconds(_cacheRefreshInterval) > DateTime.UtcNow)
                    {
                        return (TResult)functionCache.result;
                    }

                    functionCache.isRetrieving = true;
                }

                TResult result = code.Invoke(param1, param2);

                var functionCacheItem = new FunctionCacheItem()
                {
                    result = result,
                    cacheLoadTime = DateTime.UtcNow,
                    isRetrieving = false,
                };

                var cacheItemPolicy = new CacheItemPolicy();
                cacheItemPolicy.AbsoluteExpiration = DateTimeOffset.UtcNow.AddMilliseconds(_cacheRemoveInterval);

                _mCache.Set(key, functionCacheItem, cacheItemPolicy);

                return result;
            };
        }

        /// <summary>
        /// Same rules as the one-argument form, with the key built from all three arguments.
        /// </summary>
        public static Func<TArg1, TArg2, TArg3, TResult> Memoize<TArg1, TArg2, TArg3, TResult>(Func<TArg1, TArg2, TArg3, TResult> code)
        {
            return delegate (TArg1 param1, TArg2 param2, TArg3 param3)
            {
                string methodName = code.Method.Name;
                string paramName1 = param1 == null ? "null" : param1.ToString();
                string paramName2 = param2 == null ? "null" : param2.ToString();
                string paramName3 = param3 == null ? "null" : param3.ToString();

                string key = Key(methodName, paramName1, paramName2, paramName3);

                object cache = _mCache.Get(key);
                if (cache != null)
                {
                    FunctionCacheItem functionCache = (FunctionCacheItem)cache;
                    if (functionCache.isRetrieving || functionCache.cacheLoadTime.AddMilliseconds(_cacheRefreshInterval) > DateTime.UtcNow)
                    {
                        return (TResult)functionCache.result;
                    }

                    functionCache.isRetrieving = true;
                }

                TResult result = code.Invoke(param1, param2, param3);

                var functionCacheItem = new FunctionCacheItem()
                {
                    result = result,
                    cacheLoadTime = DateTime.UtcNow,
                    isRetrieving = false,
                };

                var cacheItemPolicy = new CacheItemPolicy();
                cacheItemPolicy.AbsoluteExpiration = DateTimeOffset.UtcNow.AddMilliseconds(_cacheRemoveInterval);

                _mCache.Set(key, functionCacheItem, cacheItemPolicy);

                return result;
            };
        }

        /// <summary>
        /// Same rules as the one-argument form, with the key built from all four arguments.
        /// </summary>
        public static Func<TArg1, TArg2, TArg3, TArg4, TResult> Memoize<TArg1, TArg2, TArg3, TArg4, TResult>(Func<TArg1, TArg2, TArg3, TArg4, TResult> code)
        {
            return delegate (TArg1 param1, TArg2 param2, TArg3 param3, TArg4 param4)
            {
                string methodName = code.Method.Name;
                string paramName1 = param1 == null ? "null" : param1.ToString();
                string paramName2 = param2 == null ? "null" : param2.ToString();
                string paramName3 = param3 == null ? "null" : param3.ToString();
                string paramName4 = param4 == null ? "null" : param4.ToString();

                string key = Key(methodName, paramName1, paramName2, paramName3, paramName4);

                object cache = _mCache.Get(key);
                if (cache != null)
                {
                    FunctionCacheItem functionCache = (FunctionCacheItem)cache;
                    if (functionCache.isRetrieving || functionCache.cacheLoadTime.AddMilliseconds(_cacheRefreshInterval) > DateTime.UtcNow)
                    {
                        return (TResult)functionCache.result;
                    }

                    functionCache.isRetrieving = true;
                }

                TResult result = code.Invoke(param1, param2, param3, param4);

                var functionCacheItem = new FunctionCacheItem()
                {
                    result = result,
                    cacheLoadTime = DateTime.UtcNow,
                    isRetrieving = false,
                };

                var cacheItemPolicy = new CacheItemPolicy();
                cacheItemPolicy.AbsoluteExpiration = DateTimeOffset.UtcNow.AddMilliseconds(_cacheRemoveInterval);

                _mCache.Set(key, functionCacheItem, cacheItemPolicy);

                return result;
            };
        }

        /// <summary>
        /// The key of a call of several arguments: each argument's text but the last is prefixed with
        /// its length, so method F with arguments 1 and 23 gives "F:1:123".
        /// </summary>
        private static string Key(string methodName, params string[] paramNames)
        {
            return methodName + string.Concat(paramNames.Take(paramNames.Length - 1).Select(p => ":" + p.Length)) + ":" + string.Concat(paramNames);
        }
    }

    /// <summary>
    /// The stored entry. result is held as object and cast back to TResult on read, cacheLoadTime
    /// is the UTC time of storing, and isRetrieving marks that one caller is recomputing.
    /// </summary>
    class FunctionCacheItem
    {
        public object result;
        public DateTime cacheLoadTime;
        public bool isRetrieving;
    }
}
