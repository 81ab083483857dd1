/*
 * Converts one form field between the cf_fields database entity and a data-contract object that is
 * sent to and from the client. Reading goes through GetDataFromDb, which can limit the copy to the
 * properties named in the request's FieldDefinitionOptions.ElementSelected, and then
 * GetAllDataFromDb. GetBasicDataFromDb is a smaller read that fills only the identity, label, type
 * and format. Both reads parse the stored choices JSON with GetAndProcessFieldChoices into
 * option-label dictionaries. WriteDataToDb goes the other way: it copies the properties back onto
 * the entity and rebuilds its choices JSON, making choice keys and values unique and clamping
 * decimal ranges. The lowercase _TYPE, set on every read, decides which choice handling applies.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Web.Script.Serialization;
using WebCommonCtrls;
using WebCommonCtrls.XML_Extensions;
using FormsResource.Properties;
using System.Data.Common;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.Api.InternalObject;
using Obnevio.Forms.Api.Models.ParameterOptions;
using FormGeneratorCtrl;

namespace Obnevio.Forms.Api.DataContract
{
    /// <summary>
    /// Serialized as an element named "field" with no XML namespace; each DataMember Order fixes
    /// the position of its element in that output.
    /// </summary>
    [DataContract(Namespace = "", Name = "field")]
    public class Field : BaseModel
    {
        [DataMember(Order = 0, Name = "formId")]
        public int FormId { get; set; }
        [DataMember(Order = 1, Name = "fieldId")]
        public int FieldId { get; set; }
        [DataMember(Order = 2, Name = "position")]
        public int Position { get; set; }
        [DataMember(Order = 3, Name = "label")]
        public string Label { get; set; }
        [DataMember(Order = 4, Name = "subLabel")]
        public string SubLabel { get; set; }
        [DataMember(Order = 5, Name = "helpText")]
        //help text in client
        public string Helptext { get; set; }
        [DataMember(Order = 6, Name = "tooltip")]
        public string ToolTip { get; set; }
        [DataMember(Order = 7, Name = "type")]
        public string Type { get; set; }

        [DataMember(Order = 8, Name = "isRequired")]
        public bool IsRequired { get; set; }
        [DataMember(Order = 10, Name = "isUnique")]
        public bool IsUnique { get; set; }
        //Data content
        [DataMember(Order = 11, Name = "size")]
        public int? Size { get; set; }
        [DataMember(Order = 12, Name = "length")]
        public int? Length { get; set; }
        [DataMember(Order = 13, Name = "cols")]
        public int? Cols { get; set; }
        [DataMember(Order = 14, Name = "rows")]
        public int? Rows { get; set; }
        [DataMember(Order = 15, Name = "defaultvalue")]
        public string DefaultValue { get; set; }
        [DataMember(Order = 16, Name = "format")]
        public string Format { get; set; }
        [DataMember(Order = 17, Name = "rangeType")]
        public string RangeType { get; set; }
        [DataMember(Order = 18, Name = "rangeMin")]
        public int? RangeMin { get; set; }
        [DataMember(Order = 19, Name = "rangeMax")]
        public int? RangeMax { get; set; }
        [DataMember(Order = 21, Name = "layout")]
        public string Layout { get; set; }
        [DataMember(Order = 22, Name = "choices")]
        public string Choices { get; set; }
        [DataMember(Order = 23, Name = "subfields")]
        public string Subfields { get; set; }
        [DataMember(Order = 24, Name = "classNames")]
        public string ClassNames { get; set; }
        [DataMember(Order = 25, Name = "isReadonly")]
        public bool IsReadOnly { get; set; }
        [DataMember(Order = 27, Name = "useVal")]
        public bool IsUseVal { get; set; }
        [DataMember(Order = 28, Name = "isDigits")]
        public bool IsDigits { get; set; }

        [DataMember(Order = 29, Name = "isAllowOther")]
        public bool IsAllowOther { get; set; }

        [DataMember(Order = 30, Name = "otherChoice")]
        public string OtherChoice { get; set; }

        [DataMember(Order = 31, Name = "customFieldName")]
        public string CustomFieldName { get; set; }
        [DataMember(Order = 32, Name = "validationPattern")]
        public string ValidationPattern { get; set; }

        /// <summary>
        /// Parsed form of the stored choices, keyed by unique option key. Reads fill it only for
        /// the choice-bearing types listed in GetAllDataFromDb and GetBasicDataFromDb.
        /// </summary>
        [DataMember(Order = 33, Name = "optionLabel")]
        public OptionLabelDictionary Option_Label { get; set; }

        /// <summary>
        /// Built from the same choices as Option_Label, but as its own dictionary, so that checkbox
        /// and radio fields can gain an extra "other" entry here without changing Option_Label.
        /// </summary>
        [DataMember(Order = 34, Name = "optionLabelex")]
        public OptionLabelDictionary OptionLabelEx { get; set; }

        [DataMember(Order = 35, Name = "isRepeatable")]
        public bool IsRepeatable { get; set; }

        //attribute binding information (when the form is bound to an electronic record)
        [DataMember(Order = 36, Name = "attributeId")]
        public int? AttributeId { get; set; }

        /// <summary>
        /// Always replaced with a new list and filled from the entity by GetAllDataFromDb.
        /// WriteDataToDb dereferences it whenever lookup rules are passed.
        /// </summary>
        [DataMember(Order = 38, Name = "lookupPopulatedParentList")]
        public LookupPopulatedParentFieldList LookupPopulatedParentList { get; set; }

        //FileAttachments options
        [DataMember(Order = 39, Name = "fileExtension")]
        public string FileExtension { get; set; }

        [DataMember(Order = 40, Name = "fileMaxSize")]
        public int? FileMaxSize { get; set; }

        [DataMember(Order = 41, Name = "currencyFormat")]
        public string CurrencyFormat { get; set; }

        [DataMember(Order = 42, Name = "isUserInSummary")]
        public bool IsUserInSummary { get; set; }

        [DataMember(Order = 43, Name = "belongToForms")]
        public List<int> BelongToForms { get; set; }

        /// <summary>
        /// Has no DataMember, so it is not part of the serialized contract, and nothing in this
        /// class assigns it.
        /// </summary>
        public int ParentFieldId { get; set; }

        [DataMember(Order = 44, Name = "loadDefaultSignature")]
        public bool LoadDefaultSignature { get; set; }

        [DataMember(Order = 45, Name = "memberId")]
        public int? MemberId { get; set; }

        [DataMember(Order = 46, Name = "memberPath")]
        public string MemberPath { get; set; }

        [DataMember(Order = 47, Name = "memberName")]
        public string MemberName { get; set; }

        [DataMember(Order = 48, Name = "attributeType")]
        public string AttributeType { get; set; }

        [DataMember(Order = 49, Name = "isPreviousDataPreserved")]
        public bool IsPreviousDataPreserved { get; set; }

        [DataMember(Order = 50, Name = "isSeparatorEnabled")] // aka applyThousandsSeparator
        public bool IsSeparatorEnabled { get; set; }

        [DataMember(Order = 51, Name = "maxDecimalPlaces")]
        public int? MaxDecimalPlaces { get; set; }

        [DataMember(Order = 52, Name = "hideSectionLabel")]
        public bool HideSectionLabel { get; set; }

        [DataMember(Order = 53, Name = "showtime")] // aka showTime
        public bool ShowTime { get; set; }

        [DataMember(Order = 54, Name = "allowQR")]
        public bool AllowQR { get; set; }

        [DataMember(Order = 55, Name = "appendChoices")]
        public bool AppendChoices { get; set; }

        [DataMember(Order = 56, Name = "isNumberStringUsedAsText")]
        public bool IsNumberStringUsedAsText { get; set; }

        /// <summary>
        /// With EmitDefaultValue set to false, the element is left out of the output when the value
        /// is null, as it is for Wrapper below.
        /// </summary>
        [DataMember(Order = 57, Name = "component", EmitDefaultValue = false)]
        public string Component { get; set; }

        [DataMember(Order = 58, Name = "wrapper", EmitDefaultValue = false)]
        public string Wrapper { get; set; }

        /// <summary>
        /// Date-time range bounds, kept alongside the integer RangeMin/RangeMax and the decimal
        /// bounds that follow.
        /// </summary>
        [DataMember(Order = 59, Name = "rangeDateTimeMin")]
        public DateTime? RangeDateTimeMin { get; set; }

        [DataMember(Order = 60, Name = "rangeDateTimeMax")]
        public DateTime? RangeDateTimeMax { get; set; }

        /// <summary>
        /// Decimal range bounds. WriteDataToDb rounds and clamps them through CheckDecimalValue
        /// before storing them.
        /// </summary>
        [DataMember(Order = 61, Name = "rangeDecimalMin")]
        public decimal? RangeDecimalMin { get; set; }

        [DataMember(Order = 62, Name = "rangeDecimalMax")]
        public decimal? RangeDecimalMax { get; set; }

        [DataMember(Order = 63, Name = "fileExtensionBlocked")]
        public string FileExtensionBlocked { get; set; }

        //This attribute is not from any specific field type.
        public string _TYPE { get; set; }

        public Field()
        {

        }

        /// <summary>
        /// Entry point for a full read. When the request carries parameter options with a selection
        /// list, only the selected properties are copied. Otherwise every property is copied.
        /// </summary>
        public void GetDataFromDb(cf_fields cf_field)
        {
            if (HasParameterOptions)
            {
                // The options held by the base class are read as field-definition options, whose
                // ElementSelected names the properties the caller asked for.
                FieldDefinitionOptions fieldDefinitionOptions = parameterOptions as FieldDefinitionOptions;
                if (fieldDefinitionOptions.ElementSelected != null)
                {
                    GetAllDataFromDb(cf_field, fieldDefinitionOptions.ElementSelected);
                    return;
                }
            }
            // Reached when there are no parameter options or no selection list; passing null makes
            // GetAllDataFromDb copy everything.
            GetAllDataFromDb(cf_field, null);
        }

        /// <summary>
        /// Lightweight read: it fills only FieldId, Label, Type, _TYPE, Format and the choice
        /// dictionaries, and leaves every other property untouched.
        /// </summary>
        public void GetBasicDataFromDb(cf_fields cfField)
        {
            FieldId = cfField.field_id;
            Label = cfField.label;
            Type = cfField.type;
            // cfField.type must not be null here, because it is lowercased. _TYPE gives the
            // case-insensitive type that the choice checks below compare against.
            _TYPE = cfField.type.ToLower();
            Format = cfField.format;

            // Only these lowercase types carry choices. For example, a stored type "Radio" becomes
            // "radio" and is processed here.
            if (this._TYPE == "select" || this._TYPE == "radio" || this._TYPE == "single line" || this._TYPE == "dropdown" || this._TYPE == "checkbox" || this._TYPE == "table")
            {
                // Calling the parser twice gives two separate dictionaries, so the "other" entry
                // added to OptionLabelEx below does not appear in Option_Label.
                this.Option_Label = GetAndProcessFieldChoices(cfField);
                this.OptionLabelEx = GetAndProcessFieldChoices(cfField);
            }

            if (this._TYPE == "checkbox" || this._TYPE == "radio")
            {
                // Reads the entity flag directly, because this method never fills IsAllowOther.
                if (cfField.IsOtherAllowed)
                {
                    // The other option is keyed by the localized resource text, and its value is
                    // the fixed marker "_other".
                    this.OptionLabelEx[Resources.STR_OTHER_OPTION] = "_other";
                }
            }
        }
        /// <summary>
        /// Copies entity columns onto this object. With a selection list, each property whose
        /// IsSelected check fails gets its type's default instead of the column value: null for
        /// strings and nullable numbers, false for flags, 0 for the ids and Position.
        /// </summary>
        public void GetAllDataFromDb(cf_fields cfField, string[] elementsSelected = null)
        {
            // The same three-way pattern repeats for each property: no list means copy, a selected
            // property means copy, and an unselected one means default.
            this.FormId = elementsSelected != null ?
            (this.IsSelected(f => f.FormId, elementsSelected) ? cfField.form_id : 0)
            : cfField.form_id;

            this.FieldId = elementsSelected != null ?
            (this.IsSelected(f => f.FieldId, elementsSelected) ? cfField.field_id : 0)
            : cfField.field_id;

            this.Position = elementsSelected != null ?
            (this.IsSelected(f => f.Position, elementsSelected) ? cfField.position : 0)
            : cfField.position;

            this.Label = elementsSelected != null ?
            (this.IsSelected(f => f.Label, elementsSelected) ? cfField.label : default(string))
            : cfField.label;

            this.SubLabel = elementsSelected != null ?
            (this.IsSelected(f => f.SubLabel, elementsSelected) ? cfField.sublabel : default(string))
            : cfField.sublabel;

            this.Helptext = elementsSelected != null ?
            (this.IsSelected(f => f.Helptext, elementsSelected) ? cfField.helptext : default(string))
            : cfField.helptext;

            this.ToolTip = elementsSelected != null ?
            (this.IsSelected(f => f.ToolTip, elementsSelected) ? cfField.tooltip : default(string))
            : cfField.tooltip;

            // _TYPE is set from the entity whatever the selection, so choice parsing and the
            // "other" entry still work when Type itself was not requested.
            this._TYPE = cfField.type.ToLower();
            this.Type = elementsSelected != null ?
            (this.IsSelected(f => f.Type, elementsSelected) ? cfField.type : default(string))
            : cfField.type;

            this.IsRequired = elementsSelected != null ?
            (this.IsSelected(f => f.IsRequired, elementsSelected) ? cfField.IsRequired : false)
            : cfField.IsRequired;

            this.AllowQR = elementsSelected != null ?
            (this.IsSelected(f => f.AllowQR, elementsSelected) ? cfField.AllowQR : false)
            : cfField.AllowQR;

            this.AppendChoices = elementsSelected != null ?
            (this.IsSelected(f => f.AppendChoices, elementsSelected) ? cfField.AppendChoices : false)
            : cfField.AppendChoices;

            this.HideSectionLabel = elementsSelected != null ?
            (this.IsSelected(f => f.HideSectionLabel, elementsSelected) ? cfField.HideSectionLabel : false)
            : cfField.HideSectionLabel;

            this.IsUnique = elementsSelected != null ?
            (this.IsSelected(f => f.IsUnique, elementsSelected) ? cfField.IsUnique : false)
            : cfField.IsUnique;

            //Restrict data content
            this.Size = elementsSelected != null ?
            (this.IsSelected(f => f.Size, elementsSelected) ? cfField.size : default(int?))
            : cfField.size;

            this.Length = elementsSelected != null ?
            (this.IsSelected(f => f.Length, elementsSelected) ? cfField.length : default(int?))
            : cfField.length;

            this.Cols = elementsSelected != null ?
            (this.IsSelected(f => f.Cols, elementsSelected) ? cfField.cols : default(int?))
            : cfField.cols;

            this.Rows = elementsSelected != null ?
            (this.IsSelected(f => f.Rows, elementsSelected) ? cfField.rows : default(int?))
            : cfField.rows;
            this.DefaultValue = elementsSelected != null ?
            (this.IsSelected(f => f.DefaultValue, elementsSelected) ? cfField.default_value : default(string))
            : cfField.default_value;

            this.Format = elementsSelected != null ?
            (this.IsSelected(f => f.Format, elementsSelected) ? cfField.format : default(string))
            : cfField.format;

            this.RangeType = elementsSelected != null ?
            (this.IsSelected(f => f.RangeType, elementsSelected) ? cfField.range_type : default(string))
            : cfField.range_type;

            this.RangeMin = elementsSelected != null ?
            (this.IsSelected(f => f.RangeMin, elementsSelected) ? cfField.range_min : default(int?))
            : cfField.range_min;

            this.RangeMax = elementsSelected != null ?
            (this.IsSelected(f => f.RangeMax, elementsSelected) ? cfField.range_max : default(int?))
            : cfField.range_max;

            this.RangeDateTimeMin = elementsSelected != null ?
            (this.IsSelected(f => f.RangeDateTimeMin, elementsSelected) ? cfField.range_datetime_min : default(DateTime?))
            : cfField.range_datetime_min;

            this.RangeDateTimeMax = elementsSelected != null ?
            (this.IsSelected(f => f.RangeDateTimeMax, elementsSelected) ? cfField.range_datetime_max : default(DateTime?))
            : cfField.range_datetime_max;

            this.RangeDecimalMin = elementsSelected != null ?
            (this.IsSelected(f => f.RangeDecimalMin, elementsSelected) ? cfField.range_decimal_min : default(decimal?))
            : cfField.range_decimal_min;

            this.RangeDecimalMax = elementsSelected != null ?
            (this.IsSelected(f => f.RangeDecimalMax, elementsSelected) ? cfField.range_decimal_max : default(decimal?))
            : cfField.range_decimal_max;

            this.Layout = elementsSelected != null ?
            (this.IsSelected(f => f.Layout, elementsSelected) ? cfField.layout : default(string))
            : cfField.layout;

            this.Choices = elementsSelected != null ?
            (this.IsSelected(f => f.Choices, elementsSelected) ? cfField.choices : default(string))
            : cfField.choices;

            this.Subfields = elementsSelected != null ?
            (this.IsSelected(f => f.Subfields, elementsSelected) ? cfField.subfields : default(string))
            : cfField.subfields;

            this.ClassNames = elementsSelected != null ?
            (this.IsSelected(f => f.ClassNames, elementsSelected) ? cfField.class_names : default(string))
            : cfField.class_names;

            this.IsReadOnly = elementsSelected != null ?
            (this.IsSelected(f => f.IsReadOnly, elementsSelected) ? cfField.IsReadOnly : false)
            : cfField.IsReadOnly;

            this.IsPreviousDataPreserved = elementsSelected != null ?
            (this.IsSelected(f => f.IsPreviousDataPreserved, elementsSelected) ? cfField.IsPreviousDataPreserved : false)
            : cfField.IsPreviousDataPreserved;

            this.IsSeparatorEnabled = elementsSelected != null ?
            (this.IsSelected(f => f.IsSeparatorEnabled, elementsSelected) ? cfField.IsSeparatorEnabled : false)
            : cfField.IsSeparatorEnabled;

            this.IsNumberStringUsedAsText = elementsSelected != null ?
            (this.IsSelected(f => f.IsNumberStringUsedAsText, elementsSelected) ? cfField.IsNumberStringUsedAsText : false)
            : cfField.IsNumberStringUsedAsText;

            this.MaxDecimalPlaces = elementsSelected != null ?
            (this.IsSelected(f => f.MaxDecimalPlaces, elementsSelected) ? cfField.max_decimal_digits : default(int?))
            : cfField.max_decimal_digits;

            this.IsUseVal = elementsSelected != null ?
            (this.IsSelected(f => f.IsUseVal, elementsSelected) ? cfField.IsValueUsed : false)
            : cfField.IsValueUsed;

            this.IsDigits = elementsSelected != null ?
            (this.IsSelected(f => f.IsDigits, elementsSelected) ? cfField.IsDigits : false)
            : cfField.IsDigits;

            this.IsAllowOther = elementsSelected != null ?
            (this.IsSelected(f => f.IsAllowOther, elementsSelected) ? cfField.IsOtherAllowed : false)
            : cfField.IsOtherAllowed;

            this.OtherChoice = elementsSelected != null ?
            (this.IsSelected(f => f.OtherChoice, elementsSelected) ? cfField.other_choice : default(string))
            : cfField.other_choice;

            this.CustomFieldName = elementsSelected != null ?
            (this.IsSelected(f => f.CustomFieldName, elementsSelected) ? cfField.custom_field_name : default(string))
            : cfField.custom_field_name;
            this.ValidationPattern = elementsSelected != null ?
            (this.IsSelected(f => f.ValidationPattern, elementsSelected) ? cfField.validation_pattern : default(string))
            : cfField.validation_pattern;

            this.FileExtension = elementsSelected != null ?
            (this.IsSelected(f => f.FileExtension, elementsSelected) ? cfField.file_extensions : default(string))
            : cfField.file_extensions;

            // Unlike the other nullable numbers, an unselected FileMaxSize becomes 0 rather than
            // null.
            this.FileMaxSize = elementsSelected != null ?
            (this.IsSelected(f => f.FileMaxSize, elementsSelected) ? cfField.file_max_size : 0)
            : cfField.file_max_size;

            this.CurrencyFormat = elementsSelected != null ?
            (this.IsSelected(f => f.CurrencyFormat, elementsSelected) ? cfField.currency_format : default(string))
            : cfField.currency_format;

            this.LoadDefaultSignature = elementsSelected != null ?
            (this.IsSelected(f => f.LoadDefaultSignature, elementsSelected) ? cfField.SignatureOptionLoadDefaultSignature : false)
            : cfField.SignatureOptionLoadDefaultSignature;

            this.AttributeId = elementsSelected != null ?
            (this.IsSelected(f => f.AttributeId, elementsSelected) ? cfField.attribute_id : default(int?))
            : cfField.attribute_id;

            this.ShowTime = elementsSelected != null ?
            (this.IsSelected(f => f.ShowTime, elementsSelected) ? cfField.ShowTime : false)
            : cfField.ShowTime;

            this.Component = elementsSelected != null ?
            (this.IsSelected(f => f.Component, elementsSelected) ? cfField.component : default(string))
            : cfField.component;

            this.Wrapper = elementsSelected != null ?
            (this.IsSelected(f => f.Wrapper, elementsSelected) ? cfField.wrapper : default(string))
            : cfField.wrapper;

            // The member and attribute-type values come from the related dataset row, so they are
            // only touched when that row exists. Otherwise they keep their current values.
            if (cfField.cf_bp_dataset != null)
            {
                this.MemberId = elementsSelected != null ?
                (this.IsSelected(f => f.MemberId, elementsSelected) ? cfField.cf_bp_dataset.member_id : default(int?))
                : cfField.cf_bp_dataset.member_id;

                this.MemberPath = elementsSelected != null ?
                (this.IsSelected(f => f.MemberPath, elementsSelected) ? cfField.MemberPath : default(string))
                : cfField.MemberPath;

                // MemberName needs the dataset's member row too. Without it, MemberName stays as
                // it was while MemberId and MemberPath are still filled.
                if (cfField.cf_bp_dataset.member != null)
                {
                    this.MemberName = elementsSelected != null ?
                (this.IsSelected(f => f.MemberName, elementsSelected) ? cfField.cf_bp_dataset.member.name : default(string))
                : cfField.cf_bp_dataset.member.name;
                }

                this.AttributeType = elementsSelected != null ?
                (this.IsSelected(f => f.AttributeType, elementsSelected) ? cfField.cf_bp_dataset.attribute_type : default(string))
                : cfField.cf_bp_dataset.attribute_type;
            }
            // special handling to adapt previous design
            if (Type == "checkbox")
            {
                // Compares the possibly defaulted Type exactly with "checkbox", and this happens
                // after the selection logic, so a checkbox whose Type was copied ends with
                // IsUseVal true even if IsUseVal itself was not selected.
                IsUseVal = true;
            }

            // Same type list as GetBasicDataFromDb, checked against the lowercase _TYPE.
            if (this._TYPE == "select" || this._TYPE == "radio" || this._TYPE == "single line" || this._TYPE == "dropdown" || this._TYPE == "checkbox" || this._TYPE == "table")
            {
                this.Option_Label = GetAndProcessFieldChoices(cfField);
                this.OptionLabelEx = GetAndProcessFieldChoices(cfField);
            }

            if (this._TYPE == "checkbox" || this._TYPE == "radio")
            {
                // Unlike GetBasicDataFromDb, this uses the IsAllowOther property, which is false
                // when a selection list leaves it out. In that case no "other" entry is added.
                if (this.IsAllowOther)
                {
                    this.OptionLabelEx[Resources.STR_OTHER_OPTION] = "_other";
                }
            }
            // Parent lookup information is always rebuilt from the entity and is not subject to
            // the selection list.
            this.LookupPopulatedParentList = new LookupPopulatedParentFieldList();
            this.LookupPopulatedParentList.GetDataFromDb(cfField);
        }

        /// <summary>
        /// Convenience overload. A null entity passes nulls through, and a null choices string
        /// yields an empty dictionary.
        /// </summary>
        public static OptionLabelDictionary GetAndProcessFieldChoices(cf_fields cfField)
        {
            return GetAndProcessFieldChoices(cfField?.choices, cfField?.type);
        }

        /// <summary>
        /// Parses a choices JSON string into an option-label dictionary. Each object in the array
        /// contributes one entry per property, and an empty value falls back to its key. The type
        /// is compared as given, case-sensitively, against "checkbox".
        /// </summary>
        public static OptionLabelDictionary GetAndProcessFieldChoices(string choices, string type)
        {
            OptionLabelDictionary optionLabelDic = new OptionLabelDictionary();
            if (choices != null)
            {
                // Lifts the serializer's default JSON length limit so that very long choice lists
                // can still be parsed.
                var jss = new JavaScriptSerializer { MaxJsonLength = Int32.MaxValue };
                jss.RegisterConverters(new JavaScriptConverter[] { new DynamicJsonConverter() });
                // Accepts either a JSON array or bare objects. For example,
                // {"Red":"r"},{"Blue":""} becomes [{"Red":"r"},{"Blue":""}] before parsing.
                if (!choices.StartsWith("[", StringComparison.Ordinal))
                {
                    choices = "[" + choices + "]";
                }
                CommonUtility.IgnoreExceptions(() =>
                {
                    // The parse and the filling of the dictionary run inside
                    // CommonUtility.IgnoreExceptions.
                    dynamic choosesobj = jss.Deserialize(choices, typeof(object));
                    foreach (var choose in choosesobj)
                    {
                        foreach (var labelValueP in choose.GetDictionary())
                        {
                            // Example: {"Blue":""} yields the value "Blue", because the empty
                            // value is replaced by the key.
                            string val = labelValueP.Value;
                            if (string.IsNullOrEmpty(val))
                                val = labelValueP.Key;
                            // Checkbox values pass through EscapeXmlName, matching what
                            // WriteDataToDb stores for checkboxes.
                            if (type == "checkbox")
                            {
                                val = val.EscapeXmlName();
                            }
                            // Keys that repeat across choice objects are passed through
                            // FindUniqueKeyValue with the keys already added, so Add is given a
                            // key chosen against the current dictionary.
                            optionLabelDic.Add(OptionLabelDictionaryHelper.FindUniqueKeyValue(labelValueP.Key, optionLabelDic.Keys), val);
                        }
                    }
                });
            }
            return optionLabelDic;
        }

        /// <summary>
        /// Returns hint if it is unused; otherwise it appends "_1", "_2" and so on to the original
        /// hint until the result is free. For example, "a" with existing "a" and "a_1" gives "a_2".
        /// The caller must add the result to existValues itself.
        /// </summary>
        private static string FindUniqueChoiceValue(string hint, List<string> existValues)
        {
            string val = hint;
            int count = 1;
            while (true)
            {
                if (!existValues.Contains(val))
                {
                    break;
                }
                // The suffix is always added to the original hint, not to the previous attempt, so
                // the result never looks like "a_1_2".
                val = hint + "_" + count;
                count++;
            }
            return val;
        }

        /// <summary>
        /// Same search as FindUniqueChoiceValue, but with suffixes of the form " (n)". For example,
        /// "Red" with existing "Red" gives "Red (1)".
        /// </summary>
        private static string FindUniqueChoiceKey(string hint, List<string> existKeys)
        {
            string key = hint;
            int count = 1;
            while (true)
            {
                if (!existKeys.Contains(key))
                {
                    break;
                }
                key = hint + " (" + count + ")";
                count++;
            }
            return key;
        }

        /// <summary>
        /// Maps true to "True" and false to null, so false produces no string value at all.
        /// </summary>
        private string GetBoolValue(bool boolValue)
        {
            return boolValue ? "True" : null;
        }

        /// <summary>
        /// A missing value gives null; otherwise the result is the same as the bool overload.
        /// </summary>
        private string GetBoolValue(bool? boolValue)
        {
            return boolValue.HasValue ? GetBoolValue(boolValue.Value) : null;
        }

        /// <summary>
        /// Copies this object back onto the entity, then rewrites its choices JSON according to
        /// Type. FormId, AttributeId and the member fields are not written here. Lookup rules are
        /// written only when a rule map is passed.
        /// </summary>
        public void WriteDataToDb(cf_fields cfField, Dictionary<int, cf_lookup_rules> LookupRules = null)
        {
            cfField.field_id = this.FieldId;
            cfField.position = this.Position;
            cfField.label = this.Label;
            cfField.sublabel = this.SubLabel;
            cfField.helptext = this.Helptext;
            cfField.tooltip = this.ToolTip;
            cfField.type = this.Type;
            cfField.IsRequired = this.IsRequired;
            cfField.AllowQR = this.AllowQR;
            cfField.AppendChoices = this.AppendChoices;
            cfField.HideSectionLabel = this.HideSectionLabel;
            cfField.IsUnique = this.IsUnique;
            cfField.size = this.Size;
            cfField.length = this.Length;
            cfField.cols = this.Cols;
            cfField.rows = this.Rows;
            cfField.default_value = this.DefaultValue;
            cfField.format = this.Format;
            cfField.range_type = this.RangeType;
            cfField.range_min = this.RangeMin;
            cfField.range_max = this.RangeMax;
            cfField.range_datetime_min = this.RangeDateTimeMin;
            cfField.range_datetime_max = this.RangeDateTimeMax;
            // Decimal bounds are rounded to six places and clamped to the NumberConstants limits
            // before they reach the entity.
            cfField.range_decimal_min = CheckDecimalValue(this.RangeDecimalMin);
            cfField.range_decimal_max = CheckDecimalValue(this.RangeDecimalMax);
            cfField.layout = this.Layout;
            cfField.subfields = this.Subfields;
            // Class names longer than 500 characters are cut to their first 500, so a
            // 620-character string keeps characters 0 to 499. Null is stored as null.
            cfField.class_names = (this.ClassNames == null || this.ClassNames.Length <= 500) ?
                this.ClassNames : this.ClassNames.Substring(0, 500);
            cfField.IsReadOnly = this.IsReadOnly;
            cfField.IsPreviousDataPreserved = this.IsPreviousDataPreserved;
            cfField.IsDigits = this.IsDigits;
            cfField.IsOtherAllowed = this.IsAllowOther;
            cfField.other_choice = this.OtherChoice;
            cfField.custom_field_name = this.CustomFieldName;
            cfField.validation_pattern = this.ValidationPattern;
            cfField.file_extensions = this.FileExtension;
            cfField.file_max_size = this.FileMaxSize;
            cfField.currency_format = this.CurrencyFormat;
            cfField.IsSeparatorEnabled = this.IsSeparatorEnabled;
            cfField.IsNumberStringUsedAsText = this.IsNumberStringUsedAsText;
            cfField.max_decimal_digits = this.MaxDecimalPlaces;
            cfField.SignatureOptionLoadDefaultSignature = this.LoadDefaultSignature;
            cfField.IsValueUsed = this.IsUseVal;
            cfField.ShowTime = this.ShowTime;
            cfField.component = this.Component;
            cfField.wrapper = this.Wrapper;
            // Handling choices
            if (this.Type == "table" || this.Type == "checkbox" || this.Type == "select" || this.Type == "radio")
            {
                // Type is compared exactly here, so a differently cased type skips this branch. If
                // the choices cannot be turned into option labels, cfField.choices keeps its old
                // value.
                var optionLabels = OptionLabelDictionaryHelper.GetOptionLabelChoices(this.Choices);
                if (optionLabels != null)
                {
                    List<Dictionary<string, string>> choices = new List<Dictionary<string, string>>(optionLabels.Length);
                    // Keys and values are tracked across all choice objects, so uniqueness holds
                    // for the whole list and not just within one object.
                    List<string> choiceKeys = new List<string>();
                    List<string> choiceValues = new List<string>();
                    foreach (var optionLabel in optionLabels)
                    {
                        Dictionary<string, string> choice = new Dictionary<string, string>();
                        foreach (var label in optionLabel)
                        {
                            // Example: two objects that both hold "Red" get the keys "Red" and
                            // "Red (1)".
                            string newChoiceKey = FindUniqueChoiceKey(label.Key, choiceKeys);
                            choiceKeys.Add(newChoiceKey);
                            string newChoiceValue = "";
                            // Values are kept only for value-using fields and for checkboxes,
                            // which always use values. For other fields every stored value is an
                            // empty string.
                            if (IsUseVal || Type == "checkbox")
                            {
                                newChoiceValue = (string.IsNullOrEmpty(label.Value)) ? label.Key : label.Value;
                                if (Type == "checkbox")
                                {
                                    newChoiceValue = newChoiceValue.EscapeXmlName();
                                }
                                // With values in use, the two "Red" options with empty values
                                // above become the values "Red" and "Red_1". For checkboxes the
                                // escaping is applied before the uniqueness check.
                                newChoiceValue = FindUniqueChoiceValue(newChoiceValue, choiceValues);
                                choiceValues.Add(newChoiceValue);
                            }
                            choice[newChoiceKey] = newChoiceValue;
                        }
                        choices.Add(choice);
                    }
                    // Stored as a JSON array of objects, the same shape GetAndProcessFieldChoices
                    // reads back.
                    cfField.choices = new JavaScriptSerializer().Serialize(choices.ToArray());
                }
            }
            else if (this.Type == "text")
            {
                // Text fields keep only choice keys, each with an empty value. A key already seen
                // is skipped rather than renamed, so [{"A":"x"},{"A":"y","B":"z"}] is stored as
                // [{"A":""},{"B":""}].
                var labelChoices = OptionLabelDictionaryHelper.GetOptionLabelChoices(this.Choices);
                if (labelChoices != null)
                {
                    List<Dictionary<string, string>> choices = new List<Dictionary<string, string>>(labelChoices.Length);
                    List<string> choiceKeys = new List<string>();
                    foreach (var labelChoice in labelChoices)
                    {
                        Dictionary<string, string> choice = new Dictionary<string, string>(labelChoice.Keys.Count);
                        foreach (var label in labelChoice)
                        {
                            if (!choiceKeys.Contains(label.Key))
                            {
                                choiceKeys.Add(label.Key);
                                choice[label.Key] = "";
                            }
                        }
                        // An object whose keys were all duplicates is still added as an empty
                        // object, which keeps the number of objects unchanged.
                        choices.Add(choice);
                    }
                    cfField.choices = new JavaScriptSerializer().Serialize(choices.ToArray());
                }
            }
            else if (this.Type == "date")
            {
                // Replaces the client's "today" default, already copied above, with the stored
                // keyword "current_datetime" when time is shown, or "current_date" otherwise.
                if (this.DefaultValue == "today")
                {
                    if (this.ShowTime)
                    {
                        cfField.default_value = "current_datetime";
                    }
                    else
                    {
                        cfField.default_value = "current_date";
                    }
                }
                // Only a null Format gets the "m/d/yy" default. An empty string is stored as it
                // is.
                if (this.Format == null)
                {
                    // some default format which was used in the previous web client
                    cfField.format = "m/d/yy";
                }
            }
            // LookupPopulatedParentList must not be null when rules are given, since the rules are
            // written through it.
            if (LookupRules != null)
            {
                LookupPopulatedParentList.WriteNewDataToDb(cfField, LookupRules);
            }
        }

        /// <summary>
        /// Case-insensitive check for "true": null, "false" and "yes" all give false, while "TRUE"
        /// gives true.
        /// </summary>
        private bool SetBoolValue(string boolString)
        {
            return boolString != null && boolString.ToLower() == "true";
        }

        /// <summary>
        /// Null passes through unchanged. Otherwise the value is rounded to six decimal places and
        /// then clamped into the NumberConstants range.
        /// </summary>
        private decimal? CheckDecimalValue(decimal? raw)
        {
            if (!raw.HasValue) return raw;
            // Ties round away from zero, so 1.2345675 becomes 1.234568 and -1.2345675 becomes
            // -1.234568.
            var fixedValue = decimal.Round(raw.Value, 6, MidpointRounding.AwayFromZero);
            // The clamp runs after rounding, so a value that only exceeds the maximum once rounded
            // is still brought back to the maximum.
            if (fixedValue > NumberConstants.MaxDecimalValue)
                return NumberConstants.MaxDecimalValue;
            if (fixedValue < NumberConstants.MinDecimalValue)
                return NumberConstants.MinDecimalValue;
            return fixedValue;
        }
    }
}
