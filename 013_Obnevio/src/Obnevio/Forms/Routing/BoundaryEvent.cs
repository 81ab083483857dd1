/*
 * Models a boundary event: a catch event of subtype timer, signal or error that is tied to another
 * step by id and may cancel that step's activity. Validate checks that such an event has no
 * incoming flow, exactly one outgoing flow, and the signal or error data its subtype needs.
 * Execute runs the event for one worker instance in the routing context. When it cancels, the
 * first event to arrive terminates the activity's worker instance, and for timers it also clears
 * timers and task reminders. Afterwards it either completes the instance or marks it to follow its
 * outgoing flow. The persistence overrides copy the attached step id and the error mapping onto
 * the step row.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using FormsModel.DomainServices;
using FormsModel.RoutingModels;
using FormsModel.SharedContracts;
using FormsModel.SharedContracts.Base;
using FormsResource.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Serialized under the contract name "boundaryEvent" with an empty namespace, matching the
    /// type string returned by GetDetailedRoutingObjectType.
    /// </summary>
    [DataContract(Name = "boundaryEvent", Namespace = "")]
    public class BoundaryEvent : CatchEvent
    {
        /// <summary>
        /// Integer id of the step this event is attached to; it is written to the step row's
        /// attachedToRef and used to look up the attached activity's start time.
        /// </summary>
        [DataMember(Name = "attachTo")]
        public int StepIdAttachedTo { get; set; }

        /// <summary>
        /// Guid form of the attached step, serialized as "gattachTo"; nothing in this class reads
        /// it.
        /// </summary>
        [DataMember(Name = "gattachTo")]
        public Guid? StepGuidAttachedTo { get; set; }

        /// <summary>
        /// When true, Execute terminates the attached activity's worker instance; when false, the
        /// event only starts and completes its own worker instance.
        /// </summary>
        [DataMember(Name = "cancelActivity")]
        public bool CancelActivity { get; set; }

        /// <summary>
        /// Display name used for this kind of routing object, taken from the localized resources.
        /// </summary>
        public override string ObjectName
        {
            get
            {
                return Resources.STR_BOUNDARY_EVENTS;
            }
        }

        #region IValidation

        /// <summary>
        /// Validate component and add it to list
        /// </summary>
        /// <param name="routingErrors">The errors to add</param>
        /// <param name="process">Get current process</param>
        /// <param name="seqFlowList">The sequence flow of current process</param>
        /// <param name="allProcesses">All processes in the blueprint</param>
        public override void Validate(List<RoutingValidationError> routingErrors, RoutingProcess process,
            ref List<SequenceFlow> seqFlowList, List<RoutingProcess> allProcesses)
        {
            // The base checks run first, so their errors come before the boundary-specific ones in
            // routingErrors.
            base.Validate(routingErrors, process, ref seqFlowList, allProcesses);
            string message = null;
            RoutingValidationError error = null;
            // seqFlowList is passed by ref so it can be filled from the process elements before
            // the incoming and outgoing flows are counted.
            TryGetSequenceFlowOutOfAllElements(process.RoutingElements, ref seqFlowList);
            int incomingCount = GetIncomingFlow(seqFlowList).Count();
            int outgoingCount = GetOutgoingFlow(seqFlowList).Count();

            // Stays empty for any subtype other than timer, signal or error, and is then formatted
            // into the messages below as an empty word.
            string boundaryEvtType = "";
            if (SubType == "timer")
            {
                boundaryEvtType = Resources.STR_BOUNDARY_TIMER.ToLower();
            }
            else if (SubType == "signal")
            {
                boundaryEvtType = Resources.STR_BOUNDARY_SIGNAL_EVT.ToLower();
                // A SignalCatch of 0 means no signal was chosen; the base class stores 0 as a null
                // signal_catch.
                if (SignalCatch == 0)
                {
                    message = string.Format(Resources.STR_VALIDATE_SIGNAL_INTERMEDIATE_NO_SIGNAL, boundaryEvtType, Name, process.Name);
                    error = CreateRoutingError(process, message, "STR_VALIDATE_SIGNAL_INTERMEDIATE_NO_SIGNAL");
                    routingErrors.Add(error);
                }
            }
            else if (SubType == "error")
            {
                boundaryEvtType = Resources.STR_BOUNDARY_ERROR.ToLower();
                // This fires when ErrorCaught is -1 and specificError is true or null. For
                // example, with specificError=true and ErrorCaught=-1 an error is reported, but
                // with specificError=false (catch all errors) it is not.
                if(ErrorCaught == -1 && specificError != false)
                { 
                    message = string.Format(Resources.STR_VALIDATE_NO_ERROR_CAUGHT, boundaryEvtType, Name, process.Name);
                    error = CreateRoutingError(process, message, "STR_VALIDATE_NO_ERROR_CAUGHT");
                    routingErrors.Add(error);
                }
            }

            // Taken together, these three checks require zero incoming flows and exactly one
            // outgoing flow. For example, 1 incoming and 2 outgoing flows yield two errors.
            if (incomingCount > 0)
            {
                message = string.Format(Resources.STR_VALIDATE_BOUNDARY_NO_INCOMMING, Name, process.Name, boundaryEvtType);
                error = CreateRoutingError(process, message, "STR_VALIDATE_BOUNDARY_NO_INCOMMING");
                routingErrors.Add(error);
            }
            if (0 == outgoingCount)
            {
                message = string.Format(Resources.STR_VALIDATE_NO_CONNECT_TO_END, boundaryEvtType, Name, process.Name);
                error = CreateRoutingError(process, message, "STR_VALIDATE_NO_CONNECT_TO_END");
                routingErrors.Add(error);
            }
            if (outgoingCount > 1)
            {
                message = string.Format(Resources.STR_VALIDATE_BOUNDARY_SEVERAL_OUTGOING, Name, process.Name, boundaryEvtType);
                error = CreateRoutingError(process, message, "STR_VALIDATE_BOUNDARY_SEVERAL_OUTGOING");
                routingErrors.Add(error);
            }
        }
        #endregion

        #region IRoutable     
        public override void Execute(int instanceId, IRoutingContext routingContext)
        {
            cf_bp_worker_instances processInstance = routingContext.RoutingProcessInstanceList[instanceId];
            // A timer whose worker instance is already Processing returns at once, with no status
            // change, history or performance count.
            if (SubType == "timer" && processInstance.status == RoutingInstanceStatus.Processing)
            {
                return;
            }
            bool isThrowingEvt = false;
            // The branches below are chosen in this order. Non-cancelling events only start. A
            // cancelling event that wins the concurrent-collection race cancels the attached
            // activity. A cancelling signal or error that loses the race becomes a throwing event.
            // A cancelling timer that loses only starts.
            if (!CancelActivity)
            {
                // only update the worker instance to running
                routingContext.IsTerminated = !UpdateStartStatus(processInstance, routingContext);
            }
            else if (routingContext.TryAddInstStepIdToConcurrentCollection(new Tuple<int, int>(processInstance.cf_bp_worker_instances_prev.instance_id,
                    processInstance.cf_bp_worker_instances_prev.current_step_id), processInstance.bp_instance_id))
            {
                // When there are multiple boundary events arriving at the same time, only the first one to arrive cancels the activity
                RunOrRetry(processInstance, routingContext);
                // update worker instance of current activity and instnc_to_resume task
                tryRemoveResumeIdFromRoutingResponse(routingContext, processInstance.cf_bp_worker_instances_prev);
                // Terminates the attached activity's worker instance as the built-in system user
                // with canceled history status. The resume id was removed from the response just
                // before this, so the shared wait state is not resumed for it.
                WorkerInstanceService wInstService = new WorkerInstanceService(_AppContext);
                wInstService.TerminateWorkerInstance(processInstance.cf_bp_worker_instances_prev, cf_users.GetSingleUserById(_AppContext, BuiltInUsers.SYSTEM),
                    RoutingHistoryStatus.canceled, null, false);
                // Must run after termination so that waiting inclusive merges reachable from the
                // cancelled step are updated before any wait states are processed.
                UpdateInclusiveMerges(processInstance.cf_bp_worker_instances_prev, routingContext);

                // As cancel activity, the terminated worker instances should be removed from new instance list, or else this terminated worker instance will be added to the futurn work item as a valid activity
                routingContext.NewInstanceList = routingContext.NewInstanceList.Where(ni => ni.parent_instance_id != processInstance.cf_bp_worker_instances_prev.instance_id).ToList();

                if (SubType == "timer")
                {
                    // Each boundary timer on the cancelled activity, including this one, is
                    // collected so that all of their triggers can be removed.
                    IEnumerable<cf_bp_steps> allStepsOfBoundaryTimer = cf_bp_steps.GetBoundaryEventsByParentId(_AppContext,
                        ProcessId, processInstance.cf_bp_worker_instances_prev.current_step_id, BoundaryEvtType.Timer);

                    foreach (cf_bp_steps boundaryTimerStep in allStepsOfBoundaryTimer)
                    {
                        cf_timers.DeleteBoundaryTriggerByBoundaryId(_AppContext, processInstance.cf_bp_worker_instances_prev.instance_id, boundaryTimerStep.step_id);
                    }
                    // The trigger deletions are committed before the per-timer auto-trigger
                    // cleanup below.
                    _AppContext.Commit();

                    // need to unregister trigger for auto-launch so woker instance does not launch
                    // do not need try resume as the current worker instance is just cancelled, no trigger is possible to resume
                    foreach (cf_bp_steps boundaryTimerStep in allStepsOfBoundaryTimer)
                    {
                        // The timer step this instance is running is skipped. Only the other
                        // boundary timers on the same activity are looked up and removed from the
                        // auto-trigger service.
                        if (boundaryTimerStep.step_id != processInstance.current_step_id)
                        {
                            AutoTriggerParameter autoTriggerParameter = new AutoTriggerParameter()
                            {
                                TriggerType = "BoundaryTimer",
                                ProcessId = processInstance.cf_bp_worker_instances_prev.current_process_id,
                                MainInstanceId = processInstance.cf_bp_worker_instances_prev.bp_instance_id,
                                WorkerInstanceId = processInstance.cf_bp_worker_instances_prev.instance_id,
                                CurrentStepId = boundaryTimerStep.step_id,
                                AttachedToStepId = processInstance.cf_bp_worker_instances_prev.current_step_id,
                                CurrentUser = routingContext.CurrentLogonFormUser,
                                HostName = routingContext.FormsHost,
                            };

                            // The trigger is found by type, process, main instance, worker
                            // instance and boundary step; all of these come from the cancelled
                            // activity's worker instance.
                            cf_timers timer = cf_timers.FindTrigger(_AppContext, "BoundaryTimer", autoTriggerParameter.ProcessId,
                                autoTriggerParameter.MainInstanceId, autoTriggerParameter.WorkerInstanceId, autoTriggerParameter.CurrentStepId);
                            // trigger might not exist, e.g. Task Based Form interruption, when some worker instances other than the lanunched worker instance
                            // are terminated. no timer is created for them yet.
                            if (timer != null)
                            {
                                // The database row is deleted and committed before the remote
                                // trigger is removed. A FaultException from the proxy is passed on
                                // to the caller.
                                try
                                {
                                    timer.DeleteTrigger(_AppContext);
                                    _AppContext.TryCommit(timer);
                                    IAutoTriggerServiceProxy autoTriggerProxy = new AutoTriggerServiceProxy();
                                    autoTriggerProxy.RemoveTrigger(autoTriggerParameter);
                                }
                                catch (FaultException ex)
                                {
                                    throw ex;
                                }
                            }
                        }
                    }

                    // need to unregister timer reminder
                    List<cf_bp_task_reminders> allTasksRemindings = cf_bp_task_reminders.GetNotDeletedByStep(_AppContext,
                        processInstance.cf_bp_worker_instances_prev.current_process_id, processInstance.cf_bp_worker_instances_prev.current_step_id).ToList();
                    // Task reminders on the cancelled step that are not yet deleted are
                    // unregistered against the cancelled worker instance.
                    foreach (var tr in allTasksRemindings)
                    {
                        TaskReminder.UnregisterTimer(_AppContext, tr, processInstance.cf_bp_worker_instances_prev);
                    }
                }
            }
            else if (SubType == "signal" || SubType == "error")
            {
                // Signal and error events on this path skip the end-status update and finish as
                // Completed instead of Complete.
                isThrowingEvt = true;
            }
            else if (SubType == "timer")
            {
                // A cancelling timer that lost the race still records a start, but nothing is
                // cancelled a second time.
                routingContext.IsTerminated = !UpdateStartStatus(processInstance, routingContext);
            }

            // IsTerminated is overwritten again here, so the end-status result decides the final
            // value for non-throwing events.
            if (!isThrowingEvt)
            {
                // update worker instance of boundary event to complete
                // singal&error does not need to update its worker instance
                routingContext.IsTerminated = !UpdateEndStatus(processInstance, routingContext, "complete");
                // Boundary event needs to run from the instance to get the subsequent, since it has been marked as terminated.
                processInstance.MarkAsToGetSubsequentStep();
            }

            // Runs for every path that gets this far, whether or not the event throws.
            MarkWorkerInstanceToResumeAsCompleted(processInstance);

            PerformanceCounterService.Current.Increment(FormsPerformanceCounterType.BusinessProcessStepsProcessed);

            // SetEndStatusForActivity
            if (!isThrowingEvt)
            {
                // Sets the status to Complete, which differs from the Completed status that
                // CompleteInstance sets.
                SetEndStatusForActivity(processInstance);
            }            
            else
            {
                // Single and error don't have subsequent
                // Instance has to be set as completed.
                CompleteInstance(processInstance);
            }
        }

        /// <summary>
        /// Adds no boundary-specific behavior; timers and reminders are not touched when the event
        /// is skipped.
        /// </summary>
        public override void Skip(int instanceId, IRoutingContext routingContext, string comment)
        {
            base.Skip(instanceId, routingContext, comment);
        }

        /// <summary>
        /// Adds no boundary-specific behavior; interruption is handled entirely by the base class.
        /// </summary>
        public override void Interrupt(int instanceId, IRoutingContext routingContext, string comment)
        {
            base.Interrupt(instanceId, routingContext, comment);
        }
        #endregion

        #region Inherited Methods
        /// <summary>
        /// Identifies this routing object type with the same string as its data contract name.
        /// </summary>
        protected override string GetDetailedRoutingObjectType()
        {
            return "boundaryEvent";
        }

        /// <summary>
        /// On create, update is false, so for an error step a new error mapping is added unless
        /// nothing specific was chosen.
        /// </summary>
        protected override void CustomCreateDataInDb(cf_bp_steps newStep)
        {
            base.CustomCreateDataInDb(newStep);
            newStep.attachedToRef = StepIdAttachedTo;
            this.InitializeOrUpdateCatchErrorEventStep(newStep);
        }

        /// <summary>
        /// On update, an existing error mapping is changed in place, and a new one is inserted only
        /// if none is found.
        /// </summary>
        protected override void CustomUpdateDataInDb(cf_bp_steps bpStepToUpdate)
        {
            base.CustomUpdateDataInDb(bpStepToUpdate);
            bpStepToUpdate.attachedToRef = StepIdAttachedTo;
            this.InitializeOrUpdateCatchErrorEventStep(bpStepToUpdate, true);
        }
        #endregion

        #region Protected and Private methods

        /// <summary>
        /// Update the status of process instance to STARTED
        /// </summary>
        /// <param name="processInstance">The current process instance going to start</param>
        /// <param name="routingContext">Used to set End</param>
        /// <returns><see langword="true"/> if it is not a termination; <see langword="false"/> if it is a termination</returns>
        internal override bool UpdateStartStatus(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            bool isTerminatingRequest = routingContext.IsTerminated;
            // UTC time with its kind set to Unspecified, so the stored value is UTC without a kind
            // marker.
            DateTime now = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified);

            processInstance.update_date = now;
            processInstance.updated_by_snapshot = cf_users.GetSingleUserById(_AppContext, BuiltInUsers.SYSTEM).GetLatestSnapshot();

            // The history row starts as "running". Its start_date defaults to now and may be
            // replaced below.
            HistoryOfStep = new cf_bp_worker_instance_history()
            {
                instance_id = processInstance.instance_id,
                process_id = processInstance.current_process_id,
                step_id = processInstance.current_step_id,
                start_date = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified),
                status = "running",
            };

            bool isRepeatedTimer = false;
            // A non-cancelling timer takes its start date from the last finish of a repeated timer
            // if one exists. If the lookup throws, the exception is ignored and isRepeatedTimer
            // stays false.
            if (SubType == "timer" && !CancelActivity)
            {
                CommonHelper.IgnoreExceptions(() =>
                {
                    var lastBoundaryTimeFinishTime = cf_bp_worker_instances.GetLatestFinishTimeForRepeatableBoundaryTimer(_AppContext, processInstance);
                    if (lastBoundaryTimeFinishTime != null)
                    {
                        HistoryOfStep.start_date = lastBoundaryTimeFinishTime;
                        isRepeatedTimer = true;
                    }

                });
            }

            // Otherwise the start date becomes the first start of the attached step in the
            // previous worker instance. If the previous instance is null, this throws a
            // NullReferenceException.
            if (!isRepeatedTimer)
            {
                var startTimeOfAttachedToActity = cf_bp_worker_instances.GetFirstStartTimeForStep(_AppContext, processInstance.cf_bp_worker_instances_prev.instance_id, StepIdAttachedTo);
                if (startTimeOfAttachedToActity != null)
                {
                    HistoryOfStep.start_date = startTimeOfAttachedToActity;
                }
            }

            HistoryOfStep.Add(_AppContext);


            // Uses the IsTerminated value captured at entry, not any change made while this method
            // runs.
            if (!isTerminatingRequest)
            {
                return TryUpdateWorkerInstance(processInstance, routingContext);
            }
            else
            {
                return UpdateWorkerInstanceTerminated(processInstance, routingContext);
            }
        }

        /// <summary>
        /// Unregisters the boundary timer if it exists
        /// </summary>
        /// <param name="processInstance">The current process instance</param>
        public void UnregisterTimer(cf_bp_worker_instances processInstance)
        {
            // Built from this event's own step ids. Unlike the trigger parameters in Execute, it
            // sets no user or host.
            AutoTriggerParameter autoTriggerParam = new AutoTriggerParameter()
            {
                TriggerType = "BoundaryTimer",
                ProcessId = processInstance.current_process_id,
                MainInstanceId = processInstance.bp_instance_id,
                WorkerInstanceId = processInstance.instance_id,
                CurrentStepId = this.StepId,
                AttachedToStepId = this.StepIdAttachedTo,
            };
            cf_timers timer = cf_timers.FindTrigger(_AppContext, "BoundaryTimer", autoTriggerParam.ProcessId,
                autoTriggerParam.MainInstanceId, autoTriggerParam.WorkerInstanceId, autoTriggerParam.CurrentStepId);
            // A missing trigger is not an error, and the method then does nothing.
            if (timer != null)
            {
                try
                {
                    timer.DeleteTrigger(_AppContext);
                    _AppContext.TryCommit(timer);
                    IAutoTriggerServiceProxy autoTriggerProxy = new AutoTriggerServiceProxy();
                    autoTriggerProxy.RemoveTrigger(autoTriggerParam);
                }
                catch (FaultException ex)
                {
                    throw ex;
                }
            }
        }
        #endregion

    }
}
