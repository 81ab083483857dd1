/*
 * Declares form query parameters: the form listing mode, preloading components and nested
 * parameter objects for fields, field rules, attributes, lookup rules and themes. The nested
 * objects have setters, so a caller can build or swap each child's parameters after creating the
 * form parameters.
 */
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.SharedServices.QueryServices.QueryParameters;
using Newtonsoft.Json;
using Obnevio.Forms.EntityModels.DataModels;


namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public interface IFormQueryParameters : IApiQueryParameters
    {
        FormListingMode FormPopulationMode { get; }
        IFieldQueryParameters FieldQueryParameters { get; set; }
        IFieldRuleQueryParameters FieldRuleQueryParameters { get; set; }
        IAttributeQueryParameters AttributeQueryParameters { get; set; }
        ILookupRuleQueryParameters LookupRuleQueryParameters { get; set; }
        IThemeQueryParameters ThemeQueryParameters { get; set; }
        FormPreLoadingComponents PreLoadingComponents { get; }
    }
}
