/*
 * Holds one business-process definition that is exchanged as JSON under short member names and is
 * written to and read from the process, step, transition, non-executable, reminder, milestone and
 * swimming-lane tables. SaveProcessData is the write entry point: a zero ProcessId takes the
 * create path, which commits a new process row and then inserts routing objects and reminders; any
 * other id takes the update path, which delta-syncs steps, reminders and metadata against the
 * database and then refreshes the start timer. Both paths run SetFirstStep, which sets
 * HasTimerStart for global processes, and the update path reads that flag afterwards in
 * UpdateStartTimerInDb. GetSerializedProcess is the read path, building the client JSON by hand
 * from stored definition strings plus injected properties. Validate collects
 * RoutingValidationError entries without touching the database, apart from a time-zone lookup.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;


using Forms.Persistence.EntityFramework.Repositories;
using FormsModel.RoutingModels;
using FormsModel.SharedContracts;
using WebCommonCtrls;
using FormsResource.Properties;

using Obnevio.Forms.Api.DataContract;

using Task = System.Threading.Tasks.Task;
using System.Collections;
using System.Threading.Tasks;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using System.ServiceModel;
using System.Data.Entity;
using System.Web.Script.Serialization;
using System.IO;
using System.Runtime.Serialization.Json;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Every member uses EmitDefaultValue = false, so zero, false and null values are left out of
    /// the JSON; a client that omits "pid" deserializes to ProcessId 0, which SaveProcessData
    /// treats as a new process. KnownType lets the serializer accept RoutingObject items in
    /// "content".
    /// </summary>
    [DataContract(Name = "process", Namespace = "")]
    [KnownType(typeof(RoutingObject))]
    public class RoutingProcess : BaseModel
    {
        [DataMember(Name = "pid", EmitDefaultValue = false)]
        public int ProcessId { get; set; }
        [DataMember(Name = "gpid", EmitDefaultValue = false)]
        public Guid? ProcessGuid { get; set; }
        [DataMember(Name = "bpid", EmitDefaultValue = false)]
        public int BusinessProcessId { get; set; }
        [DataMember(Name = "name", EmitDefaultValue = false)]
        public string Name { get; set; }
        [DataMember(Name = "description", EmitDefaultValue = false)]
        public string Description { get; set; }
        [DataMember(Name = "author", EmitDefaultValue = false)]
        public string Author { get; set; }
        [DataMember(Name = "content", EmitDefaultValue = false)]
        public List<RoutingObject> RoutingElements { get; set; }
        [DataMember(Name = "topLevel", EmitDefaultValue = false)]
        public bool IsGlobal { get; set; }
        /// <summary>
        /// Type carries no DataMember attribute, so it never travels in JSON; only
        /// CreateNewProcessId reads it, and it falls back to the literal "isp" when the property is
        /// null.
        /// </summary>
        public string Type { get; set; }
        [DataMember(Name = "parent", EmitDefaultValue = false)]
        public int ParentProcessId { get; set; }
        [DataMember(Name = "root", EmitDefaultValue = false)]
        public int RootProcessId { get; set; }
        [DataMember(Name = "p_style", EmitDefaultValue = false)]
        public string ProcessStyle { get; set; }

        [DataMember(Name = "milestones", EmitDefaultValue = false)]
        public List<Milestone> Milestones { get; set; }
        [DataMember(Name = "swimmingLanes", EmitDefaultValue = false)]
        public List<SwimmingLane> SwimmingLanes { get; set; }
        [DataMember(Name = "taskReminders", EmitDefaultValue = false)]
        public List<TaskReminder> TaskReminders { get; set; }
        /// <summary>
        /// Neither flag is serialized. HasTimerStart is recomputed by SetFirstStep during every
        /// save, and UpdateStartTimerInDb reads it together with IsActivated to decide whether to
        /// remove or register a start timer.
        /// </summary>
        public bool IsActivated { get; set; }
        public bool HasTimerStart { get; set; }

        /// <summary>
        /// GetSerializedProcess takes the title from the entity's customized_title column, not from
        /// this property.
        /// </summary>
        public string CustomizedTitle { get; set; }

        #region Private Member
        /// <summary>
        /// Backing field for the lazily built repository; once created it keeps the context it was
        /// built with.
        /// </summary>
        private IBusinessProcessRepository _businessRepo;

        /// <summary>
        /// The repository is created on first access using whatever _AppContext holds at that
        /// moment. A later SaveProcessData that swaps _AppContext does not rebuild it, so the
        /// repository stays on the earlier context.
        /// </summary>
        protected IBusinessProcessRepository _BusinessRepo
        {
            get
            {
                if (_businessRepo == null)
                {
                    _businessRepo = new BusinessProcessRepository(_AppContext);
                }
                return _businessRepo;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Class constructor
        /// </summary>
        public RoutingProcess()
        {
        }
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="appContext">DB context</param>
        public RoutingProcess(IEntityContext appContext) : base(appContext) { }
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="isGlobal">true indicating the process is global else false</param>
        /// <param name="appContext">DB context</param>
        public RoutingProcess(bool isGlobal, IEntityContext appContext)
            : this(appContext)
        {
            IsGlobal = isGlobal;
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="processId">process Id</param>
        /// <param name="appContext">DB context</param>
        public RoutingProcess(int processId, IEntityContext appContext)
            : this(appContext)
        {
            ProcessId = processId;
        }

        public RoutingProcess(bool isGlobal, int businessProcessId, IEntityContext appContext)
            : this(isGlobal, appContext)
        {
            BusinessProcessId = businessProcessId;
        }

        /// <summary>
        /// Each constructor chains into the one with fewer arguments, so the base receives the
        /// context first, then IsGlobal, BusinessProcessId and ParentProcessId are assigned in that
        /// order.
        /// </summary>
        public RoutingProcess(bool isGlobal, int businessProcessId, int parentProcessId, IEntityContext appContext)
            : this(isGlobal, businessProcessId, appContext)
        {
            ParentProcessId = parentProcessId;
        }

        /// <summary>
        /// Inserts a placeholder process row and commits at once, so the database-generated
        /// identity can be copied into ProcessId. Because ProcessId is then non-zero, a later
        /// SaveProcessData takes the update path, which overwrites the placeholder name and sets
        /// IsActivated to true.
        /// </summary>
        public void CreateNewProcessId(int stepId = -1, string created_by = null)
        {
            // The row starts deactivated with the name "Undefined". bp_id and unique_id are filled
            // here, while description and style stay empty until the first save.
            cf_bp_processes newBpProcess = new cf_bp_processes()
            {
                IsGlobal = IsGlobal,
                IsActivated = false,
                type = Type != null ? Type : "isp",
                process_name = "Undefined",
                bp_id = BusinessProcessId,
                unique_id = Guid.NewGuid()
            };
            // Only non-global processes get parent and root links; a global process is its own top
            // level. A ParentProcessId of 0 means no parent, so both columns are stored as null.
            if (!IsGlobal)
            {
                newBpProcess.parent_process_id = ParentProcessId == 0 ? (int?)null : ParentProcessId;
                // Example: global process 10 has child 20, and 20 has child 30. Creating a new
                // child of 30 stores parent 30 and resolves root 30 → 20 → 10, giving 10.
                newBpProcess.root_process_id = ParentProcessId == 0 ? (int?)null : GetRootProcessId(ParentProcessId);
            }
            newBpProcess.Add(_AppContext);
            _AppContext.Commit();
            this.ProcessId = newBpProcess.process_id;
        }

        /// <summary>
        /// Walks up parent_process_id one database lookup per level and stops only when it reaches
        /// a process flagged IsGlobal; that process's id is the root.
        /// </summary>
        private int GetRootProcessId(int parentProcessId)
        {
            cf_bp_processes parentProcess = cf_bp_processes.GetProcessByProcessId(_AppContext, parentProcessId);
            if (parentProcess.IsGlobal) return parentProcessId;
            return GetRootProcessId(parentProcess.parent_process_id ?? 0);
        }

        /// <summary>
        /// The process is loaded with ALL_RELATED preloading so that _Delete can enumerate its
        /// steps, reminders, transitions, milestones and lanes; one commit then persists the whole
        /// cascade.
        /// </summary>
        public void Delete(int processId)
        {
            cf_bp_processes bpProcess = cf_bp_processes.GetProcessByProcessId(_AppContext, processId, includeOptions: ProcessPreLoading.ALL_RELATED);
            Delete(bpProcess, false);
            _AppContext.Commit();
        }

        /// <summary>
        /// With the default saveChanges = false, the caller decides when to commit, which lets
        /// several deletions share one transaction.
        /// </summary>
        public void Delete(cf_bp_processes bpProcess, bool saveChanges = false)
        {
            _Delete(bpProcess);
            if (saveChanges)
            {
                _AppContext.Commit();
            }
        }

        /// <summary>
        /// Soft-deletes the process row and deletes its children through each child's own delete
        /// routine. A null entity is ignored. Each collection is copied with ToList before looping,
        /// because removing items would otherwise change the collection being enumerated.
        /// </summary>
        private void _Delete(cf_bp_processes bpProcess)
        {
            if (bpProcess == null)
            {
                return;
            }
            bpProcess.IsDeleted = true;

            foreach (var re in bpProcess.cf_bp_steps.ToList())
            {
                FlowObject.DeleteRoutingObjectFromDb(_AppContext, re);
            }
            foreach (var reminder in bpProcess.cf_bp_task_reminders.ToList())
            {
                reminder.Delete();
            }
            foreach (var sequenceFlow in bpProcess.cf_bp_transitions.ToList())
            {
                sequenceFlow.Remove(_AppContext);
            }
            foreach (var milestone in bpProcess.cf_bp_milestones.ToList())
            {
                milestone.Delete();
            }
            foreach (var swimmingLane in bpProcess.cf_bp_swimming_lanes.ToList())
            {
                swimmingLane.Delete();
            }
        }

        #endregion

        #region Save Routing Process
        /// <summary>
        /// Save the process data to DB
        /// </summary>
        public void SaveProcessData(IEntityContext appContext, string timeZone, string hostName = "")
        {
            // The caller's context replaces the one given at construction, so every write below is
            // tracked there. A zero ProcessId selects the create path, and any other value selects
            // the update path.
            _AppContext = appContext;
            // workaround: external callers (such as RestAPI) use NEW connection to save routing process. This leaves final commit in the hands of the
            //             caller.

            if (this.ProcessId == 0)
                CreateProcessDataInDb(timeZone);
            else
                UpdateProcessDataToDb(hostName);
        }

        /// <summary>
        /// Save the new process data to database.
        /// </summary>
        private void CreateProcessDataInDb(string timeZone)
        {
            // The process row is committed first so that ProcessId holds the generated id before
            // routing objects and reminders copy it.
            CreateProcessMetaDataInDb(timeZone);
            CreateRoutingObjectInDb();
            CreateTaskReminderInDb();
        }

        /// <summary>
        /// Update the process data to database.
        /// </summary>
        private void UpdateProcessDataToDb(string hostName = "")
        {
            // Every form of the process loses IsTriggerForm before the steps are rewritten, so a
            // form keeps the flag only if the step save sets it again. SaveProcessElementInDb also
            // runs SetFirstStep, which must happen before UpdateStartTimerInDb reads
            // HasTimerStart.
            ResetTriggerFormOfProcess();
            SaveProcessElementInDb();
            DeltaUpdateTaskReminderInDb();
            UpdateProcessMetaDataInDb(null, hostName);
            // UpdateStartTimerInDb opens with the commit that persists all pending changes of the
            // update path, including the metadata just set. ResetAutoRetry then runs on a
            // thread-pool task that is not awaited, so the save returns before the reset finishes,
            // and any failure there is swallowed.
            UpdateStartTimerInDb(hostName);

            // Fire and forget!!!
            Task.Run(() =>
            {
                // Do not wait for resetting on the current thread to complete
                ResetAutoRetry(BusinessProcessId);
            });
        }

        private void ResetTriggerFormOfProcess()
        {
            // Loads the process with its forms preloaded so the loop can reach cf_forms.
            var processInDb = cf_bp_processes.GetProcessByProcessId(_AppContext, ProcessId, ProcessPreLoading.FORMS);
            foreach (var form in processInDb.cf_forms)
            {
                form.IsTriggerForm = false;
            }
        }

        #region Process Meta Data
        /// <summary>
        /// Create the process meta information.
        /// </summary>
        private void CreateProcessMetaDataInDb(string timeZone, string userName = null)
        {
            // New processes are created active and with a fresh unique_id. bp_id and the time-zone
            // setting are written only for global processes. The commit lets the generated
            // process_id be read back on the next line.
            cf_bp_processes newBpProcess = new cf_bp_processes()
            {
                IsGlobal = IsGlobal,
                description = Description,
                IsActivated = true,
                process_name = Name,
                style_json = ProcessStyle,
                unique_id = Guid.NewGuid()
            };
            if (IsGlobal)
            {
                newBpProcess.bp_id = BusinessProcessId;
                newBpProcess.tz_setting = timeZone;
            }

            newBpProcess.Add(_AppContext);
            _AppContext.Commit();
            this.ProcessId = newBpProcess.process_id;
        }

        /// <summary>
        /// Update the process meta information.
        /// </summary>
        private void UpdateProcessMetaDataInDb(string userName = null, string hostName = "")
        {
            // Modifies the tracked entity in place without committing; the commit at the start of
            // UpdateStartTimerInDb persists these values.
            cf_bp_processes bpProcess = cf_bp_processes.GetProcessByProcessId(_AppContext, ProcessId);
            bpProcess.description = Description;
            bpProcess.IsActivated = true;
            bpProcess.process_name = Name;
            bpProcess.style_json = ProcessStyle;
        }

        /// <summary>
        /// Update auto trigger
        /// </summary>
        private void UpdateStartTimerInDb(string hostName = "")
        {
            // commit the process for reading the triggers
            _AppContext.Commit();

            // Reloads the process after the commit above. When HasTimerStart is true but
            // IsActivated is false, neither branch runs, and existing timers and is_autoTriggered
            // stay as they are.
            var processInDb = cf_bp_processes.GetProcessByProcessId(_AppContext, ProcessId);
            // Without a timer start, the database timers for this process are deleted and
            // committed before the trigger service is told. A service failure is swallowed, so the
            // database change stands even when the service cannot be reached.
            if (!HasTimerStart)
            {
                processInDb.is_autoTriggered = false;
                var processIdList = new List<int>();
                processIdList.Add(ProcessId);
                cf_timers.DeleteStartTriggerByProcessId(_AppContext, processIdList);
                _AppContext.Commit();
                try
                {
                    new AutoTriggerServiceProxy().RemoveStartTriggerByProcessId(processIdList);
                }
                catch { }
            }
            else if (IsActivated && HasTimerStart)
            {
                // One parameter object feeds both the stored row, as JSON in trigger_para_json,
                // and the SetTrigger call, so the database row and the service receive identical
                // values.
                AutoTriggerParameter parameter = new AutoTriggerParameter()
                {
                    ProcessId = this.ProcessId,
                    TriggerType = "StartTimer",
                    CurrentStepId = -1,
                    MainInstanceId = 0,
                    WorkerInstanceId = 0,
                    HostName = hostName,
                    CurrentUser = BuiltInUsers.SCHEDULED
                };

                var newTrigger = new cf_timers()
                {
                    process_id = ProcessId,
                    status = 0,
                    trigger_type = parameter.TriggerType,
                    main_instance_id = parameter.MainInstanceId,
                    worker_instance_id = parameter.WorkerInstanceId,
                    step_id = parameter.CurrentStepId,
                    trigger_para_json = JsonConvert.SerializeObject(parameter)
                };
                newTrigger.AddTrigger(_AppContext);
                _AppContext.TryCommit(newTrigger);

                try
                {
                    new AutoTriggerServiceProxy().SetTrigger(parameter);
                }
                catch { }
            }
        }
        #endregion

        #region Routing Process/Step
        /// <summary>
        /// save routing meta information and routing object in process.
        /// </summary>
        private void SaveProcessElementInDb()
        {
            // The create path runs only when the process has neither steps nor non-executable
            // objects in the database. For example, a process made by CreateNewProcessId has none,
            // so its first save inserts everything; any later save takes the delta path.
            int routingCountInDb = cf_bp_steps.GetStepCountOfProcess(_AppContext, ProcessId);
            int nonExecutableCountInDb = cf_bp_non_executables.GetObjectListOfProcess(_AppContext, ProcessId).Count();
            if (routingCountInDb == 0 && nonExecutableCountInDb == 0)
            {
                CreateRoutingObjectInDb();
            }
            else
            {
                DeltaUpdateRoutingObjectInDb();
            }
        }

        /// <summary>
        /// Create new routing-objects in database
        /// </summary>
        private void CreateRoutingObjectInDb()
        {
            // When the payload holds exactly one element and that element is a FlowObject, it is
            // marked as the first step.
            UpdateOrCreateMilestonesAndSwimmingLanes(); // this must be updated BEFORE the update or create of content elements because uses the ids as FOREIGN KEYS
            if (RoutingElements != null && RoutingElements.Count == 1)
            {
                if (RoutingElements[0] as FlowObject != null)
                {
                    (RoutingElements[0] as FlowObject).SetAsFirstStep(); // In case that the UI doesn't know which one is first.
                }
            }
            // A null RoutingElements is treated as empty. Each element receives the process id,
            // name and context before it writes itself. SetFirstStep runs only after all elements
            // have been created, since it looks up starting steps of this process.
            foreach (RoutingObject re in RoutingElements ?? new List<RoutingObject>())
            {
                re.ProcessId = ProcessId;
                re.ProcessName = Name;
                re._AppContext = _AppContext;
                if (re as SubProcess != null)
                {
                    ((SubProcess)re).ProcessId = ProcessId;
                }

                re.CreateRoutingObjectInDb();
            }
            SetFirstStep();
        }

        /// <summary>
        /// Delta update or create the routing process into database.
        /// Use orignal if exist or create if not
        /// Delete the elements that are not in the process any more
        /// </summary>
        private void DeltaUpdateRoutingObjectInDb()
        {
            //mark first step
            if (RoutingElements != null && RoutingElements.Count == 1 && RoutingElements[0] as FlowObject != null)
                (RoutingElements[0] as FlowObject).SetAsFirstStep(); // In case that the UI doesn't know which one is first.

            // The two step queries differ only in their last argument. Only the second list is
            // sorted by step_id, and maxIdInDB is taken from its last entry.
            var preLoading = BpStepPreLoading.NONE;

            var isGlobal = true;
            var existingRoutingStep = cf_bp_steps.GetStepListOfProcess(_AppContext, ProcessId, preLoading, false).ToList();
            var existingRoutingObjectList = cf_bp_steps.GetStepListOfProcess(_AppContext, ProcessId, preLoading, isGlobal).OrderBy(fo => fo.step_id).ToList();

            var newRoutingElementTransitionList = RoutingElements.Where(re => re is SequenceFlow).ToList();
            var newRoutingNonExecutablesList = RoutingElements.Where(re => re is NonExecutableObjects).ToList();

            // Everything that is not a SequenceFlow or a NonExecutableObjects is cast to
            // FlowObject, so an element of any other type throws InvalidCastException. The list is
            // ordered by StepId so it can be walked in step with the database list.
            var newRoutingElementList = RoutingElements.Except(newRoutingElementTransitionList).Except(newRoutingNonExecutablesList).Select(re => (FlowObject)re).OrderBy(fo => fo.StepId).ToList();

            var isExistingRoutingElement = false;
            var indexOfExistingRoutingElementList = 0;
            var maxIdInDB = 0;
            if (existingRoutingObjectList.Count > 0)
            {
                maxIdInDB = existingRoutingObjectList.Last().step_id;
            }

            UpdateOrCreateMilestonesAndSwimmingLanes(); // this must be updated BEFORE the update or create of content elements because uses the ids as FOREIGN KEYS

            if (newRoutingElementList.Count > 0)
            {
                // The id of the last new element decides below whether the inner loop stops after
                // a match.
                int lastRoutingElementId = newRoutingElementList.Last().StepId;

                // first step in new list which may not exist in current list
                foreach (FlowObject newRoutingElement in newRoutingElementList)
                {
                    // The same setup as the create path: process id, name and context are set
                    // before the element updates or inserts itself.
                    newRoutingElement.ProcessId = ProcessId;
                    newRoutingElement.ProcessName = Name;
                    newRoutingElement._AppContext = _AppContext;
                    if (newRoutingElement as SubProcess != null)
                    {
                        ((SubProcess)newRoutingElement).ProcessId = ProcessId;
                    }

                    // The merge treats existingRoutingStep as ascending by step_id and resumes
                    // after the last match. Trace with database steps [1,2,3,5] and new steps
                    // [1,3,4]: 1 matches and is updated; for 3, step 2 is passed over and deleted,
                    // then 3 matches; for 4, which is last, step 5 is larger and absent from the
                    // new list, so it is deleted, and 4 is created.
                    for (var i = indexOfExistingRoutingElementList; i < existingRoutingStep.Count; i++)
                    {
                        var existingObject = existingRoutingStep[i];
                        if (newRoutingElement.StepId == existingObject.step_id)
                        {
                            //for existing steps, simply update and do not change current step id
                            newRoutingElement.UpdateRoutingObjectToDb(existingObject);
                            isExistingRoutingElement = true;
                            indexOfExistingRoutingElementList = i + 1;
                            // For every element except the last, the scan stops at the match. For
                            // the last element it continues, so database steps with higher ids are
                            // visited and removed. Example: database [1,2,7] with new [1,2]
                            // deletes 7 only on the pass for 2.
                            if (newRoutingElement.StepId != lastRoutingElementId)
                                break;
                        }

                        // it should be an existing step which may be deleted or moved to other sections and not reachable in UI
                        if (newRoutingElement.StepId > existingObject.step_id && existingObject.step_id > 0)
                        {
                            //Delete existing routing object from DB if it is not in new routing object list
                            FlowObject.DeleteRoutingObjectFromDb(_AppContext, existingObject);
                        }

                        //Delete extra object of existing object list in DB which is not done by above iteration
                        if (newRoutingElement.StepId < existingObject.step_id)
                        {
                            // A larger database id is deleted only if no new element carries it,
                            // because a later new element may still match it. Steps with id 0 or
                            // below are never removed by the branch above.
                            if (newRoutingElementList.All(r => r.StepId != existingObject.step_id))
                            {
                                FlowObject.DeleteRoutingObjectFromDb(_AppContext, existingObject);
                            }

                        }
                    }

                    // The flag is shared across iterations, so it is cleared after each matched
                    // element; an unmatched element is inserted as a new step.
                    if (!isExistingRoutingElement)
                    {
                        maxIdInDB++;
                        newRoutingElement.CreateRoutingObjectInDb();
                    }
                    else
                    {
                        isExistingRoutingElement = false;
                    }
                }
            }
            else
            {
                // remove all existing objects in db
                foreach (var objectToDelete in existingRoutingStep)
                {
                    // An empty set of flow objects in the payload removes every existing step of
                    // the process.
                    FlowObject.DeleteRoutingObjectFromDb(_AppContext, objectToDelete);
                }
            }

            // Transitions and non-executable objects are not diffed. All of the process's rows are
            // removed and rebuilt from the payload, with SetFirstStep running between the two
            // rebuilds.
            ClearRoutingTransition();
            AddRoutingTransitions(newRoutingElementTransitionList);
            SetFirstStep();

            ClearNonExecutableObject();
            AddNonExecutableObjects(newRoutingNonExecutablesList);
        }

        /// <summary>
        /// Only used on the create path: every reminder is inserted under the new ProcessId, and a
        /// null list inserts nothing.
        /// </summary>
        private void CreateTaskReminderInDb()
        {
            if (TaskReminders != null)
            {
                foreach (var re in TaskReminders)
                {
                    re.ProcessId = ProcessId;
                    re._AppContext = _AppContext;
                    re.CreateDataInDb();
                }
            }
        }

        private void DeltaUpdateTaskReminderInDb()
        {
            // Reminders are matched by ReminderId against rows not flagged is_deleted: unmatched
            // incoming reminders are created, matched ones updated, and database rows missing from
            // the payload deleted. Example: database {4,5} and incoming {5, new} updates 5,
            // creates the new one and deletes 4. A null or empty list deletes them all.
            var activeProcessId = this.ProcessId;
            var existingRoutingStep = cf_bp_task_reminders.GetByProcessId(_AppContext, activeProcessId).Where(t => !t.is_deleted).ToList();

            if (TaskReminders != null && TaskReminders.Count() > 0)
            {
                foreach (var routingElement in TaskReminders)
                {
                    // find the element that was existing but then has changed
                    var existingRoutingStepFound = existingRoutingStep.FirstOrDefault(x => x.reminder_id == routingElement.ReminderId);
                    if (existingRoutingStepFound == null) // new element
                    {
                        routingElement._AppContext = _AppContext;
                        routingElement.CreateDataInDb();
                    }
                    else
                    {
                        routingElement.UpdateDataInDb(existingRoutingStepFound);
                    }
                }
                //remove element in server database
                foreach (var existRoutingElement in existingRoutingStep.Where(re => TaskReminders.All(ra => ra.ReminderId != re.reminder_id)))
                {
                    TaskReminder.DeleteTaskReminderFromDb(_AppContext, existRoutingElement);
                }
            }
            else
            {
                foreach (var existRoutingElement in existingRoutingStep)
                {
                    TaskReminder.DeleteTaskReminderFromDb(_AppContext, existRoutingElement);
                }
            }
        }

        /// <summary>
        /// Milestones and lanes get Order 1, 2, 3 and so on from their list position and are
        /// matched to database rows by id. New rows are linked through the process navigation
        /// property. Example: incoming [id 7, new] against database {7, 9} gives 7 Order 1, creates
        /// the new one with Order 2 and deletes 9. A null list leaves the database untouched, while
        /// an empty list deletes every row.
        /// </summary>
        private void UpdateOrCreateMilestonesAndSwimmingLanes()
        {
            var milestonesInDb = cf_bp_milestones.GetMilestonesByProcessId(_AppContext, ProcessId, true).ToList();
            var swimmingLanesInDb = cf_bp_swimming_lanes.GetSwimmingLanesByProcessId(_AppContext, ProcessId, true).ToList();

            var processInDb = cf_bp_processes.GetProcessByProcessId(_AppContext, ProcessId, ProcessPreLoading.FORMS);
            int order = 1;
            if (Milestones != null)
            {
                foreach (var ms in Milestones)
                {
                    ms.Order = order;
                    var milestoneToUpdate = milestonesInDb.FirstOrDefault(m => m.milestone_id == ms.MilestoneId);
                    if (milestoneToUpdate != null)
                    {
                        ms.WriteDataToDb(milestoneToUpdate);
                    }
                    else
                    {
                        var newMilestone = new cf_bp_milestones();
                        newMilestone.cf_bp_processes = processInDb;
                        ms.WriteDataToDb(newMilestone);
                        newMilestone.Add(_AppContext);
                    }
                    ++order;
                }
                //remove missing milestone in server database
                foreach (var m in milestonesInDb.Where(em => !Milestones.Any(ms => ms.MilestoneId == em.milestone_id)))
                {
                    m.Delete();
                }
            }

            order = 1;
            if (SwimmingLanes != null)
            {
                foreach (var sl in SwimmingLanes)
                {
                    sl.Order = order;
                    var swimmingLaneToUpdate = swimmingLanesInDb.FirstOrDefault(s => s.swimming_lane_id == sl.SwimmingLaneId);
                    if (swimmingLaneToUpdate != null)
                    {
                        sl.WriteDataToDb(swimmingLaneToUpdate);
                    }
                    else
                    {
                        var newSwimmingLane = new cf_bp_swimming_lanes();
                        newSwimmingLane.cf_bp_processes = processInDb;
                        sl.WriteDataToDb(newSwimmingLane);
                        newSwimmingLane.Add(_AppContext);
                    }
                    ++order;
                }
                //remove missing swimming lane in server database
                foreach (var sl in swimmingLanesInDb.Where(sl => !SwimmingLanes.Any(s => s.SwimmingLaneId == sl.swimming_lane_id)))
                {
                    sl.Delete();
                }
            }
        }

        /// <summary>
        /// Marks every transition of the process for removal in the persistence context; nothing is
        /// committed here.
        /// </summary>
        private void ClearRoutingTransition()
        {
            var transitionList = cf_bp_transitions.GetTransitionListOfProcess(_AppContext, ProcessId);
            _AppContext.GetPersistenceContext().cf_bp_transitions.RemoveRange(transitionList);
        }

        private void AddRoutingTransitions(List<RoutingObject> routingTransitionListToAdd)
        {
            foreach (var routingTransitionInJson in routingTransitionListToAdd)
            {
                routingTransitionInJson.ProcessId = ProcessId;
                routingTransitionInJson._AppContext = _AppContext;
            }
            // Each incoming SequenceFlow is turned into its entity by CreateDBObject after
            // receiving the process id and context, and all of them are added in one call.
            _AppContext.GetPersistenceContext().cf_bp_transitions.AddRange(routingTransitionListToAdd.Select(t => t.CreateDBObject() as cf_bp_transitions));
        }

        private void ClearNonExecutableObject()
        {
            var nonExecutableObjectBeforeChangeInDb = cf_bp_non_executables.GetObjectListOfProcess(_AppContext, ProcessId);
            // The non-executable rows removed here are inserted again by AddNonExecutableObjects
            // in the same unit of work.
            _AppContext.GetPersistenceContext().cf_bp_non_executables.RemoveRange(nonExecutableObjectBeforeChangeInDb);
        }

        private void AddNonExecutableObjects(List<RoutingObject> nonExecutableObjectListToAdd)
        {
            foreach (var nonExecutableObjectInJson in nonExecutableObjectListToAdd)
            {
                nonExecutableObjectInJson.ProcessId = ProcessId;
                nonExecutableObjectInJson._AppContext = _AppContext;
            }

            _AppContext.GetPersistenceContext().cf_bp_non_executables.AddRange(nonExecutableObjectListToAdd.Select(r => r.CreateDBObject() as cf_bp_non_executables));
        }

        private void UpdateRoutingObjectInDb()
        {
            CreateRoutingObjectInDb();
        }


        /// <summary>
        /// Removes every step and then every transition that belongs to any process in the list;
        /// the caller commits.
        /// </summary>
        private void ClearRoutingObjOfMainProcessAndEventSubProcessByProcessId(IQueryable<int> processIdList)
        {
            var routingStepList = cf_bp_steps.GetStepListOfProcessList(_AppContext, processIdList);
            foreach (var routingStep in routingStepList)
            {
                routingStep.Remove(_AppContext);
            }
            var transitionList = cf_bp_transitions.GetTransitionListOfProcessList(_AppContext, processIdList);
            foreach (var transition in transitionList)
            {
                transition.Remove(_AppContext);
            }
        }

        private void ClearRoutingObjOfMainProcessAndEventSubProcessByProcessId(List<int> processIdList)
        {
            // Adapts a materialized id list to the IQueryable overload.
            ClearRoutingObjOfMainProcessAndEventSubProcessByProcessId(processIdList.AsQueryable());
        }

        /// <summary>
        /// Get the max step id in the process
        /// </summary>
        public int GetMaxStepId()
        {
            // Scans the in-memory elements, not the database, and takes the highest StepId or
            // ObjectId across flow, non-executable and connection objects. It returns 0 for an
            // empty list and throws when RoutingElements is null. Each else-if is reached when the
            // earlier cast fails or its id is not larger.
            int maxStepId = 0;

            foreach (RoutingObject routingObject in RoutingElements)
            {
                if (routingObject as FlowObject != null && ((FlowObject)routingObject).StepId > maxStepId)
                {
                    maxStepId = ((FlowObject)routingObject).StepId;
                }
                else if (routingObject as NonExecutableObjects != null && ((NonExecutableObjects)routingObject).ObjectId > maxStepId)
                {
                    maxStepId = ((NonExecutableObjects)routingObject).ObjectId;
                }
                else if (routingObject as ConnectionObject != null && ((ConnectionObject)routingObject).StepId > maxStepId)
                {
                    maxStepId = ((ConnectionObject)routingObject).StepId;
                }
            }

            return maxStepId;
        }

        public void SetFirstStep()
        {
            // Only global processes are examined. HasTimerStart is reset and then set when any
            // starting step found in the database is a StartEvent with SubType "timer". Every
            // starting step id must have a matching FlowObject in RoutingElements, or First throws
            // InvalidOperationException.
            if (this.IsGlobal)
            {
                var startStepIdList = FindFirstStep();
                this.HasTimerStart = false;
                foreach (var startStepId in startStepIdList)
                {
                    cf_bp_steps routingStepInDb = cf_bp_steps.GetStartingStepFromCache(_AppContext, ProcessId, startStepId);
                    var startStep = (FlowObject)RoutingElements.First(re => re is FlowObject && ((FlowObject)re).StepId == startStepId);

                    if (startStep is StartEvent && ((StartEvent)startStep).SubType == "timer")
                    {
                        this.HasTimerStart = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Find the starting steps in the process.
        /// </summary>
        /// <returns>
        /// Return the step ids of the starting steps.
        /// </returns>
        private IEnumerable<int> FindFirstStep()
        {
            // The starting steps come from the database, so they reflect the steps written earlier
            // in the same save.
            return cf_bp_steps.FindStartingStepList(this._AppContext, this.ProcessId);
        }
        #endregion
        #endregion

        private void ClearUselessEventSubProcessMetadata()
        {
            // Removes every process returned by GetUsefulEventSubProcess for this process without
            // committing.
            var uselessEventSubProcessList = cf_bp_processes.GetUsefulEventSubProcess(_AppContext, ProcessId).ToList();

            foreach (var eventSubProcess in uselessEventSubProcessList)
            {
                eventSubProcess.Remove(_AppContext);
            }
        }

        #region Delete Main Process and Event Sub Process
        /// <summary>
        /// Delete the process and event subprocess from database
        /// </summary>
        public void DeleteMainProcessAndEventSubProcess()
        {
            // Steps and transitions of every id in the list are removed first. Each process row is
            // then attached as a stub carrying only its key, so it can be flagged or removed
            // without loading it. The main process is soft-deleted and the others are removed, all
            // in a single commit.
            var processIdList = cf_bp_processes.GetProcessIdListById(_AppContext, ProcessId);
            // Delete routing elements
            ClearRoutingObjOfMainProcessAndEventSubProcessByProcessId(processIdList);

            foreach (int processId in processIdList)
            {
                var objProcess = new cf_bp_processes();
                objProcess.process_id = processId;
                objProcess.Attach(_AppContext);

                if (processId == ProcessId)
                {
                    objProcess.IsDeleted = true; //soft delete
                }
                else
                {
                    objProcess.Remove(_AppContext);
                }
            }

            _AppContext.Commit();
        }
        #endregion


        #region Get Serialized Process
        /// <summary>
        /// Produces {"bpid":n,"titledef":"...","processes":[main, inline subprocesses...]} by
        /// string building. The title is escaped with JavaScriptStringEncode. The final Replace
        /// renames every "__type" key, the type hint DataContractJsonSerializer writes for known
        /// types, to "type".
        /// </summary>
        public string GetSerializedProcess(cf_bp_processes process, FormsEntities db = null)
        {
            StringBuilder processBuilder = new StringBuilder();
            processBuilder.Append("{\"bpid\":");
            processBuilder.Append(BusinessProcessId);
            processBuilder.Append(",\"titledef\":");
            var escapedTitle = HttpUtility.JavaScriptStringEncode(process.customized_title);
            processBuilder.Append("\"" + escapedTitle + "\"");
            processBuilder.Append(",\"processes\":[");
            GetSerializedProcess(process, processBuilder);
            GetSerializedInlineSubProcess(processBuilder);
            processBuilder.Append("]}");

            return processBuilder.ToString().Replace("\"__type\"", "\"type\"");
        }

        private void GetSerializedInlineSubProcess(StringBuilder processStrBuilder)
        {
            // Each inline subprocess is written after a leading comma, which relies on the main
            // process object having already been appended.
            var subprocessList = cf_bp_processes.GetInlineSubProcessListOfProcess(_AppContext, ProcessId);
            foreach (var subprocess in subprocessList)
            {
                processStrBuilder.Append(',');
                GetSerializedProcess(subprocess, processStrBuilder);
            }
        }

        /// <summary>
        /// Writes one process as name, pid, p_style, content, milestones, MaxMilestoneId,
        /// swimmingLanes and MaxSwimmingLaneId. The stored style_json is inserted raw, or {} when
        /// empty. Each helper writes the comma the next key needs, so the call order must not
        /// change.
        /// </summary>
        private void GetSerializedProcess(cf_bp_processes process, StringBuilder processStrBuilder)
        {
            processStrBuilder.Append("{");
            processStrBuilder.Append(string.Format("\"name\":\"{0}\", \"pid\":{1}, \"p_style\":{2}, \"content\":[",
                JsonSerializationEscaper.Escape(process.process_name),
                process.process_id,
                string.IsNullOrEmpty(process.style_json) ? "{}" : process.style_json));
            GetSerializedRoutingStepAndTransitionAndNonExecutableObject(process.process_id, processStrBuilder);
            processStrBuilder.Append("\"milestones\":[");
            GetSerializedMilestones(process.process_id, processStrBuilder);
            GetMaxMilestoneId(process.process_id, processStrBuilder);
            processStrBuilder.Append("\"swimmingLanes\":[");
            GetSerializedSwimmingLanes(process.process_id, processStrBuilder);
            GetMaxSwimmingLaneId(process.process_id, processStrBuilder);
            processStrBuilder.Append("}");
        }


        private void GetSerializedRoutingStepAndTransitionAndNonExecutableObject(int processId, StringBuilder processStrBuilder)
        {
            // Each step's stored definition_json is appended as is. Extra properties are inserted
            // at Length - 1, just before its closing brace, so they appear in call order. Example:
            // {"id":5} becomes {"id":5,"style":{...},"documentation":"",...}. This relies on every
            // definition ending with the closing brace.
            var routingStepListInDb = cf_bp_steps.GetStepListOfProcess(_AppContext, processId, BpStepPreLoading.INCLUDE_FORM, false).ToList();
            foreach (var routingStepInDb in routingStepListInDb)
            {
                processStrBuilder.Append(routingStepInDb.definition_json);
                var style_json = DataValidator.Instance.VisitStepStyleJson(routingStepInDb.style_json);
                if (!string.IsNullOrEmpty(style_json))
                    processStrBuilder.Insert(processStrBuilder.Length - 1, string.Format(",\"style\":{0}", style_json));

                // formId is added only when a form mapping exists with a non-null, non-zero form
                // id. spid, signalThrow and signalCatch are likewise conditional, with signal ids
                // of null written as 0.
                if (routingStepInDb.cf_bp_step_form_mapping != null && routingStepInDb.cf_bp_step_form_mapping.form_id != null && routingStepInDb.cf_bp_step_form_mapping.form_id != 0)
                    processStrBuilder.Insert(processStrBuilder.Length - 1, string.Format(",\"formId\":{0}", routingStepInDb.cf_bp_step_form_mapping.form_id));

                if (routingStepInDb.subprocess_id != null)
                    processStrBuilder.Insert(processStrBuilder.Length - 1, string.Format(",\"spid\":{0}", routingStepInDb.subprocess_id.Value));
                if (routingStepInDb.step_sub_type == "signal" && routingStepInDb.step_type == "throwEvent")
                    processStrBuilder.Insert(processStrBuilder.Length - 1, string.Format(",\"signalThrow\":{0}", routingStepInDb.signal_throw ?? 0));
                if (routingStepInDb.step_sub_type == "signal" && routingStepInDb.step_type == "boundaryEvent")
                    processStrBuilder.Insert(processStrBuilder.Length - 1, string.Format(",\"signalCatch\":{0}", routingStepInDb.signal_catch ?? 0));

                // The documentation, milestone, lane, offset and autoOffline properties are
                // written for every step; autoOffline is true only when the column equals 1.
                processStrBuilder.Insert(processStrBuilder.Length - 1, string.Format(",\"documentation\":\"{0}\"", (string.IsNullOrEmpty(routingStepInDb.doc) ? "" : JsonSerializationEscaper.Escape(routingStepInDb.doc))));
                processStrBuilder.Insert(processStrBuilder.Length - 1, string.Format(",\"milestoneId\":{0}", routingStepInDb.milestone));
                processStrBuilder.Insert(processStrBuilder.Length - 1, string.Format(",\"swimmingLaneId\":{0}", routingStepInDb.swimming_lane));
                processStrBuilder.Insert(processStrBuilder.Length - 1, string.Format(",\"relMsOffsetX\":{0}", routingStepInDb.rel_ms_offset_x));
                processStrBuilder.Insert(processStrBuilder.Length - 1, string.Format(",\"relMsOffsetY\":{0}", routingStepInDb.rel_ms_offset_y));
                processStrBuilder.Insert(processStrBuilder.Length - 1, string.Format(",\"autoOffline\":{0}", routingStepInDb.auto_offline == 1 ? "true" : "false"));
                processStrBuilder.Append(",");
            }

            // Transitions are projected into SequenceFlow objects so the data-contract serializer
            // can write them. A missing formula becomes an empty FormulaCondition.
            var transitionList = cf_bp_transitions.GetTransitionListOfProcess(_AppContext, processId).Select(bpt => new SequenceFlow()
            {
                Class = "sequenceFlow",
                SourceFlowObjectId = bpt.source_step_id,
                TargetFlowObjectId = bpt.target_step_id,
                Name = bpt.name,
                IsDefault = bpt.is_default == 1,
                ConditionExpression = bpt.definition_json,
                FormulaCondition = ((Obnevio.Forms.EntityModels.formula)(bpt.dataset_typed_formula))?.expression ?? "",
                StyleOption = bpt.style_json,
                Priority = bpt.priority
            }).ToList();
            var routingElementType = typeof(RoutingObject);
            // Declaring RoutingObject as the root type with SequenceFlow as a known type makes the
            // output include the "__type" hint that GetSerializedProcess later renames.
            DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(routingElementType, new Type[]
            {
                typeof(SequenceFlow)
            });

            // One buffer and reader are reused for every transition. The buffer is cleared with
            // SetLength(0) at the end of each pass, so every ReadToEnd returns only the current
            // object.
            var serBuff = new MemoryStream();
            StreamReader myStreamReader = new StreamReader(serBuff);

            foreach (var routingElementJson in transitionList)
            {
                // serializer is not serializing style option because the style option is used temporarily in routing service
                var tempStyleOption = routingElementJson.StyleOption;
                // StyleOption is cleared before serializing so it is left out of the serializer
                // output; the raw style JSON is appended afterwards instead.
                routingElementJson.StyleOption = null;

                jsonSerializer.WriteObject(serBuff, routingElementJson);
                serBuff.Flush();
                serBuff.Position = 0;
                // Truncating the last byte strips the serializer's closing brace, which lets
                // ",\"style\":..." be appended before "}," closes the object again.
                serBuff.SetLength(serBuff.Length - 1);
                var dataFinalResult = myStreamReader.ReadToEnd();

                processStrBuilder.Append(dataFinalResult);

                if (!string.IsNullOrEmpty(tempStyleOption))
                {
                    processStrBuilder.Append(",\"style\":" + tempStyleOption);
                }
                processStrBuilder.Append("},");
                serBuff.SetLength(0);
            }

            var nonExecutableObjectList = cf_bp_non_executables.GetObjectListOfProcess(_AppContext, processId).ToList();

            foreach (var nonExecutableObj in nonExecutableObjectList)
            {
                // Non-executable objects are appended from their stored JSON, with a non-blank
                // style inserted before the closing brace.
                processStrBuilder.Append(nonExecutableObj.definition_json);
                if (!String.IsNullOrWhiteSpace(nonExecutableObj.style_json))
                    processStrBuilder.Insert(processStrBuilder.Length - 1, string.Format(",\"style\":{0}", nonExecutableObj.style_json));
                processStrBuilder.Append(",");
            }

            myStreamReader.Close();

            // Each item above ends with a comma, so the last one is removed only if at least one
            // item was written. An empty process yields "content":[],.
            if (routingStepListInDb.Count > 0 || transitionList.Count > 0 || nonExecutableObjectList.Count > 0)
            {
                processStrBuilder.Remove(processStrBuilder.Length - 1, 1);
            }

            processStrBuilder.Append("],");
        }

        /// <summary>
        /// Writes the process's steps, with style, formId and spid only, and its transitions, but
        /// no non-executable objects, and closes the array with "]" and no trailing comma.
        /// </summary>
        private void GetSerializedNonExecutableObjects(int processId, StringBuilder processStrBuilder)
        {
            var routingStepListInDb = cf_bp_steps.GetStepListOfProcess(_AppContext, processId, BpStepPreLoading.INCLUDE_FORM, false).ToList();

            foreach (var routingStepInDb in routingStepListInDb)
            {
                processStrBuilder.Append(routingStepInDb.definition_json);

                if (!String.IsNullOrWhiteSpace(routingStepInDb.style_json))
                    processStrBuilder.Insert(processStrBuilder.Length - 1, string.Format(",\"style\":{0}", routingStepInDb.style_json));

                if (routingStepInDb.cf_bp_step_form_mapping != null && routingStepInDb.cf_bp_step_form_mapping.form_id != null && routingStepInDb.cf_bp_step_form_mapping.form_id != 0)
                    processStrBuilder.Insert(processStrBuilder.Length - 1, string.Format(",\"formId\":{0}", routingStepInDb.cf_bp_step_form_mapping.form_id));

                if (routingStepInDb.subprocess_id != null)
                    processStrBuilder.Insert(processStrBuilder.Length - 1, string.Format(",\"spid\":{0}", routingStepInDb.subprocess_id.Value));

                processStrBuilder.Append(",");
            }

            var transitionList = cf_bp_transitions.GetTransitionListOfProcess(_AppContext, processId).Select(bpt => new SequenceFlow()
            {
                Class = "sequenceFlow",
                SourceFlowObjectId = bpt.source_step_id,
                TargetFlowObjectId = bpt.target_step_id,
                Name = bpt.name,
                IsDefault = bpt.is_default == 1,
                ConditionExpression = bpt.definition_json,
                FormulaCondition = ((formula)(bpt.dataset_typed_formula))?.expression ?? "",
                StyleOption = bpt.style_json,
                Priority = bpt.priority
            }).ToList();
            var routingElementType = typeof(RoutingObject);
            DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(routingElementType, new Type[]
            {
                typeof(SequenceFlow)
            });

            var serBuff = new MemoryStream();
            StreamReader myStreamReader = new StreamReader(serBuff);

            foreach (var routingElementJson in transitionList)
            {
                // serializer is not serializing style option because the style option is used temporarily in routing service
                var tempStyleOption = routingElementJson.StyleOption;
                routingElementJson.StyleOption = null;

                jsonSerializer.WriteObject(serBuff, routingElementJson);
                serBuff.Flush();
                serBuff.Position = 0;
                serBuff.SetLength(serBuff.Length - 1);
                var dataFinalResult = myStreamReader.ReadToEnd();

                processStrBuilder.Append(dataFinalResult);

                if (!string.IsNullOrEmpty(tempStyleOption))
                {
                    processStrBuilder.Append(",\"style\":" + tempStyleOption);
                }
                processStrBuilder.Append("},");
                serBuff.SetLength(0);
            }

            myStreamReader.Close();

            if (routingStepListInDb.Count > 0 || transitionList.Count > 0)
            {
                processStrBuilder.Remove(processStrBuilder.Length - 1, 1);
            }

            processStrBuilder.Append("]");
        }

        /// <summary>
        /// Each milestone entity is copied into the API contract type and serialized, and the items
        /// are joined with commas.
        /// </summary>
        private void GetSerializedMilestones(int processId, StringBuilder processStrBuilder)
        {
            var serializer = new DataContractJsonSerialization();
            var milestones = cf_bp_milestones.GetMilestonesByProcessId(_AppContext, processId, false).ToList();
            foreach (var milestone in milestones)
            {
                Obnevio.Forms.Api.DataContract.Milestone m = new Obnevio.Forms.Api.DataContract.Milestone();
                m.GetAllDataFromDb(milestone);
                processStrBuilder.Append(serializer.SerializeObject(typeof(Obnevio.Forms.Api.DataContract.Milestone), m));
                processStrBuilder.Append(",");
            }
            if (milestones.Count > 0)
            {
                processStrBuilder.Remove(processStrBuilder.Length - 1, 1);
            }
            processStrBuilder.Append("],"); // closing milestones and adding comma because the next element is max id
        }

        private void GetMaxMilestoneId(int processId, StringBuilder processStrBuilder)
        {
            processStrBuilder.Append("\"MaxMilestoneId\":");
            // The value written is the maximum milestone id stored for the process, and the
            // trailing comma separates it from the swimmingLanes key.
            processStrBuilder.Append(cf_bp_milestones.GetMaxId(_AppContext, processId));
            processStrBuilder.Append(",");
        }

        private void GetSerializedSwimmingLanes(int processId, StringBuilder processStrBuilder)
        {
            var serializer = new DataContractJsonSerialization();
            var swimmingLanes = cf_bp_swimming_lanes.GetSwimmingLanesByProcessId(_AppContext, processId, false).ToList();
            foreach (var swimmingLane in swimmingLanes)
            {
                Obnevio.Forms.Api.DataContract.SwimmingLane m = new Obnevio.Forms.Api.DataContract.SwimmingLane();
                m.GetAllDataFromDb(swimmingLane);
                processStrBuilder.Append(serializer.SerializeObject(typeof(Obnevio.Forms.Api.DataContract.SwimmingLane), m));
                processStrBuilder.Append(",");
            }
            if (swimmingLanes.Count > 0)
            {
                processStrBuilder.Remove(processStrBuilder.Length - 1, 1);
            }
            processStrBuilder.Append("],"); // closing swimming lanes and adding comma because the next element is max id
        }

        /// <summary>
        /// No trailing comma is written, because this is the last member before
        /// GetSerializedProcess closes the object.
        /// </summary>
        private void GetMaxSwimmingLaneId(int processId, StringBuilder processStrBuilder)
        {
            processStrBuilder.Append("\"MaxSwimmingLaneId\":");
            processStrBuilder.Append(cf_bp_swimming_lanes.GetMaxId(_AppContext, processId));
        }
        #endregion


        /// <summary>
        /// Get the latest max object Id to generate the new one.
        /// </summary>
        public int GetMaxId()
        {
            // Unlike GetMaxStepId, this reads the database and takes the larger of the highest
            // step id and the highest non-executable object id.
            return Math.Max(cf_bp_steps.GetMaxStepIdOfProcess(_AppContext, this.ProcessId),
                cf_bp_non_executables.GetMaxObjectIdOfProcess(_AppContext, this.ProcessId));
        }

        /// <summary>
        /// Validate if everything in the process is good, return errors if not
        /// </summary>
        /// <param name="stepsForNameChecking">the list for sub method to add record forname checking</param>
        public List<RoutingValidationError> Validate(ref List<RoutingObject> stepsForNameChecking, List<RoutingProcess> allProcesses, bool isMainProcess)
        {
            // An empty element list yields exactly one error and returns at once, skipping every
            // other check. A null RoutingElements throws.
            string error = null;
            RoutingValidationError et = null;
            List<RoutingValidationError> errors = new List<RoutingValidationError>();
            List<SequenceFlow> seqFlowList = null;

            if (RoutingElements.Count == 0)
            {
                error = string.Format(Resources.STR_VALIDATE_NO_ROUTING_STEP_SPECIFIED, Name);
                et = new RoutingValidationError(ProcessGuid, ProcessId, error, "STR_VALIDATE_NO_ROUTING_STEP_SPECIFIED");
                errors.Add(et);
                return errors;
            }

            try
            {
                // The time zone is checked only for a main process that contains a timer event.
                // FindSystemTimeZoneById throws for an unknown id, and any exception in this
                // block, including a failed repository lookup, is reported as the WRN_NO_TIMEZONE
                // warning.
                if (RoutingElements.Where(r => r is Event && ((Event)r).SubType == "timer").Count() != 0 && isMainProcess)
                {
                    var timezoneId = _BusinessRepo.GetTimeZoneByProcessId(ProcessId);
                    TimeZoneInfo zone = TimeZoneInfo.FindSystemTimeZoneById(timezoneId);

                }
            }
            catch
            {
                et = new RoutingValidationError(ProcessGuid, ProcessId, Resources.WRN_NO_TIMEZONE, "WRN_NO_TIMEZONE");
                errors.Add(et);
            }

            // Only flow objects are validated here. Each one is added to the caller's shared
            // stepsForNameChecking list, which the caller can accumulate across processes.
            // seqFlowList starts null and is passed by reference to every element, so a list one
            // element stores there is seen by the next.
            foreach (RoutingObject ro in RoutingElements)
            {
                if (ro as FlowObject != null)
                {
                    ro.ProcessId = ProcessId;
                    ro.ProcessGuid = ProcessGuid;
                    stepsForNameChecking.Add(ro);
                    ro._AppContext = this._AppContext;
                    ro.Validate(errors, this, ref seqFlowList, allProcesses);
                }
            }

            // Reminders are grouped by their StepId string, and each group is resolved to its step
            // by GUID or numeric id. An empty-name error is added once per step, and a
            // duplicate-name error once per repeated name. Timer and e-mail settings are then
            // checked for every reminder.
            if (TaskReminders != null)
            {
                //task reminders validation
                foreach (var re in TaskReminders.GroupBy(s => s.StepId))
                {
                    var stepId = re.Key;
                    var linkedStep = GetLinkedObjForReminder(stepId);

                    var reminders = re.ToList();
                    //reminder task name should not be empty
                    if (reminders.Any(x => string.IsNullOrEmpty(x.Name)))
                    {
                        error = string.Format(Resources.STR_VALIDATE_REMINDERS_EMPTY_NAME, linkedStep.Name);
                        et = new RoutingValidationError(ProcessGuid, ProcessId, linkedStep.StepGuid, linkedStep.StepId, error, "STR_VALIDATE_REMINDERS_EMPTY_NAME");
                        errors.Add(et);
                    }
                    //reminder task name should be unique
                    foreach (var sg in reminders.GroupBy(s => s.Name).Where(sg => !String.IsNullOrEmpty(sg.Key) && sg.Count() > 1))
                    {
                        error = string.Format(Resources.STR_TASK_REMINDERS_DUPLICATE_NAME, sg.Key, linkedStep.Name);
                        et = new RoutingValidationError(ProcessGuid, ProcessId, linkedStep.StepGuid, linkedStep.StepId, error, "STR_TASK_REMINDERS_DUPLICATE_NAME");
                        errors.Add(et);
                    }

                    foreach (var remindRoutingElement in reminders)
                    {
                        remindRoutingElement.Timer._AppContext = this._AppContext;
                        remindRoutingElement.Timer.Validate(errors, linkedStep.Name, this, linkedStep, remindRoutingElement);

                        remindRoutingElement.Email._AppContext = this._AppContext;
                        remindRoutingElement.Email.ValidateMailInfo(errors, this, linkedStep, remindRoutingElement);
                        remindRoutingElement.Email.ValidateAttachForm(errors, this, linkedStep, allProcesses, remindRoutingElement);
                    }
                }
            }

            // A process needs exactly one start event; zero and more than one each give a distinct
            // error.
            var stepObjectList = RoutingElements.Where(re => re is FlowObject).ToList();

            int numberOfStartEvents = stepObjectList.Where(re => ((FlowObject)re) is StartEvent).Count();
            if (numberOfStartEvents == 0)
            {
                error = string.Format(Resources.STR_VALIDATE_NO_START_EVENT_SPECIFIED, Name);
                et = et = new RoutingValidationError(ProcessGuid, ProcessId, error, "STR_VALIDATE_NO_START_EVENT_SPECIFIED");
                errors.Add(et);
            }
            else if (numberOfStartEvents > 1)
            {
                error = string.Format(Resources.STR_VALIDATE_MORE_THAN_ONE_START_EVENT_SPECIFIED, Name);
                et = new RoutingValidationError(ProcessGuid, ProcessId, error, "STR_VALIDATE_MORE_THAN_ONE_START_EVENT_SPECIFIED");
                errors.Add(et);
            }

            Dictionary<int, int> inlineErrorCatchCount = new Dictionary<int, int>();
            // Inline error catches are counted by code: ErrorCaught when specificError is true and
            // a code is set, or -1 for a catch-all. A specific catch with no code is not counted.
            // Example: two catch-alls give key -1 a count of 2 and an error; code 3 plus one
            // catch-all gives none.
            foreach (var intermediateErrorCatch in stepObjectList.Where(re => ((FlowObject)re) is IntermediateCatchEvent && ((IntermediateCatchEvent)re).SubType == "error"))
            {
                int? errorNumber = null;
                if (((IntermediateCatchEvent)intermediateErrorCatch).specificError == true && ((IntermediateCatchEvent)intermediateErrorCatch).ErrorCaught != null)
                    errorNumber = ((IntermediateCatchEvent)intermediateErrorCatch).ErrorCaught.Value;
                else if (((IntermediateCatchEvent)intermediateErrorCatch).specificError == false)
                    errorNumber = -1; // -1 for error that catches everything
                if (errorNumber != null)
                {
                    if (!inlineErrorCatchCount.ContainsKey(errorNumber.Value))
                        inlineErrorCatchCount[errorNumber.Value] = 1;
                    else
                        inlineErrorCatchCount[errorNumber.Value]++;
                }
            }

            Dictionary<int, HashSet<int>> boundaryErrorCatchAttachment = new Dictionary<int, HashSet<int>>();
            // Codes are collected per attached step, with a null code stored as -1. The first
            // repeat of a code on the same step adds one error and stops the scan. Example: two
            // boundary error events on step 8 that both lack a code map to -1 twice and trigger
            // the error.
            foreach (var boundaryErrorCatch in stepObjectList.Where(re => ((FlowObject)re) is BoundaryEvent && ((BoundaryEvent)re).SubType == "error"))
            {
                if (boundaryErrorCatchAttachment.ContainsKey(((BoundaryEvent)boundaryErrorCatch).StepIdAttachedTo))
                {
                    if (boundaryErrorCatchAttachment[((BoundaryEvent)boundaryErrorCatch).StepIdAttachedTo].Contains(((BoundaryEvent)boundaryErrorCatch).ErrorCaught ?? -1)) // we allow a boundary error event with an error-code of 0
                    {
                        error = string.Format(Resources.STR_VALIDATE_MORE_THAN_ONE_BOUNDARY_ERROR_EVENT_SPECIFIED, Name);
                        et = new RoutingValidationError(ProcessGuid, ProcessId, error, "STR_VALIDATE_MORE_THAN_ONE_BOUNDARY_ERROR_EVENT_SPECIFIED");
                        errors.Add(et);
                        break;
                    }
                    else
                    {
                        boundaryErrorCatchAttachment[((BoundaryEvent)boundaryErrorCatch).StepIdAttachedTo].Add(((BoundaryEvent)boundaryErrorCatch).ErrorCaught ?? -1); // we allow a boundary error event with an error-code of 0
                    }
                }
                else
                    boundaryErrorCatchAttachment[((BoundaryEvent)boundaryErrorCatch).StepIdAttachedTo] = new HashSet<int>() { ((BoundaryEvent)boundaryErrorCatch).ErrorCaught ?? -1 }; // we allow a boundary error event with an error-code of 0
            }

            // Reported once, however many codes are repeated.
            if (inlineErrorCatchCount.Values.Any(c => c > 1))
            {
                error = string.Format(Resources.STR_VALIDATE_MORE_THAN_ONE_INLINE_ERROR_EVENT_SPECIFIED, Name);
                et = new RoutingValidationError(ProcessGuid, ProcessId, error, "STR_VALIDATE_MORE_THAN_ONE_INLINE_ERROR_EVENT_SPECIFIED");
                errors.Add(et);
            }

            // At least one end event is required; more than one is allowed.
            int numberOfEndEvents = stepObjectList.Where(re => ((FlowObject)re) is EndEvent).Count();
            if (numberOfEndEvents == 0)
            {
                error = string.Format(Resources.STR_VALIDATE_NO_END_EVENT_SPECIFIED, Name);
                et = new RoutingValidationError(ProcessGuid, ProcessId, error, "STR_VALIDATE_NO_END_EVENT_SPECIFIED");
                errors.Add(et);
            }

            return errors;
        }

        /// <summary>
        /// End steps are flow targets that never appear as a source. Example: flows 1→2, 2→3 and
        /// 2→4 give ends {3,4}. The flow list is built from RoutingElements only when the caller
        /// passes null, and it is handed back through the ref parameter.
        /// </summary>
        public IEnumerable<int> GetEndStepIdList(ref List<SequenceFlow> seqFlowList)
        {
            if (seqFlowList == null)
                seqFlowList = SequenceFlow.GetSequence(RoutingElements);

            return seqFlowList.Select(s => s.TargetFlowObjectId).Except(seqFlowList.Select(s => s.SourceFlowObjectId));
        }

        /// <summary>
        /// The mirror of GetEndStepIdList: sources that are never targets, so flows 1→2, 2→3 and
        /// 2→4 give {1}. Except returns each id once.
        /// </summary>
        public IEnumerable<int> GetStartStepIdList(ref List<SequenceFlow> seqFlowList)
        {
            if (seqFlowList == null)
                seqFlowList = SequenceFlow.GetSequence(RoutingElements);

            return seqFlowList.Select(s => s.SourceFlowObjectId).Except(seqFlowList.Select(s => s.TargetFlowObjectId));
        }
        /// <summary>
        /// Every exception from the routing-engine call is swallowed, so a failed reset never
        /// reaches the caller or the background task started after an update.
        /// </summary>
        public void ResetAutoRetry(int bpId)
        {
            try
            {
                new RoutingEngineServiceProxy().ResetAutoRetry(bpId);
            }
            catch
            {

            }
        }

        /// <summary>
        /// A step id that parses as a GUID is matched on StepGuid; otherwise it goes through
        /// Int32.Parse, which throws FormatException for non-numeric text. The method returns null
        /// when no flow object matches.
        /// </summary>
        private FlowObject GetLinkedObjForReminder(string stepId)
        {
            Guid stepGuid;
            if (Guid.TryParse(stepId, out stepGuid))
            {
                return RoutingElements.FirstOrDefault(x => x is FlowObject && ((FlowObject)x).StepGuid == stepGuid) as FlowObject;
            }
            return RoutingElements.FirstOrDefault(x => x is FlowObject && ((FlowObject)x).StepId == Int32.Parse(stepId)) as FlowObject;
        }
    }
}
