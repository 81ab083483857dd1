/*
 * Holds the step listing mode and step field string; the private parameterless constructor forces
 * callers through the mode-and-fields constructor.
 */
using System;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public class StepQueryParameters : DCFieldsSelectorBase, IStepQueryParameters
    {
        private StepListingMode _StepMode;
        private StepQueryParameters() { }
        public StepListingMode StepPopulationMode
        {
            get { return _StepMode; }
        }

        public StepQueryParameters(string stepMode, string step_fields) : this()
        {
            Initialize(stepMode, step_fields);
        }
        public void Initialize(string stepMode, string step_fields)
        {
            Enum.TryParse<StepListingMode>(stepMode, true, out _StepMode);
            // The field string is recorded only when the mode is not NONE, so with NONE the base
            // field string is left as it was.
            if(_StepMode != StepListingMode.NONE)
            {
                _FieldArrayStr = step_fields;
            }
        }
    }
}
