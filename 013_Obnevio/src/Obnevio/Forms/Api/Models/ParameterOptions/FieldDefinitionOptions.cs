using System;
using System.Collections.Generic;
using Obnevio.Forms.EntityModels;
using System.Xml.Serialization;
using System.Web;
using System.ServiceModel;
using System.Collections.Specialized;
using WebCommonCtrls;

namespace Obnevio.Forms.Api.Models.ParameterOptions
{
    /// <summary>
    /// This options class is for all APIs that support returning business process's field definitions
    /// using the standard REST GET request.
    /// 
    /// If includeFilloutableFieldOnly = true, only fields that are marked as "hasValue" will be returned
    /// To be strict, all the attributes preserved in cf_bp_field_definition are the fields that are marked
    /// as hasValue
    /// </summary>
    public class FieldDefinitionOptions : IParameterOptions
    {
        public List<int> FieldIdSelected { get; set; }
        public string[] ElementSelected { get; set; }
        public bool IncludeFilloutableFieldOnly { get; set; }

        public const string FIELD_ID_List = "fieldId";
        public const string ELEMENT = "element";
        public const string FILLOUTABLE_FIELD_ONLY = "filloutableOnly";

        public FieldDefinitionOptions()
        { }

        /// <summary>
        /// Assign parameter values that are parsed from Query String
        /// </summary>
        /// <param name="queryParameterCollection"></param>
        public void ProcessOptions(NameValueCollection queryParameterCollection)
        { 
            if ((queryParameterCollection != null) && queryParameterCollection.HasKeys())
            {
                FieldIdSelected = QueryParameterHandler.GetListOfValueAsInt(queryParameterCollection, FieldDefinitionOptions.FIELD_ID_List);

                ElementSelected = QueryParameterHandler.GetListOfValueAsString(queryParameterCollection, FieldDefinitionOptions.ELEMENT);

                // This parameter filters results based on submittablein the designer - any fields that have "Is Submittable" unchecked will be filtered out
                IncludeFilloutableFieldOnly = QueryParameterHandler.GetSingleValueAsBoolean(queryParameterCollection, FieldDefinitionOptions.FILLOUTABLE_FIELD_ONLY, (string)null);
            }
        }

        /// <summary>
        /// used in BPA data load, internal use
        /// </summary>
        /// <param name="fieldIdSelected"></param>
        /// <param name="elementSelected"></param>
        /// <param name="includeFilloutableFieldOnly"></param>
        public FieldDefinitionOptions(List<int> fieldIdSelected, string[] elementSelected, bool includeFilloutableFieldOnly) : this()
        {
            FieldIdSelected = fieldIdSelected;
            ElementSelected = elementSelected;
            IncludeFilloutableFieldOnly = includeFilloutableFieldOnly;
        }
    }
}
