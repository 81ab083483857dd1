/*
 * Lets a routing step start another process as a child run and later close the calling step when
 * that run returns. Execute looks up the caller's worker instance in the routing context and runs
 * RunOrRetry. If the instance is still WILLRUN, Execute moves it through RUNNING to COMPLETED
 * around Call. Call creates a CALLINSTANCE worker at the called process's first step, commits it
 * and queues it in NewInstanceList, unless a cancelling timer boundary event has already elapsed.
 * Return later takes a worker instance id, sets its end status, updates it and cancels its
 * boundary events. All database access goes through _AppContext, which only the second constructor
 * sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Forms.Persistence.EntityFramework;
using System.Runtime.Serialization;
using Obnevio.Forms.CommonUtils.Exceptions;
using System.Data.Entity.Core;
using WebCommonCtrls;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// The class of callActivity
    /// </summary>
    [DataContract(Name = "callActivity", Namespace = "")]
    public class CallActivity : Activity
    {
        /// <summary>
        /// the id of the process that is to be called
        /// </summary>
        [DataMember(Name = "spid", EmitDefaultValue = false)]
        public int SubProcessId { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public CallActivity()
            : base()
        {
        }

        /// <summary>
        /// Constructor when appContext has been created
        /// </summary>
        /// <param name="appContext"></param>
        public CallActivity(IEntityContext appContext)
            : this()
        {
            // Call, workerInstanceRunning and Return all read the database through this context,
            // so instances built with the parameterless constructor have none.
            this._AppContext = appContext;
        }

        /// <summary>
        /// The display name uses the same resource string as SubProcess.
        /// </summary>
        public override string ObjectName => FormsResource.Properties.Resources.STR_SUBPROCESS;

        public override void Skip(int instanceId, IRoutingContext routingContext, string comment)
        {
            SkipAsCompleted(instanceId, routingContext, comment);
        }

        public override void Interrupt(int instanceId, IRoutingContext routingContext, string comment)
        {
            InterruptWithHistory(instanceId, routingContext, comment);
        }

        /// <summary>
        /// The called process makes its own submissions: the call itself makes none.
        /// </summary>
        protected override cf_submissions CreateNewSubmission(SubmissionHeaderData submissionHeaderData, int mainInstanceId, byte priority)
        {
            return null;
        }

        /// <summary>
        /// Executes the callActivity
        /// </summary>
        /// <param name="instanceId">the id of the process instance</param>
        /// <param name="routingContext">the current routing context</param>
        public override void Execute(int instanceId, IRoutingContext routingContext)
        {
            cf_bp_worker_instances processInstance = routingContext.RoutingProcessInstanceList[instanceId];
            // RunOrRetry may change the instance's status or flag it for termination, so both
            // checks below must come after it.
            RunOrRetry(processInstance, routingContext);

            if ((processInstance.IsToBeTerminated))
            {
                return;
            }

            // Only a WILLRUN instance starts the called process; with any other status Execute
            // leaves the instance as it is.
            if (processInstance.status == RoutingInstanceStatus.WILLRUN)
            {
                processInstance.status = RoutingInstanceStatus.RUNNING;
                Call(processInstance, routingContext);
                // The caller is marked COMPLETED as soon as the child worker is queued, without
                // waiting for the child to finish; SetDirty flags the change for saving.
                processInstance.status = RoutingInstanceStatus.COMPLETED;
                processInstance.SetDirty();
            }
        }

        /// <summary>
        /// Call the bpStep
        /// </summary>
        /// <param name="processInstance">the current worker instance</param>
        /// <param name="routingContext">routing context</param>
        internal void Call(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            // Boundary events are registered before the timer check, so they exist even when no
            // child is created.
            RegisterBoundaryEvents(processInstance, routingContext);
            // A false result means a cancelling timer has already fired; no child is created, yet
            // Execute still marks the caller COMPLETED.
            if (workerInstanceRunning(processInstance.current_process_id))
            {
                cf_bp_steps firstStepOfProcess = cf_bp_steps.GetFirstStep(_AppContext, this.SubProcessId, BpStepPreLoading.None);
                // A called process without a first step cannot run, so this raises
                // FORM_ROUTING_SUBPROCESS_NO_STEP carrying the process name.
                if (firstStepOfProcess == null)
                {
                    cf_bp_processes sp = cf_bp_processes.GetProcessByProcessId(_AppContext, this.SubProcessId);
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(
                        Forms.CommonUtils.Exceptions.FormsErrorCode.FORM_ROUTING_SUBPROCESS_NO_STEP,
                        new object[] { "", sp.process_name });
                }

                // The child names the caller as both parent and previous instance and shares the
                // main bp_instance_id. Its WILLRUN status lets its first step execute when the
                // routing context picks it up.
                cf_bp_worker_instances workerInstance = new cf_bp_worker_instances
                {
                    instance_type = (int)RoutingInstanceType.CALLINSTANCE,
                    cf_bp_worker_instances_parent = processInstance,
                    cf_bp_worker_instances_prev = processInstance,
                    bp_instance_id = routingContext.MainProcessInstanceId,
                    status = RoutingInstanceStatus.WILLRUN,
                    cf_bp_steps = firstStepOfProcess
                };
                workerInstance.Add(_AppContext);
                // The commit comes before the cache carry-over, so the new instance is stored
                // before its instance_id is used as the target key.
                _AppContext.Commit();
                routingContext.CarryOverCacheForNewWorkerInstance(processInstance.instance_id, workerInstance.instance_id);
                workerInstance.MarkAsNotAttachToPersistentLayer();
                routingContext.NewInstanceList.Add(workerInstance);
            }
        }

        internal bool workerInstanceRunning(int processId)
        {
            // Only timer boundary events attached to this step (StepId) within the given process
            // are examined.
            List<cf_bp_steps> steps = cf_bp_steps.GetBoundaryEventsByParentId(_AppContext, processId, this.StepId, BoundaryEvtType.TimerEvt);
            DataContractJsonSerialization ser = new DataContractJsonSerialization();
            foreach (cf_bp_steps item in steps)
            {
                // Each boundary step keeps its definition as JSON, which is deserialized here to
                // reach its event definitions.
                BoundaryEvent be0 = (BoundaryEvent)ser.DeserializeObject(typeof(BoundaryEvent), item.definition_json);
                foreach (var eventDefinition in be0.EventDefinitionList)
                {
                    if (eventDefinition is TimerEventDefinition)
                    {
                        TimerEventDefinition timerEventDefinition = (TimerEventDefinition)eventDefinition;
                        if (timerEventDefinition.CancelActivity)
                        {
                            // A timer counts as elapsed when it is waitUntil and its parsed time
                            // is at or before now, or when it is waitFor with WaitSeconds of 0.
                            // For example, waitFor with 0 seconds always matches.
                            if ((timerEventDefinition.TimerOpt == "waitUntil" && (DateTime.ParseExact(timerEventDefinition.WaitUntilTime, "yyyy-MM-ddThh:mm tt", System.Globalization.CultureInfo.InvariantCulture) <= DateTime.UtcNow))
                                || (timerEventDefinition.TimerOpt == "waitFor" && (timerEventDefinition.WaitSeconds == 0)))
                            {
                                // The current time in the process's own time zone is needed only
                                // for the weekend test below.
                                DateTime dt = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.UtcNow, "UTC", cf_bp_processes.GetTimeZoneByProcessId(_AppContext, processId));

                                // With ExcludeWeekends set, a Saturday or Sunday in the process
                                // time zone makes the timer not count, and the loop goes on to the
                                // next definition.
                                if (!timerEventDefinition.ExcludeWeekends || (timerEventDefinition.ExcludeWeekends && (dt.DayOfWeek != DayOfWeek.Saturday && dt.DayOfWeek != DayOfWeek.Sunday)))
                                {
                                    // A single elapsed cancelling timer is enough to stop the
                                    // call.
                                    return false;
                                }
                            }
                        }
                    }
                }
            }

            // No events, no timers or no elapsed cancelling timer all lead to true, so the call
            // proceeds.
            return true;
        }

        /// <summary>
        /// Return from the end of the call activity.
        /// </summary>
        /// <param name="instanceId">the id of the process instance</param>
        /// <param name="routingContext">the routing context</param>
        /// <param name="continueExecute">whether to continue execution</param>
        internal void Return(int instanceId, IRoutingContext routingContext, bool continueExecute)
        {
            // Once any step has terminated the routing context, Return has nothing to do.
            if (routingContext.IsTerminated)
            {
                return;
            }

            cf_bp_worker_instances workerInstance = null;
            // An instance not yet in the routing context is loaded from the database. If it is
            // flagged for termination, the whole context is terminated; otherwise it is cached so
            // later steps share the same object.
            if (!routingContext.RoutingProcessInstanceList.ContainsKey(instanceId))
            {
                workerInstance = cf_bp_worker_instances.GetProcessWorkerInstanceById(_AppContext, instanceId);
                if (workerInstance.IsToBeTerminated)
                {
                    routingContext.IsTerminated = true;
                    return;
                }
                else
                {
                    routingContext.RoutingProcessInstanceList.Add(instanceId, workerInstance);
                }
            }
            else
            {
                workerInstance = routingContext.RoutingProcessInstanceList[instanceId];
            }

            // ProcessId and StepId are taken from the instance, so the end status is recorded
            // against the step the instance is actually at.
            ProcessId = workerInstance.current_process_id;
            StepId = workerInstance.current_step_id;
            SetEndStatusForActivity(workerInstance, routingContext);

            // When continueExecute is false, no subsequent step is fetched and the instance ends
            // as ENDED_TERMINATE instead of continuing.
            workerInstance.AllowedToGetSubsequentStep = continueExecute;
            if (!continueExecute)
            {
                workerInstance.status = RoutingInstanceStatus.ENDED_TERMINATE;
            }
            // A failed end-status update terminates the routing context for every remaining step.
            routingContext.IsTerminated = !UpdateEndStatus(workerInstance, routingContext, "complete");

            // cancel all the boundary events
            CancelBoundaryEvents(workerInstance, routingContext);
        }

        /// <summary>
        /// Update the process instance in database
        /// </summary>
        /// <param name="processInstance">the instance in database to update</param>
        /// <param name="routingContext">the current routing context</param>
        /// <returns>whether the update succeeds</returns>
        internal override bool TryUpdateWorkerInstance(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            // A step whose history is already "terminate" is never committed and reports failure;
            // otherwise the result of TryCommit is returned.
            if (HistoryOfStep.IsStatus("terminate")) return false;
            return _AppContext.TryCommit(processInstance);
        }

        protected override string GetDetailedRoutingObjectType()
        {
            // Matches the DataContract name of the class.
            return "callActivity";
        }
    }
}
