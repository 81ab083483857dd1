/*
 * Parses submission query options: the fieldId list, whether routing data is requested in the
 * include parameter, and whether a fieldStructure(...) entry appears there, with its element list.
 * GetBooleanAndStringListViaRegex is shared with RuleOptions for that last step.
 */
using System;
using System.Collections.Generic;
using Obnevio.Forms.EntityModels;
using System.Xml.Serialization;
using System.Web;
using System.ServiceModel;
using System.Collections.Specialized;
using WebCommonCtrls;
using System.Text.RegularExpressions;

namespace Obnevio.Forms.Api.Models.ParameterOptions
{
    /// <summary>
    /// Options class at API level
    /// </summary>
    public class SubmissionOptions : IParameterOptions
    {
        public List<int> FieldIdSelected { get; set; }
        public bool IncludeFieldStructure { get; set; }
        public bool IncludeRoutingData { get; set; }
        /// <summary>
        /// A field so it can be passed as an out argument.
        /// </summary>
        public string[] FieldStructureElement = null;

        public const string INCLUDE = "include";
        public const string FIELD_ID_List = "fieldId";
        public const string ROUTING_DATA = "routing";
        public const string FIELD_STRUCTURE = "fieldStructure";

        public void ProcessOptions(NameValueCollection queryParameterCollection)
        {

            FieldIdSelected = QueryParameterHandler.GetListOfValueAsInt(queryParameterCollection, SubmissionOptions.FIELD_ID_List);

            string sourceString;
            // Besides the routing flag, this returns the raw include string through sourceString,
            // which the next step scans.
            IncludeRoutingData = QueryParameterHandler.GetSingleValueAsBoolean(queryParameterCollection, SubmissionOptions.INCLUDE, out sourceString, ROUTING_DATA);

            IncludeFieldStructure = SubmissionOptions.GetBooleanAndStringListViaRegex(sourceString, FIELD_STRUCTURE, out FieldStructureElement);
        }

        /// <summary>
        /// Looks for parameterName case-insensitively, then takes the text between the first
        /// "parameterName(" and the next ")" and splits it on commas without trimming. For
        /// "routing,fieldStructure(name, type)" this returns true with ["name", " type"].
        /// "fieldStructure" alone gives true and null; a null or non-matching string gives false
        /// and null.
        /// </summary>
        public static bool GetBooleanAndStringListViaRegex(string sourceString, string parameterName, out string[] targetStringList)
        {

            if (sourceString != null && sourceString.IndexOf(parameterName, StringComparison.OrdinalIgnoreCase) != -1)
            {
                // parameterName goes into the pattern unescaped, so it is read as regex syntax.
                // The list needs at least one character, so "fieldStructure()" yields a null list.
                Regex structureListRegex = new Regex(@"(?<=" + parameterName + @"\()[^\(\)]+(?=\))", RegexOptions.IgnoreCase);
                Match mStructureList = structureListRegex.Match(sourceString);
                if (mStructureList.Success)
                {
                    string sStructureList = mStructureList.ToString();
                    targetStringList = sStructureList.Split(',');
                }
                else
                {
                    targetStringList = null;
                }

                return true;
            }
            else
            {
                targetStringList = null;
                return false;
            }

        }
    }
}
