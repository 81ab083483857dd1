/*
 * Produces variable and display names that are valid and unique within a set of existing objects.
 * GetVariableXmlFormulaValidatedName turns a name into a valid XML NCName and, on request, also
 * replaces characters and whole words listed as unusable in formulas. GetVariableValidatedName
 * runs that step, trims the name to a length cap and appends _1, _2 and so on until no existing
 * object's property matches. GetNextValidName appends (1), (2) instead, and uses ShortenToLength
 * to stay within a maximum length while keeping the suffix. Existing names are read by reflection
 * through a PropertyInfo, and one shared instance is exposed through Current.
 */
using System;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.EntityModels
{
    public class NameHelper : INameHelper
    {
        /// <summary>
        /// Whole names that get a V_ prefix when formula checking is on.
        /// </summary>
        private HashSet<string> _InvalidFormulaNames;
        /// <summary>
        /// Characters that become underscores when formula checking is on, on top of those that XML
        /// rejects.
        /// </summary>
        private HashSet<char> _InvalidFormulaCharacters;

        /// <summary>
        /// Backs Current and is filled on the first read.
        /// </summary>
        private static INameHelper _NameHelper { get; set; }

        /// <summary>
        /// Upper bound on the suffix counter in GetVariableValidatedName.
        /// </summary>
        private const int MAX_RETRY = 10000;
        /// <summary>
        /// Hard cap applied to any maxLength passed to GetVariableValidatedName.
        /// </summary>
        private const int DB_VARIABLE_NAME_CHAR_LIMIT = 100;

        internal NameHelper()
        {
            _InvalidFormulaCharacters = new HashSet<char>
            {
                '-', '+', '=', '&', '.'
            };

            _InvalidFormulaNames = new HashSet<string>
            {
               "true", "false", "null"
            };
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
                    _NameHelper = new NameHelper();
                }

                return _NameHelper;
            }
        }

        /// <summary>
        /// Tells whether the key that is being selected from an enumeboject is unique or not
        /// </summary>
        /// <typeparam name="T">enumerable object</typeparam>
        /// <typeparam name="T1">property of the enumerable object</typeparam>
        /// <param name="enumerable">enumerable of T</param>
        /// <param name="selector">selects property out of T</param>
        /// <returns>true if the key is unique, false otherwise </returns>
        public bool IsUniqueSet<T, T1>(IEnumerable<T> enumerable, Func<T, T1> selector)
        {
            // Returns at the first repeated key, so selector runs only as far as needed. An empty
            // enumerable counts as unique.
            HashSet<T1> hashSet = new HashSet<T1>();
            foreach (var value in enumerable)
            {
                if (!hashSet.Add(selector(value)))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// This overload scans every item and records each repeat, so a key seen three times
        /// appears twice in duplicates.
        /// </summary>
        public bool IsUniqueSet<T, T1>(IEnumerable<T> enumerable, Func<T, T1> selector, out List<T1> duplicates)
        {
            HashSet<T1> hashSet = new HashSet<T1>();
            List<T1> myDuplicates = new List<T1>();
            bool output = true;
            foreach (var value in enumerable)
            {
                if (!hashSet.Add(selector(value)))
                {
                    // selector runs a second time here for the repeated item.
                    myDuplicates.Add(selector(value));
                    output = false;
                }
            }
            duplicates = myDuplicates.ToList();
            return output;
        }

        /// <summary>
        /// Determines as per XML valid character for formulas, 'x' Unicode numeral value
        /// </summary>
        /// <param name="x">Character to be validated as per xml formula valid character rules</param>
        /// <returns>Validation result</returns>
        private bool IsValidFormulaCharacter(char x)
        {
            return !_InvalidFormulaCharacters.Contains(x);
        }

        /// <summary>
        /// Determines as per XML valid formula names
        /// </summary>
        /// <param name="x">String to be validated as per xml formula valid name rules</param>
        /// <returns>Validation result</returns>
        private bool IsValidFormulaName(string x)
        {
            return !_InvalidFormulaNames.Contains(x);
        }

        /// <summary>
        /// Validates variable names as per XML rules for formulas
        /// </summary>
        /// <param name="name">Name to validate</param>
        /// <returns>Valid name string</returns>
        public string GetVariableXmlFormulaValidatedName(string name, bool checkValidFormulaName = false)
        {
            // Empty input returns empty with no prefix.
            if (name.Length == 0)
            {
                return "";
            }

            StringBuilder s = new StringBuilder(name.Length);

            // The V_ prefix is added when the first character cannot start an XML name, e.g. 1abc
            // becomes V_1abc. With formula checking on, it is also added when the whole name is a
            // reserved word, e.g. null becomes V_null. The set compares case-sensitively, so True
            // keeps its form.
            if (!(XmlConvert.IsStartNCNameChar(name[0])) || checkValidFormulaName && !IsValidFormulaName(name))
            {
                s.Append("V_");
            }
            foreach (char c in name)
            {
                // A character is kept only if it is valid inside an XML name and, with formula
                // checking on, is not in the forbidden set; otherwise it becomes an underscore.
                // For example, a-b.c becomes a_b_c with checking and stays a-b.c without.
                s.Append(XmlConvert.IsNCNameChar(c) && (!checkValidFormulaName || IsValidFormulaCharacter(c)) ? c : '_');
            }


            return s.ToString();
        }

        /// <summary>
        /// Check for Uniqueness of variable name in VariableSet and returns the unique name
        /// </summary>
        /// <typeparam name="TEntity">an object that has a tableName</typeparam>
        /// <param name="objectSet">IEnumerable of an object</param>
        /// <param name="column">The property to check unique names against</param>
        /// <param name="suggestedName">variablename suggestion</param>
        /// <param name="sanitizeString">whether check XML formula names</param>
        /// <param name="maxLength">maximum length of the Name</param>
        /// <returns></returns>
        public string GetVariableValidatedName<T>(IEnumerable<T> objectSet, System.Reflection.PropertyInfo column, string suggestedName, bool sanitizeString, int maxLength = DB_VARIABLE_NAME_CHAR_LIMIT)
        {
            // Caps maxLength at 100, e.g. 250 becomes 100. Smaller values pass through unchanged.
            maxLength = maxLength > DB_VARIABLE_NAME_CHAR_LIMIT ? DB_VARIABLE_NAME_CHAR_LIMIT : maxLength;
            if (objectSet == null)
            {
                objectSet = new List<T>();
            }
            // Sanitizing here always runs with formula checking on.
            if (sanitizeString)
            {
                suggestedName = GetVariableXmlFormulaValidatedName(suggestedName, true);
            }

            // Reserves three characters for a suffix. With maxLength 100, a 120-character name is
            // cut to 97 so that _1 or _10 still fits.
            if (suggestedName.Length > maxLength - 3)
            {
                suggestedName = suggestedName.Substring(0, maxLength - 3);
            }
            string baseName = suggestedName;

            // An empty suggestion falls back to variable. It then goes through the same uniqueness
            // loop, so it can come back as variable_1.
            if (String.IsNullOrEmpty(baseName))
            {
                baseName = "variable";
                suggestedName = "variable";
            }
            int i = 1;
            // The match ignores case, so Name and name conflict. Each round tries baseName plus
            // _i, e.g. Amount is taken so Amount_1 is tried, then Amount_2. When baseName plus the
            // suffix would exceed maxLength, the current name is cut and the suffix appended. At
            // most 9999 suffixes are tried.
            while (objectSet.Any(p => string.Equals((string)(column.GetValue(p, null)), suggestedName, StringComparison.OrdinalIgnoreCase)) && i < MAX_RETRY)
            {
                String conflictSuffix = "_" + i;
                if (baseName.Length + conflictSuffix.Length > maxLength)
                {
                    suggestedName = suggestedName.Substring(0, maxLength - conflictSuffix.Length) + conflictSuffix;
                }
                else
                {
                    suggestedName = baseName + conflictSuffix;
                }
                i++;
            }
            // After the loop the name is checked again, this time with an exact, case-sensitive
            // comparison, and an exception is thrown if it still equals an existing value.
            if (objectSet.Any(p => (string)(column.GetValue(p, null)) == suggestedName))
            {
                throw new Exception($"PH: RepeatNameException");
            }
            return suggestedName;
        }

        /// <summary>
        /// Gets differentiated next valid name with other same entity names in the list
        /// </summary>
        /// <param name="pool">a list of name Objects</param>
        /// <param name="column">entity's name to be evaluated</param>
        /// <param name="suggestedName">name after sanitizing characters</param>
        /// <param name="maxNameLength">maximum length of the name</param>
        /// <param name="isCopying">when copying, we use dash to keep naming suggest</param>
        /// <returns></returns>
        public string GetNextValidName<TEntity>(IEnumerable<TEntity> pool, System.Reflection.PropertyInfo column, string suggestedName, int maxNameLength = 200, bool isCopying = false) where TEntity : class
        {
            // The first shortening treats the name as having no (n) suffix yet, so a plain name is
            // simply cut to maxNameLength.
            suggestedName = ShortenToLength(suggestedName, maxNameLength, isCopying, true);
            int i = 1;
            // Existing names are compared in lowercase. The first conflict appends (1); later
            // rounds cut at the last ( and append the next number, so Form becomes Form(1), then
            // Form(2). The loop ends with i at 100, so at most 99 suffixes are tried and the last
            // one is returned as it stands.
            while (pool.Any(p => ((string)column.GetValue(p, null))?.ToLower() == suggestedName.ToLower()) && i < 100)
            {
                if (i > 1)
                {
                    // Cutting at the last ( removes the previous round's (n) before the new number
                    // goes on.
                    suggestedName = suggestedName.Substring(0, suggestedName.LastIndexOf("(")); // chop last parenthasiss
                    suggestedName = suggestedName + "(" + i.ToString() + ")"; //inc by 1 if soluation;1, then try with 2 ,repeat
                    // Shortening with isOriginal false keeps the (n) suffix and trims the text
                    // before it.
                    suggestedName = ShortenToLength(suggestedName, maxNameLength, isCopying, false);

                }
                else if (i == 1)
                {
                    suggestedName = suggestedName + "(" + i.ToString() + ")";
                    suggestedName = ShortenToLength(suggestedName, maxNameLength, isCopying, false);
                }
                i++;
            }
            return suggestedName;
        }

        /// <summary>
        /// helper function to GetNextValidName
        /// Shorten the suggestedName to based on maxNameLength input
        /// </summary>
        /// <param name="suggestedName">name after sanitizing characters</param>
        /// <param name="maxNameLength">maximum length of the name</param>
        /// <param name="isCopying">when copying, we use dash to keep naming suggest</param>
        /// <param name="isOriginal">no existing name in this EntityList</param>
        /// <returns>shortened name with exception ration kept</returns>
        private string ShortenToLength(string suggestedName, int maxNameLength, bool isCopying, bool isOriginal)
        {
            // Names already within the limit come back unchanged.
            if (suggestedName.Length > maxNameLength)
            {
                // For copies, the text from the last dash onward is kept with a space in front of
                // it, and the start of the name is trimmed. With limit 10, Report-Copy-2 gives the
                // suffix " -2" of length 3 and the result "Report- -2".
                if (isCopying && suggestedName.LastIndexOf("-") >= 0)
                {
                    //get the dash number
                    string dashedName = " " + suggestedName.Substring(suggestedName.LastIndexOf("-"));
                    //content name as the number of model name can take
                    suggestedName = suggestedName.Substring(0, maxNameLength - dashedName.Length) + dashedName;
                }
                else
                {
                    if (isOriginal)
                    {
                        //orignal name without suffix
                        suggestedName = suggestedName.Substring(0, maxNameLength);
                    }
                    else
                    {
                        //parentheses number
                        string parentheseNumber = suggestedName.Substring(suggestedName.LastIndexOf("("));
                        // The (n) suffix is kept and the text before it is trimmed. With limit 8,
                        // Budget(12) gives the suffix (12) of length 4 and the result Budg(12).
                        suggestedName = suggestedName.Substring(0, maxNameLength - parentheseNumber.Length) + parentheseNumber;
                    }
                }
            }

            return suggestedName;
        }
    }
}
