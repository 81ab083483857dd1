/*
 * Reads query-string parameters from a NameValueCollection as a string, a trimmed list of strings,
 * a list of integers or a boolean. Every reader builds on GetSingleValueAsString, so a null
 * collection or a missing parameter yields null, or false for the boolean readers.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Obnevio.Forms.Api.Models.ParameterOptions
{
    /// <summary>
    /// Reads the values of one query-string parameter; a parameter may hold a comma-separated list.
    /// </summary>
    public static class QueryParameterHandler
    {
        public static string GetSingleValueAsString(NameValueCollection queryParameterCollection, string parameterName)
        {
            // A missing key gives null. A key sent more than once comes back as its values joined
            // by commas, which the list readers then split.
            return queryParameterCollection == null ? null : queryParameterCollection[parameterName];
        }

        public static string[] GetListOfValueAsString(NameValueCollection queryParameterCollection, string parameterName)
        {
            string value = GetSingleValueAsString(queryParameterCollection, parameterName);
            // Empty entries are dropped before trimming, e.g. "1, 2,,3" gives ["1", "2", "3"].
            return value == null ? null : value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(v => v.Trim()).ToArray();
        }

        public static List<int> GetListOfValueAsInt(NameValueCollection queryParameterCollection, string parameterName)
        {
            string[] values = GetListOfValueAsString(queryParameterCollection, parameterName);
            // int.Parse throws on any entry that is not an integer in range.
            return values == null ? null : values.Select(int.Parse).ToList();
        }

        /// <summary>
        /// True when the parameter holds "true", or, given a value name, when the parameter lists that value.
        /// </summary>
        public static bool GetSingleValueAsBoolean(NameValueCollection queryParameterCollection, string parameterName, string valueName)
        {
            string sourceString;
            return GetSingleValueAsBoolean(queryParameterCollection, parameterName, out sourceString, valueName);
        }

        public static bool GetSingleValueAsBoolean(NameValueCollection queryParameterCollection, string parameterName, out string sourceString, string valueName)
        {
            // The raw parameter text is handed back through sourceString even when the result is
            // false.
            sourceString = GetSingleValueAsString(queryParameterCollection, parameterName);
            if (sourceString == null)
            {
                return false;
            }
            if (valueName == null)
            {
                bool result;
                // Without a value name, only text that parses as true, in any case, gives true.
                // For example, "True" does and "1" does not.
                return bool.TryParse(sourceString.Trim(), out result) && result;
            }
            // A prefix match that ignores case: valueName "form" is true for "id, FormName".
            return sourceString.Split(',').Any(v => v.Trim().StartsWith(valueName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
