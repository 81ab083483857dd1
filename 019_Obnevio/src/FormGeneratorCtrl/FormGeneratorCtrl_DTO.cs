using System;
using System.Collections.Generic;
using System.Runtime.Serialization;  // To use [DataContract] and [DataMember]
using System.Linq;
using System.ComponentModel;
using System.Web.Script.Serialization;

namespace FormGeneratorCtrl
{
    #region Attribute Collection
    /// <summary>
    /// Attribute DataContract class for FormGenerator web service 
    /// Contains Attribute objects.
    /// </summary>
    [DataContract(Name = "attribute", Namespace = "")]
    public class AttributeDCFormGen
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "memberId")]
        public int? MemberId { get; set; }

        [DataMember(Name = "memberPath")]
        public string MemberPath { get; set; }

        [DataMember(Name = "variable")]
        public VariableDCFormGen Variable { get; set; }

        [DataMember(Name = "defaultFieldType")]
        public string DefaultFieldType { get; set; }
    }

    /// <summary>
    /// Attribute DataCollection class for FormGenerator web service 
    /// Contains Attribute objects.
    /// </summary>
    [CollectionDataContract(Name = "attributes", ItemName = "attribute", Namespace = "")]
    public class AttributeDCFormGenList : List<AttributeDCFormGen>
    {
    }
    #endregion

    #region Field Collection

    /// <summary>
    /// Field DataContract class for FormGenerator web service 
    /// Implements the list data collection in derived class.
    /// </summary>
    [DataContract(Namespace = "")]
    public class FieldDCFormGen
    {
        /// <summary>
        /// Data Member to indicate the form id
        /// </summary>
        [DataMember(Order = 0, Name = "formId")]
        public int FormId { get; set; }

        /// <summary>
        /// Data Member to indicate the field id
        /// </summary>
        [DataMember(Order = 1, Name = "fieldId")]
        public int FieldId { get; set; }

        /// <summary>
        /// Data Member to indicate the position of the field
        /// </summary>
        [DataMember(Order = 2, Name = "position")]
        public int Position { get; set; }

        /// <summary>
        /// Data Member to indicate the label of the field
        /// </summary>
        [DataMember(Order = 3, Name = "label")]
        public string Label { get; set; }

        /// <summary>
        /// Data Member to indicate the sublabel of the field
        /// </summary>
        [DataMember(Order = 4, Name = "subLabel")]
        public string SubLabel { get; set; }

        /// <summary>
        /// Data Member to indicate the help text of the field
        /// </summary>
        [DataMember(Order = 5, Name = "helpText")]
        public string Helptext { get; set; }

        /// <summary>
        /// Data Member to indicate the tooltip of the field
        /// </summary>
        [DataMember(Order = 6, Name = "tooltip")]
        public string ToolTip { get; set; }

        /// <summary>
        /// Data Member to indicate the control Type of the field
        /// </summary>
        [DataMember(Order = 7, Name = "type")]
        public string Type { get; set; }

        /// <summary>
        /// Data Member to indicate the required flag of the field
        /// </summary>
        [DataMember(Order = 8, Name = "isRequired")]
        public bool IsRequired { get; set; }

        /// <summary>
        /// Data Member to indicate the hidden flag of the field
        /// </summary>
        [DataMember(Order = 9, Name = "isHidden")]
        public bool IsHidden { get; set; }

        /// <summary>
        /// Data Member to indicate the unique flag of the field
        /// </summary>
        [DataMember(Order = 10, Name = "isUnique")]
        public bool IsUnique { get; set; }

        /// <summary>
        /// Data Member to indicate the size of the select field
        /// </summary>
        [DataMember(Order = 11, Name = "size")]
        public int? Size { get; set; }

        /// <summary>
        /// Data Member to indicate the maximum length of a text box field
        /// </summary>
        [DataMember(Order = 12, Name = "length")]
        public int? Length { get; set; }

        /// <summary>
        /// Data Member to indicate the collumns number of a text area
        /// </summary>
        [DataMember(Order = 13, Name = "cols")]
        public int? Cols { get; set; }

        /// <summary>
        /// Data Member to indicate the rows number of a text area
        /// </summary>
        [DataMember(Order = 14, Name = "rows")]
        public int? Rows { get; set; }

        /// <summary>
        /// Data Member to indicate the default value
        /// </summary>
        [DataMember(Order = 15, Name = "defaultvalue")]
        public string DefaultValue { get; set; }

        /// <summary>
        /// Data Member to indicate the format for a text field
        /// </summary>
        [DataMember(Order = 16, Name = "format")]
        public string Format { get; set; }

        /// <summary>
        /// Data Member to indicate the range type for number field
        /// </summary>
        [DataMember(Order = 17, Name = "rangeType")]
        public string RangeType { get; set; }

        /// <summary>
        /// Data Member to indicate the minimum for number field
        /// </summary>
        [DataMember(Order = 18, Name = "rangeMin")]
        public int? RangeMin { get; set; }

        /// <summary>
        /// Data Member to indicate the maximum for number field
        /// </summary>
        [DataMember(Order = 19, Name = "rangeMax")]
        public int? RangeMax { get; set; }

        /// <summary>
        /// Data Member to indicate the layout for a multiple choice field
        /// </summary>
        [DataMember(Order = 21, Name = "layout")]
        public string Layout { get; set; }

        /// <summary>
        /// Data Member to indicate the choices array for a field
        /// </summary>
        [DataMember(Order = 22, Name = "choices")]
        public string Choices { get; set; }

        /// <summary>
        /// Data Member to indicate the subfields array for a name field
        /// </summary>
        [DataMember(Order = 23, Name = "subfields")]
        public string Subfields { get; set; }

        /// <summary>
        /// Data Member to indicate the class name for a multiple choice field
        /// </summary>
        [DataMember(Order = 24, Name = "classNames")]
        public string ClassNames { get; set; }

        /// <summary>
        /// Data Member to indicate the read only flag of the field
        /// </summary>
        [DataMember(Order = 25, Name = "isReadonly")]
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Data Member to indicate if the key or label values are used for a dataset field
        /// </summary>
        [DataMember(Order = 27, Name = "useVal")]
        public bool IsUseVal { get; set; }

        /// <summary>
        /// Data Member to indicate the digits only flag of the field
        /// </summary>
        [DataMember(Order = 28, Name = "isDigits")]
        public bool IsDigits { get; set; }

        /// <summary>
        /// Data Member to indicate allow other flag is enabled in the field
        /// </summary>
        [DataMember(Order = 29, Name = "isAllowOther")]
        public bool IsAllowOther { get; set; }

        /// <summary>
        /// Data Member to indicate other choice to the field
        /// </summary>
        [DataMember(Order = 30, Name = "otherChoice")]
        public string OtherChoice { get; set; }

        /// <summary>
        /// Data Member to indicate custom field name.
        /// </summary>
        [DataMember(Order = 31, Name = "customFieldName")]
        public string CustomFieldName { get; set; }

        /// <summary>
        /// Data Member to indicate Validation Pattern.
        /// </summary>
        [DataMember(Order = 32, Name = "validationPattern")]
        public string ValidationPattern { get; set; }

        /// <summary>
        /// Data Member to indicate multi-language labels for select fields.
        /// </summary>
        [DataMember(Order = 33, Name = "optionLabel")]
        public OptionLabelDictionary Option_Label { get; set; }

        /// <summary>
        /// Data Member to indicate extended multi-language labels for select fields.
        /// </summary>
        [DataMember(Order = 34, Name = "optionLabelex")]
        public OptionLabelDictionary OptionLabelEx { get; set; }

        /// <summary>
        /// Data Member to indicate the repeatable flag of the field
        /// </summary>
        [DataMember(Order = 35, Name = "isRepeatable")]
        public bool IsRepeatable { get; set; }

        /// <summary>
        /// Data Member to indicate attribute id for extended attribute
        /// </summary>
        [DataMember(Order = 36, Name = "attributeId")]
        public Guid? AttributeId { get; set; }

        /// <summary>
        /// Data Member to indicate the file extension for file upload
        /// </summary>
        [DataMember(Order = 39, Name = "fileExtension")]
        public string FileExtension { get; set; }

        /// <summary>
        /// Data Member to indicate the max.file size for file upload
        /// </summary>
        [DataMember(Order = 40, Name = "fileMaxSize")]
        public int? FileMaxSize { get; set; }

        /// <summary>
        /// Data Member to indicate the format for currency by locale 
        /// </summary>
        [DataMember(Order = 41, Name = "currencyFormat")]
        public string CurrencyFormat { get; set; }

        /// <summary>
        /// Data Member to indicate whether the field to be included in a summary page
        /// </summary>
        [DataMember(Order = 42, Name = "isUserInSummary")]
        public bool IsUserInSummary { get; set; }

        /// <summary>
        /// Data Member to indicate belong to forms for attribute
        /// </summary>
        [DataMember(Order = 43, Name = "belongToForms")]
        public List<int> BelongToForms { get; set; }

        /// <summary>
        /// Data Member to indicate to load the signature
        /// </summary>
        [DataMember(Order = 44, Name = "loadDefaultSignature")]
        public bool LoadDefaultSignature { get; set; }

        /// <summary>
        /// Data Member to indicate member id for meta data mappings
        /// </summary>
        [DataMember(Order = 45, Name = "memberId")]
        public Guid? MemberId { get; set; }

        /// <summary>
        /// Data Member to indicate member path for meta data mappings
        /// </summary>
        [DataMember(Order = 46, Name = "memberPath")]
        public string MemberPath { get; set; }

        /// <summary>
        /// Data Member to indicate member name for meta data mappings
        /// </summary>
        [DataMember(Order = 47, Name = "memberName")]
        public string MemberName { get; set; }

        /// <summary>
        /// Data Member to indicate the member type for meta data mappings
        /// </summary>
        [DataMember(Order = 48, Name = "attributeType")]
        public string AttributeType { get; set; }

        /// <summary>
        /// Data Member to indicate the IsPreviousDataPreserved flag
        /// </summary>
        [DataMember(Order = 49, Name = "isPreviousDataPreserved")]
        public bool IsPreviousDataPreserved { get; set; }
        /// <summary>
        /// Data Member to indicate the IsSeparatorEnabled flag
        /// </summary>
        [DataMember(Order = 50, Name = "isSeparatorEnabled")]
        public bool IsSeparatorEnabled { get; set; }

        /// <summary>
        /// Data Member to indicate the Max.DecimalPlaces allowed
        /// </summary>
        [DataMember(Order = 51, Name = "maxDecimalPlaces")]
        public int? MaxDecimalPlaces { get; set; }

        /// <summary>
        /// Data Member to indicate the HideSectionLabel flag
        /// </summary>
        [DataMember(Order = 52, Name = "hideSectionLabel")]
        public bool HideSectionLabel { get; set; }
        
        /// <summary>
        /// Data Member to indicate the date time showtime flag
        /// </summary>
        [DataMember(Order = 53, Name = "showtime")]
        public bool ShowTime { get; set; }

        /// <summary>
        /// Data Member to indicate to variable generated type
        /// </summary>
        [DataMember(Order = 54, Name = "variableGenerated")]
        public VariableGeneratedType VariableGenerated { get; set; }

        /// <summary>
        /// Data Member to indicate variable id for ceporting variable selection
        /// </summary>
        [DataMember(Order = 55, Name = "variableId")]
        public Guid? VariableId { get; set; }

        protected static string FindUniqueChoiceValue(string hint, List<string> existValues)
        {
            String NameHint = hint;
            int SeedValue = 1;
            while (existValues.Contains(NameHint))
            {
                NameHint = hint + "_" + SeedValue.ToString();
                SeedValue += 1;
            }
            return NameHint;
        }

        protected static string FindUniqueChoiceKey(string hint, List<string> existKeys)
        {
            String NameHint = hint;
            int SeedValue = 1;
            while (existKeys.Contains(NameHint))
            {
                NameHint = hint + " (" + SeedValue.ToString() + ")";
                SeedValue += 1;
            }
            return NameHint;
        }

        public static string FindUniqueKeyValue(string Hint, Dictionary<string, string>.KeyCollection nameValuePair)
        {
            string NameHint = Hint;
            for (int i = 1; i < 100; i++)
            {
                if (!nameValuePair.Contains(NameHint))
                {
                    return NameHint;
                }
                NameHint = Hint + " (" + i.ToString() + ")";
            }
            return Hint;
        }
        
        /// <summary>
        /// This Method returns OptionLabel Dictionary type choices.  
        /// </summary>
        public OptionLabelDictionary[] GetOptionLabelChoices()
        {
            List<OptionLabelDictionary> returnValues = new List<OptionLabelDictionary>();

            if (!string.IsNullOrEmpty(this.Choices))
            {
                //First Convert the string to a dynamic string parsable format.
                string dynamicJS = this.Choices;

                //Give maximum length permissible in serialization.                
                JavaScriptSerializer serializer = new JavaScriptSerializer() { MaxJsonLength = Int32.MaxValue };
                serializer.RegisterConverters(new List<JavaScriptConverter> { new WebCommonCtrls.DynamicJsonConverter() });

                if (dynamicJS.Substring(0, 1) != "[")
                    dynamicJS = "[" + dynamicJS + "]";

                //Deserialize into a dynamic collection
                dynamic deserializedObject = serializer.Deserialize(dynamicJS, typeof(object));

                foreach (var block in deserializedObject)
                {
                    OptionLabelDictionary labelKeyValues = new OptionLabelDictionary();
                    foreach (var entry in block.GetDictionary())
                    {
                        labelKeyValues.Add(FindUniqueKeyValue(entry.Key, labelKeyValues.Keys), entry.Value);
                    }
                    returnValues.Add(labelKeyValues);
                }
            }
            return returnValues.ToArray();
        }
    }

    /// <summary>
    /// OptionLabelItem DataContract class for FormGenerator web service.
    /// Implements the label choices for select fields.
    /// {
    ///   "label" : { "choices" : {"text1" : "value1"..},"languageCode" : "en_US"},  
    /// }
    /// </summary>
    [CollectionDataContract(ItemName = "option", KeyName = "text", ValueName = "value", Namespace = "")]
    public class OptionLabelDictionary : Dictionary<string, string>
    {
        public OptionLabelDictionary()
            : base()
        {
        }

        public OptionLabelDictionary(Dictionary<string, string> d)
            : base(d)
        {
        }

    }

    /// <summary>
    /// Field DataCollection class for FormGenerator web service 
    /// Implements the list data collection in derived class.
    /// </summary>
    [CollectionDataContract(Name = "fields", ItemName = "field", Namespace = "")]
    [KnownType(typeof(FieldDCFormGen))] // Added this to allow dllist to be added to this collection.
    public class BaseFieldList : List<FieldDCFormGen>
    {
    }

    #endregion

    #region Field Rule Collection

    /// <summary>
    /// Field Rule DataContract class for FormGenerator web service 
    /// Implements the list of rules in derived class.
    /// </summary>
    [DataContract(Name = "fieldRule", Namespace = "")]
    public class FieldRuleDCFormGen
    {
        /// <summary>
        /// Id of the field rule
        /// </summary>
        [DataMember(Name = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// Target list of the rule
        /// </summary>
        [DataMember(Name = "targets")]
        public RuleTargetDCFormGenList RuleTargets { get; set; }

        /// <summary>
        /// Criteria List that filter the the rule application
        /// </summary>
        [DataMember(Name = "criteria")]
        public RuleCriterionDCFormGenList RuleCriteria { get; set; }

        /// <summary>
        /// Logic applied to the criteria
        /// </summary>
        [DataMember(Name = "criteriaLogic")]
        [DefaultValue("__NA")]
        public string CriteriaLogic { get; set; }

        /// <summary>
        /// Posistion of the field rule in the list
        /// </summary>
        [DataMember(Name = "position")]
        public int? Position { get; set; }
    }

    /// <summary>
    /// Field Rule DataCollection class for FormGenerator web service 
    /// Implements the list of field rules.
    /// </summary>
    [CollectionDataContract(Name = "fieldRules", ItemName = "fieldRule", Namespace = "")]
    public class FieldRuleDCFormGenList : List<FieldRuleDCFormGen>
    {
    }
    #endregion

    #region Rule Criterion Collection

    /// <summary>
    /// Rule criterion DataContract class for FormGenerator web service 
    /// Implements the list of rule criterion in derived class.
    /// </summary>
    [DataContract(Name = "criterion", Namespace = "")]
    public class RuleCriterionFormGenDC
    {
        /// <summary>
        /// Id of the conditional field.
        /// </summary>
        [DataMember(Name = "referenceFieldId")]
        public int? ConditionalFieldId { get; set; }

        /// <summary>
        /// Operator that define the filteration
        /// </summary>
        [DataMember(Name = "operator")]
        [DefaultValue("__NA")]
        public string Operator { get; set; }

        /// <summary>
        /// Condition value
        /// </summary>
        [DataMember(Name = "value")]
        [DefaultValue("__NA")]
        public string Condition { get; set; }

        /// <summary>
        /// Criterion Position
        /// </summary>
        [DataMember(Name = "position")]
        public int? Position { get; set; }
    }

    /// <summary>
    /// Rule Criterion DataCollection class for FormGenerator web service 
    /// Implements the list of rule criterion.
    /// </summary>
    [CollectionDataContract(Name = "criteria", ItemName = "criterion", Namespace = "")]
    public class RuleCriterionDCFormGenList : List<RuleCriterionFormGenDC>
    {
    }
    #endregion

    #region Rule Target Collection

    /// <summary>
    /// Rule Target DataContract class for FormGenerator web service 
    /// Implements the list of rule target in derived class.
    /// </summary>
    [DataContract(Name = "target", Namespace = "")]
    public class RuleTargetDCFormGen
    {
        /// <summary>
        /// Id of the target field
        /// </summary>
        [DataMember(Name = "targetFieldId")]
        public int? TargetFieldId { get; set; }

        /// <summary>
        /// Target action
        /// </summary>
        [DataMember(Name = "action")]
        [DefaultValue("__NA")]
        public string Action { get; set; }

        /// <summary>
        /// Position of the target
        /// </summary>
        [DataMember(Name = "position")]
        public int? Position { get; set; }

        /// <summary>
        /// Standard or Custom hidden field value validation will have to be trigerred.
        /// </summary>
        [DataMember(Name = "hiddenBehavior")]
        public HiddenFieldValidationType HiddenFieldValidationType { get; set; }
    }

    /// <summary>
    /// Rule Target DataCollection class for FormGenerator web service 
    /// Implements the list of rule targets.
    /// </summary>
    [CollectionDataContract(Name = "targets", ItemName = "target", Namespace = "")]
    public class RuleTargetDCFormGenList : List<RuleTargetDCFormGen>
    {
    }
    #endregion

    #region Form Implementation

    /// <summary>
    /// Form DataContract class for FormGenerator web service 
    /// implements the form data contract
    /// </summary>
    [DataContract(Name = "form", Namespace = "")]
    public class FormDCFormGen
    {
        /// <summary>
        /// Data Member for Form Id
        /// </summary>
        [DataMember(Name = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// Data Member for Form Name
        /// </summary>
        [DataMember(Name = "name")]
        [DefaultValue("__NA")]
        public string Name { get; set; }

        /// <summary>
        /// Data Member for Form Date
        /// </summary>
        [DataMember(Name = "updatedAt")]
        public DateTime? DateUpdated { get; set; }

        /// <summary>
        /// Data Member for collection of form list
        /// </summary>
        [DataMember(Name = "fields")]
        public BaseFieldList FieldDCList { get; set; }

        /// <summary>
        /// Data Member for collection of field rule list
        /// </summary>
        [DataMember(Name = "fieldRules")]
        public FieldRuleDCFormGenList FieldRuleDCList { get; set; }

        /// <summary>
        /// Data Member for collection of formulas
        /// </summary>
        [DataMember(Name = "formulas")]
        public FormulaDCFormGenList FormulaList { get; set; }

        /// <summary>
        /// Data Member for form settings
        /// </summary>
        [DataMember(Name = "setting")]
        public FormSettingsDCFormGen FormSettings { get; set; }

        /// <summary>
        /// Data Member for collection of attributes
        /// </summary>
        [DataMember(Name = "attributes")]
        public AttributeDCFormGenList Attributes { get; set; }

        /// <summary>
        /// Data Member for collection of tokens
        /// </summary>
        [DataMember(Name = "tokenattributes")]
        public AttributeDCFormGenList TokenAttributes { get; set; }

        // Data Member for form custom CSS
        [DataMember(Name = "formCustomCss")]
        public string FormCustomCss { get; set; }

        // Data Member for form custom custom javascript
        [DataMember(Name = "formCustomScript")]
        public string FormCustomScript { get; set; }

        // Data Member for full_customized_message 
        [DataMember(Name = "customErrorMsg")]
        public string CustomErrorMsg { get; set; }

        // Data Member for paginationOptions 
        [DataMember(Name = "paginationOptions")]
        public string paginationOptions { get; set; }

        // Data Member for allow_to_go_next based on Checkbox checked value of a field
        [DataMember(Name = "checkboxFieldDictionary")]
        public Dictionary<int, string> CheckboxFieldDictionary { get; set; }

        // Theme id
        [DataMember(Name = "themeId")]
        public Guid? ThemeId { get; set; }

        // Theme CSS
        [DataMember(Name = "themeCSS")]
        public string ThemeCSS { get; set; }

        // Theme JSON that will contain colors.
        [DataMember(Name = "themeJSON")]
        public string ThemeJSON { get; set; }

        // Logo id
        [DataMember(Name = "logoId")]
        public Guid? LogoId { get; set; }
    } // FormDCFormGen

    /// <summary>
    /// Form Setting DataContract class for FormGenerator web service 
    /// implements the form Setting data contract
    /// </summary>
    [DataContract(Name = "setting", Namespace = "")]
    public class FormSettingsDCFormGen
    {
        /// <summary>
        /// Data Member for Form Title
        /// </summary>
        [DataMember(Name = "title")]
        public string Title { get; set; }

        /// <summary>
        /// Data Member for Form Name
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Data Member for Form Description
        /// </summary>
        [DataMember(Name = "desc")]
        public string Desc { get; set; }

        /// <summary>
        /// Data Member for Form Width
        /// </summary>
        [DataMember(Name = "formwidth")]
        public int? FormWidth { get; set; }

        /// <summary>
        /// Data Member for Field Label position
        /// </summary>
        [DataMember(Name = "labelPos")]
        public string LabelPos { get; set; }

        /// <summary>
        /// Data Member for Width of the field label
        /// </summary>
        [DataMember(Name = "labelWidth")]
        public string LabelWidth { get; set; }

        // <summary>
        /// Data Member for determining to show or hide header
        /// </summary>
        [DataMember(Name = "showheader")]
        public bool ShowHeader { get; set; }

         /// <summary>
        /// Data Member for Validation Level type: hard or soft(by applying class?)
        /// </summary>
        [DataMember(Name = "validationLevel")]
        public string ValidationLevel { get; set; }

        /// <summary>
        /// Data Member for Responsive Layout Support
        /// </summary>
        [DataMember(Name = "isResponsive")]
        public bool IsResponsive;
    } // FormSettingsDCFormGen

    /// <summary>
    /// Form Formula DataContract class for FormGenerator web service 
    /// implements the form formula data contract
    /// </summary>
    [DataContract(Name = "formula", Namespace = "")]
    public class FormulaFormGen
    {
        /// <summary>
        /// Data Member for Original Form Expression
        /// </summary>
        [DataMember(Order = 0, Name = "expression")]
        public string Expression { get; set; }

        /// <summary>
        /// Data Member for Parsed Form Expression
        /// </summary>
        [DataMember(Order = 1, Name = "parsedExpression")]
        public string ParsedExpression { get; set; }

        /// <summary>
        /// Data Member for Calculation order
        /// </summary>
        [DataMember(Order = 2, Name = "order")]
        public int? Order { get; set; }

        /// <summary>
        /// Data Member for Trigger fiels
        /// </summary>
        [DataMember(Order = 3, Name = "triggerFields")]
        public List<int> TriggerFields { get; set; }

        /// <summary>
        /// Data Member for Target field where to populate
        /// </summary>
        [DataMember(Order = 4, Name = "populatedField")]
        public int PopulatedField { get; set; }

        /// <summary>
        /// Data Member for List Dataset Operands for repeating sections
        /// </summary>
        [DataMember(Order = 5, Name = "datasetOperands")]
        public List<int> DatasetOperands { get; set; }

        /// <summary>
        /// Error Type to handle divhide by zero cases
        /// </summary>
        [DataMember(Order = 6, Name = "errorType")]
        public string ErrorType { get; set; }

        /// <summary>
        ///  Gets or sets DisableOnReadonlyHiddenField 
        /// </summary>
        [DataMember(Order = 7, Name = "disableOnReadonly")]
        public bool DisableOnReadonly { get; set; }
    } // FormulaFormGen
    #endregion // Form Implementation
} // Namespace
