using System;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    /// <summary>
    /// Non-executable object query parameters.
    /// </summary>
    public class NonExecutableQueryParameters : DCFieldsSelectorBase, INonExecutableQueryParameters
    {
        private NonExecutableListingMode _NonExecutablePopulationMode;

        /// <summary>
        /// Non-executable object population mode.
        /// </summary>
        public NonExecutableListingMode NonExecutablePopulationMode
        {
            get
            {
                return _NonExecutablePopulationMode;
            }
        }

        /// <summary>
        /// Construct non-executable query parameters with nonExecutableMode = "none".
        /// </summary>
        public NonExecutableQueryParameters()
        { 
        }

       /// <summary>
        /// Construct non-executable query parameters with population mode and fields.
        /// nonExecutableMode = "none" will ignore non_executable_fields paramter.
        /// </summary>
        /// <param name="nonExecutableMode"></param>
        /// <param name="non_executable_fields"></param>
        public NonExecutableQueryParameters(String nonExecutableMode, String non_executable_fields)
            :this()
        {
            Initialize(nonExecutableMode, non_executable_fields);
        }

        /// <summary>
        /// Initialize non-executable query parameters with population mode and fields.
        /// nonExecutableMode = "none" will ignore non_executable_fields paramter.
        /// </summary>
        /// <param name="nonExecutableMode"></param>
        /// <param name="non_executable_fields"></param>
        public void Initialize(String nonExecutableMode, String non_executable_fields)
        {
            NonExecutableListingMode.TryParse(nonExecutableMode, true, out _NonExecutablePopulationMode);
            if (_NonExecutablePopulationMode != NonExecutableListingMode.NONE)
            {
                this._FieldArrayStr = non_executable_fields;
            }
        }
    }
}
