/*
 * Base behaviour shared by routing steps that do work (tasks, sub-processes, call activities,
 * value updates): finding the next steps once the activity ends, saving the submitted data, and
 * handling boundary timers, skip and interrupt. GetAllSubsequentSteps caches the worker instance
 * in routingContext.RoutingProcessInstanceList. It then follows a single outgoing flow, or
 * evaluates several flows and fans out through a temporary diverging ParallelGateway.
 * UpdateDataForMainProcessInstance builds a submission through the subclass's CreateNewSubmission,
 * commits in stages, refreshes routing XML and titles, then clears routingContext.InputData so the
 * data is stored once. RegisterBoundaryEvents and CancelBoundaryEvents are paired: both find a
 * timer by the same trigger type, process, main instance, worker instance and step.
 */
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.CommonUtils.Attachments;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using FormsModel.DomainServices;
using FormsModel.SharedContracts;
using FormsModel.SharedContracts.Base;
using FormsResource.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Equal to BPMN Activity Elements, e.g., Tasks, Subprocess, CallActivity
    /// </summary>
    [DataContract(Name = "activity", Namespace = "")]
    [KnownType(typeof(ServiceTask))]
    [KnownType(typeof(UserTask))]
    [KnownType(typeof(CallActivity))]
    [KnownType(typeof(SubProcess))]
    [KnownType(typeof(UpdateVariableValue))]
    public abstract class Activity : FlowObject
    {
        /// <summary>
        /// Subclasses build the concrete submission row here. UpdateDataForMainProcessInstance
        /// calls it with the main instance id and the priority from the matching resume record, or
        /// 0 when there is none.
        /// </summary>
        protected abstract cf_submissions CreateNewSubmission(SubmissionHeaderData submissionHeaderData, int mainInstanceId, byte priority);

        internal cf_submissions CurrentSubmission { get; set; }

        /// <summary>
        /// Gets the all subsequent steps.
        /// </summary>
        /// <param name="instanceId">The instance id.</param>
        /// <param name="processId">The process id.</param>
        /// <param name="sourceStepId">The source step id.</param>
        internal override void GetAllSubsequentSteps(int instanceId, int processId, int sourceStepId, IRoutingContext routingContext)
        {
            // The flows leaving sourceStepId. Their count picks the branch below: one flow follows
            // the instance status, several flows are evaluated like an inclusive split, and none
            // is an error.
            List<SequenceFlow> seqFlowList = GetAndCheckAllSubsequentSequenceFlow(processId, sourceStepId, routingContext.MainProcessInstanceId, routingContext.BPId);

            // The cache is created on first use so that the TryGetValue below never runs on a null
            // dictionary.
            if (routingContext.RoutingProcessInstanceList == null)
            {
                routingContext.RoutingProcessInstanceList = new Dictionary<int, cf_bp_worker_instances>();
            }

            // The routing context's copy is used first, so every step in the same routing pass
            // works on one tracked object for this instance.
            routingContext.RoutingProcessInstanceList.TryGetValue(instanceId, out cf_bp_worker_instances currentProcessInstance);

            if (currentProcessInstance == null)
            {
                // On a cache miss the instance is read from the database and stored in the cache
                // under instanceId by the chained assignment.
                currentProcessInstance = routingContext.RoutingProcessInstanceList[instanceId] = cf_bp_worker_instances.GetProcessWorkerInstanceById(_AppContext, instanceId);

                if (currentProcessInstance == null)
                {
                    throw CymeTixExceptionFactory.Current.UnexpectedError("currentProcessInstance is null");
                }
            }

            // With one outgoing flow, the way forward depends on the status set by
            // SetEndStatusForActivity. Ended follows the flow directly. Merged goes through a
            // converging exclusive gateway. Any other status is rejected.
            if (seqFlowList.Count == 1) // one subsequent step
            {
                if (currentProcessInstance.status == RoutingInstanceStatus.Ended)
                {
                    GetTheOnlyOneSubsequentStep(instanceId, routingContext, seqFlowList[0]);
                }
                else if (currentProcessInstance.status == RoutingInstanceStatus.Merged)
                {
                    // A transient gateway object, not a stored step. It is given the same
                    // _AppContext so its database work runs in the same persistence context.
                    ExclusiveGateway mergeGateway = new ExclusiveGateway(GatewayDirection.Converging) { _AppContext = _AppContext };
                    mergeGateway.GetTheOnlyOneSubsequentStep(instanceId, routingContext, seqFlowList[0]);
                } 
                else
                {
                    throw CymeTixExceptionFactory.Current.UnexpectedError(
                        string.Format("Flowstep is unexpected with status {0}", currentProcessInstance.status)
                    );
                }
            }
            else if (seqFlowList.Count > 1) // may be more than one subsequent steps
            {
                // flows without condition are always selected
                List<SequenceFlow> sfSatisfyingCondition = seqFlowList.Where(sf => string.IsNullOrEmpty(sf.ConditionExpression) && !sf.IsDefault).ToList();

                // evaluate outgoing sequence flow
                XmlDocument datasetXml = routingContext.GetDataSetInXml();
                // What is left after removing the unconditional, non-default flows: the
                // conditioned flows and the default flow. For example, flows A (no condition), B
                // (condition) and C (default) give A always selected, with B and C passed on for
                // evaluation. If B is false, C is added.
                IEnumerable<SequenceFlow> orSequenceFlows = seqFlowList.Except(sfSatisfyingCondition);
                sfSatisfyingCondition.AddRange(GetOrFlowsSatisfyingCondition(datasetXml, orSequenceFlows));

                // Every selected flow becomes its own branch, as though the activity were followed
                // by a diverging parallel gateway. Unconditional flows and true conditions can
                // therefore run together.
                if (sfSatisfyingCondition.Count > 0)
                {
                    ParallelGateway parallelGateway = new ParallelGateway(GatewayDirection.Diverging){ _AppContext = _AppContext};
                    parallelGateway.GetAllSplitSubsequentSteps(instanceId, sfSatisfyingCondition, routingContext);

                    parallelGateway.UpdateProcessAsDivergedGateway(instanceId, routingContext);

                    parallelGateway.UpdateInclusiveMerges(instanceId, routingContext);
                }
                else
                {
                    // Reached when there is no unconditional flow, no true condition and no
                    // default flow. The error is raised against the main instance and business
                    // process ids from the context.
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(routingContext.MainProcessInstanceId, routingContext.BPId, FormsErrorCode.GatewayRoutingConditionNotSatisfied);
                }
            }
            else
            {
                // An activity with no outgoing flow cannot be routed further.
                throw CymeTixExceptionFactory.Current.UnexpectedError("seqFlowList has no items");
            }
        }

        /// <summary>
        /// Inclusive-or selection: every flow whose EvaluteCondition returns true is kept, and the
        /// default flow is added only when none is true. The default flow is also passed to
        /// EvaluteCondition in the loop. The result is empty when nothing is true and there is no
        /// default, which the caller turns into an error.
        /// </summary>
        private List<SequenceFlow> GetOrFlowsSatisfyingCondition(XmlDocument datasetXml, IEnumerable<SequenceFlow> orFlows)
        {
            List<SequenceFlow> sfSatisfyingCondition = new List<SequenceFlow>();
            bool hasConditionSatisfied = false;
            foreach (SequenceFlow flow in orFlows)
            {
                if (flow.EvaluteCondition(datasetXml))
                {
                    sfSatisfyingCondition.Add(flow);
                    hasConditionSatisfied = true;
                }
            }

            // hasConditionSatisfied is true exactly when the loop added at least one flow.
            if (!hasConditionSatisfied)
            {
                // do not have any condition satisfied. Use default instead.
                SequenceFlow defaultFlow = orFlows.FirstOrDefault(sf => sf.IsDefault);
                // With no default flow the empty list is returned unchanged.
                if (defaultFlow != null)
                {
                    sfSatisfyingCondition.Add(defaultFlow);
                }
            }

            return sfSatisfyingCondition;
        }

        /// <summary>
        /// Sets one of the two statuses that GetAllSubsequentSteps accepts for a single outgoing
        /// flow. A merge step's worker instance is marked Merged and also marked as deleted. Any
        /// other instance is marked Ended.
        /// </summary>
        internal void SetEndStatusForActivity(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            _AppContext.TraceMethodEnter<Activity>(null, nameof(SetEndStatusForActivity));
            if (IsMergeActivity())
            {
                // check if it is a merge step
                processInstance.status = RoutingInstanceStatus.Merged;
                processInstance.MarkAsDeleted();
            }
            else
            {
                processInstance.status = RoutingInstanceStatus.Ended;
            }
            _AppContext.TraceMethodExit<Activity>(nameof(SetEndStatusForActivity));
        }

        /// <summary>
        /// An activity is a merge whenever its incoming flow count is not exactly 1. Two incoming
        /// flows give true, one gives false, and zero incoming flows also give true.
        /// </summary>
        internal bool IsMergeActivity()
        {
            // determine if it is a merge activity based on numbers of incoming sequence flows. If not exactly 1, it is a merge 
            return GetPreviousSequenceFlowCount(ProcessId, StepId) == 1 ? false : true;
        }

        /// <summary>
        /// Checks the type of the user account typed involved in the approver list to save.
        /// </summary>
        /// <param name="approverList">The approver list.</param>
        protected void CheckUserAccountTypedApproverToSave(List<RoutingParticipant> approverList)
        {
            // A null list means there is nothing to check.
            if (approverList == null)
            {
                return;
            }
            // Only approvers of Type "u" are checked, against the SIDs that exist as user
            // accounts. For each Value not found, a debug line naming the user, process and step
            // is logged. The list itself is not changed and nothing is thrown.
            IEnumerable<RoutingParticipant> userAccountTypedApprover = approverList.Where(ua => ua.Type == "u");
            string[] sidListOfExistingUser = cf_users.GetSIDListOfExistingAccount(_AppContext, userAccountTypedApprover.Select(ua => ua.Value).ToArray());
            foreach (var uaApprover in userAccountTypedApprover.Where(a => !sidListOfExistingUser.Contains(a.Value)))
            {
                FormsLoggingService.Current.LogDebugInfo(_AppContext, string.Format("User: {0}, ProcessId: {1}, StepId: {2}.", uaApprover.Value, ProcessId, StepId), nameof(CheckUserAccountTypedApproverToSave));
            }
        }

        /// <summary>
        /// Registers a trigger for each interrupting boundary event attached to this step in the
        /// instance's current process. A timer whose trigger count for this main instance has
        /// reached the loop threshold is not registered. Instead, a boundary worker instance is
        /// created, an error is logged and that instance is suspended.
        /// </summary>
        protected void RegisterBoundaryEvents(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            // timer
            List<cf_bp_steps> timerSteps = cf_bp_steps.GetBoundaryEventsByParentId(_AppContext, processInstance.current_process_id, StepId, BoundaryEvtType.interrupt);

            // The threshold is read once per call and applies to every boundary step in the loop.
            int loopThreshold = new global::Forms.Persistence.EntityFramework.Repositories.OptionRepository(_AppContext).GetProcessLoopThreshold();
            foreach (cf_bp_steps cfStep in timerSteps)
            {
                bool registerTimer = true;
                if (cfStep.step_sub_type == "timer")
                {
                    // Counts how many times this boundary step has already triggered in this main
                    // instance. With a threshold of 10, a count of 10 stops registration, while a
                    // count of 9 still registers.
                    if (
                        cf_timers.GetBoundaryTriggerCountByStepAndMainInstance(_AppContext, processInstance.bp_instance_id, cfStep.process_id, cfStep.step_id) >= loopThreshold
                       )
                    {
                        registerTimer = false;
                        cf_bp_worker_instances boundaryWorkerInstance = routingContext.CreateBoundaryEventWorkerInstance(processInstance, cfStep.step_id);

                        RoutingStep routingStep = new RoutingStep(_AppContext);
                        // The boundary step's definition is loaded so that FlowObject is the
                        // routing object for that step, and the suspend is done by it.
                        routingStep.GetDataFromDb(cfStep);
                        FormsLoggingService.Current.HandleError(_AppContext, CymeTixExceptionFactory.Current.
                            NewExceptionToLog(boundaryWorkerInstance.bp_instance_id, boundaryWorkerInstance.cf_bp_main_instances?.cf_bp_processes?.bp_id ?? 0, FormsErrorCode.DateCycleTimerUpperLimitReached));

                        routingStep.FlowObject.SuspendWorkerInstance(boundaryWorkerInstance.instance_id, routingContext);
                    }
                }

                // registerTimer only turns false on the timer branch. Boundary events of any other
                // sub type are still registered, with TriggerType "BoundaryTimer".
                if (registerTimer)
                {
                    // These fields form the trigger's identity. CancelBoundaryEvents rebuilds the
                    // same trigger type, process, main instance, worker instance and step to find
                    // the timer again.
                    AutoTriggerParameter triggerParam = new AutoTriggerParameter()
                    {
                        TriggerType = "BoundaryTimer",
                        ProcessId = processInstance.current_process_id,
                        MainInstanceId = processInstance.bp_instance_id,
                        WorkerInstanceId = processInstance.instance_id,
                        CurrentStepId = cfStep.step_id,
                        AttachedToStepId = processInstance.current_step_id,
                        CurrentUser = routingContext.CurrentLogonFormUser,
                        HostName = routingContext.FormsHost,
                        LastSubmissionId = routingContext.LastSubmissionId
                    };

                    // The stored row starts with status 0 and keeps the full parameter set as JSON
                    // alongside the lookup columns.
                    cf_timers newTimer = new cf_timers()
                    {
                        trigger_type = triggerParam.TriggerType,
                        step_id = triggerParam.CurrentStepId,
                        main_instance_id = triggerParam.MainInstanceId,
                        worker_instance_id = triggerParam.WorkerInstanceId,
                        process_id = triggerParam.ProcessId,
                        status = 0,
                        trigger_para_json = JsonConvert.SerializeObject(triggerParam)
                    };

                    // The timer row is committed before the service is called, so a FaultException
                    // from SetTrigger leaves the stored row in place.
                    newTimer.AddTrigger(_AppContext);
                    _AppContext.TryCommit(newTimer);

                    IAutoTriggerServiceProxy _AutoTriggerServiceProxy = ServiceProxyExtension.GetIAutoTriggerServiceProxy();
                    // Only FaultException from the trigger service is swallowed. Any other
                    // exception ends the loop and propagates.
                    try
                    {
                        _AutoTriggerServiceProxy.SetTrigger(triggerParam);
                    }
                    catch (FaultException) { }
                }
            }
        }

        /// <summary>
        /// Undoes RegisterBoundaryEvents for this step. For each interrupting boundary event, the
        /// stored timer is deleted and unregistered, then worker instances waiting at that boundary
        /// step are terminated.
        /// </summary>
        protected void CancelBoundaryEvents(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            // delete/unregister boundary events first
            WorkerInstanceService workerInstanceService = new WorkerInstanceService(_AppContext);
            List<cf_bp_steps> boundaryEvents = cf_bp_steps.GetBoundaryEventsByParentId(_AppContext, processInstance.current_process_id, StepId, BoundaryEvtType.interrupt);
            foreach (cf_bp_steps boundaryStep in boundaryEvents)
            {
                // Built with the same key fields used at registration. LastSubmissionId is not
                // needed because FindTrigger does not take it.
                AutoTriggerParameter parameter = new AutoTriggerParameter()
                {
                    TriggerType = "BoundaryTimer",
                    ProcessId = processInstance.current_process_id,
                    MainInstanceId = processInstance.bp_instance_id,
                    WorkerInstanceId = processInstance.instance_id,
                    CurrentStepId = boundaryStep.step_id,
                    AttachedToStepId = processInstance.current_step_id,
                    CurrentUser = routingContext.CurrentLogonFormUser,
                    HostName = routingContext.FormsHost
                };

                cf_timers timer = cf_timers.FindTrigger(_AppContext, parameter.TriggerType,
                    parameter.ProcessId, parameter.MainInstanceId,
                    parameter.WorkerInstanceId, parameter.CurrentStepId);

                // No stored timer means nothing to delete, but waiting worker instances below are
                // still terminated.
                if (timer != null)
                {
                    // The row deletion is committed before RemoveTrigger. A FaultException from
                    // either call is swallowed and the loop continues.
                    try
                    {
                        timer.DeleteTrigger(_AppContext);
                        _AppContext.TryCommit(timer);

                        IAutoTriggerServiceProxy _AutoTriggerServiceProxy = new AutoTriggerServiceProxy();
                        _AutoTriggerServiceProxy.RemoveTrigger(parameter);
                    }
                    catch (FaultException) { }
                }

                // worker instances that are waiting need to end as well
                foreach (cf_bp_worker_instances wi in processInstance.cf_bp_worker_instances_next.Where(wi => wi.current_step_id == boundaryStep.step_id && wi.status == RoutingInstanceStatus.Waiting))
                {
                    // Only instances that follow this one, stand at this boundary step and have
                    // Waiting status are affected. They are terminated in the name of the built-in
                    // SYSTEM user, with history status Escalated.
                    workerInstanceService.TerminateWorkerInstance(wi, cf_users.GetSingleUserById(_AppContext, BuiltInUsers.SYSTEM), RoutingHistoryStatus.Escalated, null, false);
                }
            }
        }

        /// <summary>
        /// Updates the data for main process instance when exiting an activity, mainly for task types.
        /// </summary>
        /// <param name="processInstance">Current worker instance.</param>
        /// <param name="routingContext">Current routing context.</param>
        /// <param name="attachmentToRemoveList">List of attachment to be removed. You need to handle it if it is not empty.</param>
        /// <returns>Returns new Submission.</returns>
        protected virtual cf_submissions UpdateDataForMainProcessInstance(cf_bp_worker_instances processInstance, IRoutingContext routingContext, out int[] attachmentToRemoveList)
        {
            // Work happens only while routingContext.InputData is set. Because it is set to null
            // on success, a second call returns null with a null attachment list.
            try
            {
                if (routingContext.InputData != null)
                {
                    SubmissionHeaderData submissionHeaderData = routingContext.InputData.HeaderData;
                    // The resume record for this worker at its current step supplies the priority
                    // and form id. Without one, priority is 0 and form_id is null.
                    cf_bp_worker_instnc_to_resume wir = processInstance.cf_bp_worker_instnc_to_resume
                        .FirstOrDefault(w => w.worker_instance_id == processInstance.instance_id && w.step_id == processInstance.current_step_id);

                    // save submission first to let INSERT into cf_submissions, cf_submission_attributes, cf_bp_data
                    cf_submissions submission = CreateNewSubmission(submissionHeaderData, routingContext.MainProcessInstanceId, wir?.current_priority ?? 0);
                    if (submission is cf_form_submissions)
                    {
                        ((cf_form_submissions)submission).form_id = wir?.form_id;
                    }

                    _AppContext.Commit();

                    // Attribute data is added only after the submission row has been committed, so
                    // that the rows can reference its id.
                    SubmissionAttributeData[] submissionAttributeDataSet = routingContext.InputData.AttributeDataSet;
                    ProcessSubmissionDataForNewSubmission(submissionHeaderData, submissionAttributeDataSet, submission);
                    _AppContext.Commit();

                    PerformanceCounterService.Current.Increment(FormsPerformanceCounterType.TotalSubmissions);
                    // For value-update steps, choices are computed from the routing XML and
                    // written into InputData.ChoiceDataSet. This must happen before the check
                    // below so that SaveSubmissionChoices picks them up.
                    if (GetDetailedRoutingObjectType() == "updateValue")
                    {
                        UpdateChoicesInUVV(routingContext, submission);
                    }

                    if (routingContext.InputData.ChoiceDataSet != null)
                    {
                        SaveSubmissionChoices(submission, routingContext.InputData.ChoiceDataSet);
                    }

                    _AppContext.Commit();

                    // The routing XML is refreshed with variable and submission data before the
                    // title update, which parses its tokens from that dataset.
                    routingContext.RoutingContextService.UpdateRoutingXml(routingContext, XMLListingMode.VARIABLEDATA | XMLListingMode.SUBMISSIONDATA , submission, processInstance.cf_bp_steps);

                    UpdateDynamicIntanceTitle(processInstance, routingContext);

                    // The attachment ids are handed back for the caller to pass to
                    // CleanUpAttachmentToRemove with this submission.
                    attachmentToRemoveList = submissionHeaderData?.AttachmentToRemove;
                    routingContext.LastSubmissionId = submission.submission_id;
                    // Clearing InputData stops the same data from being stored again.
                    // IsSubmissionDataStored and LastSubmissionId tell later steps what was saved.
                    routingContext.InputData = null;
                    routingContext.IsSubmissionDataStored = true;
                    return submission;
                }
            }
            catch (Exception)
            {
                // On any failure the persistence context is discarded and recreated, which drops
                // pending changes. HistoryOfStep is reset, and "throw;" rethrows keeping the stack
                // trace.
                _AppContext.ClearPersistenceContext();
                _AppContext.GetPersistenceContext();
                HistoryOfStep = null;
                throw;
            }

            // Without input data there is nothing to save.
            attachmentToRemoveList = null;
            return null;
        }

        /// <summary>
        /// Processes the submission data for new submission. (Should be called only once per submission)
        /// </summary>
        /// <param name="submissionHeaderData">The submission header data.</param>
        /// <param name="submissionAttributeDataSet">The submission attribute data set.</param>
        /// <param name="submission">The submission.</param>
        protected void ProcessSubmissionDataForNewSubmission(SubmissionHeaderData submissionHeaderData, SubmissionAttributeData[] submissionAttributeDataSet, cf_submissions submission)
        {
            // A null attribute set adds no data; the header alone is not processed here.
            if (submissionAttributeDataSet != null)
            {
                AddSubmissionData(_AppContext, submission, submissionAttributeDataSet, submissionHeaderData);
            }
        }

        protected void CleanUpAttachmentToRemove(int[] attachmentToRemoveList, cf_submissions submission)
        {
            // A commit only happens when there are ids to remove.
            if (attachmentToRemoveList != null && attachmentToRemoveList.Length > 0)
            {
                AttachmentHelper.Instance.ProcessAttachmentToBeRemovedBySubmission(_AppContext, attachmentToRemoveList, submission);
                _AppContext.Commit();
            }
        }

        /// <summary>
        /// Updates the instance title. It is overrided by subclass, e.g. user tasks.
        /// </summary>
        /// <param name="processInstance">The process instance.</param>
        /// <param name="routingContext">The routing context.</param>
        protected virtual void UpdateDynamicIntanceTitle(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            // The instance title is refreshed with keepIfNoMatch: true. Active step names are
            // recomputed only when current_step_id is negative.
            routingContext.UpdateInstanceTitle(keepIfNoMatch: true);
            if (processInstance.current_step_id < 0)
            {
                UpdateActiveStepName(processInstance, routingContext.GetDataSetInXml());
            }
        }

        /// <summary>
        /// Every resume record across all worker instances of the main instance gets its step_name
        /// rebuilt. The tokens in that step's name are parsed against the dataset, using the
        /// process's time zone setting.
        /// </summary>
        private void UpdateActiveStepName(cf_bp_worker_instances processInstance, XmlDocument datasetInXml)
        {
            IEnumerable<cf_bp_worker_instnc_to_resume> activeTasks = processInstance.cf_bp_main_instances.cf_bp_worker_instances.SelectMany(s => s.cf_bp_worker_instnc_to_resume);
            cf_bp_processes bpProcess = processInstance.cf_bp_main_instances.cf_bp_processes;
            foreach (cf_bp_worker_instnc_to_resume activetask in activeTasks)
            {
                cf_bp_steps cfStep = cf_bp_steps.GetStepById(_AppContext, activetask.cf_bp_worker_instances.current_process_id, activetask.step_id);

                activetask.step_name = AttributeToken.Current.ParseTokensDecoded(datasetInXml, cfStep.name, null, TimeZone: bpProcess.tz_setting);

                // Names over 200 characters are logged with their first and last 10 characters and
                // cut to 200. A 250-character name keeps characters 0 to 199.
                if (activetask.step_name.Length > 200)
                {
                    FormsLoggingService.Current.LogWarning(string.Format(Resources.ERR_STEP_NAME_TOO_LONG,
                            activetask.step_name.Substring(0, 10),
                            activetask.step_name.Substring(activetask.step_name.Length - 10, 10),
                            ObjectName.ToLower(), StepId, bpProcess.cf_business_processes.name), nameof(UpdateActiveStepName));
                    activetask.step_name = activetask.step_name.Substring(0, 200);
                }

                // A name that parses to empty falls back to the default user-task text.
                if (string.IsNullOrEmpty(activetask.step_name))
                {
                    activetask.step_name = Resources.STR_DEF_USER_TASK;
                }
            }
        }

        /// <summary>
        /// For each distinct attribute in the submission's data rows, finds the elements of the
        /// routing XML dataset whose a_id matches. Their choice values are collected into a
        /// dictionary that replaces InputData.ChoiceDataSet, but only when at least one entry was
        /// found.
        /// </summary>
        private void UpdateChoicesInUVV(IRoutingContext routingContext, cf_submissions submission)
        {
            Dictionary<string, SubmissionChoiceData> dataDictionary = new Dictionary<string, SubmissionChoiceData>();
            int[] attributeIdList = submission.cf_bp_data.Select(item => item.attribute_id).Distinct().ToArray();
            foreach (int attributeId in attributeIdList)
            {
                IEnumerable<XElement> updatedElements = routingContext.RoutingXml.Element("dataset").XPathSelectElements(string.Format("//*[@a_id={0}]", attributeId));
                if (updatedElements.Any())
                {
                    IEnumerable<string> choices = updatedElements.Select(item => item.Attribute("choice")?.Value);
                    // A single entry with RepeatId 0 is used when the first element's parent has
                    // no repeat_id and its choice is non-empty. Otherwise each element is tracked
                    // by repeat_id. For attribute 7 under parents with repeat_id 1 and 2, and
                    // choices "a" and "b", the keys are Attribute7(1) and Attribute7(2).
                    if (!(choices.Count() > 0 && updatedElements.First()?.Parent?.Attribute("repeat_id") != null)
                        && !string.IsNullOrEmpty(choices.First()))  // has repeat_id, default or updated value may be across multiple elements; choice value also should not be empty
                    {
                        SubmissionChoiceData s = new SubmissionChoiceData()
                        {
                            AttributeId = attributeId,
                            RepeatId = 0,
                            Choices = choices.First(),
                            Type = "script"
                        };
                        dataDictionary.Add(string.Format("Attribute{0}", attributeId), s);
                    }
                    else
                    {
                        // track at repeat_id level
                        foreach (XElement element in updatedElements)
                        {
                            // Elements whose parent has no numeric repeat_id, or whose choice is
                            // empty, are skipped. A non-repeating attribute with an empty first
                            // choice therefore adds nothing.
                            if (Int32.TryParse(element?.Parent?.Attribute("repeat_id")?.Value, out int repeatId))
                            {
                                if (!string.IsNullOrEmpty(element?.Attribute("choice")?.Value))
                                {
                                    string choice = element?.Attribute("choice")?.Value;
                                    SubmissionChoiceData s = new SubmissionChoiceData()
                                    {
                                        AttributeId = attributeId,
                                        RepeatId = repeatId,
                                        Choices = choice,
                                        Type = "script"
                                    };
                                    // Keys must be unique per attribute and repeat id.
                                    // Dictionary.Add throws ArgumentException if the same pair
                                    // occurs twice.
                                    dataDictionary.Add(string.Format("Attribute{0}({1})", attributeId, repeatId), s);
                                }
                            }
                        }
                    }
                }
            }

            // When no choices are found, any existing ChoiceDataSet is left untouched.
            if (dataDictionary != null && dataDictionary.Count() > 0)
            {
                routingContext.InputData.ChoiceDataSet = dataDictionary;
            }
        }

        /// <summary>Skip of an activity that has no work of its own to undo: the step completes and the flow goes on.</summary>
        protected void SkipAsCompleted(int instanceId, IRoutingContext routingContext, string comment)
        {
            // The instance must already be cached in RoutingProcessInstanceList, or the indexer
            // throws KeyNotFoundException. History is written with the current user's latest
            // snapshot. IsTerminated is set to the negation of UpdateEndStatus's result.
            cf_bp_worker_instances workerInstance = routingContext.RoutingProcessInstanceList[instanceId];
            workerInstance.MarkAsToGetSubsequentStep();
            workerInstance.status = RoutingInstanceStatus.Completed;
            this.HistoryOfStep = workerInstance.CompleteHistoryForSkip(comment, cf_users.GetSingleUserById(_AppContext, routingContext.CurrentLogonFormUser).GetLatestSnapshot(), null);
            routingContext.IsTerminated = !this.UpdateEndStatus(workerInstance, routingContext, "skipped", routingContext.CurrentLogonFormUser);
        }

        /// <summary>Interrupt of an activity that has no work of its own to undo: the step ends and the instance may complete.</summary>
        protected void InterruptWithHistory(int instanceId, IRoutingContext routingContext, string comment)
        {
            // Unlike a skip, subsequent routing is blocked before the end status is written.
            // TryCompleteInstance then runs, so the instance can complete once this step is
            // interrupted.
            cf_bp_worker_instances workerInstance = routingContext.RoutingProcessInstanceList[instanceId];
            workerInstance.AllowedToGetSubsequentStep = false;
            workerInstance.status = RoutingInstanceStatus.Interrupted;
            this.HistoryOfStep = workerInstance.CompleteHistoryForInterrupt(comment, cf_users.GetSingleUserById(_AppContext, routingContext.CurrentLogonFormUser).GetLatestSnapshot(), null);
            routingContext.IsTerminated = !this.UpdateEndStatus(workerInstance, routingContext, "interrupte", routingContext.CurrentLogonFormUser);
            this.TryCompleteInstance(workerInstance, routingContext, "interrupte", routingContext.CurrentLogonFormUser);
        }
    }
}
