/*
 * Extension method that finds every key mapped to a given value in a dictionary by scanning all
 * keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.Api.InternalObject
{
    public static class CustomDictionary
    {
        /// <summary>
        /// Returns a lazy query evaluated on enumeration, so later changes to dict show up. The
        /// default comparer lets a null val match null values, and a null dict yields an empty
        /// list.
        /// </summary>
        public static IEnumerable<TKey> KeysFromValue<TKey, TValue>(this Dictionary<TKey, TValue> dict, TValue val)
        {
            if (dict == null)
            {
                return new List<TKey>();
            }

            return dict.Keys.Where(k => EqualityComparer<TValue>.Default.Equals(dict[k], val));
        }
    }
}
