using System;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    /// <summary>
    /// Field rules query parameters.
    /// </summary>
    public class FieldRuleQueryParameters : IFieldRuleQueryParameters
    {
        private FieldRuleListingMode _FieldRulePopulationMode;

        /// <summary>
        /// Field Rule list population mode.
        /// </summary>
        public FieldRuleListingMode FieldRulePopulationMode
        {
            get
            {
                return _FieldRulePopulationMode;
            }
        }

        /// <summary>
        /// Construct field rule query parameters with fieldRuleMode = "none".
        /// </summary>
        public FieldRuleQueryParameters()
        {
        }

        /// <summary>
        /// Construct field rule query parameters with field rule population mode.
        /// </summary>
        /// <param name="fieldRuleMode"></param>
        public FieldRuleQueryParameters(String fieldRuleMode)
            :this()
        {
            Initialize(fieldRuleMode);
        }

        /// <summary>
        /// Initialize field rule query parameters with field rule population mode.
        /// </summary>
        /// <param name="fieldRuleMode"></param>
        public void Initialize(string fieldRuleMode)
        {
            FieldRuleListingMode.TryParse(fieldRuleMode, true, out _FieldRulePopulationMode);
        }
    }
}
