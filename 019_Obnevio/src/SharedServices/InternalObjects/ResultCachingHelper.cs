using Obnevio.Forms.CommonUtils.CacheStorage;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace SharedServices.InternalObjects
{
    /// <summary>
    /// Has functions to store results of commonly-called functions in the application state cache.
    /// Should only be used for functions that have deterministic results when repeatedly called with the same
    /// set of arguments.
    /// </summary>
    public static partial class ResultCachingHelper
    {
        /// <summary>
        /// Numerically hashes an array of strings
        /// </summary>
        /// <param name="args">The set of strings to hash. This should be the set of arguments that will
        /// influence the results of the method being cached</param>
        public static string GetCacheKey(string[] args)
        {
            string concatenatedArgs = String.Concat(args.Select(a => (a ?? "").Length + ":" + a));
            byte[] beforeEncoding = LFMD5.ComputeHash(UTF8Encoding.UTF8.GetBytes(concatenatedArgs.ToLower()));
            return Convert.ToBase64String(beforeEncoding);
        }

        public static Dictionary<string, Object> GetCachedResultsDictionary(string cacheKey, Dictionary<string, object> cachedData, List<byte[]> cachedDataBytes, double timeZoneOffset)
        {
            Table.Get(cacheKey, out cachedData, out cachedDataBytes);
            //check to see that the timeZone is valid
            if (cachedData.ContainsKey("timeZone")  && (double)cachedData["timeZone"] != timeZoneOffset)
            {
                //If time zone changed, the cached result should be invalidated. We need to reset the container.
                cachedData = new Dictionary<string, object>();
            }

            return cachedData;
        }

        public static TResult GetCachedResult<TResult, TInstance>(Dictionary<string, object> cachedData, string keyName, string methodName, object[] args, TInstance instance)
        {   
            MethodInfo function = typeof(TInstance).GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Instance);
            return GetCachedResult<TResult>(cachedData, keyName, function, args, instance);
        }

        private static TResult UpdateCache<TResult>(Dictionary<string, object> cachedData, string keyName, MethodInfo function, object[] args, object instance) 
        {
            cachedData[keyName] = function.Invoke(instance, args);
            return (TResult)cachedData[keyName];
        }
    }
}
