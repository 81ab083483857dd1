/*
 * Holds the swimming lane listing mode and lane field string for a request, both parsed by
 * Initialize.
 */
using System;
using Obnevio.Forms.EntityModels.DataModels;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public class SwimmingLaneQueryParameters : DCFieldsSelectorBase, ISwimmingLaneQueryParameters
    {
        private SwimmingLaneListingMode _SwimmingLanePopulationMode;
        public SwimmingLaneListingMode SwimmingLanePopulationMode
        {
            get { return _SwimmingLanePopulationMode; }
        }

        public SwimmingLaneQueryParameters() { }

        public SwimmingLaneQueryParameters(string laneMode, string lane_fields) : this()
        {
            Initialize(laneMode, lane_fields);
        }

        public void Initialize(string laneMode, string lane_fields)
        {
            Enum.TryParse<SwimmingLaneListingMode>(laneMode, true, out _SwimmingLanePopulationMode);
            // Lane fields are kept only when lanes are requested; a NONE mode leaves the base
            // field string untouched. ProcessQueryParameters checks this mode when deciding
            // whether to pre-load lanes.
            if (_SwimmingLanePopulationMode != SwimmingLaneListingMode.NONE)
            {
                _FieldArrayStr = lane_fields;
            }
        }
    }
}
