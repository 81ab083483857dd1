/*
 * Runs an intermediate catch event step in a routing process, with signal, timer and error
 * subtypes. Validate checks each subtype's required setting and allows at most one outgoing flow.
 * Execute works in two phases chosen by the worker instance status. On Start, or on a retry after
 * Error, a signal completes straight away, a timer persists a timer row and registers it with the
 * auto-trigger service, and an error may cancel sibling instances under a main-instance lock. On
 * WaitReceived the instance moves on to its next step. Skip and Interrupt drop any in-memory timer
 * still pending for the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using FormsModel.RoutingModels;
using FormsModel.SharedContracts;
using FormsModel.AutoTriggerModels;
using FormsModel.DomainServices;
using FormsModel.SharedContracts.Base;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// The contract name matches the value returned by GetDetailedRoutingObjectType, and the empty
    /// namespace keeps serialized names unqualified.
    /// </summary>
    [DataContract(Name = "catchEvent", Namespace = "")]
    public class IntermediateCatchEvent : CatchEvent
    {
        /// <summary>
        /// Only read by the error subtype in Execute: when true, the other pending worker instances
        /// at the same level are cancelled before this one completes.
        /// </summary>
        [DataMember(Name = "cancelActivity")]
        public bool CancelActivity { get; set; }

        /// <summary>
        /// Only the first event definition decides the label: a timer definition gives the timer
        /// label and an error definition gives the error label. A null or empty list, or any other
        /// definition type, gives the generic label. UnregisterOutDatedTimer compares against this
        /// value.
        /// </summary>
        public override string ObjectName
        {
            get
            {
                if (EventDefinitionList != null && EventDefinitionList.Count() > 0 && EventDefinitionList[0] is TimerEventDefinition)
                {
                    return FormsResource.Properties.Resources.STR_CATCH_TIMER;
                }

                if (EventDefinitionList != null && EventDefinitionList.Count() > 0 && EventDefinitionList[0] is ErrorEventDefinition)
                {
                    return FormsResource.Properties.Resources.STR_CATCH_ERROR_EVT;
                }

                return FormsResource.Properties.Resources.STR_INTERMEDIATE_CATCH_EVENT;
            }
        }

        /// <summary>
        /// Runs the base checks first, then appends its own errors to routingErrors; it never
        /// throws for a failed rule.
        /// </summary>
        public override void Validate(List<RoutingValidationError> routingErrors, RoutingProcess process, ref List<SequenceFlow> seqFlowList, List<RoutingProcess> allProcesses)
        {
            base.Validate(routingErrors, process, ref seqFlowList, allProcesses);
            string message = null;
            RoutingValidationError error = null;
            // seqFlowList is passed by ref and rebuilt from the process's routing elements here,
            // so the outgoing count below sees every flow in the process.
            TryGetSequenceFlowOutOfAllElements(process.RoutingElements, ref seqFlowList);

            int outgoingFlowSum = GetOutgoingFlow(seqFlowList).Count();

            string elementName = "";

            if (SubType == "timer")
            {
                elementName = FormsResource.Properties.Resources.STR_CATCH_TIMER.ToLower();
            }
            else if (SubType == "signal")
            {
                elementName = FormsResource.Properties.Resources.STR_CATCH_SIGNAL_EVT.ToLower();
                // A SignalCatch of 0 is treated as no signal having been chosen.
                if (SignalCatch == 0)
                {
                    message = String.Format(FormsResource.Properties.Resources.STR_VALIDATE_SIGNAL_INTERMEDIATE_NO_SIGNAL, elementName, Name, process.Name);
                    error = CreateRoutingError(process, message, "STR_VALIDATE_SIGNAL_INTERMEDIATE_NO_SIGNAL");
                    routingErrors.Add(error);
                }
            }
            else if (SubType == "error")
            {
                elementName = FormsResource.Properties.Resources.STR_CATCH_ERROR_EVT.ToLower();
                // An error is raised only when a specific error is required (specificError is
                // true) and ErrorCaught is still -1.
                if (ErrorCaught == -1 && specificError != false)
                {
                    message = String.Format(FormsResource.Properties.Resources.STR_VALIDATE_NO_ERROR_CAUGHT, elementName, Name, process.Name);
                    error = CreateRoutingError(process, message, "STR_VALIDATE_NO_ERROR_CAUGHT");
                    routingErrors.Add(error);
                }
            }


            // This check runs for every subtype. For example, a timer with two outgoing flows adds
            // one error, and so does any other subtype with more than one flow.
            if (outgoingFlowSum > 1)
            {
                message = String.Format(FormsResource.Properties.Resources.STR_VALIDATE_BOUNDARY_SEVERAL_OUTGOING, Name, process.Name, elementName);
                error = CreateRoutingError(process, message, "STR_VALIDATE_BOUNDARY_SEVERAL_OUTGOING");
                routingErrors.Add(error);
            }
        }

        /// <summary>
        /// Control comes back here twice for a waiting event: first in the Start path, which
        /// registers the wait, then again with status WaitReceived, which advances to the next
        /// step.
        /// </summary>
        public override void Execute(int instanceId, IRoutingContext routingContext)
        {
            cf_bp_worker_instances processInstance = routingContext.RoutingProcessInstanceList[instanceId];
            // An instance left in Error by an earlier failed run goes back through the Start path
            // so its wait can be set up again.
            var isRetryError = processInstance.status == RoutingInstanceStatus.Error;
            if (processInstance.status == RoutingInstanceStatus.Start || isRetryError)
            {
                // If RunOrRetry terminates the routing context, nothing subtype-specific may run.
                RunOrRetry(processInstance, routingContext);
                if (routingContext.IsTerminated)
                {
                    return;
                }

                if (SubType == "signal")
                {
                    try
                    {
                        // The step must have a signal_catch value. Otherwise the thrown exception
                        // is caught just below, and the instance ends in Error with a suspended
                        // end status.
                        if (processInstance.cf_bp_steps.signal_catch.HasValue)
                        {
                            processInstance.status = RoutingInstanceStatus.WaitReceived;
                            // IsTerminated is the negation of UpdateEndStatus, so a failed status
                            // update stops the routing run.
                            routingContext.IsTerminated = !UpdateEndStatus(processInstance, routingContext, "complete", null);
                        }
                        else
                        {
                            throw CymeTixExceptionFactory.Current.NewExceptionToLog(processInstance.bp_instance_id, routingContext.BPId, FormsErrorCode.SignalCatchNotDefined);
                        }
                    }
                    catch (Exception ex)
                    {
                        //update process status to be error
                        processInstance.status = RoutingInstanceStatus.Error;

                        // Failures during automatic retries are logged as info-level errors; other
                        // failures are logged as full errors.
                        if (routingContext.AutoRetrying == true)
                        {
                            FormsLoggingService.Current.HandleInfoError(_AppContext, ex);
                        }
                        else
                        {
                            FormsLoggingService.Current.HandleError(_AppContext, ex);
                        }
                        routingContext.IsTerminated = !UpdateEndStatus(processInstance, routingContext, "suspended");
                    }
                }
                else if (SubType == "timer")
                {
                    // On a retry, the old in-memory timer for this worker instance is removed
                    // first, so it is not left in the pool beside the new one.
                    if (isRetryError)
                    {
                        //Remove outdated untriggered timer if exists
                        UnregisterOutDatedTimer(processInstance.instance_id);
                    }

                    processInstance.status = RoutingInstanceStatus.WaitReceived;

                    // These parameters are serialized into the timer row below and also sent to
                    // the trigger service, so both carry the same values.
                    AutoTriggerParameter parameters = new AutoTriggerParameter
                    {
                        TriggerType = "CatchTimer"
                        ,
                        ProcessId = processInstance.current_process_id
                        ,
                        MainInstanceId = processInstance.bp_instance_id
                        ,
                        WorkerInstanceId = instanceId
                        ,
                        CurrentStepId = processInstance.current_step_id
                        ,
                        CurrentUser = routingContext.CurrentLogonFormUser
                        ,
                        HostName = routingContext.FormsHost
                        ,
                        LastSubmissionId = routingContext.LastSubmissionId
                    };

                    cf_timers newTimer = new cf_timers
                    {
                        trigger_type = parameters.TriggerType,
                        step_id = parameters.CurrentStepId,
                        main_instance_id = parameters.MainInstanceId,
                        worker_instance_id = parameters.WorkerInstanceId,
                        process_id = parameters.ProcessId,
                        status = 0,
                        trigger_para_json = JsonConvert.SerializeObject(parameters)
                    };
                    // The timer row is committed before the service is called; if the commit
                    // fails, the run terminates and the service is never contacted.
                    newTimer.AddTrigger(_AppContext);

                    bool result = _AppContext.TryCommit(newTimer);

                    if (!result)
                    {
                        routingContext.TerminateByException();
                        return;
                    }

                    var proxy = global::FormsModel.SharedContracts.ServiceProxyExtension.GetIAutoTriggerServiceProxy();

                    try
                    {
                        // Only FaultException is handled here and leads to Error plus a suspended
                        // status; any other exception propagates to the caller.
                        proxy.SetTrigger(parameters);
                    }
                    catch (System.ServiceModel.FaultException)
                    {
                        processInstance.status = RoutingInstanceStatus.Error;
                        routingContext.IsTerminated = !UpdateEndStatus(processInstance, routingContext, "suspended");
                        return;
                    }

                    if (!result)
                    {
                        routingContext.TerminateByException();
                        return;
                    }
                    else
                    {
                        // For a synchronous trigger call, the response resume id is set to "-1".
                        // The worker instance is then marked deleted before its end status is
                        // written.
                        CheckToRenderResumeIdForManualTrigger("-1", routingContext);
                        processInstance.MarkAsDeleted();
                        
                        routingContext.IsTerminated = !UpdateEndStatus(processInstance, routingContext, "complete", null);
                    }
                }
                else if (SubType == "error")
                {
                    // pauseExecution stays true unless the cancellation branch below runs, and it
                    // decides whether the instance is completed or only has its end status set.
                    var pauseExecution = true;
                    if (CancelActivity)
                    {
                        //start lock
                        object o = null;
                        // The lock object is per main instance, so worker instances of the same
                        // main instance that reach this point at the same time cancel siblings one
                        // at a time.
                        routingContext.TryGetLockForMainInstance(processInstance.cf_bp_main_instances.bp_instance_id, out o);
                        lock (o)
                        {
                            // The status is checked again inside the lock, and only a Start
                            // instance cancels siblings. An instance retried from Error skips
                            // cancellation and goes straight to CompleteInstance.
                            if (processInstance.status == RoutingInstanceStatus.Start)
                            {
                                pauseExecution = false;

                                WorkerInstanceService bc = new WorkerInstanceService(_AppContext);
                                // Siblings are the children of the parent worker instance when one
                                // exists; otherwise they are all worker instances of the main
                                // instance. This instance is excluded in either case. The query is
                                // lazy, so it is enumerated again when the subprocess ids are
                                // collected.
                                var pendingCancelInstances = (processInstance.cf_bp_worker_instances_parent != null
                                ? processInstance.cf_bp_worker_instances_parent.cf_bp_worker_instances_children
                                : processInstance.cf_bp_main_instances.cf_bp_worker_instances).Where(ins => ins.instance_id != instanceId);

                                foreach (var pendingCancelInstance in pendingCancelInstances)
                                {
                                    // Remove from routing response if it has been included
                                    tryRemoveResumeIdFromRoutingResponse(routingContext, pendingCancelInstance);
                                    // Terminate pending instance
                                    bc.TerminateWorkerInstance(pendingCancelInstance, cf_users.GetSingleUserById(_AppContext, BuiltInUsers.SYSTEM), RoutingHistoryStatus.Cancel, null, false);
                                    // Bridge destination instance if necessary
                                    UpdateInclusiveMerges(pendingCancelInstance, routingContext);
                                }

                                // For terminated instances at parent level that belongs to subprocesses remove from later go to next step
                                var instances_to_terminate_on_subprocess_step = new HashSet<int>(pendingCancelInstances.Where(ins => ins.cf_bp_steps.step_type == "inlineSubProcess").Select(ins => ins.instance_id).ToList());
                                // New instances whose parent is a cancelled inlineSubProcess
                                // instance are dropped. For example, if sibling 12 is an inline
                                // subprocess and a new instance has parent 12, that new instance
                                // is removed; new instances with no parent are kept.
                                routingContext.NewInstanceList = routingContext.NewInstanceList.Where(ins => ins.cf_bp_worker_instances_parent == null || !instances_to_terminate_on_subprocess_step.Contains(ins.cf_bp_worker_instances_parent.instance_id)).ToList();

                                // Complete current instance but don't go to next step
                                routingContext.IsTerminated = !UpdateEndStatus(processInstance, routingContext, "complete");
                                processInstance.MarkAsToGetSubsequentStep();
                            }

                            // This runs for both outcomes of the status check, while the
                            // main-instance lock is still held.
                            MarkWorkerInstanceToResumeAsCompleted(processInstance);

                            // After cancellation, only the activity end status is set and the
                            // method returns. Without cancellation, the instance is completed.
                            if (!pauseExecution)
                            {
                                SetEndStatusForActivity(processInstance);
                                return;
                            }

                            CompleteInstance(processInstance);
                        }
                    }
                    else
                    {
                        MarkWorkerInstanceToResumeAsCompleted(processInstance);
                        CompleteInstance(processInstance);
                    }
                }
            }
            else if (processInstance.status == RoutingInstanceStatus.WaitReceived)
            {
                // This is the resume phase after the timer fires or the signal arrives: the
                // instance is flagged for its next step, counted as a workflow activity, and
                // completed.
                processInstance.MarkAsToGetSubsequentStep();
                MarkWorkerInstanceToResumeAsCompleted(processInstance);
                PerformanceCounterService.Current.Increment(FormsPerformanceCounterType.WFActivities);
                SetEndStatusForActivity(processInstance);
                routingContext.IsTerminated = !UpdateEndStatus(processInstance, routingContext, "complete");
            }     
        }

        public override void Skip(int instanceId, IRoutingContext routingContext, string comment)
        {
            base.Skip(instanceId, routingContext, comment);
            // The timer is removed after the base skip runs; UnregisterOutDatedTimer does nothing
            // for non-timer events.
            UnregisterOutDatedTimer(instanceId);
        }

        public override void Interrupt(int instanceId, IRoutingContext routingContext, string comment)
        {
            base.Interrupt(instanceId, routingContext, comment);
            // Same cleanup as Skip, so an interrupted timer step does not keep a pending trigger
            // in the pool.
            UnregisterOutDatedTimer(instanceId);
        }

        internal void UnregisterOutDatedTimer(int instanceId)
        {
            // The check uses ObjectName, which means the first event definition must be a timer,
            // not SubType.
            if (ObjectName == FormsResource.Properties.Resources.STR_CATCH_TIMER)
            {
                // FirstOrDefault returns a default KeyValuePair when nothing matches, so the
                // comparison below detects a missing timer. Only the first timer matching the
                // worker instance id is removed.
                var registeredTimer = TriggerRecord.Pool.FirstOrDefault(m => m.Value.context.TriggerPara.WorkerInstanceId == instanceId);

                if (!registeredTimer.Equals(default(KeyValuePair<string, TriggerItem>)))
                {
                    // The trigger item is disposed before its key is taken out of the pool.
                    registeredTimer.Value.Dispose();
                    TriggerItem triggerItem;
                    TriggerRecord.Pool.TryRemove(registeredTimer.Key, out triggerItem);
                }
            }
        }
        
        /// <summary>
        /// The response is written only once per routing context: ReturnValueForManualTrigger is
        /// set afterwards, so later calls leave the first resume id in place.
        /// </summary>
        private void CheckToRenderResumeIdForManualTrigger(string resumeId, IRoutingContext routingContext)
        {
            // If the step call the /Trigger API and needs to return a value for continuing running the step, set the value
            if (routingContext.IsSyncTrigger && !routingContext.ReturnValueForManualTrigger)
            {
                routingContext.RoutingResponse = new RoutingResponseParameters()
                {
                    ResumeId = resumeId
                };
                routingContext.ReturnValueForManualTrigger = true;
            }
        }

        protected override string GetDetailedRoutingObjectType()
        {
            return "catchEvent";
        }

        /// <summary>
        /// Start instances use the base behaviour. Other statuses commit here, and if the save
        /// fails the instance is forced to Terminate.
        /// </summary>
        internal override bool TryUpdateWorkerInstance(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            if (processInstance.status == RoutingInstanceStatus.Start)
            {
                return base.TryUpdateWorkerInstance(processInstance, routingContext);
            }

            bool savingChange = true;

            // Even if processInstance status is WaitReceived, still need to set history status as Terminate because the history
            // is inserted in Start status step talking with DB. Insert the history and update instance status in db (this is not
            // done in CreateRoutingCommand because of snapshot problem in CreateRoutingCommand the snapshot is parsed first before
            // save the history. This causes the history status and instance status not consistent) if there is NOT
            // concurrency issue.
            if (HistoryOfStep.IsStatus("terminate"))
            {
                // If the history is already terminated, no commit is attempted, and the method
                // takes the failure path below.
                savingChange = false;
            }
            else
            {
                if (processInstance.status == RoutingInstanceStatus.WaitReceived)
                {
                    // When resuming from WaitReceived, the history is reset to running with no
                    // finish date before the commit.
                    HistoryOfStep.status = "running";
                    HistoryOfStep.finish_date = null;
                }

                savingChange = _AppContext.TryCommit(processInstance);
            }

            if (savingChange)
            {
                return true;
            }

            // If the save fails for a WaitReceived instance, the history is re-added and marked
            // terminate. The instance is terminated by the system user and committed; false is
            // still returned.
            if (processInstance.status == RoutingInstanceStatus.WaitReceived)
            {
                HistoryOfStep.Add(_AppContext);
                // The current UTC time is stored with Unspecified kind and shared by the history
                // finish date and the instance update date.
                var now = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified);
                HistoryOfStep.status = "terminate";
                HistoryOfStep.finish_date = now;

                processInstance.status = RoutingInstanceStatus.Terminate;
                processInstance.update_date = now;
                processInstance.updated_by_snapshot = cf_users.GetSingleUserById(_AppContext, BuiltInUsers.SYSTEM).GetLatestSnapshot();
                _AppContext.Commit();
            }

            return false;
        }

        protected override void CustomCreateDataInDb(cf_bp_steps newStep)
        {
            base.CustomCreateDataInDb(newStep);
            // Creation calls the shared catch-error setup with false as the first flag; update
            // calls it with true.
            InitializeOrUpdateCatchErrorEventStep(newStep, false, true);
        }

        protected override void CustomUpdateDataInDb(cf_bp_steps bpStepToUpdate)
        {
            base.CustomUpdateDataInDb(bpStepToUpdate);
            // The same setup as on creation, but with true as the first flag.
            InitializeOrUpdateCatchErrorEventStep(bpStepToUpdate, true, true);
        }
    }
}
