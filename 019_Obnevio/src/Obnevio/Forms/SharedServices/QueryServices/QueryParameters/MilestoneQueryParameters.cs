using System;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{

    /// <summary>
    /// Stage list options.
    /// </summary>
    public class MilestoneQueryParameters : DCFieldsSelectorBase, IMilestoneQueryParameters
    {
        private StageListingMode _StagePopulationMode;

        /// <summary>
        /// Stage list population mode.
        /// </summary>
        public StageListingMode StagePopulationMode
        {
            get
            {
                return _StagePopulationMode;
            }
        }

        /// <summary>
        /// Construct stage query parameters with stagePopulationMode = "none".
        /// </summary>
        public MilestoneQueryParameters()
        { 
        }

       /// <summary>
        /// Construct stage query parameters with stage population mode and fields.
        /// stagePopulationMode = "none" will ignore stage_fields paramter.
        /// </summary>
        /// <param name="stageMode"></param>
        /// <param name="stage_fields"></param>
        public MilestoneQueryParameters(String stageMode, String stage_fields)
            :this()
        {
            Initialize(stageMode, stage_fields);
        }

        /// <summary>
        /// Initialize stage query parameters with stage population mode and fields.
        /// stagePopulationMode = "none" will ignore stage_fields paramter.
        /// </summary>
        /// <param name="stageMode"></param>
        /// <param name="stage_fields"></param>
        public void Initialize(String stageMode, String stage_fields)
        {
            StageListingMode.TryParse(stageMode, true, out _StagePopulationMode);
            if (_StagePopulationMode != StageListingMode.NONE)
            {
                this._FieldArrayStr = stage_fields;
            }
        }

    }
}
