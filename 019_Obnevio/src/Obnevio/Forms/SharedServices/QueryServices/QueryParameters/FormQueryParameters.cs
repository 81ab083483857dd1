using Obnevio.Forms.EntityModels.QueryObjects;
using System;
using System.Collections.Generic;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    /// <summary>
    /// Form query parameters.
    /// </summary>
    public class FormQueryParameters : DCFieldsSelectorBase, IFormQueryParameters
    {
        private FormListingMode _FormPopulationMode;
        private FormPreLoadingComponents _PreLoadingComponents;

        /// <summary>
        /// Form listing mode.
        /// </summary>
        public FormListingMode FormPopulationMode
        {
            get
            {
                return _FormPopulationMode;
            }
        }

        /// <summary>
        /// Field query parameters.
        /// </summary>
        public IFieldQueryParameters FieldQueryParameters { get; set; }

        /// <summary>
        /// Field Rule query parameters.
        /// </summary>
        public IFieldRuleQueryParameters FieldRuleQueryParameters { get; set; }

        /// <summary>
        /// Attribute query parameters.
        /// </summary>
        public IAttributeQueryParameters AttributeQueryParameters { get; set; }

        /// <summary>
        /// Lookup Rule query parameters.
        /// </summary>
        public ILookupRuleQueryParameters LookupRuleQueryParameters { get; set; }

        /// <summary>
        /// Theme query parameters.
        /// </summary>
        public IThemeQueryParameters ThemeQueryParameters { get; set; }

        /// <summary>
        /// Components which are eager loaded.
        /// </summary>
        public FormPreLoadingComponents PreLoadingComponents
        {
            get
            {
                if (this._PreLoadingComponents == null)
                {
                    this._PreLoadingComponents = new FormPreLoadingComponents();
                    this._PreLoadingComponents.Components = new List<FormComponents>();
                    if (this.FieldQueryParameters != null && this.FieldQueryParameters.FieldPopulationMode != FieldListingMode.NONE)
                    {
                        this._PreLoadingComponents.Components.Add(FormComponents.FIELD);
                    }
                    if (this.FieldRuleQueryParameters != null && this.FieldRuleQueryParameters.FieldRulePopulationMode != FieldRuleListingMode.NONE)
                    {
                        this._PreLoadingComponents.Components.Add(FormComponents.FIELD_RULE);
                    }
                    if (this.AttributeQueryParameters != null && this.AttributeQueryParameters.AttributePopulationMode != AttributeListingMode.NONE)
                    {
                        this._PreLoadingComponents.Components.Add(FormComponents.ATTRIBUTE);
                    }
                    if (this.LookupRuleQueryParameters != null && this.LookupRuleQueryParameters.LookupRulePopulationMode != LookupRuleListingMode.NONE)
                    {
                        this._PreLoadingComponents.Components.Add(FormComponents.LOOKUP_RULE);
                    }
                }
                return this._PreLoadingComponents;
            }
        }

        /// <summary>
        /// Construct form query parameters with default parameters.
        /// </summary>
        public FormQueryParameters()
        {
        }

        /// <summary>
        /// Contruct form query parameters with given parameters.
        /// </summary>
        /// <param name="formMode"></param>
        /// <param name="form_fields"></param>
        /// <param name="fieldMode"></param>
        /// <param name="field_fields"></param>
        /// <param name="fieldRuleMode"></param>
        /// <param name="attributeMode"></param>
        /// <param name="attribute_fields"></param>
        /// <param name="variableMode"></param>
        /// <param name="variable_fields"></param>
        /// <param name="lookupRuleMode"></param>
        /// <param name="lookupRuleField"></param>
        /// <param name="themeMode"></param>
        public FormQueryParameters(String formMode, String form_fields,
            String fieldMode, String field_fields, String fieldRuleMode,
            String attributeMode, String attribute_fields, String variableMode, String variable_fields,
            String lookupRuleMode, String lookupRuleField, String themeMode)
            : this()
        {
            Initialize(formMode, form_fields, fieldMode, field_fields, fieldRuleMode,
            attributeMode, attribute_fields, variableMode, variable_fields,
            lookupRuleMode, lookupRuleField, themeMode);
        }
        /// <summary>
        /// Initialize with given parameters. FormPopulationMode = "none" ignores all 
        /// the other parameters.
        /// </summary>
        /// <param name="formMode"></param>
        /// <param name="form_fields"></param>
        /// <param name="fieldMode"></param>
        /// <param name="field_fields"></param>
        /// <param name="fieldRuleMode"></param>
        /// <param name="attributeMode"></param>
        /// <param name="attribute_fields"></param>
        /// <param name="variableMode"></param>
        /// <param name="variable_fields"></param>
        /// <param name="lookupRuleMode"></param>
        /// <param name="lookupRuleField"></param>
        /// <param name="themeMode"></param>
        public void Initialize(String formMode, String form_fields,
            String fieldMode, String field_fields, String fieldRuleMode,
            String attributeMode, String attribute_fields, String variableMode, String variable_fields,
            String lookupRuleMode, String lookupRuleField, String themeMode)
        {
            FormListingMode.TryParse(formMode, true, out _FormPopulationMode);
            if (_FormPopulationMode != FormListingMode.NONE)
            {
                this._FieldArrayStr = form_fields;
                this.FieldQueryParameters = new FieldQueryParameters(fieldMode, field_fields);
                this.FieldRuleQueryParameters = new FieldRuleQueryParameters(fieldRuleMode);
                this.AttributeQueryParameters = new AttributeQueryParameters(attributeMode, attribute_fields, variableMode, variable_fields);
                this.LookupRuleQueryParameters = new LookupRuleQueryParameters(lookupRuleMode, lookupRuleField, "all", "all", "all");
                this.ThemeQueryParameters = new ThemeQueryParameters(themeMode);
            }

        }




    }
}
