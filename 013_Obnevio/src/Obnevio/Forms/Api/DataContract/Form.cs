/*
 * Maps a form definition between a serializable data-contract object and its Entity Framework
 * records. WriteDataToDb copies scalar settings onto a cf_forms row. When cascade is set, it also
 * builds child records in a fixed order: lookup rules, theme, fields, formulas, then rules. The
 * order matters because fields take the rule map the lookup rules fill, and formulas look up the
 * field copies made before them. GetDataFromDb either opens its own context or works on a loaded
 * row, then hands off to GetMetadataFromDb, which fills properties (optionally only the selected
 * ones) and rebuilds fields, lookup rules, formulas and rules. Static helpers build the public
 * link and embed script, and CreateFromJsonString reads a Form from JSON through the same data
 * contract.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Web.UI;
using FormsResource.Properties;
using Obnevio.Forms.Api.InternalObject;
using Obnevio.Forms.Api.Models.ParameterOptions;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Factories;

namespace Obnevio.Forms.Api.DataContract
{
    /// <summary>
    /// Serialized as "form" with an empty namespace, so JSON and XML keys are the Name values given
    /// on each member (for example "labelPos" or "validationLevel"). Order values may skip numbers,
    /// and formType and wrapper share Order 50. Members with equal Order are sorted by name, so
    /// formType comes before wrapper.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="form", Namespace="")]
    public class Form : BaseModel
    {
        /// <summary>
        /// Zero means no form. GetMetadataFromDb writes 0 when the id isn't selected, and
        /// GetFormIdBySubmissionId writes 0 when no form is found.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0, Name="formId")]
        public int FormId { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1, Name="name")]
        public string Name { get; set ; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 2, Name = "description")]
        public string Description { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3, Name="title")]
        public string Title { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4, Name="tags")]
        public string Tags { get; set; }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 5, Name = "createdby")]
        public string CreatedBy { get; set; }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 6, Name = "createdby_sid")]
        public string CreatedBySid { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 7, Name = "dateCreated")]
        public DateTime? DateCreated { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 8, Name = "updatedby")]
        public string UpdatedBy { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 9, Name = "updatedby_sid")]
        public string UpdatedBySid { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 10, Name = "dateUpdated")]
        public DateTime? DateUpdated { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 11, Name = "isPublic")]
        public bool IsPublic { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=12, Name="autoIndex")]
        public int? AutoIndex { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 13, Name = "jsondata")]
        public string JsonData { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 14, Name = "formwidth")]
        public int? FormWidth { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 15, Name = "labelWidth")]
        public int? LabelWidth { get; set; }

        /// <summary>
        /// The setter turns anything other than the three exact strings into "left", including
        /// null. Because of that, the getter's null branch is reached only while this field still
        /// holds its initial null.
        /// </summary>
        private string labelPosition;// database restrictions: need a string "left" "top" "right"
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 16, Name = "labelPos")]
        public string LabelPosition
        {
            get
            {
                // Repeats the setter's rule, so the getter only ever returns null or one of the
                // three strings. The comparison is case-sensitive: setting "Top" or "bottom"
                // stores and returns "left".
                return labelPosition == null ? null : (labelPosition == "left" || labelPosition == "top" || labelPosition == "right" ? labelPosition : "left");
            }
            set
            {
                this.labelPosition = (value != "left" && value != "top" && value != "right") ? "left" : value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 17, Name = "themeid")]
        public int? ThemeId { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 18, Name = "previewthemeid")]
        public int? PreviewThemeId { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 19, Name = "previewlogo")]
        public string PreviewLogo { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 20, Name = "previewcss")]
        public string PreviewCss { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 21, Name = "customcss")]
        public string CustomCss { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 22, Name = "formjs")]
        public string Formjs { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 24, Name = "emailNotif")]
        public bool EmailNotif { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 25, Name = "emailAdd")]
        public string EmailAdd { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 26, Name = "emailText")]
        public string EmailText { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 28, Name = "isShowHeader")]
        public bool IsShowHeader { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 30, Name = "friendlyName")]
        public string FriendlyName { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 31, Name = "isTriggerForm")]
        public bool IsTriggerForm { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 32, Name = "processToTrigger")]
        public int? ProcessToTrigger { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 33, Name = "url")]
        public string Url { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 34, Name = "embedCode")]
        public string EmbedCode { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 35, Name = "fields")]
        public FieldList Fields { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 36, Name = "theme")]
        public Theme Theme { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 37, Name = "ruleList")]
        public RuleList RuleList { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 38, Name = "lookupRuleList")]
        public LookupRuleList LookupRuleList { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 39, Name = "isResponsive")]
        public bool IsResponsive { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 40, Name = "formulas")]
        public FormulaList Formulas { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 41, Name = "calculateFormulas")]
        public bool CalculateFormulas { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 42, Name = "isDraft")]
        public bool IsDraft { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 43, Name = "validationLevel")]
        public ValidationLevel? ValidationMode { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 44, Name = "customErrorMsg")]
        public string CustomErrorMsg { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 45, Name = "paginationOptions")]
        public string paginationOptions { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 46, Name = "saveMode")]
        public SaveMode? FormSaveMode { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 47, Name = "isAutoPopulated")]
        public bool IsAutoPopulated { get; set; }

        /// <summary>
        /// Guid.Empty means no id was given. WriteDataToDb then assigns a new Guid, and a partial
        /// read stores Guid.Empty when this isn't selected.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 48, Name = "formUid")]
        public Guid FormUid { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 49, Name = "component")]
        public string Component { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 50, Name = "wrapper")]
        public string Wrapper { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 50, Name = "formType")]
        public FormType FormType { get; set; }

        /// <summary>
        /// Every form starts with an empty FormOptions in the inherited parameterOptions field.
        /// GetDataFromDb later reads its ElementsSelected to decide between a full read and a
        /// partial read.
        /// </summary>
        public Form() : base()
        {
            parameterOptions = new FormOptions();
        }

        /// <summary>
        /// Sets only the id, which is the key the context-opening GetDataFromDb overload and
        /// GetAllPublishData use. All other values stay at their defaults until loaded.
        /// </summary>
        public Form(int formId) : this() 
        {
            this.FormId = formId;
        }

        /// <summary>
        /// Copies this form onto cf_form, and with cascade set, builds its child rows. cf_p_root
        /// supplies the external datasources that authorize lookup rules and receives new address
        /// dataset rows. listMembers maps an attribute id to a tuple of member, dataset, an
        /// address-attributes-created flag and a member id. Warnings and warningExceptions are
        /// filled together, so warningExceptions must be non-null whenever Warnings is. listMembers
        /// must be non-null when any formula has dataset operands.
        /// </summary>
        public void WriteDataToDb(cf_bp_processes cf_p_root, cf_forms cf_form, bool cascade = false, 
            Dictionary<string, string> Warnings = null, // Possible Warnings that may happen during the write data operation
            List<CymeTixException> warningExceptions = null, // Associated exceptions to warnings, used for warning logging
            bool IsSystemAdmin = false, //setting to remove unauthorized external datasources
            Dictionary<int, Tuple<member, cf_bp_dataset, bool, int>> listMembers = null)
        {
            cf_form.form_id = this.FormId;
            // Guid.Empty gets a fresh Guid; any other value given by the caller is kept on the
            // row.
            cf_form.unique_id = this.FormUid != Guid.Empty ? this.FormUid : Guid.NewGuid();
            cf_form.name = this.Name;
            cf_form.description = this.Description;
            cf_form.title = this.Title;
            cf_form.tags = this.Tags;
            // The creator is resolved through cf_users from the sid and the username. The row
            // stores that user's latest snapshot rather than the two strings, and
            // GetMetadataFromDb reads username and sid back from the snapshot.
            var CreatedBy = cf_users.TryToMatchUser(_AppContext, CreatedBySid, this.CreatedBy);
            cf_form.creator_snapshot = CreatedBy.GetLatestSnapshot();
            // A missing creation date becomes the current UTC time with its kind set to
            // Unspecified. DateUpdated, by contrast, is copied as is, including null.
            cf_form.date_created = this.DateCreated ?? DateTime.SpecifyKind(DateTime.UtcNow,DateTimeKind.Unspecified);
            var LastUpdatedBy = cf_users.TryToMatchUser(_AppContext, UpdatedBySid, this.UpdatedBy);
            cf_form.updater_snapshot = LastUpdatedBy.GetLatestSnapshot();
            cf_form.date_updated = this.DateUpdated;
            cf_form.IsPublic = this.IsPublic;
            cf_form.auto_index = this.AutoIndex;
            cf_form.form_width = this.FormWidth;
            cf_form.saveMode = this.FormSaveMode ?? SaveMode.AutoSave; // Default differs here because this is a backend API
            cf_form.IsResponsive = this.IsResponsive;
            cf_form.label_width = this.LabelWidth;
            // The LabelPosition setter has already normalized the value, so label_pos only ever
            // receives null or "left", "top" or "right".
            cf_form.label_pos = this.LabelPosition;
            cf_form.preview_theme_id = this.PreviewThemeId;
            cf_form.preview_logo = this.PreviewLogo;
            cf_form.preview_css = this.PreviewCss;
            cf_form.custom_css = this.CustomCss;
            cf_form.form_js = this.Formjs;
            // A null ValidationMode stores the enum's default value rather than null, so a later
            // read always returns a value.
            cf_form.validation_level = this.ValidationMode.GetValueOrDefault();
            cf_form.IsEmailNotifySet = this.EmailNotif;
            cf_form.IsHeaderShown = this.IsShowHeader;
            cf_form.IsTriggerForm = this.IsTriggerForm;
            cf_form.custom_error_msg = this.CustomErrorMsg;
            cf_form.pagination_options = this.paginationOptions;
            cf_form.component = this.Component;
            cf_form.wrapper = this.Wrapper;
            cf_form.form_type = this.FormType;

            // Without cascade, only the scalar columns above change. Child rows are built only in
            // this block, and in this order: lookup rules fill ruleMap for the fields, and
            // formulas search the field copies added to cf_form.cf_fields.
            if (cascade)
            {
                IMemberFactory factory = MemberFactory.Current;
                #region copy the rules
                // Set as soon as any lookup rule ends up without an authorized datasource. It
                // drives one warning for the whole list, not one per rule.
                bool DisableRule = false;
                // Created on the first rule, so it stays null when there is no app context, no
                // lookup rule list, or an empty list. The same map, null or not, is passed to each
                // lookup rule and later to every field's WriteDataToDb.
                Dictionary<int, cf_lookup_rules> ruleMap = null;
                if (this._AppContext is not null && LookupRuleList is not null)
                {
                    foreach (LookupRule iterRule in LookupRuleList)
                    {
                        if (ruleMap == null) { ruleMap = new Dictionary<int, cf_lookup_rules>(); };
                        var externdb = iterRule.ExternalDatabase.GetExternalDatasource(_AppContext);
                        // System admins keep any resolved datasource. Other callers keep it only
                        // if the root process has a business process whose external datasources
                        // contain it; if there is no business process, the datasource is dropped.
                        if (!IsSystemAdmin && externdb != null)
                        {
                            if (cf_p_root.cf_business_processes == null || !cf_p_root.cf_business_processes.cf_external_datasources.Contains(externdb))
                            {
                                externdb = null; //unauthorized 
                            }
                        }
                        // The rule is still copied, with a null datasource id. It only sets the
                        // flag that triggers the warning below.
                        if (externdb == null)
                        {
                            DisableRule = true;
                        }
                        var ruleCopy = new cf_lookup_rules();
                        iterRule.WriteNewDataToDb(ruleCopy, cf_form, externdb?.datasource_id, ruleMap);
                    }
                }
                // Warnings is keyed by a fixed code, so repeated copies overwrite one entry. The
                // exception is appended to warningExceptions for logging.
                if (DisableRule == true && Warnings != null)
                {
                    var ex = CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.LookupRulesCopiedButDisabled);
                    Warnings["ERR_LOOKUP_RULES_COPIED_BUT_DISABLED"] = ex.Message;
                    warningExceptions.Add(ex);
                }
                #endregion

                #region copy the fields
                // Counter used at the end of this method to renumber rules from zero in list
                // order.
                int RuleIndex = 0;
                // A Theme with ID 0 counts as no theme, so no cf_theme row is created and the logo
                // check is skipped.
                if (this.Theme != null && this.Theme.ID != 0) //has theme
                {
                    cf_form.cf_theme = new cf_theme();
                    // Fills a new cf_theme attached to the form. The logo check below reads
                    // logo_id from the result, so it must run after this call.
                    this.Theme.WriteDataToDb(cf_form.cf_theme, false);
                    if (this.Theme.LogoID != null) //need a logo
                    {
                        // The source theme named a logo but the copied row has none. This is
                        // reported as a warning; the form still keeps its theme.
                        if (cf_form.cf_theme.logo_id == null && Warnings != null) //no logo, but should have
                        {
                            var ex = CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.LogoNotCopied);
                            Warnings["WRN_LOGONOTCOPIED"] = ex.Message;
                            warningExceptions.Add(ex);
                        }
                    }
                }
                // Keep track of modern form component in image mapping table
                if (FormType == FormType.Modern && !string.IsNullOrEmpty(Component))
                {
                    // Runs only for Modern forms with a component. The repository works on the app
                    // context and is disposed when this block ends.
                    using var formRepository = new global::Forms.Persistence.EntityFramework.Repositories.FormRepository(this._AppContext);
                    formRepository.SaveModernFormImageMapping(cf_form, Component);
                }
                if (this.Fields != null)
                {
                    foreach (var iterField in this.Fields)
                    {
                        // Each copy is added to the form's field collection before it is filled.
                        // The formula step below relies on this, because it finds copies by
                        // field_id in cf_form.cf_fields.
                        var fieldCopy = new cf_fields();
                        cf_form.cf_fields.Add(fieldCopy);
                        if (listMembers != null)
                        {
                            // Fields are matched to listMembers by AttributeId. A field with no
                            // attribute id, or one not in the map, gets no dataset link.
                            if (iterField.AttributeId != null && listMembers.ContainsKey((int)iterField.AttributeId))
                            {
                                var datasetTuple = listMembers[(int)iterField.AttributeId];
                                fieldCopy.cf_bp_dataset = datasetTuple.Item2;
                                // Address attributes are created only when the member's entity is
                                // the system default address entity and Item3 is still false. The
                                // tuple is then replaced with Item3 true, using the field's
                                // MemberId as Item4, so MemberId must have a value here. For
                                // example, two fields bound to the same attribute id create the
                                // address rows only once.
                                if (datasetTuple.Item1.entity_associated != null && datasetTuple.Item1.entity_associated.IsSystemDefaultAddressEntity() && !datasetTuple.Item3) // No address attributes copied, create new ones
                                {
                                    foreach(var iterMember in datasetTuple.Item1.entity_associated.members)
                                    {
                                        // Adds one address dataset row per member of the entity.
                                        // Each row copies the user-in-summary flag from the parent
                                        // dataset, gets a fresh grouping map from the member
                                        // factory, and is attached to the root process.
                                        var newAttribute = new cf_bp_dataset()
                                        {
                                            member = iterMember,
                                            attribute_type = "address",
                                            is_user_in_summary = datasetTuple.Item2.IsUserInSummary
                                        };
                                        newAttribute.attributes_grouping_map.Add(factory.CreateAttributesGroupingMap());
                                        cf_p_root.cf_bp_dataset.Add(newAttribute);
                                    }
                                    // Add set isAddressAttributesCreated to true to prevent any potential subsequent operation from creating address attributes again.
                                    listMembers[(int)iterField.AttributeId] = new Tuple<member, cf_bp_dataset, bool, int>(datasetTuple.Item1, datasetTuple.Item2, true, (int)iterField.MemberId);
                                }
                            }
                        }
                        // Runs after the dataset link is set, so the field writer sees it. ruleMap
                        // may be null here.
                        iterField.WriteDataToDb(fieldCopy, ruleMap);//write out the fields
                    }

                    #region Formula
                    // Everything in formulas act on actual field Ids
                    if (this.Formulas != null)
                    {
                        // Formulas are copied only inside the Fields block, so a form with no
                        // field list copies no formulas even if Formulas is set.
                        foreach (var iterFormula in this.Formulas)
                        {
                            var formulaCopy = new field_typed_formula();
                            // PopulatedField is matched against field_id on the copies made above.
                            // It must match one of them, because the match is used at the end of
                            // this loop to attach the formula.
                            var populatedFieldCopy = cf_form.cf_fields.FirstOrDefault(f => f.field_id == iterFormula.PopulatedField);
                            formulaCopy.populated_fields.Add(populatedFieldCopy);

                            formulaCopy.order = iterFormula.Order;
                            formulaCopy.expression = iterFormula.Expression;
                            // The stored parsed expression goes through
                            // FormulaRepository.UpdateFormulaParsedExpression rather than being
                            // copied unchanged.
                            formulaCopy.parsed_expression = global::Forms.Persistence.EntityFramework.Repositories.FormulaRepository.UpdateFormulaParsedExpression(iterFormula.ParsedExpression);

                            // Trigger fields are dataset Ids in imported formulas
                            if (iterFormula.TriggerFields != null)
                            {
                                foreach (var triggerFieldId in iterFormula.TriggerFields)
                                {
                                    var operandCopy = new field_typed_operand();
                                    // Each trigger id is looked up among the field copies. An id
                                    // with no match still adds an operand, with a null trigger
                                    // field.
                                    var triggerFieldCopy = cf_form.cf_fields.FirstOrDefault(f => f.field_id == triggerFieldId);

                                    //Linking the trigger's field id to this copied formula operand's field
                                    operandCopy.trigger_field = triggerFieldCopy;
                                    formulaCopy.operands.Add(operandCopy);
                                }
                            }

                            // Dataset members will now be the actual meber
                            if (iterFormula.DatasetOperands != null)
                            {
                                foreach(var operandMemberId in iterFormula.DatasetOperands)
                                {
                                    var operandCopy = new dataset_typed_operand();
                                    // Dataset operands are matched on Item4, the member id kept in
                                    // listMembers. An id with no entry yields the default pair and
                                    // adds no operand.
                                    var listMembersItem = listMembers.FirstOrDefault(s => s.Value.Item4 == operandMemberId);
                                    // KeyValuePair is a struct, so FirstOrDefault returns
                                    // default(KeyValuePair) instead of null when nothing matches.
                                    // Comparing to that default is how a miss is detected.
                                    if (!listMembersItem.Equals(default(KeyValuePair<int, Tuple<global::Obnevio.Forms.EntityModels.member, global::Obnevio.Forms.EntityModels.cf_bp_dataset, bool, int>>)))
                                    {
                                        operandCopy.member = listMembersItem.Value.Item1;
                                        formulaCopy.operands.Add(operandCopy);
                                    }
                                }
                            }
                            // The formula is reached through its populated field's
                            // field_typed_formula. GetMetadataFromDb loads formulas the same way,
                            // from fields whose field_typed_formula is set.
                            populatedFieldCopy.field_typed_formula = formulaCopy;
                        }
                    }
                    #endregion
                }

                #region write out rule
                if (this.RuleList != null)
                {
                    foreach (var iterRule in this.RuleList)
                    {
                        // Overwrites RuleNo on the source rules with 0, 1, 2… in list order. For
                        // example, three rules numbered 5, 9 and 12 are written as 0, 1 and 2.
                        iterRule.RuleNo = RuleIndex++;
                        iterRule.CreateDataInDb(cf_form);
                    }
                }
                #endregion
            }
        }
        #endregion

        // Call this from outside a Entity Framework context.
        public void GetDataFromDb(bool GetFieldList = false, bool GetTheme = false, bool ExcludeConflictFormulas = false)
        {
            // The context is stored in _DB and disposed when this block ends, so everything must
            // be loaded inside it. If no form has this FormId, the object is left unchanged.
            using (var newEntityContext = new CymeTixEntities()) // We don't need anything from db later, so we can safely dispose the context
            {
                this._DB = newEntityContext;
                cf_forms cf_form;
                if (GetFieldList)
                {
                    using var repo = new global::Forms.Persistence.EntityFramework.Repositories.FormRepository(this._DB);
                    // With the field list requested, the query eagerly includes fields, their
                    // datasets and members, their column mappings, and the mappings' lookup rules.
                    // The field and lookup-rule loops in GetMetadataFromDb walk all of these.
                    cf_form = repo.FindIncludingOptimized(this.FormId, f => f.cf_fields, s => s.cf_fields.Select(f => f.cf_bp_dataset), s => s.cf_fields.Select(f => f.cf_field_column_mapping), s => s.cf_fields.Select(e => e.cf_bp_dataset.member),
                        s => s.cf_fields.Select(e => e.cf_field_column_mapping.Select(m => m.cf_lookup_rules)));
                }
                else
                {
                    // SingleOrDefault returns null when no row has this id and throws if more than
                    // one does.
                    cf_form = this._DB.cf_forms.Where(f => f.form_id == this.FormId).SingleOrDefault();
                }
                if (cf_form != null)
                {
                    this.GetDataFromDb(cf_form, GetFieldList, GetTheme, ExcludeConflictFormulas);
                }
            }
        }

        // Call this within a EF context
        public void GetDataFromDb(cf_forms cf_form, bool GetFieldList = false, bool GetTheme = false, bool ExcludeConflictFormulas = false)
        {
            // A non-empty ElementsSelected on the FormOptions switches to a partial read. A null
            // or empty array reads every property.
            if (HasParameterOptions && (this.parameterOptions as FormOptions).ElementsSelected != null && (this.parameterOptions as FormOptions).ElementsSelected.Length > 0)
            {
                this.GetMetadataFromDb(cf_form, (this.parameterOptions as FormOptions).ElementsSelected, GetFieldList, GetTheme, ExcludeConflictFormulas);
            }
            else
            {
                this.GetMetadataFromDb(cf_form, null, GetFieldList, GetTheme, ExcludeConflictFormulas);
            }
        }

        /// <summary>
        /// Every scalar follows one pattern. With no selection list, the column is copied. With a
        /// list, the column is copied only if IsSelected finds the property in it; otherwise the
        /// type's empty value is stored (null, 0, false, Guid.Empty or FormType.Frames). Theme,
        /// field, formula and rule loading below ignore the selection list. creator_snapshot and
        /// updater_snapshot must be non-null whenever their properties are read.
        /// </summary>
        public void GetMetadataFromDb(cf_forms cf_form, string[] elementsSelected, bool GetFieldList = false, bool GetTheme = false, bool ExcludeConflictFormulas = false)
        {
            this.FormId = elementsSelected != null ? 
                (this.IsSelected(f => f.FormId, elementsSelected) ? cf_form.form_id : 0) : cf_form.form_id;
            this.FormUid = elementsSelected != null ? 
                (this.IsSelected(f => f.FormUid, elementsSelected) ? cf_form.unique_id : Guid.Empty) : cf_form.unique_id;
            this.Name = elementsSelected != null ? 
                (this.IsSelected(f => f.Name, elementsSelected) ? cf_form.name : null) : cf_form.name;
            this.Description = elementsSelected != null ?
                (this.IsSelected(f => f.Description, elementsSelected) ? cf_form.description : null) : cf_form.description;
            this.Title = elementsSelected != null ?
                (this.IsSelected(f => f.Title, elementsSelected) ? cf_form.title : null) : cf_form.title;
            this.Tags = elementsSelected != null ?
                (this.IsSelected(f => f.Tags, elementsSelected) ? cf_form.tags : null) : cf_form.tags;
            this.CreatedBy = elementsSelected != null ?
                (this.IsSelected(f => f.CreatedBy, elementsSelected) ? cf_form.creator_snapshot.username : null) : cf_form.creator_snapshot.username;
            // The sid follows the CreatedBy selection, so selecting CreatedBy returns both the
            // name and the sid. The same holds for UpdatedBy and UpdatedBySid below.
            this.CreatedBySid = elementsSelected != null ?
                (this.IsSelected(f => f.CreatedBy, elementsSelected) ? cf_form.creator_snapshot.sid : null) : cf_form.creator_snapshot.sid;
            this.DateCreated = elementsSelected != null ?
                (this.IsSelected(f => f.DateCreated, elementsSelected) ? cf_form.date_created : null) : cf_form.date_created;
            this.UpdatedBy = elementsSelected != null ?
                (this.IsSelected(f => f.UpdatedBy, elementsSelected) ? cf_form.updater_snapshot.username : null) : cf_form.updater_snapshot.username;
            this.UpdatedBySid = elementsSelected != null ?
                (this.IsSelected(f => f.UpdatedBy, elementsSelected) ? cf_form.updater_snapshot.sid : null) : cf_form.updater_snapshot.sid;
            this.DateUpdated = elementsSelected != null ?
                (this.IsSelected(f => f.DateUpdated, elementsSelected) ? cf_form.date_updated : null) : cf_form.date_updated;
            this.IsPublic = elementsSelected != null ?
                (this.IsSelected(f => f.IsPublic, elementsSelected) ? cf_form.IsPublic : false) : cf_form.IsPublic;
            this.AutoIndex = elementsSelected != null ?
                (this.IsSelected(f => f.AutoIndex, elementsSelected) ? cf_form.auto_index : null) : cf_form.auto_index;
            this.JsonData = elementsSelected != null ?
                (this.IsSelected(f => f.JsonData, elementsSelected) ? cf_form.json_data : null) : cf_form.json_data;
            this.FormWidth = elementsSelected != null ?
                (this.IsSelected(f => f.FormWidth, elementsSelected) ? cf_form.form_width : null) : cf_form.form_width;
            this.FormSaveMode = elementsSelected != null ?
                (this.IsSelected(f => f.FormSaveMode, elementsSelected) ? (SaveMode?)cf_form.saveMode : null) : cf_form.saveMode;
            this.IsResponsive = elementsSelected != null ?
                (this.IsSelected(f => f.IsResponsive, elementsSelected) ? cf_form.IsResponsive : false) : cf_form.IsResponsive;
            this.LabelWidth = elementsSelected != null ?
                (this.IsSelected(f => f.LabelWidth, elementsSelected) ? cf_form.label_width : null) : cf_form.label_width;
            this.ValidationMode = elementsSelected != null ?
                (this.IsSelected(f => f.ValidationMode, elementsSelected) ? (ValidationLevel?)cf_form.validation_level : null) : cf_form.validation_level;
            // An unselected label position is assigned null, which the setter turns into "left". A
            // partial read therefore reports "left", not null.
            this.LabelPosition = elementsSelected != null ?
                (this.IsSelected(f => f.LabelPosition, elementsSelected) ? cf_form.label_pos : null) : cf_form.label_pos;
            this.ThemeId = elementsSelected != null ?
                (this.IsSelected(f => f.ThemeId, elementsSelected) ? cf_form.theme_id : null) : cf_form.theme_id;
            this.PreviewThemeId = elementsSelected != null ?
                (this.IsSelected(f => f.PreviewThemeId, elementsSelected) ? cf_form.preview_theme_id : null) : cf_form.preview_theme_id;
            this.PreviewLogo = elementsSelected != null ?
                (this.IsSelected(f => f.PreviewLogo, elementsSelected) ? cf_form.preview_logo : null) : cf_form.preview_logo;
            this.PreviewCss = elementsSelected != null ?
                (this.IsSelected(f => f.PreviewCss, elementsSelected) ? cf_form.preview_css : null) : cf_form.preview_css;
            this.CustomCss = elementsSelected != null ?
                (this.IsSelected(f => f.CustomCss, elementsSelected) ? cf_form.custom_css : null) : cf_form.custom_css;
            this.Formjs = elementsSelected != null ?
                (this.IsSelected(f => f.Formjs, elementsSelected) ? cf_form.form_js : null) : cf_form.form_js;
            this.EmailNotif = elementsSelected != null ?
                (this.IsSelected(f => f.EmailNotif, elementsSelected) ? cf_form.IsEmailNotifySet : false) : cf_form.IsEmailNotifySet;
            this.EmailAdd = elementsSelected != null ?
                (this.IsSelected(f => f.EmailAdd, elementsSelected) ? cf_form.email_add : null) : cf_form.email_add;
            this.EmailText = elementsSelected != null ?
                (this.IsSelected(f => f.EmailText, elementsSelected) ? cf_form.email_txt : null) : cf_form.email_txt;
            this.IsShowHeader = elementsSelected != null ?
                (this.IsSelected(f => f.IsShowHeader, elementsSelected) ? cf_form.IsHeaderShown : false) : cf_form.IsHeaderShown;
            this.FriendlyName = elementsSelected != null ?
                (this.IsSelected(f => f.FriendlyName, elementsSelected) ? cf_form.friendly_name : null) : cf_form.friendly_name;
            this.IsTriggerForm = elementsSelected != null ?
                (this.IsSelected(f => f.IsTriggerForm, elementsSelected) ? cf_form.IsTriggerForm : false) : cf_form.IsTriggerForm;
            this.CustomErrorMsg = elementsSelected != null ?
                (this.IsSelected(f => f.CustomErrorMsg, elementsSelected) ? cf_form.custom_error_msg : null) : cf_form.custom_error_msg;
            this.paginationOptions = elementsSelected != null ?
                (this.IsSelected(f => f.paginationOptions, elementsSelected) ? cf_form.pagination_options : null) : cf_form.pagination_options;
            this.Component = elementsSelected != null ?
                (this.IsSelected(f => f.Component, elementsSelected) ? cf_form.component : null) : cf_form.component;
            this.Wrapper = elementsSelected != null ?
                (this.IsSelected(f => f.Wrapper, elementsSelected) ? cf_form.wrapper : null) : cf_form.wrapper;
            this.FormType = elementsSelected != null ?
                (this.IsSelected(f => f.FormType, elementsSelected) ? cf_form.form_type : FormType.Frames) : cf_form.form_type;

            #region get theme
            // The theme is read from the cf_theme navigation property, whatever the ThemeId
            // selection. A form without a theme passes null to Theme.GetDataFromDb.
            if (GetTheme)
            {
                Theme theme = new Theme();
                theme.GetDataFromDb(cf_form.cf_theme);
                this.Theme = theme;
            }
            #endregion

            #region get the field rule
            // Fields, LookupRuleList and Formulas are rebuilt only here. Without GetFieldList,
            // they keep whatever values this object already had.
            if (GetFieldList)
            {
                //get the rules first.
                Dictionary<int, cf_lookup_rules> ruleMap = new Dictionary<int, cf_lookup_rules>();
                HashSet<int> fieldMap = new HashSet<int>();
                this.Fields = new FieldList();
                
                // Fields are added in position order. Each field's column mappings register their
                // lookup rules in ruleMap, keyed by lookup_rule_id, so a rule mapped to several
                // fields is listed once.
                foreach (var iterField in cf_form.cf_fields.Select(i=>i).OrderBy(i=>i.position).ToList())
                {
                    foreach(var iterRule in iterField.cf_field_column_mapping.ToList())
                    {
                        ruleMap[iterRule.cf_lookup_rules.lookup_rule_id] = iterRule.cf_lookup_rules;
                    }
                    Field newField = new Field();
                    newField.GetDataFromDb(iterField);
                    this.Fields.Add(newField);
                }

                // Adds rules reached only through lookup tokens that have no column mappings, so
                // rules that touch no field are still returned.
                foreach (var iterRule in cf_form.cf_lookup_tokens.Where(i => i.cf_lookup_rules.cf_field_column_mapping.Count == 0).Select(z => z.cf_lookup_rules).ToList())
                {
                    if (!ruleMap.ContainsKey(iterRule.lookup_rule_id))
                        ruleMap[iterRule.lookup_rule_id] = iterRule;
                }

                this.LookupRuleList = new LookupRuleList();
                foreach (var iterRule in ruleMap)
                {
                    var newRule = new LookupRule();
                    newRule.GetDataFromDb(iterRule.Value);
                    this.LookupRuleList.Add(newRule);
                    // Only enabled rules, where is_disabled is 0, affect IsAutoPopulated and
                    // fieldMap.
                    if (iterRule.Value.is_disabled == 0)
                    {
                        // An enabled rule with no cf_lookup_parent_fields mapping sets
                        // IsAutoPopulated. Nothing here resets it to false, so a true value from
                        // an earlier read stays.
                        if (!iterRule.Value.cf_field_column_mapping.OfType<cf_lookup_parent_fields>().Any())
                        {
                            this.IsAutoPopulated = true;
                        }

                        if (ExcludeConflictFormulas)
                        {
                            // Collects the ids of fields filled by enabled lookup rules. The
                            // formula loop uses this set to find formulas that target the same
                            // fields.
                            fieldMap.UnionWith(iterRule.Value.cf_field_column_mapping.OfType<cf_lookup_populated_fields>().Select(lpf => lpf.field_id));
                        }
                    }
                }

                this.Formulas = new FormulaList();

                // Each field carries at most one formula, through field_typed_formula. Fields
                // without one are skipped.
                foreach(var iterField in cf_form.cf_fields.Where(f => f.field_typed_formula != null).ToList())
                {
                    Formula formula = new Formula();
                    formula.GetDataFromDB(iterField);
                    // Both markers must appear in the parsed expression for the formula to be
                    // flagged as an outdated COUNTIF.
                    if (iterField.field_typed_formula.parsed_expression != null
                        && iterField.field_typed_formula.parsed_expression.Contains("FUNCPARAMCOUNT")
                        && iterField.field_typed_formula.parsed_expression.Contains("COUNTIF"))
                    { // We no longer allow old version COUNTIF parsed expressions to be saved
                        formula.ErrorType = FormulaErrorType.OutdatedCountIf.GetTypeString();
                    }
                    // We don't allow disable formulas that sets read-only fields
                    if (ExcludeConflictFormulas && fieldMap.Contains(formula.PopulatedField) && iterField.IsPreviousDataPreserved)
                    {
                        formula.DisableOnReadonly = true;
                    }
                    // Skips conflicting formulas with read-only populated field if this.Fields already contains that field
                    if (ExcludeConflictFormulas && fieldMap.Contains(formula.PopulatedField) && (iterField.IsReadOnly || iterField.IsInReadonlySection()))
                    {
                        continue;
                    }
                    Formulas.Add(formula);      
                }
            }
            #endregion
            // Rules are always reloaded, even without GetFieldList, ordered by category and then
            // num. A rule whose GetDataFromDb returns false is skipped.
            this.RuleList = new RuleList();
            foreach (var iterRule in cf_form.cf_rules.OrderBy(o => o.category).ThenBy(o => o.num).ToList())
            {
                Rule ruleNew = new Rule(cf_form.form_id);
                if (ruleNew.GetDataFromDb(iterRule))
                {
                    this.RuleList.Add(ruleNew);
                }
            }
        }

        /// <summary>
        /// Returns two script tags. The first loads forms-embed.js from urlPrefix with the install
        /// version as the v query value. The second creates the form object, keyed by bpid when
        /// UseBP is true and by formid otherwise. For example, Objectid "42", urlPrefix "/forms"
        /// and UseBP false give {formid: '42', host:'/forms'}.
        /// </summary>
        public static string GetEmbeddedCode(string Objectid, string urlPrefix, bool UseBP)
        {
            string JS = "<script type=\"text/javascript\" src='" + urlPrefix + "/js/forms-embed.js?v=" + InstallProperty.CurrentVersion + "'></script>";
            // The help text resource is placed inside a JavaScript comment next to the first
            // constructor argument, so it appears in the embed code without affecting the call.
            string DOCMLString = "<script type=\"text/javascript\">lfembed = new ObnevioForms.Form(null /*" + Resources.STR_HELP_SCRIPT + "*/,{" 
                + (UseBP ? "bpid" : "formid") + ": '" + Objectid + "', host:'" + urlPrefix + "'}).getFrm();" +
              "</script>";
            return JS + DOCMLString;
        }

        public void GetAllPublishData(string urlPrefix)
        {
            // For example, urlPrefix "/app" and FormId 7 give "/app/form/new/7". The embed code is
            // always keyed by form id, not by business process.
            this.Url = urlPrefix + "/form/new/" + this.FormId.ToString();
            this.EmbedCode = Form.GetEmbeddedCode(this.FormId.ToString(), urlPrefix, false);
        }

        public void GetPartialPublishData(string urlPrefix, string[] elementsSelected)
        {
            // Builds the same values as GetAllPublishData, but each one is set only if selected
            // and is cleared to null otherwise.
            this.Url = this.IsSelected(f => f.Url, elementsSelected) ? urlPrefix + "/form/new/" + FormId.ToString() : null;
            this.EmbedCode = this.IsSelected(f => f.EmbedCode, elementsSelected) ? Form.GetEmbeddedCode(FormId.ToString(), urlPrefix, false) : null;
        }

        public List<Form> GetFormIdList()
        {
            using (var newEntityContext = new CymeTixEntities())
            {
                this._DB = newEntityContext;
                // The projection runs in the query and ToList materializes it before the context
                // is disposed. Each Form holds only an id and a name; the calling object changes
                // only through _DB.
                return this._DB.cf_forms.Select(f => new Form
                {
                    FormId = f.form_id,
                    Name = f.name
                }).ToList();
            }
        }

        public void GetFormIdBySubmissionId(int submissionId)
        {
            using (var newEntityContext = new CymeTixEntities())
            {
                this._DB = newEntityContext;
                // Searches form submissions only and follows the step-form mapping to its form id.
                // No match, or a mapping with a null form id, sets FormId to 0.
                this.FormId = this._DB.cf_submissions.OfType<cf_form_submissions>().Where(s => s.submission_id == submissionId).Select(s => s.cf_bp_step_form_mapping.form_id).FirstOrDefault() ?? 0;
            }
        }

        /// <summary>
        /// Generate Forms object form a serilized json string
        /// </summary>
        /// <param name="jsonData">json string which can be salized to Form object</param>
        /// <returns>Forms object</returns>
        public static Form CreateFromJsonString(string jsonData)
        {
            // Any failure, including malformed JSON or a type mismatch, is rethrown as a
            // DeserializeException that carries the original message.
            try
            {
                Form newform = new Form();
                using (MemoryStream stream1 = new MemoryStream())
                {
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(Form));
                    // StreamWriter writes UTF-8 by default, which DataContractJsonSerializer
                    // reads. The flush and rewind are needed because otherwise the stream holds no
                    // bytes, or is read from its end.
                    StreamWriter sw = new StreamWriter(stream1);
                    sw.Write(jsonData);
                    sw.Flush();
                    stream1.Position=0;  

                    // DataContractJsonSerializer doesn't run the Form constructor, so
                    // parameterOptions isn't set on the result. Property setters do run, so a
                    // "labelPos" of "bottom" in the JSON becomes "left".
                    newform = (Form)ser.ReadObject(stream1);
                }
                return newform;
            }
            catch (Exception exp)
            {
                throw new DeserializeException("FormObject", exp.Message);
            }
        }
    }
}
