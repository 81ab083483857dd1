using System;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    /// <summary>
    /// Lookup rules query parameters.
    /// </summary>
    public class LookupRuleQueryParameters : DCFieldsSelectorBase, ILookupRuleQueryParameters
    {
        private LookupRuleListingMode _LookupRulePopulationMode;

        /// <summary>
        /// LookupRule list population mode.
        /// </summary>
        public LookupRuleListingMode LookupRulePopulationMode
        {
            get
            {
                return _LookupRulePopulationMode;
            }
        }

        /// <summary>
        /// DB parameter.
        /// </summary>
        public IExternalDatabaseQueryParameters ExternalDatabaseQueryParameters { get; set; }

        /// <summary>
        /// Token Match parameter.
        /// </summary>
        public ILookupTokenMatchQueryParameters LookupTokenMatchQueryParameters { get; set; }

        /// <summary>
        /// Populated Parent Field parameter.
        /// </summary>
        public ILookupPopulatedParentFieldQueryParameters LookupPopulatedParentFieldQueryParameters { get; set; }

        /// <summary>
        /// Construct LookupRulle query parameters with lookupRuleMode = "none".
        /// </summary>
        public LookupRuleQueryParameters()
        {
        }

        /// <summary>
        /// Construct LookupRulle query parameters with listing mode and fields.
        /// </summary>
        /// <param name="lookupRuleMode"></param>
        /// <param name="lookupFields"></param>
        /// <param name="dbFields"></param>
        /// <param name="tokenFields"></param>
        /// <param name="populatedParentFieldFields"></param>
        public LookupRuleQueryParameters(String lookupRuleMode, String lookupFields, String dbFields, String tokenFields, String populatedParentFieldFields)
            :this()
        {
            Initialize(lookupRuleMode, lookupFields, dbFields, tokenFields, populatedParentFieldFields);
        }

        /// <summary>
        /// Initialize LookupRulle query parameters with listing mode and fields.
        /// </summary>
        /// <param name="lookupRuleMode"></param>
        /// <param name="lookupFields"></param>
        /// <param name="dbFields"></param>
        /// <param name="tokenFields"></param>
        /// <param name="populatedParentFieldFields"></param>
        public void Initialize(string lookupRuleMode, string lookupFields, string dbFields, string tokenFields, string populatedParentFieldFields)
        {
            LookupRuleListingMode.TryParse(lookupRuleMode, true, out _LookupRulePopulationMode);
            _FieldArrayStr = lookupFields;
            this.ExternalDatabaseQueryParameters = new ExternalDatabaseQueryParameters(dbFields);
            this.LookupTokenMatchQueryParameters = new LookupTokenMatchQueryParameters(tokenFields);
            this.LookupPopulatedParentFieldQueryParameters = new LookupPopulatedParentFieldQueryParameters(populatedParentFieldFields);
        }
    }
}
