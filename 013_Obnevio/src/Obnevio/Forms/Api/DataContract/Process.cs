/*
 * Maps one business-process row and its child records to a serializable data contract and back.
 * Reading goes through GetDataFromDb, which either loads the row by id inside its own short-lived
 * entity context or takes a row already loaded. GetAllDataFromDb then copies scalar columns,
 * optionally only the selected ones. When asked, it also builds child lists for variables,
 * transitions, steps, forms, repository profiles, reports, signals, milestones, lanes and
 * reminders. WriteDataToDb copies scalars back onto a row and, when cascading, rewrites children
 * in a fixed order: milestones and lanes before steps, and steps before reminders and transitions.
 * A shared BusinessProcessContext, the FormsInSteps dictionary and the CreatedMilestones stack
 * carry state between steps and across nested process writes, and RemoveBadJsonUsers filters
 * approver arrays inside each step's definition JSON.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text.RegularExpressions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using SaveToObnevio = Obnevio.Forms.CommonUtils.SaveToObnevio;
using Obnevio.Forms.Api.InternalObject;
using Obnevio.Forms.Api.DataContract.Repository;
using Obnevio.Forms.Api.Models.ParameterOptions;
using Obnevio.Forms.Api.Models;
using Obnevio.Forms.EntityModels.Factories;
using Obnevio.PushNotificationService.SharedContracts;
using Forms.Persistence.EntityFramework.Repositories;
using FormsModel.Api.DataContract;

namespace Obnevio.Forms.Api.DataContract
{

    /// <summary>
    /// Serialized as "process" with an empty namespace, and DataMember Order fixes the member order
    /// on output. The scalar properties mirror columns of the process row. The list properties are
    /// filled by GetAllDataFromDb only when PopulateInternal is true, or else by deserialization.
    /// </summary>
    [DataContract(Name = "process", Namespace = "")]
    public class Process : BaseModel
    {
        #region private fields
        /// <summary>
        /// Backing field for the TenantRepository property; it stays null until that property is
        /// first read.
        /// </summary>
        private ITenantRepository _TenantRepository;
        #endregion
        #region properties
        [DataMember(Order = 0, Name = "processId")]
        public int ProcessId { get; set; }
        [DataMember(Order = 1, Name = "businessProcessId")]
        public int? BusinessProcessId { get; set; }
        [DataMember(Order = 2, Name = "namespace")]
        public string Namespace { get; set; }
        [DataMember(Order = 3, Name = "processName")]
        public string ProcessName { get; set; }
        [DataMember(Order = 4, Name = "fullName")]
        public string FullName { get; set; }
        [DataMember(Order = 5, Name = "description")]
        public string Description { get; set; }
        [DataMember(Order = 6, Name = "isGlobal")]
        public bool IsGlobal { get; set; }
        [DataMember(Order = 7, Name = "parentProcessId")]
        public int? ParentProcessId { get; set; }
        [DataMember(Order = 8, Name = "rootProcessId")]
        public int? RootProcessId { get; set; }
        [DataMember(Order = 9, Name = "isActivated")]
        public bool IsActivated { get; set; }
        [DataMember(Order = 10, Name = "isDeleted")]
        public bool IsDeleted { get; set; }
        [DataMember(Order = 11, Name = "type")]
        public string Type { get; set; }
        /// <summary>
        /// In WriteDataToDb a null list means no steps are written. If Milestones is also null or
        /// empty, a default milestone is added for a process that is not deleted.
        /// </summary>
        [DataMember(Order = 12, Name = "steps")]
        public StepList Steps { get; set; }
        /// <summary>
        /// When a nested process is written, WriteDataToDb looks up step forms in the root
        /// process's Forms list, not in this one.
        /// </summary>
        [DataMember(Order = 13, Name = "forms")]
        public FormList Forms { get; set; }
        [DataMember(Order = 14, Name = "transitions")]
        public TransitionList Transitions { get; set; }
        [DataMember(Order = 17, Name = "styleJson")]
        public string StyleJson { get; set; }
        [DataMember(Order = 18, Name = "nonExecutables")]
        public NonExecutableList NonExecutables { get; set; }
        [DataMember(Order = 19, Name = "repoprofiles")]
        public RepoProfileList RepoProfiles { get; set; }
        [DataMember(Order = 20, Name = "reports")]
        public ReportList Reports { get; set; }
        [DataMember(Order = 21, Name = "isAutoTriggered")]
        public bool IsAutoTriggered { get; set; }
        [DataMember(Order = 22, Name = "customizedTitle")]
        public string CustomizedTitle { get; set; }
        [DataMember(Order = 23, Name = "tzSetting")]
        public string TZSetting { get; set; }
        [DataMember(Order = 24, Name = "variables")]
        public VariableList Variables { get; set; }
        [DataMember(Order = 25, Name = "signals")]
        public SignalList Signals { get; set; }
        [DataMember(Order = 26, Name = "milestones")]
        public MilestoneList Milestones { get; set; }
        [DataMember(Order = 27, Name = "swimmingLanes")]
        public SwimmingLaneList SwimmingLanes { get; set; }
        /// <summary>
        /// Whether this value survives a write is decided in WriteDataToDb; a null value is always
        /// replaced there by a fresh GUID.
        /// </summary>
        [DataMember(Order = 28, Name = "uniqueId")]
        public System.Guid? UniqueId { get; set; }
        [DataMember(Order = 29, Name = "taskReminders")]
        public TaskReminderList TaskReminders { get; set; }
        #endregion
        #region contructor
        /// <summary>
        /// Leaves every child list null until a load or deserialization fills it.
        /// </summary>
        public Process()
        {
        }
        #endregion
        #region public properties
        /// <summary>
        /// Created on first access with the current _AppContext and then cached. WriteDataToDb
        /// reads it only to fetch the default tenant when the root process has no starting entity
        /// yet.
        /// </summary>
        public ITenantRepository TenantRepository
        {
            get
            {
                _TenantRepository = _TenantRepository ?? new global::Forms.Persistence.EntityFramework.Repositories.TenantRepository(this._AppContext);
                return _TenantRepository;
            }
        }

        #endregion

        #region public function
        /// <summary>
        /// Entry point for an already loaded row. If parameter options hold an ElementSelected
        /// array, only those members are copied; otherwise everything is. The other arguments are
        /// passed unchanged to GetAllDataFromDb.
        /// </summary>
        public void GetDataFromDb(cf_bp_processes cf_p, bool IncludeSteps, List<int> CollectionofSteps = null, bool hasCredential = false, HashSet<int> NeededTeams = null,
            HashSet<int> NeededBusinessRules = null, bool NeedReportsAndForms = true)
        {
            // A null row leaves every property of this object as it was.
            if (cf_p == null)
            {
                return;
            }
            if (this.HasParameterOptions)
            {
                FieldDefinitionOptions options = this.parameterOptions as FieldDefinitionOptions;
                // A null selection falls through to the full copy below.
                if (options.ElementSelected != null)
                {
                    this.GetAllDataFromDb(cf_p, options.ElementSelected, IncludeSteps, CollectionofSteps, hasCredential, NeededTeams, NeededBusinessRules,
                        NeedReportsAndForms);
                    return;
                }
            }
            this.GetAllDataFromDb(cf_p, null, IncludeSteps, CollectionofSteps, hasCredential, NeededTeams, NeededBusinessRules, NeedReportsAndForms);
        }
        /// <summary>
        /// Opens its own entity context, keeps it in _DB for the call and loads the row by id. An
        /// unknown id yields null and so changes nothing. The context is disposed on return, so all
        /// child objects are built inside this using block.
        /// </summary>
        public void GetDataFromDb(int p_id, bool IncludeSteps, List<int> CollectionofSteps = null, bool hasCredential = false, HashSet<int> NeededTeams = null,
            HashSet<int> NeededBusinessRules = null, bool NeedReportsAndForms = true)
        {
            using (IFormsEntities db = this._DB = new CymeTixEntities())
            {
                this.GetDataFromDb(db.cf_bp_processes.FirstOrDefault(p => p.process_id == p_id), IncludeSteps, CollectionofSteps, hasCredential, NeededTeams, NeededBusinessRules, NeedReportsAndForms);
            }
        }

        /// <summary>
        /// PopulateInternal decides whether the child lists are rebuilt; when it is false they keep
        /// whatever they held. CollectionofSteps limits which steps are loaded, and NeededTeams and
        /// NeededBusinessRules go to each step. hasCredential goes to process-level repository
        /// profiles, and NeedReportsAndForms switches forms and reports on or off.
        /// </summary>
        public void GetAllDataFromDb(cf_bp_processes cf_p, string[] elementsSelected, bool PopulateInternal, List<int> CollectionofSteps = null,
            bool hasCredential = false, HashSet<int> NeededTeams = null, HashSet<int> NeededBusinessRules = null, bool NeedReportsAndForms = true)
        {
            #region basic attributes
            // Every scalar below follows one pattern. With no selection list the column is copied;
            // with a list it is copied only if IsSelected reports that member, otherwise a default
            // is stored. The nullable ids get 0 rather than null when unselected, so a process
            // with parent 7 loaded without ParentProcessId selected reads back 0.
            this.ProcessId = elementsSelected != null ? this.IsSelected(f => f.ProcessId, elementsSelected) ? cf_p.process_id : 0 : cf_p.process_id;
            this.BusinessProcessId = elementsSelected != null ? this.IsSelected(f => f.BusinessProcessId, elementsSelected) ? cf_p.bp_id : 0 : cf_p.bp_id;
            this.Namespace = elementsSelected != null ? this.IsSelected(f => f.Namespace, elementsSelected) ? cf_p.@namespace : null : cf_p.@namespace;
            this.ProcessName = elementsSelected != null ? this.IsSelected(f => f.ProcessName, elementsSelected) ? cf_p.process_name : null : cf_p.process_name;
            this.FullName = elementsSelected != null ? this.IsSelected(f => f.FullName, elementsSelected) ? cf_p.full_name : null : cf_p.full_name;
            this.Description = elementsSelected != null ? this.IsSelected(f => f.Description, elementsSelected) ? cf_p.description : null : cf_p.description;
            // Short flag columns read as true only when they equal 1. Any other value, such as 0
            // or 2, reads as false; IsActivated and IsDeleted follow the same rule.
            this.IsGlobal = elementsSelected != null ? this.IsSelected(f => f.IsGlobal, elementsSelected) ? cf_p.is_global == 1 : false : cf_p.is_global == 1;
            this.ParentProcessId = elementsSelected != null ? this.IsSelected(f => f.ParentProcessId, elementsSelected) ? cf_p.parent_process_id : 0 : cf_p.parent_process_id;
            this.RootProcessId = elementsSelected != null ? this.IsSelected(f => f.RootProcessId, elementsSelected) ? cf_p.root_process_id : 0 : cf_p.root_process_id;
            this.IsActivated = elementsSelected != null ? this.IsSelected(f => f.IsActivated, elementsSelected) ? cf_p.is_activated == 1 : false : cf_p.is_activated == 1;
            this.IsDeleted = elementsSelected != null ? this.IsSelected(f => f.IsDeleted, elementsSelected) ? cf_p.is_deleted == 1 : false : cf_p.is_deleted == 1;
            this.Type = elementsSelected != null ? this.IsSelected(f => f.Type, elementsSelected) ? cf_p.type : null : cf_p.type;
            this.StyleJson = elementsSelected != null ? this.IsSelected(f => f.StyleJson, elementsSelected) ? cf_p.style_json : null : cf_p.style_json;
            this.IsAutoTriggered = elementsSelected != null ? this.IsSelected(f => f.IsAutoTriggered, elementsSelected) ? cf_p.is_autoTriggered : false : cf_p.is_autoTriggered;
            this.CustomizedTitle = elementsSelected != null ? this.IsSelected(f => f.CustomizedTitle, elementsSelected) ? cf_p.customized_title : null : cf_p.customized_title;
            this.TZSetting = elementsSelected != null ? this.IsSelected(f => f.TZSetting, elementsSelected) ? cf_p.tz_setting : null : cf_p.tz_setting;
            this.UniqueId = elementsSelected != null ? this.IsSelected(f => f.UniqueId, elementsSelected) ? cf_p.unique_id : null : cf_p.unique_id;
            #endregion
            // Fresh lists are created so that a repeated load replaces, rather than appends to,
            // earlier results.
            if (PopulateInternal)
            {
                this.Transitions = new TransitionList();
                this.Steps = new StepList();
                this.Forms = new FormList();
                this.Variables = new VariableList();
                this.NonExecutables = new NonExecutableList();
                this.RepoProfiles = new RepoProfileList();
                this.Reports = new ReportList();
                this.Milestones = new MilestoneList();
                this.Signals = new SignalList();
                this.SwimmingLanes = new SwimmingLaneList();
                this.TaskReminders = new TaskReminderList();

                // Variables come from the members of the process's starting entity; a process
                // without one gets an empty Variables list.
                if (cf_p.starting_entity != null)
                {
                    foreach (member mem in (cf_p.starting_entity.members))
                    {
                        // Deleted members are skipped, and so is a member whose
                        // entity_associated_id points back to the starting entity itself.
                        if (mem.is_deleted == false && mem.entity_associated_id != cf_p.starting_entity.id)
                        {
                            Variable variable = new Variable();
                            // The member id is passed as the second argument only for members
                            // linked to another entity; unlinked members pass null.
                            variable.GetDataFromDb(mem, mem.entity_associated_id != null ? mem.id : (int?)null);
                            this.Variables.Add(variable);
                        }
                    }
                }

                // Transitions are loaded without any filter, even when CollectionofSteps restricts
                // the steps.
                foreach (cf_bp_transitions trans in cf_p.cf_bp_transitions.ToList())
                {
                    Transition trans_dataobj = new Transition();
                    trans_dataobj.GetDataFromDb(trans);
                    this.Transitions.Add(trans_dataobj);
                }
                foreach (cf_bp_steps cf_step in cf_p.cf_bp_steps.ToList())
                {
                    // A null CollectionofSteps loads every step; otherwise only ids in the list
                    // are loaded. Each step receives this object's _AppContext before its own
                    // GetDataFromDb call.
                    if (CollectionofSteps == null || CollectionofSteps.Contains(cf_step.step_id))
                    {
                        Step step = new Step();
                        step._AppContext = this._AppContext;
                        step.GetDataFromDb(cf_step, NeededTeams, NeededBusinessRules);
                        this.Steps.Add(step);
                    }
                    // This check sits outside the step filter, so a step's global profile is
                    // collected even when the step itself is excluded. Any() keeps one entry per
                    // global profile_id when several steps share the same profile.
                    if (cf_step.global_lfrepo_profiles != null && !this.RepoProfiles.Any(r => r.Id == cf_step.global_lfrepo_profiles.profile_id && r.ProfileType == LfProfileType.Global))
                    {
                        RepoProfile rp = new RepoProfile();
                        // Passes this.ProcessId as set above, which is 0 when a selection list
                        // excluded it.
                        rp.GetDataFromDb(cf_step.global_lfrepo_profiles,this.ProcessId);
                        this.RepoProfiles.Add(rp);
                    }
                }

                #region steps now depend on forms and in order to modify steps it need to modify forms
                // Forms are read only when NeedReportsAndForms is true, so callers that skip them
                // get an empty Forms list.
                if (NeedReportsAndForms)
                {
                    foreach (cf_forms f in cf_p.cf_forms)
                    {
                        Form form = new Form();
                        form.GetDataFromDb(f, true, true, false);
                        this.Forms.Add(form);
                    }
                }

                #endregion

                // All non-executables are loaded, deleted or not, with no selection list.
                foreach (cf_bp_non_executables cfs in cf_p.cf_bp_non_executables)
                {
                    NonExecutable step = new NonExecutable();
                    step.GetAllDataFromDb(cfs, null);
                    this.NonExecutables.Add(step);
                }
                // Process-level profiles are appended after the global ones gathered from steps;
                // hasCredential decides how each profile is read.
                foreach (cf_bp_lfrepo_profiles cf_p_repo in cf_p.cf_bp_lfrepo_profiles.ToList())
                {
                    RepoProfile prof_dataobj = new RepoProfile();
                    prof_dataobj.GetDataFromDb(cf_p_repo, hasCredential);
                    this.RepoProfiles.Add(prof_dataobj);
                }
                if (NeedReportsAndForms)
                {
                    // Only report profiles that are not deleted and are linked to exactly one
                    // business process are included. A profile shared by two processes is skipped
                    // here.
                    foreach (cf_view_profile_by_bp r in cf_p.cf_business_processes.cf_view_profile_by_bp.Where(r => !r.is_deleted && r.cf_business_processes.Count == 1))
                    {
                        ViewProfile report = new ViewProfile();
                        report.GetDataFromDb(r, null, true, true);
                        this.Reports.Add(report);
                    }
                }

                // Signals, milestones, swimming lanes and task reminders all skip rows flagged
                // deleted. Milestones and lanes are also sorted by their stored order columns.
                foreach (cf_bp_signals s in cf_p.cf_bp_signals.Where(s => s.is_deleted == 0))
                {
                    Signal sObj = new Signal();
                    sObj.GetDataFromDb(s);
                    this.Signals.Add(sObj);
                }
                foreach (cf_bp_milestones m in cf_p.cf_bp_milestones.Where(m => m.is_deleted == 0).OrderBy(m => m.m_order))
                {
                    Milestone milestone = new Milestone();
                    milestone.GetDataFromDb(m);
                    this.Milestones.Add(milestone);
                }
                foreach (cf_bp_swimming_lanes s in cf_p.cf_bp_swimming_lanes.Where(s => s.is_deleted == 0).OrderBy(s => s.s_order))
                {
                    SwimmingLane swimmingLanes = new SwimmingLane();
                    swimmingLanes.GetDataFromDb(s);
                    this.SwimmingLanes.Add(swimmingLanes);
                }
                foreach (cf_bp_task_reminders taskReminder in cf_p.cf_bp_task_reminders.Where(s => s.is_deleted == false))
                {
                    TaskReminder reminderObj = new TaskReminder();
                    reminderObj.GetDataFromDb(taskReminder);
                    this.TaskReminders.Add(reminderObj);
                }
            }
        }
        /// <summary>
        /// Removes approvers that are marked as not approved in collectionUsers from the JSON.
        /// </summary>
        /// <param name="JSON">The JSON.</param>
        public string RemoveBadJsonUsers(string JSON, Dictionary<string, bool> collectionUsers)
        {
            // The serializer is built for a list of participants and is used both to parse each
            // approver array and to write the filtered one back.
            DataContractJsonSerializer deserializer = new DataContractJsonSerializer(typeof(List<RoutingParticipant>));
            // Matches lazily from ,"approver": up to the first "]," that follows. The captured
            // text therefore starts and ends with the commas around the array.
            Regex reg = new Regex(",\"approver\":.+?],", RegexOptions.IgnoreCase);
            // Matches are handled last to first, so splicing a shorter array into the string does
            // not shift the Index of matches still to be processed.
            foreach (Match match in reg.Matches(JSON).Cast<Match>().Reverse())
            {
                string index = match.ToString();
                // The array text runs from the first '[' to the last ']' within the match.
                int index1 = index.IndexOf("[");
                int index2 = index.LastIndexOf("]");
                // A match with no '[' is left in the JSON untouched.
                if (index1 != -1)
                {
                    List<RoutingParticipant> users = new List<RoutingParticipant>();
                    List<RoutingParticipant> onlyApprovedUsers = new List<RoutingParticipant>();
                    try
                    {
                        using (MemoryStream stream = new MemoryStream())
                        {
                            StreamWriter writer = new StreamWriter(stream);
                            index = index.Substring(index1, index2 - index1 + 1);
                            writer.Write(index);
                            writer.Flush();
                            stream.Position = 0;
                            users = (List<RoutingParticipant>)deserializer.ReadObject(stream);
                        }
                    }
                    catch (System.Exception e)
                    {
                        // Any parse failure is rethrown as DeserializeException, carrying the
                        // target type name and the original message.
                        throw new DeserializeException("List<RoutingParticipant>", e.Message);
                    }
                    foreach (RoutingParticipant part in users)
                    {
                        // A participant not yet in collectionUsers is added as true, so unknown
                        // users are kept. The dictionary is mutated and shared across calls, and
                        // WriteDataToDb passes the same one for every step.
                        if (!collectionUsers.ContainsKey(part.Value))
                        {
                            collectionUsers[part.Value] = true;
                        }
                        if (collectionUsers[part.Value])
                        {
                            onlyApprovedUsers.Add(part);
                        }
                    }
                    // Rebuilds the match as ,"approver": plus the filtered array plus a comma. For
                    // example, an array with users "u1" and "u2" and collectionUsers {"u2": false}
                    // is replaced by an array holding only "u1".
                    MemoryStream mm = new MemoryStream();
                    deserializer.WriteObject(mm, onlyApprovedUsers);
                    mm.Position = 0;
                    StreamReader sr = new StreamReader(mm);
                    JSON = JSON.Substring(0, match.Index) + ",\"approver\":" + sr.ReadToEnd() + "," + JSON.Substring(match.Index + match.Length);
                }
            }
            return JSON;
        }

        /// <summary>
        /// Builds the lookup key for a step within a process. For example, process 12 and step 5
        /// give "p12s5". Steps are stored under this key in bpContext.StepCollection, and
        /// transitions later look up their endpoints with it.
        /// </summary>
        string GetStepUnique(int process, int step)
        {
            return "p" + process.ToString() + "s" + step.ToString();
        }


        /// <summary>
        /// Write data to db.
        /// </summary>
        /// <param name="FormsInSteps"> The cf_forms already written, keyed by associated form id. </param>
        /// <param name="ErrorsInSteps"> The existing cf_custom_errors for steps. </param>
        /// <param name="CreatedMilestones"> The milestones written for each process, one entry per nested call. </param>
        public void WriteDataToDb(bool overwrite, cf_bp_processes cf_p, cf_bp_processes cf_p_root, Process RootProcess, BusinessProcessContext bpContext, Dictionary<int, cf_forms> FormsInSteps, Dictionary<int, cf_bp_custom_errors> ErrorsInSteps, Stack<Dictionary<int, Tuple<cf_bp_milestones, bool>>> CreatedMilestones,
            bool cascade = false, Dictionary<string, string> Warnings = null, List<CymeTixException> warningExceptions = null, bool IsSystemAdmin = false, SaveToObnevio.ProfileCredentialHandling credentialOption = SaveToObnevio.ProfileCredentialHandling.Default
            , Dictionary<int, Tuple<member, cf_bp_dataset, bool, int>> listMembers = null, List<Team> PossibleTeams = null, List<BusinessRule> PossibleBusinessRules = null, Dictionary<int, cf_bp_steps> SubPocessSteps = null)
        {
            // A top-level call passes no root, so the process row is its own root. Nested
            // processes pass the root so that variables and forms attach to it rather than to the
            // nested row.
            cf_p_root = cf_p_root ?? cf_p;
            // Scalars are copied onto the row; ProcessId and BusinessProcessId are never written
            // back, so the row keeps its own keys.
            cf_p.parent_process_id = this.ParentProcessId;
            cf_p.root_process_id = this.RootProcessId;
            cf_p.@namespace = this.Namespace;
            cf_p.process_name = this.ProcessName;
            cf_p.full_name = this.FullName;
            cf_p.description = this.Description;
            cf_p.is_global = this.IsGlobal ? (short)1 : (short)0;
            cf_p.is_activated = this.IsActivated ? (short)1 : (short)0;
            cf_p.is_deleted = this.IsDeleted ? (short)1 : (short)0;
            cf_p.style_json = this.StyleJson;
            cf_p.type = this.Type;
            cf_p.is_autoTriggered = this.IsAutoTriggered;
            cf_p.customized_title = this.CustomizedTitle;
            cf_p.tz_setting = this.TZSetting;
            // A fresh GUID is generated unless this object has a UniqueId and either overwrite is
            // true or bpContext.bpNotInCurServer is set. For example, a plain copy (overwrite
            // false, flag false) always gets a new GUID.
            cf_p.unique_id = (!overwrite && !bpContext.bpNotInCurServer) || !this.UniqueId.HasValue ? System.Guid.NewGuid() : UniqueId;



            // Without cascade only the scalar columns above change, and no child rows are touched.
            if (cascade)
            {
                //nonexecutables
                if (this.NonExecutables != null)
                {
                    // Existing non-executables are dropped and rebuilt from this object's list.
                    cf_p.cf_bp_non_executables.Clear();
                    foreach (NonExecutable ne in this.NonExecutables)
                    {
                        cf_bp_non_executables nonExe = new cf_bp_non_executables();
                        ne.WriteDataToDb(nonExe, bpContext.ProcCollection, false);
                        cf_p.cf_bp_non_executables.Add(nonExe);
                    }
                }
                //Repository profiles
                #region Reposoty profiles
                if (this.RepoProfiles != null)
                {
                    // Names of profiles that remain process-level after the save. Any stored
                    // process profile whose name is not among them, compared case-insensitively,
                    // is passed to Remove.
                    List<string> newProfileNames = this.RepoProfiles.Where(s => s.ProfileType == LfProfileType.Process && s.NewProfileType == LfProfileType.Process)
                        .Select(s => s.Name).ToList();
                    // ToList materialises the matches first, so the loop does not enumerate the
                    // live collection while each row is passed to Remove.
                    foreach (cf_bp_lfrepo_profiles i in cf_p.cf_bp_lfrepo_profiles.Where(i => !newProfileNames.Contains(i.name, System.StringComparer.InvariantCultureIgnoreCase)).ToList())
                    {
                        i.Remove(this._AppContext);
                    }
                    // Global profile ids already attached to the business process, used to avoid
                    // attaching the same one twice.
                    HashSet<int> oldGlobalLFProfiles = cf_p.cf_business_processes.global_lfrepo_profiles.Select(g => g.profile_id).ToHashSet();
                    HashSet<int> NewGlobalLFProfiles = new HashSet<int>();
                    GlobalLfProfileRepository GlobalProfileRepo = new GlobalLfProfileRepository(this._AppContext);
                    foreach (RepoProfile profile in RepoProfiles)
                    {
                        if (profile.ProfileType == LfProfileType.Process && profile.NewProfileType == LfProfileType.Process)
                        {
                            // An existing profile with the same name, ignoring case, is reused as
                            // it is. Only a missing profile is created and written from the
                            // incoming data.
                            cf_bp_lfrepo_profiles repoProf = cf_p.cf_bp_lfrepo_profiles.FirstOrDefault(i => string.Equals(i.name, profile.Name, System.StringComparison.InvariantCultureIgnoreCase));
                            if (repoProf == null)
                            {
                                repoProf = new cf_bp_lfrepo_profiles();
                                bool removeCDPindicator;
                                // Decides whether credentials are written for a new profile.
                                // Default writes none and Overwrite always writes them.
                                // OverwriteIfNameOnly writes them only when the incoming profile
                                // has a non-empty Username.
                                switch (credentialOption)
                                {
                                    case SaveToObnevio.ProfileCredentialHandling.Default:
                                        removeCDPindicator = false;
                                        break;
                                    case SaveToObnevio.ProfileCredentialHandling.Overwrite:
                                        removeCDPindicator = true;
                                        break;
                                    case SaveToObnevio.ProfileCredentialHandling.OverwriteIfNameOnly:
                                        removeCDPindicator = !string.IsNullOrEmpty(profile.Username);
                                        break;
                                    default:
                                        removeCDPindicator = false;
                                        break;
                                }
                                profile.WriteDataToDb(repoProf, bpContext.ProcCollection, removeCDPindicator);
                                cf_p.cf_bp_lfrepo_profiles.Add(repoProf);
                                // When a new profile is saved without credentials, one warning is
                                // recorded; the key check keeps it to a single entry in Warnings
                                // however many profiles trigger it.
                                if (!removeCDPindicator && !Warnings.ContainsKey("WRN_RESET_REPO_PROFILE_CREDENTIAL"))
                                {
                                    CymeTixException warningException = CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.WRN_RESET_REPO_PROFILE_CREDENTIAL);
                                    //Warning WRN_RESET_REPO_PROFILE_CREDENTIAL, the profile will be added with no credential.
                                    Warnings.Add("WRN_RESET_REPO_PROFILE_CREDENTIAL", warningException.Message);
                                    if (warningExceptions != null)
                                        warningExceptions.Add(warningException);
                                }
                            }
                            // Maps the incoming profile id to its row, whether new or reused, so
                            // later writers can resolve references to it.
                            bpContext.ProfileMap[profile.Id] = repoProf;
                        }
                        else if (profile.Id > 0 && profile.NewId > 0 && profile.NewProfileType == LfProfileType.Global)
                        {
                            // Profiles converted to global ones need positive Id and NewId. Former
                            // process profiles are recorded in ProcessToSystemProfileMap, and
                            // already-global ones in SystemProfileMap.
                            if (profile.ProfileType == LfProfileType.Process)
                            {
                                bpContext.ProcessToSystemProfileMap[profile.Id] = profile.NewId;
                            }
                            else
                            {
                                bpContext.SystemProfileMap[profile.Id] = profile.NewId;
                            }
                            if (!oldGlobalLFProfiles.Contains(profile.NewId))
                            {
                                NewGlobalLFProfiles.Add(profile.NewId);
                            }
                        }
                        else if (!Warnings.ContainsKey("WRN_RESET_REPO_PROFILE_SELECTION"))
                        {
                            // Profiles matching neither branch are not saved; a single
                            // selection-reset warning is recorded for all of them.
                            CymeTixException warningException = CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.WRN_RESET_REPO_PROFILE_SELECTION);
                            Warnings.Add("WRN_RESET_REPO_PROFILE_SELECTION", warningException.Message);
                            if (warningExceptions != null)
                                warningExceptions.Add(warningException);
                        }
                    }
                    // Newly referenced global profiles are attached to the business process; an id
                    // the repository cannot find is skipped.
                    foreach (int i in NewGlobalLFProfiles)
                    {
                        var n = GlobalProfileRepo.Find(i);
                        if (n != null)
                        {
                            cf_p.cf_business_processes.global_lfrepo_profiles.Add(n);
                        }
                    }
                    #endregion
                }
                //Milestones
                Dictionary<int, Tuple<cf_bp_milestones, bool>> addedMilestoneIds = new Dictionary<int, Tuple<cf_bp_milestones, bool>>();
                // Milestones are written when either the process or any of its steps refers to
                // one.
                if ((this.Milestones != null && this.Milestones.Count > 0) || (this.Steps != null && this.Steps.Count > 0))
                {
                    cf_business_processes dbBP = cf_p.cf_business_processes;
                    int mOrder = 1;
                    //We need to include all milestones so we don't lose step's assocaited neither milestone that are deleted.
                    Dictionary<int, Milestone> mOject = (this.Milestones ?? new MilestoneList()).ToDictionary(m => m.MilestoneId, m => m);
                    // Union drops duplicate ids and keeps the process's own milestones first, then
                    // ids referenced only by steps. For example, Milestones [2, 1] and steps using
                    // 1 and 3 give the sequence 2, 1, 3.
                    foreach (int mileStoneId in (this.Milestones ?? new MilestoneList()).Select(m => m.MilestoneId).Union((this.Steps ?? new StepList()).Where(s => s.MilestoneId > 0).Select(s => s.MilestoneId)))//Union not Concat to remove duplicates
                    {
                        bool isNewMilestone = true;
                        cf_bp_milestones dbMilestone = null;
                        // An existing row is looked up only when the process row has a business
                        // process; otherwise every milestone is created new.
                        if (dbBP != null)
                        {
                            dbMilestone = cf_p.cf_bp_milestones.Where(i => i.milestone_id == mileStoneId).FirstOrDefault();
                            if (dbMilestone != null)
                                isNewMilestone = false;
                        }
                        if (dbMilestone == null)
                        {
                            dbMilestone = new cf_bp_milestones();
                            dbMilestone.milestone_id = mileStoneId;
                            cf_p.cf_bp_milestones.Add(dbMilestone);
                        }
                        Milestone mileDataObj = new Milestone();
                        // A milestone referenced only by a step is read from its row, marked
                        // deleted and appended to Milestones. The step link keeps a target without
                        // the milestone reappearing as active.
                        if (mOject.ContainsKey(mileStoneId))
                        {
                            mileDataObj = mOject[mileStoneId];
                        }
                        else
                        {
                            mileDataObj.GetAllDataFromDb(dbMilestone, null);
                            mileDataObj.IsDeleted = true;
                            this.Milestones = this.Milestones ?? new MilestoneList();
                            this.Milestones.Add(mileDataObj);
                        }
                        // Orders are renumbered from 1 in the union order. In the 2, 1, 3 example
                        // they become 1, 2 and 3.
                        mileDataObj.Order = mOrder;
                        // A name left as the resource key is replaced by the localized default
                        // milestone name.
                        if (mileDataObj.Name == "STR_DEF_MILESTONE_NAME")
                        {
                            mileDataObj.Name = FormsResource.Properties.Resources.STR_DEF_MILESTONE_NAME;
                        }
                        mileDataObj.WriteDataToDb(dbMilestone);
                        mOrder++;
                        // Records each written row with whether it was newly created, for use by
                        // the steps written below.
                        addedMilestoneIds[mileStoneId] = new Tuple<cf_bp_milestones, bool>(dbMilestone, isNewMilestone);
                    }
                }
                // A process that is not deleted must keep at least one milestone, so a default one
                // with id 1 is added when none were written.
                if (addedMilestoneIds.Count == 0 && !cf_p.IsDeleted)
                {
                    //do not allow 0 milestone
                    cf_bp_milestones newMilestone = new cf_bp_milestones()
                    {
                        milestone_id = 1,
                        is_deleted = 0,
                        name = FormsResource.Properties.Resources.STR_DEF_MILESTONE_NAME,
                        bg_color = "#ffffff",
                        m_order = 1,
                        ends_at = -1
                    };
                    cf_p.cf_bp_milestones.Add(newMilestone);
                    addedMilestoneIds[1] = new Tuple<cf_bp_milestones, bool>(newMilestone, true);
                }
                // Pushed for the steps of this process and popped at the end of the cascade. A
                // nested process write therefore sees its own milestones on top of the stack.
                CreatedMilestones.Push(addedMilestoneIds);

                //Swimming Lanes
                Dictionary<int, cf_bp_swimming_lanes> addedSLIds = new Dictionary<int, cf_bp_swimming_lanes>();
                // Lanes are matched to existing rows by swimming_lane_id and renumbered from 1 in
                // list order.
                if (this.SwimmingLanes != null && this.SwimmingLanes.Count > 0)
                {
                    int sOrder = 1;
                    foreach (SwimmingLane swimmingLane in this.SwimmingLanes)
                    {
                        cf_bp_swimming_lanes item = null;
                        if (cf_p.cf_bp_swimming_lanes.Count != 0)
                        {
                            // Lanes already on the row are searched only when some exist;
                            // otherwise every lane is created new.
                            item = cf_p.cf_bp_swimming_lanes.Where(i => i.swimming_lane_id == swimmingLane.SwimmingLaneId).FirstOrDefault();
                        }
                        if (item == null)
                        {
                            item = new cf_bp_swimming_lanes();
                            cf_p.cf_bp_swimming_lanes.Add(item);
                        }
                        swimmingLane.Order = sOrder;
                        swimmingLane.WriteDataToDb(item);
                        sOrder++;
                        addedSLIds[swimmingLane.SwimmingLaneId] = item;
                    }
                }
                else
                {
                    //do not allow processes with 0 swiming lanes
                    cf_bp_swimming_lanes newSL = new cf_bp_swimming_lanes()
                    {
                        swimming_lane_id = 1,
                        is_deleted = 0,
                        name = FormsResource.Properties.Resources.STR_DEF_SWIMMING_LANE_NAME,
                        bg_color = "#ffffff",
                        s_order = 1,
                        ends_at = -1
                    };
                    // With no lanes supplied, one default lane with id 1 is added. Unlike the
                    // milestone default, this happens even for a deleted process.
                    cf_p.cf_bp_swimming_lanes.Add(newSL);
                    addedSLIds[1] = newSL;
                }

                // The same member dictionary is shared by the variable writes and the form writes
                // below.
                if (listMembers == null)
                    listMembers = new Dictionary<int, Tuple<member, cf_bp_dataset, bool, int>>();

                //Variables
                if (this.Variables != null)
                {
                    // Variables are always written to the root process's starting entity, never to
                    // a nested row.
                    IEntityFactory entityFactory = EntityFactory.Current;

                    //The entity of starting process cannot be null.
                    if (cf_p_root.starting_entity == null)
                    {
                        // A missing starting entity is created for the default tenant before any
                        // variable is written.
                        cf_p_root.starting_entity = entityFactory.CreateRootProcessEntity(this.TenantRepository.GetDefaultTenant());
                    }

                    foreach (Variable variable in this.Variables)
                    {
                        variable._AppContext = this._AppContext;
                        // Passes overwrite, bpNotInCurServer and Warnings so that each variable
                        // can decide how to treat existing members.
                        variable.WriteDataToDb(overwrite, cf_p_root.starting_entity, listMembers, cf_p_root, bpContext.bpNotInCurServer, Warnings);
                    }
                }

                //Signals
                cf_p.cf_bp_signals.Clear();
                // Signals were cleared just above, so a null list leaves the process with no
                // signals.
                if (this.Signals != null)
                {
                    foreach (Signal s in this.Signals)
                    {
                        cf_bp_signals sig = new cf_bp_signals();
                        s.WriteDataToDb(sig, bpContext.ProcCollection);
                        cf_p.cf_bp_signals.Add(sig);
                    }
                }
                //Steps and forms inside the steps 
                Dictionary<string, bool> userExists = new Dictionary<string, bool>();
                // Shared across all steps of this call, so a business rule added by one step is
                // seen by later ones.
                List<Tuple<business_rule, string>> addedBusinessRules = new List<Tuple<business_rule, string>>();
                // Nested processes resolve step forms against the root's list, since forms belong
                // to the root row.
                FormList Forms = RootProcess == null ? this.Forms : RootProcess.Forms;
                // Maps incoming StepId to stored step_id for steps that already existed; task
                // reminders use it below.
                Dictionary<int, int> existingStepIds = new Dictionary<int, int>();

                if (this.Steps != null)
                {
                    foreach (Step s in this.Steps)
                    {
                        bool isNewStep = false;//doesn't exist
                        cf_bp_steps dbStep = null;
                        // Existing steps are matched only when overwriting and only by a non-null
                        // UniqueId; any other step is created new.
                        if (overwrite)
                            dbStep = cf_p.cf_bp_steps.Where(i => i.unique_id == s.UniqueId && s.UniqueId != null).FirstOrDefault();
                        if (dbStep == null)
                        {
                            dbStep = new cf_bp_steps();
                            isNewStep = true;
                        }
                        // Reads as (step exists and is not deleted in the row) or (incoming step
                        // is not deleted). A deleted incoming step with no live row is skipped
                        // entirely.
                        if (!isNewStep && !dbStep.IsDeleted || !s.IsDeleted)
                        {
                            // Same GUID rule as the process row. Replaced GUIDs are recorded in
                            // StepUniqueIdMapping so other references can be updated.
                            if (!overwrite && !bpContext.bpNotInCurServer || !s.UniqueId.HasValue)
                            {
                                System.Guid newGuid = System.Guid.NewGuid();
                                if (s.UniqueId.HasValue)
                                {
                                    bpContext.StepUniqueIdMapping.Add(s.UniqueId.Value, newGuid);
                                }
                                s.UniqueId = newGuid;
                            }

                            s._AppContext = this._AppContext;
                            // The step receives the lane and milestone maps built above, along
                            // with the shared error, warning and rule collections.
                            s.WriteDataToDb(overwrite, cf_p_root.bp_id, dbStep, PossibleTeams, PossibleBusinessRules, addedBusinessRules, addedSLIds, CreatedMilestones, ErrorsInSteps, Warnings, isNewStep, cf_p, SubPocessSteps, bpContext.bpNotInCurServer);

                            // Strips every ,"formId":<digits> pair from the stored definition; the
                            // form link is held by the mapping row instead.
                            Regex reg = new Regex(",\"formId\":(\\d+)", RegexOptions.IgnoreCase);
                            dbStep.definition_json = reg.Replace(dbStep.definition_json, "");
                            dbStep.definition_json = RemoveBadJsonUsers(dbStep.definition_json, userExists);
                            // Registers the row under its "p<process>s<step>" key so transitions
                            // can later find it.
                            bpContext.StepCollection[GetStepUnique(s.ProcessId, s.StepId)] = dbStep;
                            _ = s.AssociatedForm;
                            Form f = Forms.Find(form => form.FormId == s.AssociatedForm);
                            if (f != null)
                            {
                                if (dbStep.cf_bp_step_form_mapping == null)
                                {
                                    dbStep.cf_bp_step_form_mapping = new cf_bp_step_form_mapping();
                                }
                                dbStep.cf_bp_step_form_mapping.step_id = dbStep.step_id;
                                // A form already written for an earlier step is reused, so several
                                // steps pointing at one form share a single row.
                                if (FormsInSteps.ContainsKey(s.AssociatedForm))
                                {
                                    dbStep.cf_bp_step_form_mapping.cf_forms = FormsInSteps[s.AssociatedForm];
                                }
                                else
                                {
                                    // A new form row is attached to the root process, written once
                                    // and then remembered in FormsInSteps for later steps.
                                    if (dbStep.cf_bp_step_form_mapping.cf_forms == null)
                                    {
                                        dbStep.cf_bp_step_form_mapping.cf_forms = new cf_forms();
                                        cf_p_root.cf_forms.Add(dbStep.cf_bp_step_form_mapping.cf_forms);
                                    }
                                    f._AppContext = this._AppContext;
                                    f.WriteDataToDb(cf_p_root, dbStep.cf_bp_step_form_mapping.cf_forms, true, Warnings, warningExceptions, IsSystemAdmin, listMembers);
                                    FormsInSteps.Add(s.AssociatedForm, dbStep.cf_bp_step_form_mapping.cf_forms);
                                }
                            }
                            else if (s.StepType == "userTask")
                            {
                                // A user task without a matching form keeps an empty mapping row
                                // instead of losing it.
                                if (dbStep.cf_bp_step_form_mapping == null)
                                {
                                    dbStep.cf_bp_step_form_mapping = new cf_bp_step_form_mapping();
                                }
                                dbStep.cf_bp_step_form_mapping.step_id = dbStep.step_id;
                            }
                            else//step's form doesn't exists
                            {
                                // Any other step type without a form has its mapping removed.
                                dbStep.cf_bp_step_form_mapping = null;
                            }

                            // New steps are added after being written; for an existing step, only
                            // the first StepId seen is kept in existingStepIds.
                            if (isNewStep)
                            {
                                cf_p.cf_bp_steps.Add(dbStep);
                            }
                            else
                            {
                                if (!existingStepIds.ContainsKey(s.StepId))
                                {
                                    existingStepIds.Add(s.StepId, dbStep.step_id);
                                }
                            }
                        }
                    }
                }
                if (this.TaskReminders != null)
                {
                    foreach (TaskReminder r in this.TaskReminders)
                    {
                        // A reminder that points at an existing step is redirected to the stored
                        // step_id. Reminders for new steps keep their incoming id.
                        if (existingStepIds.ContainsKey(r.StepId))
                        {
                            r.StepId = existingStepIds[r.StepId];
                        }
                        bool isNew = false;//doesn't exist
                        cf_bp_task_reminders dbReminder = null;
                        if (overwrite)
                            dbReminder = cf_p.cf_bp_task_reminders.Where(i => i.unique_id == r.UniqueId && r.UniqueId != null).FirstOrDefault();
                        if (dbReminder == null)
                        {
                            dbReminder = new cf_bp_task_reminders();
                            isNew = true;
                        }
                        // Uses the same existence and deletion rule as steps; new rows are added
                        // only after being written.
                        if (!isNew && !dbReminder.is_deleted || !r.IsDeleted)
                        {
                            r._AppContext = this._AppContext;
                            r.WriteDataToDb(dbReminder, cf_p, isNew, overwrite, bpContext.bpNotInCurServer);
                            if (isNew)
                            {
                                cf_p.cf_bp_task_reminders.Add(dbReminder);
                            }
                        }
                    }
                }
                //Transitions
                cf_p.cf_bp_transitions.Clear();
                // Transitions were cleared above and are rebuilt from scratch. A null list leaves
                // the process with none.
                foreach (Transition t in this.Transitions ?? new TransitionList())
                {
                    cf_bp_transitions dbTransition = new cf_bp_transitions();
                    t.WriteDataToDb(dbTransition, bpContext.ProcCollection);
                    // Endpoints found in StepCollection are replaced with the stored step ids. An
                    // unknown key leaves whatever t.WriteDataToDb set.
                    if (bpContext.StepCollection.ContainsKey(GetStepUnique(t.ProcessId, t.SourceStepId)))
                    {
                        dbTransition.source_step_id = bpContext.StepCollection[GetStepUnique(t.ProcessId, t.SourceStepId)].step_id;
                    }
                    if (bpContext.StepCollection.ContainsKey(GetStepUnique(t.ProcessId, t.TargerStepId)))
                    {
                        dbTransition.target_step_id = bpContext.StepCollection[GetStepUnique(t.ProcessId, t.TargerStepId)].step_id;
                    }
                    cf_p.cf_bp_transitions.Add(dbTransition);
                }
                // Removes the milestone map pushed by this call, so the caller's own entry is back
                // on top.
                if (CreatedMilestones.Count > 0)
                {
                    CreatedMilestones.Pop();
                }
            }
        }
        #endregion

    }

}
