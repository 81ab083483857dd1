using Obnevio.Forms.CommonUtils.SharedDataContract;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SharedServices.DataContracts
{
    /// <summary>
    /// Represents the complete set of available lookup data fields, data sources, and rules for the given sub view. 
    /// Since lookup functionality is all client-side, this is useful when having to in one swoop access
    /// all lookup-related business logic.
    /// </summary>
    [DataContract(Name = "fieldAndLookupRules", Namespace = "")]
    public class FieldsAndLookupRulesDC
    {
        /// <summary>
        /// The set of available fields for the subview
        /// </summary>
        [DataMember(Name="fields")]
        public List<LookupDataField> Fields { get; set; }

        /// <summary>
        /// The set of available lookup rules for the subview
        /// </summary>
        [DataMember(Name = "lookups")]
        public List<LookupRuleDC> Rules { get; set; }

        /// <summary>
        /// The set of available tokens for the subview
        /// </summary>
        [DataMember(Name = "tokens")]
        public List<LookupTokenDefinition> Tokens { get; set; }

        /// <summary>
        /// The set of available data sources for the subview
        /// </summary>
        [DataMember(Name = "dataSources")]
        public List<LookupDataDataSource> DataSources { get; set; }


        public FieldsAndLookupRulesDC()
        {
            Fields = new List<LookupDataField>();
            Rules = new List<LookupRuleDC>();
            Tokens = new List<LookupTokenDefinition>();
            DataSources = new List<LookupDataDataSource>();
        }
    }
}
