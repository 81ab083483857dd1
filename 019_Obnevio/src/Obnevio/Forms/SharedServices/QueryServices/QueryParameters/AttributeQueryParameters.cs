using System;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    /// <summary>
    /// Query paramters for form attribute options.
    /// </summary>
    public class AttributeQueryParameters : DCFieldsSelectorBase, IAttributeQueryParameters
    {
        private AttributeListingMode _AttributePopulationMode;

        public IVariableQueryParameters VariableQueryParameters { get; set; }

        /// <summary>
        /// Attribute list population mode.
        /// </summary>
        public AttributeListingMode AttributePopulationMode
        {
            get
            {
                return _AttributePopulationMode;
            }
        }

        /// <summary>
        /// Construct attribute query parameters with attributePopulationMode = "all" and fields = "all".
        /// And population mode = "all" and fields = "all" for internal variables.
        /// </summary>
        public AttributeQueryParameters()
        {
            Initialize("all", "all", "all", "all");
        }

        /// <summary>
        /// Construct attribute query parameters with attributePopulationMode and fields.
        /// And population mode and fields for internal variables.
        /// AttributePopulationMode = "<see cref="AttributeListingMode.NONE"/>" will ignore attribute_fields.
        /// </summary>
        public AttributeQueryParameters(String attributeMode, String attribute_fields, String variableMode, String variableFields)
            :this()
        {
            Initialize(attributeMode, attribute_fields, variableMode, variableFields);
        }

        /// <summary>
        /// Initialize attribute query parameters, source of parameters is 
        /// an intermeadiate component, so each parameter is passed in string 
        /// format.
        /// AttributePopulationMode = "<see cref="AttributeListingMode.NONE"/>" will ignore attribute_fields.
        /// </summary>
        /// <param name="attributeMode"></param>
        /// <param name="attribute_fields"></param>
        /// <param name="variableMode"></param>
        /// <param name="variableFields"></param>
        public void Initialize(String attributeMode, String attribute_fields, String variableMode, String variableFields)
        {
            AttributeListingMode.TryParse(attributeMode, true, out _AttributePopulationMode);
            if (_AttributePopulationMode != AttributeListingMode.NONE)
            {
                this._FieldArrayStr = attribute_fields;
            }
            this.VariableQueryParameters = new VariableQueryParameters(variableMode, variableFields);
        }
    }
}
