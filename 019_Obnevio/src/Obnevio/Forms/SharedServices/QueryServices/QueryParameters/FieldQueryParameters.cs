using System;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    /// <summary>
    /// Field list listing options.
    /// </summary>
    public class FieldQueryParameters : DCFieldsSelectorBase , IFieldQueryParameters
    {
        private FieldListingMode _FieldPopulationMode;

        /// <summary>
        /// Type of fields to get cached.
        /// </summary>
        public FieldListingMode FieldPopulationMode
        {
            get
            {
                return _FieldPopulationMode;
            }
        }

        /// <summary>
        /// LookupPopulatedParentField query parameters.
        /// </summary>
        public ILookupPopulatedParentFieldQueryParameters LookupPopulatedParentFieldQueryParameters { get; set; }

        /// <summary>
        /// Construct field query paramters with default parameters.
        /// </summary>
        public FieldQueryParameters()
        {
        }

        /// <summary>
        /// Construct field query parameters with specific listing mode 
        /// and fields, also construct lookup populated parent field query parameters.
        /// FieldPopulationMode = "none" will ignore field_fields parameter.
        /// </summary>
        /// <param name="fieldMode"></param>
        /// <param name="field_fields"></param>
        public FieldQueryParameters(String fieldMode, String field_fields)
            : this()
        {
            Initialize(fieldMode, field_fields);
        }

        /// <summary>
        /// Initialize field query parameters.
        /// FieldPopulationMode = "none" will ignore field_fields parameter.
        /// </summary>
        /// <param name="fieldMode"></param>
        /// <param name="field_fields"></param>
        public void Initialize(String fieldMode, String field_fields)
        {
            FieldListingMode.TryParse(fieldMode, true, out _FieldPopulationMode);
            if (_FieldPopulationMode != FieldListingMode.NONE)
            {
                this._FieldArrayStr = field_fields;
            }
            this.LookupPopulatedParentFieldQueryParameters = new LookupPopulatedParentFieldQueryParameters("id, lookupRuleID, externalColumn");
        }
    }
}
