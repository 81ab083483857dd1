/*
 * Gives the same naming services as NameHelper with looser formula rules. A hyphen is allowed and
 * no whole word is reserved, so formula checking only replaces +, =, & and . characters. Suffixing
 * and length trimming follow the same steps, except that an empty suggestion is not replaced by a
 * default. Current hands out this class's own shared instance.
 */
using System;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.EntityModels
{
    public class LegacyNameHelper : INameHelper
    {
        /// <summary>
        /// Stays empty, so IsValidFormulaName always returns true and no reserved word ever
        /// triggers the V_ prefix.
        /// </summary>
        private HashSet<string> _InvalidFormulaNames;
        /// <summary>
        /// The hyphen is absent here, so with formula checking a-b.c becomes a-b_c.
        /// </summary>
        private HashSet<char> _InvalidFormulaCharacters;

        private static INameHelper _NameHelper { get; set; }

        private const int MAX_RETRY = 10000;
        private const int DB_VARIABLE_NAME_CHAR_LIMIT = 100;

        internal LegacyNameHelper()
        {
            _InvalidFormulaCharacters = new HashSet<char>
            {
                '+', '=', '&', '.'
            };

            _InvalidFormulaNames = new HashSet<string>();
        }

        /// <summary>
        /// Instance within application scope
        /// </summary>
        public static INameHelper Current
        {
            get
            {
                if (_NameHelper == null)
                {
                    // Kept apart from NameHelper.Current; each class holds its own instance.
                    _NameHelper = new LegacyNameHelper();
                }

                return _NameHelper;
            }
        }

        /// <summary>
        /// Returns false at the first repeated key. Empty input counts as unique.
        /// </summary>
        public bool IsUniqueSet<T, T1>(IEnumerable<T> enumerable, Func<T, T1> selector)
        {
            HashSet<T1> seen = new HashSet<T1>();
            foreach (var item in enumerable)
            {
                if (!seen.Add(selector(item)))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Records every repeat after the first occurrence, calling selector again for each one.
        /// </summary>
        public bool IsUniqueSet<T, T1>(IEnumerable<T> enumerable, Func<T, T1> selector, out List<T1> duplicates)
        {
            HashSet<T1> seen = new HashSet<T1>();
            List<T1> found = new List<T1>();
            bool unique = true;
            foreach (var item in enumerable)
            {
                if (!seen.Add(selector(item)))
                {
                    found.Add(selector(item));
                    unique = false;
                }
            }
            duplicates = found.ToList();
            return unique;
        }

        private bool IsValidFormulaCharacter(char x)
        {
            return !_InvalidFormulaCharacters.Contains(x);
        }

        private bool IsValidFormulaName(string x)
        {
            return !_InvalidFormulaNames.Contains(x);
        }

        public string GetVariableXmlFormulaValidatedName(string name, bool checkValidFormulaName = false)
        {
            // Empty input returns empty with no prefix.
            if (name.Length == 0)
            {
                return "";
            }

            StringBuilder builder = new StringBuilder(name.Length);

            // Since the reserved-name set is empty, only a first character that cannot start an
            // XML name triggers V_, e.g. 9lives becomes V_9lives.
            if (!XmlConvert.IsStartNCNameChar(name[0]) || checkValidFormulaName && !IsValidFormulaName(name))
            {
                builder.Append("V_");
            }
            foreach (char ch in name)
            {
                bool keep = XmlConvert.IsNCNameChar(ch) && (!checkValidFormulaName || IsValidFormulaCharacter(ch));
                builder.Append(keep ? ch : '_');
            }

            return builder.ToString();
        }

        public string GetVariableValidatedName<T>(IEnumerable<T> objectSet, System.Reflection.PropertyInfo column, string suggestedName, bool sanitizeString, int maxLength = DB_VARIABLE_NAME_CHAR_LIMIT)
        {
            // Same cap as NameHelper: at most 100.
            maxLength = Math.Min(maxLength, DB_VARIABLE_NAME_CHAR_LIMIT);
            if (objectSet == null)
            {
                objectSet = new List<T>();
            }
            if (sanitizeString)
            {
                suggestedName = GetVariableXmlFormulaValidatedName(suggestedName, true);
            }

            // Leaves three characters for a _n suffix, so a longer name is cut to 97 when
            // maxLength is 100.
            if (suggestedName.Length > maxLength - 3)
            {
                suggestedName = suggestedName.Substring(0, maxLength - 3);
            }
            // There is no fallback for an empty name here. An empty root that collides with an
            // existing empty value becomes _1.
            string rootName = suggestedName;

            int attempt = 1;
            // Case-insensitive match, with up to 9999 suffixes tried: Total, then Total_1, then
            // Total_2. When the root plus the suffix would overflow, the current name is cut
            // instead.
            while (objectSet.Any(p => string.Equals((string)column.GetValue(p, null), suggestedName, StringComparison.OrdinalIgnoreCase)) && attempt < MAX_RETRY)
            {
                string suffix = "_" + attempt;
                suggestedName = rootName.Length + suffix.Length > maxLength
                    ? suggestedName.Substring(0, maxLength - suffix.Length) + suffix
                    : rootName + suffix;
                attempt++;
            }
            // The final check uses exact case. A name still taken after the retries raises an
            // exception.
            if (objectSet.Any(p => (string)column.GetValue(p, null) == suggestedName))
            {
                throw new Exception("PH: RepeatNameException");
            }
            return suggestedName;
        }

        public string GetNextValidName<TEntity>(IEnumerable<TEntity> pool, System.Reflection.PropertyInfo column, string suggestedName, int maxNameLength = 200, bool isCopying = false) where TEntity : class
        {
            suggestedName = ShortenToLength(suggestedName, maxNameLength, isCopying, true);
            int counter = 1;
            // The two ifs give the same steps as in NameHelper. Round 1 appends (1), later rounds
            // replace the last (n) with the new number, for at most 99 rounds.
            while (pool.Any(p => ((string)column.GetValue(p, null))?.ToLower() == suggestedName.ToLower()) && counter < 100)
            {
                if (counter > 1)
                {
                    suggestedName = suggestedName.Substring(0, suggestedName.LastIndexOf("("));
                }
                if (counter >= 1)
                {
                    suggestedName = suggestedName + "(" + counter.ToString() + ")";
                    suggestedName = ShortenToLength(suggestedName, maxNameLength, isCopying, false);
                }
                counter++;
            }
            return suggestedName;
        }

        /// <summary>
        /// Trims like NameHelper: a dash suffix for copies, a plain cut for originals, and
        /// otherwise the (n) suffix is kept. With limit 8, Budget(12) gives Budg(12).
        /// </summary>
        private string ShortenToLength(string suggestedName, int maxNameLength, bool isCopying, bool isOriginal)
        {
            if (suggestedName.Length <= maxNameLength)
            {
                return suggestedName;
            }

            if (isCopying && suggestedName.LastIndexOf("-") >= 0)
            {
                string dashSuffix = " " + suggestedName.Substring(suggestedName.LastIndexOf("-"));
                return suggestedName.Substring(0, maxNameLength - dashSuffix.Length) + dashSuffix;
            }
            if (isOriginal)
            {
                return suggestedName.Substring(0, maxNameLength);
            }
            string numberSuffix = suggestedName.Substring(suggestedName.LastIndexOf("("));
            return suggestedName.Substring(0, maxNameLength - numberSuffix.Length) + numberSuffix;
        }
    }
}
