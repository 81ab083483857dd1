/*
 * Holds the variable listing mode and variable field string, filled by Initialize from request
 * strings.
 */
using System;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public class VariableQueryParameters : DCFieldsSelectorBase, IVariableQueryParameters
    {
        private VariableListingMode _VariablePopulationMode;
        public VariableListingMode VariablePopulationMode
        {
            get { return _VariablePopulationMode; }
        }
        public VariableQueryParameters() { }

        public VariableQueryParameters(string variableMode, string variable_fields) : this()
        {
            Initialize(variableMode, variable_fields);
        }
        public void Initialize(string variableMode, string variable_fields)
        {
            Enum.TryParse<VariableListingMode>(variableMode, true, out _VariablePopulationMode);
            // Fields are recorded only for a mode other than NONE. An unparsable mode string
            // leaves the enum default, and a NONE mode leaves the base field string unchanged.
            if(_VariablePopulationMode != VariableListingMode.NONE)
            {
                _FieldArrayStr = variable_fields;
            }
        }
    }
}
