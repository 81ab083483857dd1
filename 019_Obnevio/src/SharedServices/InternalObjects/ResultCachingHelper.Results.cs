using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SharedServices.InternalObjects
{
    /// <summary>
    /// The other half of ResultCachingHelper: a cached result by its key name, computed by the instance's (non-public)
    /// method and kept in the dictionary the caller stores back when it is not there yet.
    /// </summary>
    public static partial class ResultCachingHelper
    {
        public static TResult GetCachedResult<TResult>(Dictionary<string, object> cachedData, string keyName, MethodInfo function, object[] args, object instance)
        {
            if (cachedData.TryGetValue(keyName, out object cached))
            {
                return (TResult)cached;
            }
            return UpdateCache<TResult>(cachedData, keyName, function, args, instance);
        }

        public static List<T> GetCachedListResult<T, TInstance>(Dictionary<string, object> cachedData, string keyName, string methodName, object[] args, TInstance instance)
        {
            MethodInfo function = typeof(TInstance).GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Instance);
            return GetCachedResult<IEnumerable<T>>(cachedData, keyName, function, args, instance)?.ToList();
        }
    }
}
