/*
 * Converts a process step between its database row (cf_bp_steps) and a data-contract object that
 * is serialized under the "steps" contract. GetDataFromDb checks whether the parameter options
 * carry a field selection and passes it to GetAllDataFromDb. That method copies each column, reads
 * the step's error mapping and collects the team and business rule ids that user task definitions
 * refer to into sets the caller supplies. WriteDataToDb works the other way: it deserializes
 * DefinitionJson and remaps teams, filter rules, errors and workflow servers to the target side,
 * gathering warnings as it goes. It then picks the step id and writes every column back onto the
 * passed row. _GetFilterRuleId finds or creates the matching business rule and may save changes at
 * once; all repository work goes through _AppContext from the base model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Api.Models;
using Obnevio.Forms.Api.InternalObject;
using Obnevio.Forms.Routing;
using FormsResource.Properties;
using WebCommonCtrls;
using Obnevio.Forms.Api.Models.ParameterOptions;
using Newtonsoft.Json;
using FormsModel.Api.DataContract;
namespace Obnevio.Forms.Api.DataContract
{
    /// <summary>
    /// The contract name "steps", the empty namespace and each member's Order fix the serialized
    /// element names and their sequence, so renaming or reordering a member changes the format that
    /// consumers receive.
    /// </summary>
    [DataContract(Name = "steps",
    Namespace = "")]
    public class Step : BaseModel
    {
        #region Serialized Properties

        /// <summary>
        /// Together with StepId this identifies the step; GetAllDataFromDb matches error mappings
        /// on both ids, and WriteDataToDb stamps this value into the step definition.
        /// </summary>
        [DataMember(Name = "processId", Order = 0)]
        public int ProcessId { get; set; }

        [DataMember(Name = "stepId", Order = 1)]
        public int StepId { get; set; }

        [DataMember(Name = "isFirstStep", Order = 2)]
        public bool IsFirstStep { get; set; }

        /// <summary>
        /// Holds the step's flow object as JSON; WriteDataToDb finds its concrete type by
        /// deserializing it as FlowObject, and both directions may rewrite it (service tasks on
        /// read, most step types on write).
        /// </summary>
        [DataMember(Name = "definitionJson", Order = 3)]
        public string DefinitionJson { get; set; }

        /// <summary>
        /// The values "userTask" and "serviceTask" trigger extra processing of DefinitionJson in
        /// GetAllDataFromDb; any other value skips it.
        /// </summary>
        [DataMember(Name = "stepType", Order = 4)]
        public string StepType { get; set; }

        [DataMember(Name = "name", Order = 5)]
        public string Name { get; set; }

        [DataMember(Name = "isInactive", Order = 6)]
        public bool IsInactive { get; set; }

        [DataMember(Name = "isDeleted", Order = 7)]
        public bool IsDeleted { get; set; }

        [DataMember(Name = "styleJson", Order = 8)]
        public string StyleJson { get; set; }

        /// <summary>
        /// When set, WriteDataToDb registers the written row in SubPocessSteps under this key, and
        /// a repeated key makes Dictionary.Add throw.
        /// </summary>
        [DataMember(Name = "subProcessId", Order = 9)]
        public int? SubProcessId { get; set; }

        /// <summary>
        /// Filled only from the row's form mapping, without regard to the field selection, and
        /// never written back by WriteDataToDb.
        /// </summary>
        [DataMember(Name = "associatedForm", Order = 10)]
        public int AssociatedForm { get; set; }
        
        [DataMember(Name = "attachedToRef", Order = 11)]
        public int? AttachedToRef { get; set; }

        [DataMember(Name = "stepSubtype", Order = 12)]
        public string StepSubtype { get; set; }

        /// <summary>
        /// Zero stands for no signal: a null column reads as 0, and 0 is written back as null;
        /// SignalCatch follows the same rule.
        /// </summary>
        [DataMember(Name = "signalThrow", Order = 13)]
        public int SignalThrow { get; set; }

        [DataMember(Name = "signalCatch", Order = 14)]
        public int SignalCatch { get; set; }

        /// <summary>
        /// Used as a key into the top dictionary of CreatedMilestones, with 0 treated as key 1.
        /// </summary>
        [DataMember(Name = "milestoneId", Order = 15)]
        public int MilestoneId { get; set; }

        /// <summary>
        /// Used as a key into CreatedSwimLanes, with 0 treated as key 1.
        /// </summary>
        [DataMember(Name = "swimmingLaneId", Order = 16)]
        public int SwimmingLaneId { get; set; }

        /// <summary>
        /// A null offset is written back as -1; the same applies to RelMsOffsetY.
        /// </summary>
        [DataMember(Name = "relMsOffsetX", Order = 17)]
        public int? RelMsOffsetX { get; set; }

        [DataMember(Name = "relMsOffsetY", Order = 18)]
        public int? RelMsOffsetY { get; set; }

        [DataMember(Name = "autoOffline", Order = 19)]
        public bool AutoOffline { get; set; }

        [DataMember(Name = "documentation", Order = 20)]
        public string Documentation { get; set; }

        /// <summary>
        /// Read from the step's error mapping; on write it is the key looked up in ErrorsInSteps to
        /// find the replacement error id.
        /// </summary>
        [DataMember(Name = "customErrorId", Order = 21)]
        public int? CustomErrorId { get; set; }

        /// <summary>
        /// When true on write, the error mapping is marked catch-all and its custom error id is
        /// cleared.
        /// </summary>
        [DataMember(Name = "isCatchAllErrors", Order = 22)]
        public bool? IsCatchAllErrors { get; set; }

        [DataMember(Name = "uniqueId", Order = 23)]
        public Guid? UniqueId { get; set; }
        #endregion

        /// <summary>
        /// Creates an empty step whose fields are filled by GetDataFromDb or by deserialization.
        /// </summary>
        public Step() { }

        /// <summary>
        /// Populates current objects data attributes based off of cf_bp_steps database object.
        /// </summary>
        /// <param name="cf_s">cf_bp_steps database object.</param>
        /// <param name="NeededTeams">Populates passed HashSet object with needed teams Id's.</param>
        /// <param name="NeededBusinessRules">Populates passed HashSet object with needed business rule Id's.</param>
        public void GetDataFromDb(cf_bp_steps cf_s, HashSet<int> NeededTeams = null,
                                    HashSet<int> NeededBusinessRules = null)
        {
            // A null row leaves every property at its current value, so a fresh Step keeps its
            // defaults.
            if (cf_s == null)
            {
                return;
            }
            // Parameter options come from BaseModel; when they list selected elements, only those
            // properties get values from the row.
            if (this.HasParameterOptions)
            {
                // The options are read as field-definition options to get the list of selected
                // property names.
                FieldDefinitionOptions fieldProperties = this.parameterOptions as FieldDefinitionOptions;
                if (fieldProperties.ElementSelected != null)
                {
                    this.GetAllDataFromDb(cf_s, fieldProperties.ElementSelected, NeededTeams, NeededBusinessRules);
                    return;
                }
            }
            // With no selection, every property is copied from the row.
            this.GetAllDataFromDb(cf_s, null, NeededTeams, NeededBusinessRules);
        }

        public void GetAllDataFromDb(cf_bp_steps cf_s, string[] elementsSelected = null, HashSet<int> NeededTeams = null,
                                    HashSet<int> NeededBusinessRules = null)
        {
            // Each assignment follows the same pattern: with no selection the column is copied;
            // otherwise IsSelected checks the property against the list, and an unselected
            // property gets its type default (0, null or false). For example, if IsSelected
            // reports Name as selected but not StepId, Name gets cf_s.name and StepId becomes 0.
            this.ProcessId = elementsSelected == null ? cf_s.process_id : this.IsSelected(f => f.ProcessId, elementsSelected) ? cf_s.process_id : 0;
            this.StepId = elementsSelected == null ? cf_s.step_id : this.IsSelected(f => f.StepId, elementsSelected) ? cf_s.step_id : 0;
            this.DefinitionJson = elementsSelected == null ? cf_s.definition_json : this.IsSelected(f => f.DefinitionJson, elementsSelected) ? cf_s.definition_json : null;
            this.StepType = elementsSelected == null ? cf_s.step_type : this.IsSelected(f => f.StepType, elementsSelected) ? cf_s.step_type : null;
            this.Name = elementsSelected == null ? cf_s.name : this.IsSelected(f => f.Name, elementsSelected) ? cf_s.name : null;
            // Only a stored 1 reads as true; 0, 2 or any other value reads as false.
            this.IsInactive = elementsSelected == null ? cf_s.is_inactive == 1 : this.IsSelected(f => f.IsInactive, elementsSelected) ? cf_s.is_inactive == 1 : false;
            this.IsDeleted = elementsSelected == null ? cf_s.is_deleted == 1 : this.IsSelected(f => f.IsDeleted, elementsSelected) ? cf_s.is_deleted == 1 : false;
            this.StyleJson = elementsSelected == null ? cf_s.style_json : this.IsSelected(f => f.StyleJson, elementsSelected) ? cf_s.style_json : null;
            this.SubProcessId = elementsSelected == null ? cf_s.subprocess_id : this.IsSelected(f => f.SubProcessId, elementsSelected) ? cf_s.subprocess_id : (int?)null;
            // A null signal column becomes 0, which WriteDataToDb turns back into null.
            this.SignalThrow = elementsSelected == null ? cf_s.signal_throw ?? 0 : this.IsSelected(f => f.SignalThrow, elementsSelected) ? cf_s.signal_throw ?? 0 : 0;
            this.SignalCatch = elementsSelected == null ? cf_s.signal_catch ?? 0 : this.IsSelected(f => f.SignalCatch, elementsSelected) ? cf_s.signal_catch ?? 0 : 0;
            // AssociatedForm is 0 when the step has no form mapping or the mapping has no form
            // attached.
            if (cf_s.cf_bp_step_form_mapping != null && cf_s.cf_bp_step_form_mapping.cf_forms != null)
            {
                this.AssociatedForm = cf_s.cf_bp_step_form_mapping.cf_forms.form_id;
            }
            else
            {
                this.AssociatedForm = 0;
            }
            this.AttachedToRef = elementsSelected == null ? cf_s.attachedToRef : this.IsSelected(f => f.AttachedToRef, elementsSelected) ? cf_s.attachedToRef : null;
            this.StepSubtype = elementsSelected == null ? cf_s.step_sub_type : this.IsSelected(f => f.StepSubtype, elementsSelected) ? cf_s.step_sub_type : null;
            this.MilestoneId = elementsSelected == null ? cf_s.milestone : this.IsSelected(f => f.MilestoneId, elementsSelected) ? cf_s.milestone : 0;
            this.SwimmingLaneId = elementsSelected == null ? cf_s.swimming_lane : this.IsSelected(f => f.SwimmingLaneId, elementsSelected) ? cf_s.swimming_lane : 0;
            this.RelMsOffsetX = elementsSelected == null ? cf_s.rel_ms_offset_x : this.IsSelected(f => f.RelMsOffsetX, elementsSelected) ? cf_s.rel_ms_offset_x : (int?)null;
            this.RelMsOffsetY = elementsSelected == null ? cf_s.rel_ms_offset_y : this.IsSelected(f => f.RelMsOffsetY, elementsSelected) ? cf_s.rel_ms_offset_y : (int?)null;
            this.UniqueId = elementsSelected == null ? cf_s.unique_id : this.IsSelected(f => f.UniqueId, elementsSelected) ? cf_s.unique_id : (Guid?)null;
            this.AutoOffline = elementsSelected == null ? cf_s.auto_offline == 1 : this.IsSelected(f => f.AutoOffline, elementsSelected) ? cf_s.auto_offline == 1 : false;
            this.Documentation = elementsSelected == null ? cf_s.doc : this.IsSelected(f => f.Documentation, elementsSelected) ? cf_s.doc : null;

            // Takes the first error mapping whose process and step ids both match this row; if
            // there is none, CustomErrorId and IsCatchAllErrors keep their earlier values.
            cf_bp_step_error_mapping errStep = cf_s.cf_bp_step_error_mapping.FirstOrDefault(m =>
                                                m.process_id == cf_s.process_id && m.step_id == cf_s.step_id);
            if (errStep != null)
            {
                if (elementsSelected == null || this.IsSelected(f => f.CustomErrorId, elementsSelected))
                {
                    this.CustomErrorId = errStep.custom_error_id;
                }
                if (elementsSelected == null || this.IsSelected(f => f.IsCatchAllErrors, elementsSelected))
                {
                    this.IsCatchAllErrors = errStep.is_catch_all_errors;
                }
            }

            // StepType was assigned above, so when the selection excludes StepType it is null and
            // neither branch runs.
            if (this.StepType == "userTask")
            {
                IJsonSerialization json = new DataContractJsonSerialization();
                // The definition is read directly as a UserTask; its team id and filter rule id
                // are added to the caller's sets so the caller can load those teams and rules, and
                // the HashSet ignores ids it already holds.
                Obnevio.Forms.Routing.UserTask ut = (Obnevio.Forms.Routing.UserTask)json.DeserializeObject(typeof(Obnevio.Forms.Routing.UserTask), this.DefinitionJson);
                if (ut != null)
                {
                    if (ut.TeamId.HasValue && NeededTeams != null)
                    {
                        NeededTeams.Add(ut.TeamId.Value);
                    }
                    if (ut.FilterRuleId.HasValue && NeededBusinessRules != null)
                    {
                        NeededBusinessRules.Add(ut.FilterRuleId.Value);
                    }
                }
            }
            else if (this.StepType == "serviceTask")
            {
                IJsonSerialization json = new DataContractJsonSerialization();
                // The definition is read as a ServiceTask; info below is the same object, so edits
                // to its service also change st.
                object st = json.DeserializeObject(typeof(Obnevio.Forms.Routing.ServiceTask), this.DefinitionJson);
                Obnevio.Forms.Routing.ServiceTask info = (Obnevio.Forms.Routing.ServiceTask)st;
                if (!(info is null))
                {
                    if (info.Service is LFWorkflowService)
                    {
                        LFWorkflowService lFWorkflowService = (LFWorkflowService)info.Service;
                        // A host id of 0 is replaced by 1 before the lookup, and that replacement
                        // is kept in the definition.
                        if (lFWorkflowService.WorkflowHostId == 0)
                        {
                            lFWorkflowService.WorkflowHostId = 1;
                        }
                        // Without an application context, the stored host name stays as it is.
                        if (_AppContext != null)
                        {
                            workflow_server ws = workflow_server.GetWorkflowServerById(_AppContext, lFWorkflowService.WorkflowHostId);
                            // The host name changes only when a server with that id exists and has
                            // a non-null host value.
                            string wfHost = ws?.workflow_host;
                            if (wfHost != null)
                            {
                                lFWorkflowService.WorkflowHostName = wfHost;
                            }
                        }
                        // The changed host id and name are serialized back into DefinitionJson;
                        // services of other types leave the JSON untouched.
                        this.DefinitionJson = new DataContractJsonSerialization().SerializeObject(typeof(FlowObject), st);
                    }
                }
            }
        }

        #region Writing Data to DB

        /// <summary>
        /// Writes data attributes into the passed cf_bp_steps object.
        /// </summary>
        /// <param name="overwrite">If true then current step has precedence over current session.</param>
        /// <param name="bpId">Business process ID we are writing data to.</param>
        /// <param name="cf_s">cf_bp_steps object the data is written to.</param>
        /// <param name="PossibleTeams">List of teams that current repo has.</param>
        /// <param name="PossibleBusinessRules">List of possible business rules the repo has.</param>
        /// <param name="scriptChoices">List of business rules that are being re-written and the script that they need to be assigned, used for asking user if they want a business rule to take precedence.</param>
        /// <param name="ErrorsInSteps">Dicionary of cf_bp_custem_error rows that signify the id overwritten through (key) and the replacement error (value).</param>
        /// <param name="Warnings">Dictionary of warnings to be returned to the UI for notifying user of certain messages (null means there are no warnings).</param>
        /// <param name="insertStep">If true then current step is being inserted (i.e. copied directly from another server).</param>
        /// <param name="process">Process the step belongs to, used to find a free step id when inserting.</param>
        public void WriteDataToDb(bool overwrite, int? bpId, cf_bp_steps cf_s,
                                    List<Team> PossibleTeams, List<BusinessRule> PossibleBusinessRules,
                                    List<Tuple<business_rule, string>> scriptChoices, Dictionary<int, cf_bp_swimming_lanes> CreatedSwimLanes,
                                    Stack<Dictionary<int, Tuple<cf_bp_milestones, bool>>> CreatedMilestones,
                                    Dictionary<int, cf_bp_custom_errors> ErrorsInSteps, Dictionary<string, string> Warnings, 
                                    bool insertStep, cf_bp_processes process, Dictionary<int, cf_bp_steps> SubPocessSteps,
                                    bool notInCurServer = false)
        {
            // Deserializing against FlowObject yields the concrete step type, and the branches
            // below test specific types first and plain FlowObject last.
            IJsonSerialization json = new DataContractJsonSerialization();
            object st = json.DeserializeObject(typeof(FlowObject), this.DefinitionJson);
            if (st is Obnevio.Forms.Routing.UserTask)
            {
                Obnevio.Forms.Routing.UserTask ut = (Obnevio.Forms.Routing.UserTask)st;
                // Payment settings are checked before the team is remapped, using the task's own
                // name for the warning key.
                checkMissingPaymentGateway(Warnings, ut.IsPaymentCollected, ut.PaymentAccountId, ut.PaymentAccount, ut.Name);
                // The source-side team id is kept because the filter-rule check below compares
                // against it after ut.TeamId has been replaced by the target team's id.
                int? originalTeamId = ut.TeamId;
                //Check if team is valid.
                if (ut.TeamId != null)
                {
                    Team foundTeam = null;
                    if (PossibleTeams != null)
                    {
                        // The source team is found in PossibleTeams by id; its name is then looked
                        // up among non-deleted teams in the target, and the first match's id
                        // replaces the source id.
                        foundTeam = PossibleTeams.Find(i => i.Id == ut.TeamId);
                    }
                    if (foundTeam != null)
                    {
                        global::Forms.Persistence.EntityFramework.Repositories.TeamRepository teams = new global::Forms.Persistence.EntityFramework.Repositories.TeamRepository(_AppContext);
                        team newTeam = teams.GetTeamsByFilter(f => f.name == foundTeam.Name && f.is_deleted == false).FirstOrDefault();
                        if (newTeam != null)
                        {
                            ut.TeamId = newTeam.id;
                        }
                        else
                        {
                            // A warning is raised only when team assignment is enabled and not
                            // dynamic, but the team id is cleared either way; later steps append
                            // their message to the same key, joined with "; ".
                            if (ut.TeamEnabled && !ut.TeamDynamicEnabled)
                            {
                                if (!Warnings.ContainsKey("WRN_NO_ACTIVE_TEAM_FOUND_WITH_NAME"))
                                {
                                    Warnings.Add("WRN_NO_ACTIVE_TEAM_FOUND_WITH_NAME", String.Format(Resources.WRN_NO_ACTIVE_TEAM_FOUND_WITH_NAME, this.Name));
                                }
                                else
                                {
                                    Warnings["WRN_NO_ACTIVE_TEAM_FOUND_WITH_NAME"] = Warnings["WRN_NO_ACTIVE_TEAM_FOUND_WITH_NAME"] + "; " + String.Format(Resources.WRN_NO_ACTIVE_TEAM_FOUND_WITH_NAME, this.Name);
                                }
                            }
                            ut.TeamId = null;
                        }
                    }
                    else
                    {
                        // This branch runs when the team id is not in PossibleTeams or the list is
                        // null, and it uses the same warning and clearing rules with the by-id
                        // message.
                        if (ut.TeamEnabled && !ut.TeamDynamicEnabled)
                        {
                            if (!Warnings.ContainsKey("WRN_NO_ACTIVE_TEAM_FOUND_WITH_ID"))
                            {
                                Warnings.Add("WRN_NO_ACTIVE_TEAM_FOUND_WITH_ID", String.Format(Resources.WRN_NO_ACTIVE_TEAM_FOUND_WITH_ID, this.Name));
                            }
                            else
                            {
                                Warnings["WRN_NO_ACTIVE_TEAM_FOUND_WITH_ID"] = Warnings["WRN_NO_ACTIVE_TEAM_FOUND_WITH_ID"] + "; " + String.Format(Resources.WRN_NO_ACTIVE_TEAM_FOUND_WITH_ID, this.Name);
                            }
                        }
                        ut.TeamId = null;
                    }
                }

                //Reassign filter rules.
                if (ut.TeamId == null)
                {
                    // A filter rule cannot remain without a team, so it is dropped whenever the
                    // team was cleared or never set.
                    ut.FilterRuleId = null;
                }
                // A rule id that is missing from PossibleBusinessRules, or a null list, leaves
                // FilterRuleId at the source id unchanged.
                if (ut.FilterRuleId != null && PossibleBusinessRules != null)
                {
                    BusinessRule foundRule = PossibleBusinessRules.Find(br => br.Id == ut.FilterRuleId);
                    if (foundRule != null)
                    {
                        // Suppose the original team is 5. A rule bound to team 7 is dropped. A
                        // rule with no team is resolved with a null team. A rule bound to team 5
                        // is resolved against the new target team id.
                        if (foundRule.TeamId != null && foundRule.TeamId != originalTeamId)
                        {
                            ut.FilterRuleId = null;
                        }
                        else
                        {
                            ut.FilterRuleId = _GetFilterRuleId(foundRule, foundRule.TeamId == null ? null : ut.TeamId, scriptChoices);
                        }
                    }
                }

                //email
                if (ut.EmailNotification != null && ut.EmailNotification.ShowDefaultLink == null)
                {
                    // A missing ShowDefaultLink defaults to true before the definition is saved.
                    ut.EmailNotification.ShowDefaultLink = true;
                }

                // The user task is written back as an Activity.
                this.DefinitionJson = json.SerializeObject(typeof(Activity), ut);
                                                                                  
            }
            else if (st is EndEvent)
            {
                EndEvent ee = (EndEvent)st;
                ee.ProcessId = this.ProcessId;
                // If CustomErrorId has a replacement in ErrorsInSteps, the event throws that
                // replacement's error_id; if CustomErrorId is null, it is taken from the
                // definition instead; otherwise both stay as they are.
                if (this.CustomErrorId != null && ErrorsInSteps.ContainsKey(this.CustomErrorId.Value))
                {
                    ee.errorThrown = ErrorsInSteps[this.CustomErrorId.Value].error_id;
                }
                else if (this.CustomErrorId == null)
                {
                    this.CustomErrorId = ee.errorThrown;
                }
                this.DefinitionJson = json.SerializeObject(typeof(ThrowEvent), ee);
            }
            else if (st is CatchEvent)
            {
                if (st is Obnevio.Forms.Routing.StartEvent)
                {
                    Obnevio.Forms.Routing.StartEvent se = (Obnevio.Forms.Routing.StartEvent)st;
                    // Start events take this catch-event path too, but they get the payment
                    // gateway check first.
                    checkMissingPaymentGateway(Warnings, se.IsPaymentCollected, se.PaymentAccountId, se.PaymentAccount, se.Name);
                }

                CatchEvent ce = (CatchEvent)st;
                ce.ProcessId = this.ProcessId;
                if (this.CustomErrorId != null && ErrorsInSteps.ContainsKey(this.CustomErrorId.Value))
                {
                    ce.ErrorCaught = ErrorsInSteps[this.CustomErrorId.Value].error_id;
                }
                else if (this.CustomErrorId == null)
                {
                    // A caught error of -1 or below means no error, so only 0 or higher is adopted
                    // as CustomErrorId.
                    if (ce.ErrorCaught > -1)
                    {
                        this.CustomErrorId = ce.ErrorCaught;
                    }
                }
                // IsCatchAllErrors is the negation of specificError: false gives true, true gives
                // false, and null gives null.
                this.IsCatchAllErrors = ce.specificError == null ? null : ce.specificError == null ? null : (bool?)!ce.specificError;
                this.DefinitionJson = json.SerializeObject(typeof(CatchEvent), ce);
            }
            else if(st is Obnevio.Forms.Routing.ServiceTask)
            {
                Obnevio.Forms.Routing.ServiceTask info = st as Obnevio.Forms.Routing.ServiceTask;

                if (info.Service is LFWorkflowService)
                {
                    LFWorkflowService wf = info.Service as LFWorkflowService;

                    // If the selected server was unspecified, show a warning
                    if (wf.WorkflowHostId == -1) 
                    {
                        if (!Warnings.ContainsKey("WRN_NO_WF_SERVER_SET"))
                        {
                            Warnings.Add("WRN_NO_WF_SERVER_SET", String.Format(Resources.WRN_NO_WF_SERVER_SET, this.Name));
                        }
                        else
                        {
                            // A repeated warning appends only the step name, not the full message.
                            Warnings["WRN_NO_WF_SERVER_SET"] = Warnings["WRN_NO_WF_SERVER_SET"] + "; " + this.Name;
                        }
                    }
                    else
                    {
                        // When the server exists, the row is linked to it through its workflow
                        // mapping, which is created with this step's ProcessId and StepId if
                        // missing; an unknown server id leaves the mapping unchanged.
                        workflow_server server = workflow_server.GetWorkflowServerById(_AppContext, wf.WorkflowHostId);
                        if (server != null)
                        {
                            if (cf_s.cf_bp_step_workflow_mapping is null)
                            {
                                cf_s.cf_bp_step_workflow_mapping = new cf_bp_step_workflow_mapping() { process_id = this.ProcessId, step_id = this.StepId, workflow_server_id = server.id };
                            }
                            else
                            {
                                cf_s.cf_bp_step_workflow_mapping.workflow_server_id = server.id;
                            }

                        }
                    }
                }
                // Every service task gets this step's ProcessId, whatever service it uses.
                info.ProcessId = this.ProcessId;
                this.DefinitionJson = json.SerializeObject(typeof(FlowObject), st);
            }
            else if (st is FlowObject)
            {
                // Fallback for other flow objects, which only get the ProcessId; if
                // deserialization yields no FlowObject, DefinitionJson stays unchanged.
                FlowObject info = (FlowObject)st;
                info.ProcessId = this.ProcessId;
                this.DefinitionJson = json.SerializeObject(typeof(FlowObject), info);
            }

            // The step id stays this.StepId unless overwrite is set and notInCurServer is false.
            // In that case, an insert keeps the id if it is free in the process, or else takes the
            // maximum plus one (step 4 is taken and the maximum is 9, so 10 is used), and an
            // update keeps the row's existing step_id.
            int stepToUse = this.StepId;
            if (overwrite && !notInCurServer)
            {
                if (insertStep)
                {
                    stepToUse = (cf_bp_steps.GetStepByIdOfProcess(process, this.StepId) == null) ? this.StepId : cf_bp_steps.GetMaxStepIdOfProcess(process) + 1;
                }
                else
                {
                    stepToUse = cf_s.step_id;
                }
            }
            //Fix step error mapping.
            if ((this.CustomErrorId != null && ErrorsInSteps.ContainsKey(this.CustomErrorId.Value)) || this.IsCatchAllErrors == true)
            {
                // The row's first mapping is reused. A new one gets stepToUse and, with overwrite,
                // the process's bp_id when reachable, else bpId or 0; without overwrite its bp_id
                // is 0.
                cf_bp_step_error_mapping errStep = cf_s.cf_bp_step_error_mapping.FirstOrDefault();
                if (errStep == null)
                {
                    errStep = new cf_bp_step_error_mapping();
                    errStep.step_id = stepToUse;
                    errStep.bp_id = overwrite ? (cf_s?.cf_bp_processes?.bp_id != null) ? cf_s.cf_bp_processes.bp_id : bpId.GetValueOrDefault() : 0;
                }
                // Catch-all and a specific custom error exclude each other, so setting one clears
                // the other.
                if (this.IsCatchAllErrors == true)
                {
                    errStep.is_catch_all_errors = this.IsCatchAllErrors;
                    errStep.custom_error_id = null;
                }
                else
                {
                    errStep.is_catch_all_errors = null;
                    errStep.custom_error_id = ErrorsInSteps[this.CustomErrorId.Value].error_id;
                }

                // The mapping is added only when the collection is empty, so a reused mapping is
                // not added twice.
                if (cf_s.cf_bp_step_error_mapping.Count == 0)
                {
                    cf_s.cf_bp_step_error_mapping.Add(errStep);
                }

            }
            else
            {
                // Otherwise, with overwrite, the existing mappings are removed through the
                // persistence context; without overwrite they are left in place.
                if (overwrite && cf_s.cf_bp_step_error_mapping.Count > 0)
                {
                    this._AppContext.GetPersistenceContext().cf_bp_step_error_mapping.RemoveRange(cf_s.cf_bp_step_error_mapping);
                }
            }

            // The chosen step id and every remaining property are now copied onto the row.
            cf_s.step_id = stepToUse;
            cf_s.definition_json = this.DefinitionJson;
            cf_s.step_type = this.StepType;
            cf_s.name = this.Name;
            cf_s.is_inactive = (short)(this.IsInactive ? 1 : 0);
            cf_s.is_deleted = (short)(this.IsDeleted ? 1 : 0);
            cf_s.style_json = this.StyleJson;
            if(SubProcessId != null)
            {
                SubPocessSteps.Add((int)SubProcessId, cf_s);
            }
            // A row with no process, or a process whose id is still 0, is linked to the milestone
            // entity itself; otherwise only milestone_id is set. Both read the top of the stack,
            // and a missing key throws KeyNotFoundException.
            if (cf_s.cf_bp_processes == null || cf_s.cf_bp_processes.process_id == 0)
            {
                cf_s.cf_bp_milestones = CreatedMilestones.Peek()[MilestoneId == 0 ? 1 : MilestoneId].Item1;
            }
            else
            {
                cf_s.milestone = CreatedMilestones.Peek()[MilestoneId == 0 ? 1 : MilestoneId].Item1.milestone_id;
            }
            // The swim lane must already be in CreatedSwimLanes under the lane id, or under 1 for
            // id 0; otherwise the lookup throws.
            cf_s.cf_bp_swimming_lanes = CreatedSwimLanes[this.SwimmingLaneId == 0 ? 1 : this.SwimmingLaneId];
            cf_s.attachedToRef = this.AttachedToRef;
            cf_s.step_sub_type = this.StepSubtype;
            cf_s.signal_throw = this.SignalThrow == 0 ? (int?)null : this.SignalThrow;
            cf_s.signal_catch = this.SignalCatch == 0 ? (int?)null : this.SignalCatch;
            cf_s.rel_ms_offset_x = this.RelMsOffsetX ?? -1;
            cf_s.rel_ms_offset_y = this.RelMsOffsetY ?? -1;
            cf_s.unique_id = this.UniqueId;
            cf_s.auto_offline = (short)(this.AutoOffline ? 1 : 0);
            cf_s.doc = this.Documentation;
        }

        /// <summary>
        /// Adds a warning to a list to be passed back to UI if isPaymentCollected is true and payment gateway is missing
        /// </summary>
        /// <param name="Warnings">List of warnings to be returned to UI</param>
        /// <param name="isPaymentCollected">Is payment collected boolean</param>
        /// <param name="paymentGatewayId">Payment Gateway Id</param>
        /// <param name="paymentGatewayType">Payment Gateway Type</param>
        /// <param name="stepName">Name of step currently being imported</param>
        private void checkMissingPaymentGateway(Dictionary<string, string> Warnings, bool isPaymentCollected, string paymentGatewayId, string paymentGatewayType, string stepName)
        {
            // The warning fires only when payment is collected and the gateway id is exactly "-1".
            // The key includes the step name, so two steps with the same name share one entry and
            // the later one overwrites it.
            if (isPaymentCollected && paymentGatewayId != null && paymentGatewayId.Equals("-1"))
            {
                Warnings[$"{stepName}_MISSING_PAYMENTGATEWAY"] = string.Format(Resources.STR_IS_MISSIN_PAYMENT_GATEWAY, stepName);
            }
        }

        #endregion

        /// <summary>
        /// Finds a rule that has the exact same name as importRule. If there is, then return its id. Otherwise create a new business rule of the same name with tampered script and return its id.
        /// </summary>
        /// <param name="importRule">Business rule we are trytng to copy over.</param>
        /// <param name="teamIdToAssign">ID of the team the business rule is suppose to be assigned to (null if no team)</param>
        /// <param name="scriptChoices">List of existing rules paired with the imported script, used if user wants the current business rule to take precedence.</param>
        private int _GetFilterRuleId(BusinessRule importRule, int? teamIdToAssign, List<Tuple<business_rule, string>> scriptChoices)
        {
            // Looks up a target rule with the same team and label; a null team id matches only
            // rules that have no team.
            Obnevio.Forms.EntityModels.Repositories.IBusinessRuleRepository ruleRepo = new global::Forms.Persistence.EntityFramework.Repositories.BusinessRuleRepository(_AppContext);
            business_rule foundRule = ruleRepo.GetRulesByFilter(r => r.team_id == teamIdToAssign && r.label == importRule.Label).FirstOrDefault();
            //If rule with same name isn't in there then create a new one
            if (foundRule == null)
            {
                // With no match, a rule is created with the imported label and script and saved at
                // once, so the returned id belongs to the stored row.
                foundRule = new business_rule()
                {
                    team_id = teamIdToAssign,
                    label = importRule.Label,
                    script = importRule.Script
                };
                ruleRepo.InsertOrUpdate(foundRule);
                this._AppContext.GetPersistenceContext().SaveChanges();
            }
            //if there is a rule with that name but a different script
            else if (scriptChoices != null && foundRule.script != importRule.Script)
            {
                scriptChoices.Add(new Tuple<business_rule, string>(foundRule, importRule.Script));
                string nameOfRule = ruleRepo.GetAssignmentName(importRule.Label, importRule.Script, teamIdToAssign);

                business_rule foundScriptVarRule = ruleRepo.GetRulesByFilter(br => br.team_id == teamIdToAssign && br.label == nameOfRule).FirstOrDefault();
                if (foundScriptVarRule == null)
                {
                    foundRule = new business_rule()
                    {
                        team_id = teamIdToAssign,
                        label = nameOfRule,
                        script = importRule.Script
                    };
                    ruleRepo.InsertOrUpdate(foundRule);
                    this._AppContext.GetPersistenceContext().SaveChanges();
                }
                else
                {
                    foundRule = foundScriptVarRule;
                }
            }
            // Returns the id of the matched, reused or newly created rule.
            return foundRule.id;
        }

    }
}
