/*
 * SetProcess goes before PrepareInstanceForNew, which reads ProcessId and BPName from it. Each
 * Prepare method registers one branch and loads its current step into the round. Between rounds,
 * UpdateProcessInstanceAndStepCollection brings in the branches created during the round and drops
 * those marked deleted. Update then saves the tracked changes and the dataset XML. The XML is
 * built on first request and copied into extended-data rows of the main instance and of history
 * entries. Two static maps, shared by every context in the process, hold a lock object and a set
 * of instance/step pairs per main instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using FormsModel.RoutingModels;
using Newtonsoft.Json;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using WebCommonCtrls;
using WebCommonCtrls.XML_Extensions;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// The state of one run of a process instance: its worker instances (branches) by id, the step each one stands on
    /// (CurrentRoutingStepList, what the dispatcher executes next), the branches the steps created (NewInstanceList),
    /// the dataset XML and the flags the steps set. After each round of steps, GetAllSubsequentRoutingSteps moves every
    /// branch a step marked (MarkAsToGetSubsequentStep) to its next steps; the other branches leave the round (a waiting
    /// task, an ended or split branch) unless a step asked to execute their current step again (MarkAsExecuteCurrentStep).
    /// </summary>
    public class RoutingContext : IRoutingContext
    {
        /// <summary>
        /// Static, so every run in the process sees it. Main instance id maps to a set of
        /// instance/step id pairs; the byte value is unused and only the keys count.
        /// </summary>
        private static readonly ConcurrentDictionary<int, ConcurrentDictionary<Tuple<int, int>, byte>> InstStepIds = new ConcurrentDictionary<int, ConcurrentDictionary<Tuple<int, int>, byte>>();
        /// <summary>
        /// Static, so two runs of the same main instance get the same lock object. An entry stays
        /// until TryRemoveLockForMainInstance removes it.
        /// </summary>
        private static readonly ConcurrentDictionary<int, object> MainInstanceLocks = new ConcurrentDictionary<int, object>();
        private readonly RoutingEngineAppContext _AppContext;

        /// <summary>
        /// The constructor sets every collection, so a fresh context never holds null lists;
        /// setters can still replace them.
        /// </summary>
        public RoutingContext(RoutingEngineAppContext appContext, IRoutingContextService routingContextService)
        {
            _AppContext = appContext;
            RoutingContextService = routingContextService;
            RoutingProcessInstanceList = new Dictionary<int, cf_bp_worker_instances>();
            NewInstanceList = new List<cf_bp_worker_instances>();
            CurrentRoutingStepList = new Dictionary<int, FlowObject>();
            // Worker instance id, then step id, then how many times that step ran on that branch.
            stepOccurCount = new Dictionary<int, Dictionary<int, int>>();
            SubmissionXmlCache = new Dictionary<int, XDocument>();
        }

        public int BPId { get; set; }
        public string BPName { get; set; }
        public int ProcessId { get; set; }
        public PaymentParams paymentParams { get; set; }
        public RoutingContinuationEvent ContinuationEvent { get; set; }
        public int MainProcessInstanceId { get; set; }
        public SubmissionDataSet InputData { get; set; }
        public int LastSubmissionId { get; set; }
        public int? Initiator_uid { get; set; }
        public DateTime StartDate { get; set; }
        public string CustomizedTitle { get; set; }
        public string ProcessTimezone { get; set; }
        public bool? AutoRetrying { get; set; }
        public Exception LastException { get; set; }
        public int StartWIStepId { get; set; }
        public int InitialWI { get; set; }
        public bool SendSuspendedEmailEnabled { get; set; }
        public bool ShouldSendSuspendedEmail { get; set; }
        public string SuspendNotificationStr { get; set; }
        public bool IsSubmissionDataStored { get; set; }
        public bool AssignmentSuccess { get; set; }
        public Dictionary<int, cf_bp_worker_instances> RoutingProcessInstanceList { get; set; }
        public List<cf_bp_worker_instances> NewInstanceList { get; set; }
        public Dictionary<int, FlowObject> CurrentRoutingStepList { get; set; }
        public bool IsTerminated { get; set; }
        public bool IsAllCompleted { get; set; }
        public string FormsHost => _AppContext.FormsHost;
        public int CurrentLogonFormUser => _AppContext.CurrentLogonFormUser;
        public ExternalSubmitter ExternalSubmitter => _AppContext.ExternalSubmitter;
        /// <summary>Whether the caller waits for the run's answer (RoutingResponse), as the app context says.</summary>
        public bool IsSyncTrigger => _AppContext.IsSyncTrigger;
        public bool ReturnValueForManualTrigger { get; set; }
        public RoutingResponseParameters RoutingResponse { get; set; }
        public Dictionary<int, Dictionary<int, int>> stepOccurCount { get; set; }
        public AuditEventInfo AuditEventInfo { get; set; }
        public cf_bp_main_instances MainInstance { get; set; }
        public XDocument RoutingXml { get; set; }
        public Dictionary<int, XDocument> SubmissionXmlCache { get; set; }
        public IRoutingContextService RoutingContextService { get; set; }

        internal void SetProcess(cf_bp_processes process)
        {
            ProcessId = process.process_id;
            // A process with no business process id gives BPId 0.
            BPId = process.bp_id.GetValueOrDefault();
            BPName = process.cf_business_processes?.name;
            CustomizedTitle = process.customized_title;
            ProcessTimezone = process.tz_setting;
            // The suspended-instance notification, as the terminated one reads its business process's template.
            SendSuspendedEmailEnabled = ShouldSendSuspendedEmail = process.cf_business_processes?.is_suspend_notification_enabled == 1;
            SuspendNotificationStr = process.cf_business_processes?.suspend_email_template;
        }

        public void PrepareInstanceForNew(int refMainProcInstId, int procCurrentStepId, int userId, ExternalSubmitter es)
        {
            // The anonymous built-in user stands in only when userId is 0 and an external
            // submitter is given. For example (0, null) looks up user 0, (0, es) looks up
            // ANONYMOUS, and (7, es) looks up 7.
            var initiator = RoutingContextService.GetSingleUserSnapshotById(userId != 0 || es == null ? userId : BuiltInUsers.ANONYMOUS);
            MainInstance = new cf_bp_main_instances
            {
                ref_bp_instance_id = refMainProcInstId,
                process_id = ProcessId,
                status = (int)RoutingMainInstanceStatus.Running,
                title = BPName,
                bp_name = BPName,
                cf_user_snapshot = initiator
            };
            // The main instance is created first, because the worker instance below refers to it.
            MainInstance.Create(_AppContext);
            var workerInstance = new cf_bp_worker_instances
            {
                instance_type = (int)RoutingInstanceType.MainProcess,
                cf_bp_main_instances = MainInstance,
                current_process_id = ProcessId,
                status = RoutingInstanceStatus.NEW,
                update_date = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified),
                updated_by_snapshot = initiator
            };
            // A non-zero step id starts the branch on that step. With 0, the worker instance's
            // Create call, given the process id, sets it up instead.
            if (procCurrentStepId != 0)
            {
                workerInstance.cf_bp_steps = cf_bp_steps.GetStepById(_AppContext, ProcessId, procCurrentStepId);
            }
            else
            {
                workerInstance.Create(_AppContext, ProcessId);
            }
            workerInstance.Add(_AppContext);
            // The ids read below are taken after this commit, which stores both new rows.
            _AppContext.Commit();

            MainProcessInstanceId = MainInstance.bp_instance_id;
            // A null start date gives DateTime.MinValue.
            StartDate = MainInstance.start_date.GetValueOrDefault();
            Initiator_uid = initiator?.user_id;
            InitialWI = workerInstance.instance_id;
            RoutingProcessInstanceList[workerInstance.instance_id] = workerInstance;
            GetSingleCurrentRoutingStep(workerInstance.instance_id, workerInstance);
        }

        public void PrepareInstanceForResume(int procCurrentStepId, ref int procWorkerInstId, int boundaryEventStepId, ActionType action = ActionType.Reserved)
        {
            var workerInstance = cf_bp_worker_instances.GetProcessWorkerInstanceById(_AppContext, procWorkerInstId);
            // An unknown worker instance id stops the resume with a logged error that names it.
            if (workerInstance == null)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(MainProcessInstanceId, BPId, FormsErrorCode.ERR_WORKERINSTNACE_HISTORY_NOT_FOUND, procWorkerInstId);
            }
            if (boundaryEventStepId > 0)
            {
                workerInstance = CreateBoundaryEventWorkerInstance(workerInstance, boundaryEventStepId);
                // Through ref, the caller continues with the boundary branch's id instead of the
                // one it passed in.
                procWorkerInstId = workerInstance.instance_id;
            }
            // Records the step the run begins on, which is the boundary step when a boundary
            // branch was made.
            StartWIStepId = workerInstance.current_step_id;
            RoutingProcessInstanceList[workerInstance.instance_id] = workerInstance;
            GetSingleCurrentRoutingStep(workerInstance.instance_id, workerInstance);
        }

        /// <summary>
        /// A new Process-type branch on the given step joins the existing main instance. The main
        /// instance is reopened as Running with its end date cleared, and the new branch id is
        /// returned.
        /// </summary>
        public int PrepareInstanceForRestart(int currentStepId, int processId, string comment)
        {
            var workerInstance = new cf_bp_worker_instances
            {
                instance_type = (int)RoutingInstanceType.Process,
                bp_instance_id = MainProcessInstanceId,
                cf_bp_main_instances = MainInstance,
                current_process_id = processId,
                cf_bp_steps = cf_bp_steps.GetStepById(_AppContext, processId, currentStepId),
                status = RoutingInstanceStatus.NEW,
                update_date = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified),
                updated_by_snapshot = RoutingContextService.GetSingleUserSnapshotById(CurrentLogonFormUser)
            };
            workerInstance.Add(_AppContext);
            MainInstance.status = (int)RoutingMainInstanceStatus.Running;
            MainInstance.end_date = null;
            _AppContext.Commit();
            RoutingProcessInstanceList[workerInstance.instance_id] = workerInstance;
            GetSingleCurrentRoutingStep(workerInstance.instance_id, workerInstance);
            return workerInstance.instance_id;
        }

        public cf_bp_worker_instances CreateBoundaryEventWorkerInstance(cf_bp_worker_instances workerInstance, int boundaryEventStepId)
        {
            // The new ExceptionFlow branch keeps the source's main instance, parent and process,
            // and links back to the source through cf_bp_worker_instances_prev.
            var boundaryInstance = new cf_bp_worker_instances
            {
                instance_type = (int)RoutingInstanceType.ExceptionFlow,
                bp_instance_id = workerInstance.bp_instance_id,
                cf_bp_main_instances = workerInstance.cf_bp_main_instances,
                cf_bp_worker_instances_prev = workerInstance,
                parent_instance_id = workerInstance.parent_instance_id,
                current_process_id = workerInstance.current_process_id,
                cf_bp_steps = cf_bp_steps.GetStepById(_AppContext, workerInstance.current_process_id, boundaryEventStepId),
                status = RoutingInstanceStatus.NEW,
                update_date = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified)
            };
            boundaryInstance.Add(_AppContext);
            // The commit comes before the carry-over, so the new branch has its id to key the step
            // counts by.
            _AppContext.Commit();
            CarryOverCacheForNewWorkerInstance(workerInstance.instance_id, boundaryInstance.instance_id);
            return boundaryInstance;
        }

        public void GetAllSubsequentRoutingSteps()
        {
            // The old list is copied and a new one started, because GetAllSubsequentSteps adds the
            // next steps to CurrentRoutingStepList while this loop runs.
            var previousSteps = CurrentRoutingStepList.ToList();
            CurrentRoutingStepList = new Dictionary<int, FlowObject>();
            foreach (var step in previousSteps)
            {
                RoutingProcessInstanceList.TryGetValue(step.Key, out var workerInstance);
                // A step whose branch is not registered leaves the round.
                if (workerInstance == null)
                {
                    continue;
                }
                // ExecuteCurrentStep wins over AllowedToGetSubsequentStep. Each flag is cleared
                // when used, so it acts for one round only.
                if (workerInstance.ExecuteCurrentStep)
                {
                    workerInstance.ExecuteCurrentStep = false;
                    CurrentRoutingStepList[step.Key] = step.Value;
                }
                else if (workerInstance.AllowedToGetSubsequentStep)
                {
                    workerInstance.AllowedToGetSubsequentStep = false;
                    step.Value.GetAllSubsequentSteps(step.Key, this);
                }
            }
        }

        public void GetSingleCurrentRoutingStep(int instanceId, cf_bp_worker_instances processInstance, bool skipCurrentStep = false)
        {
            // Registering the branch also clears ToBeDeleted, so a branch marked deleted earlier
            // comes back into the run.
            RoutingProcessInstanceList[instanceId] = processInstance;
            processInstance.ToBeDeleted = false;
            processInstance.AllowedToGetSubsequentStep = false;
            // With skipCurrentStep, the branch is registered but no step is loaded, so it runs
            // nothing this round.
            if (skipCurrentStep)
            {
                return;
            }
            // The loaded step navigation is used when present; otherwise the step is read by
            // process and step id.
            var bpStep = processInstance.cf_bp_steps ?? cf_bp_steps.GetStepById(_AppContext, processInstance.current_process_id, processInstance.current_step_id);
            var routingStep = new RoutingStep(_AppContext);
            routingStep.GetDataFromDb(bpStep);
            // Only flows that support merging get the id of the step the branch comes from.
            if (routingStep.FlowObject is global::FormsModel.RoutingModels.FlowObjects.IMergeSupportingFlow mergeFlow)
            {
                mergeFlow.PreviousStepId = GetPreviousStepId(processInstance, bpStep.step_id);
            }
            CurrentRoutingStepList[instanceId] = routingStep.FlowObject;
        }

        /// <summary>
        /// The step a branch comes from: the last step it ran, or for a branch just split off, the step of the branch it
        /// was made from. A merge counts its arrived branches by it.
        /// </summary>
        private int GetPreviousStepId(cf_bp_worker_instances processInstance, int stepId)
        {
            // Rows for the step itself are left out, so running the same step again does not count
            // as coming from it. The highest history id is the latest row, and no row gives 0.
            int lastStepId = EntityModelHelper.GetEntityContext(_AppContext).cf_bp_worker_instance_history
                .Where(h => h.instance_id == processInstance.instance_id && h.step_id != stepId)
                .OrderByDescending(h => h.history_id).Select(h => h.step_id).FirstOrDefault();
            if (lastStepId != 0)
            {
                return lastStepId;
            }
            // The prev navigation is tried first, then ref_instance_id. With neither, the result
            // is 0.
            var source = processInstance.cf_bp_worker_instances_prev
                ?? (processInstance.ref_instance_id.HasValue ? cf_bp_worker_instances.GetProcessWorkerInstanceById(_AppContext, processInstance.ref_instance_id.Value) : null);
            return source?.current_step_id ?? 0;
        }

        public bool TryAddInstStepIdToConcurrentCollection(Tuple<int, int> instStepId, int mainInstanceId)
        {
            // GetOrAdd makes the main instance's set on first use. TryAdd returns false when the
            // pair is already there, so only the first caller for a pair gets true.
            return InstStepIds.GetOrAdd(mainInstanceId, id => new ConcurrentDictionary<Tuple<int, int>, byte>()).TryAdd(instStepId, 0);
        }

        public void TryGetLockForMainInstance(int instanceId, out object lck)
        {
            // Every caller with the same id gets the same object, and one is always returned.
            lck = MainInstanceLocks.GetOrAdd(instanceId, id => new object());
        }

        public void TryRemoveInstStepIdFromConcurrentCollection(int mainInstanceId)
        {
            // Drops every pair recorded for the main instance at once.
            InstStepIds.TryRemove(mainInstanceId, out _);
        }

        public void TryRemoveLockForMainInstance(int mainInstanceId)
        {
            MainInstanceLocks.TryRemove(mainInstanceId, out _);
        }

        /// <summary>A branch made from another one counts its steps' runs (the loop threshold) on from its source.</summary>
        public void CarryOverCacheForNewWorkerInstance(int? sourceInstanceId, int destinationInstanceId)
        {
            if (sourceInstanceId.HasValue && stepOccurCount.TryGetValue(sourceInstanceId.Value, out var counts))
            {
                // The counts are copied, so later runs on the new branch do not change the
                // source's counts. Nothing happens when there is no source or it has no counts.
                stepOccurCount[destinationInstanceId] = new Dictionary<int, int>(counts);
            }
        }

        /// <summary>The branch a gateway replaced leaves the run; its row stays with its history.</summary>
        public void DeleteSourceInstance(int? sourceInstanceId)
        {
            // Only branches registered in this run are marked; an unknown id does nothing.
            if (sourceInstanceId.HasValue && RoutingProcessInstanceList.TryGetValue(sourceInstanceId.Value, out var workerInstance) && workerInstance != null)
            {
                workerInstance.MarkAsDeleted();
            }
        }

        /// <summary>Saves the round's changes and the instance's dataset XML.</summary>
        public void Update()
        {
            if (RoutingXml != null && MainInstance != null)
            {
                // The extended-data row is created, linked to the main instance, the first time
                // XML is saved.
                var extendedData = MainInstance.main_instance_extended_data ?? (MainInstance.main_instance_extended_data = new main_instance_extended_data { cf_bp_main_instances = MainInstance });
                extendedData.routing_xml = RoutingXml.ToString(SaveOptions.DisableFormatting);
            }
            foreach (var workerInstance in RoutingProcessInstanceList.Values.Where(wi => wi != null))
            {
                // Every registered branch has its change flag cleared before the commit.
                workerInstance.IsChanged = false;
            }
            _AppContext.Commit();
        }

        /// <summary>
        /// The branches the round's steps created join the run on their steps; branches that left the run drop their steps.
        /// </summary>
        public void UpdateProcessInstanceAndStepCollection()
        {
            // New branches already marked deleted within the round are skipped.
            foreach (var workerInstance in NewInstanceList.Where(wi => !wi.ToBeDeleted))
            {
                workerInstance.AttachToPersistentLayer = true;
                GetSingleCurrentRoutingStep(workerInstance.instance_id, workerInstance);
            }
            // Cleared so the next round does not register the same branches again.
            NewInstanceList.Clear();
            // The keys are copied because entries are removed while looping. Every branch with a
            // step must be in RoutingProcessInstanceList; GetSingleCurrentRoutingStep registers
            // both together.
            foreach (int instanceId in CurrentRoutingStepList.Keys.ToList())
            {
                if (RoutingProcessInstanceList[instanceId].ToBeDeleted)
                {
                    CurrentRoutingStepList.Remove(instanceId);
                }
            }
        }

        public void TerminateByException()
        {
            // Only sets the flag; nothing else is stopped here.
            IsTerminated = true;
        }

        public XmlDocument GetDataSetInXml()
        {
            // The XML is built once, with every listing, and reused until RoutingXml is replaced.
            if (RoutingXml == null)
            {
                RoutingContextService.UpdateRoutingXml(this, XMLListingMode.ALL);
            }
            return RoutingXml.ToXmlDocument();
        }

        /// <summary>
        /// The main instance's title: the process's customized title with its tokens resolved from the dataset. With
        /// keepIfNoMatch, tokens that match nothing stay as written.
        /// </summary>
        public void UpdateInstanceTitle(bool keepIfNoMatch)
        {
            // Without a customized title or a main instance, the title is left as it is.
            if (string.IsNullOrEmpty(CustomizedTitle) || MainInstance == null)
            {
                return;
            }
            string title = AttributeToken.Current.ParseTokensDecoded(GetDataSetInXml(), CustomizedTitle, null, keepIfNoMatch, ProcessTimezone);
            // An empty result keeps the current title.
            if (!string.IsNullOrEmpty(title))
            {
                MainInstance.title = title;
            }
        }

        /// <summary>The dataset as it stood at the history entry's submission.</summary>
        public void UpdateSubmissionExtendedData(cf_bp_worker_instance_history history)
        {
            // Nothing is written without a history entry or built XML.
            if (history == null || RoutingXml == null)
            {
                return;
            }
            GetExtendedData(history).routing_xml = RoutingXml.ToString(SaveOptions.DisableFormatting);
        }

        public void UpdateHistoryContext(cf_bp_worker_instance_history history, FormsHistoryContext historyContext)
        {
            if (history == null || historyContext == null)
            {
                return;
            }
            // TypeNameHandling.Objects writes each object's type name into the JSON, so it can be
            // read back as the same types.
            GetExtendedData(history).history_context = JsonConvert.SerializeObject(historyContext, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects });
        }

        private static worker_instance_history_extended_data GetExtendedData(cf_bp_worker_instance_history history)
        {
            // The history's extended-data row is created and linked back on first use, then reused
            // by both writers above.
            return history.worker_instance_history_extended_data ?? (history.worker_instance_history_extended_data = new worker_instance_history_extended_data { cf_bp_worker_instance_history = history });
        }
    }
}
