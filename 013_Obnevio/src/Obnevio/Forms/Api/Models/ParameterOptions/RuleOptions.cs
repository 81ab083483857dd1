/*
 * Parses the include query parameter for a fieldStructure entry. include=fieldStructure(id,name)
 * sets IncludeFieldStructure and makes FieldStructureElement ["id","name"]; a bare fieldStructure
 * sets the flag and leaves the list null.
 */
using Obnevio.Forms.EntityModels;
using System.Xml.Serialization;
using System.Web;
using System.ServiceModel;
using System.Collections.Specialized;
using WebCommonCtrls;

namespace Obnevio.Forms.Api.Models.ParameterOptions
{
    /// <summary>
    /// Options class at API level
    /// </summary>
    public class RuleOptions : IParameterOptions
    {
        public bool IncludeFieldStructure { get; set; }
        /// <summary>
        /// A field rather than a property because ProcessOptions passes it as an out argument.
        /// </summary>
        public string[] FieldStructureElement = null;

        public const string INCLUDE = "include";
        public const string FIELD_STRUCTURE = "fieldStructure";
        public void ProcessOptions(NameValueCollection queryParameterCollection)
        {
            string sourceString = QueryParameterHandler.GetSingleValueAsString(queryParameterCollection, RuleOptions.INCLUDE);
            IncludeFieldStructure = SubmissionOptions.GetBooleanAndStringListViaRegex(sourceString, FIELD_STRUCTURE, out FieldStructureElement);
        }
    }
}
