/*
 * Moves routing worker instances through the branching and joining points of a routing process.
 * Execute picks a path by GatewayDirection. A diverging gateway has the concrete subclass spawn
 * branch instances from its outgoing flows, then marks its own instance skipped. A converging
 * gateway marks its instance merged and advances only when the subclass's MergeChecking agrees.
 * Methods share state through the IRoutingContext (the RoutingProcessInstanceList lookup,
 * IsTerminated, NewInstanceList) and the persistence context from _AppContext. Skip and Interrupt
 * on a converging gateway first clear its convergence records, and delete the instance outright
 * when there were none to clear.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using FormsModel.RoutingModels;
using FormsResource;
using FormsResource.Properties;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// The KnownType attributes let the data contract serializer deserialize a member typed as
    /// Gateway into any of the three concrete gateway kinds.
    /// </summary>
    [DataContract(Name = "gateway", Namespace = "")]
    [KnownType(typeof(ExclusiveGateway))]
    [KnownType(typeof(ParallelGateway))]
    [KnownType(typeof(InclusiveGateway))]
    public abstract class Gateway : FlowObject
    {
        /// <summary>
        /// Has no DataMember, so it is never serialized. After a diverging split it is read twice:
        /// if still false, GetAllSubsequentSteps throws; if true, Execute goes on to update
        /// inclusive merges.
        /// </summary>
        public bool IsSplit { get; set; }

        public Gateway()
        {
        }

        /// <summary>
        /// Assigns through the GatewayDirection property so that the direction is held in its
        /// serialized string form.
        /// </summary>
        public Gateway(GatewayDirection direction)
            : this()
        {
            GatewayDirection = direction;
        }

        /// <summary>
        /// This string is the only stored form of the direction; EmitDefaultValue false omits it
        /// from output while it is null.
        /// </summary>
        [DataMember(Name = "gatewayDirection", EmitDefaultValue = false)]
        public string GatewayDirectionString { get; set; }

        public GatewayDirection GatewayDirection
        {
            // Parsed again on every read, e.g. "Converging" gives GatewayDirection.Converging;
            // Enum.Parse throws if the string is still null or is not a member name, so a gateway
            // with no direction set fails on its first Execute, Skip or Interrupt.
            get { return (GatewayDirection)Enum.Parse(typeof(GatewayDirection), GatewayDirectionString); }
            // Enum.GetName returns null for a value that is not a defined member, which leaves the
            // string null.
            set { GatewayDirectionString = Enum.GetName(typeof(GatewayDirection), value); }
        }

        public override void Execute(int instanceId, IRoutingContext routingContext)
        {
            var wInstance = routingContext.RoutingProcessInstanceList[instanceId];
            // RunOrRetry runs before any branching and may end routing by setting IsTerminated, in
            // which case nothing more is done.
            RunOrRetry(wInstance, routingContext);
            if (routingContext.IsTerminated)
            {
                return;
            }
            // Instances in any state other than Running are left unchanged, and are not marked
            // deleted either.
            if (wInstance.status == RoutingInstanceStatus.Running)
            {
                try
                {
                    if (GatewayDirection == GatewayDirection.Diverging)
                    {
                        // Completed holds only while Split runs; UpdateProcessOfDivergedGateway
                        // then overwrites the status with Skipped before persisting it.
                        wInstance.status = RoutingInstanceStatus.Completed;
                        Split(instanceId, routingContext);
                        UpdateProcessOfDivergedGateway(instanceId, wInstance, routingContext);
                        if (IsSplit)
                        {
                            // Only a split that produced branches (IsSplit true) triggers the
                            // update of inclusive merge steps.
                            UpdateInclusiveMerges(instanceId, routingContext);
                        }
                    }
                    else if (GatewayDirection == GatewayDirection.Converging)
                    {
                        // The instance is marked merged and persisted first; Merge then decides
                        // whether all incoming branches have arrived before creating the next
                        // step.
                        UpdateProcessOfConvergedGateway(instanceId, wInstance, routingContext);
                        Merge(wInstance, instanceId, routingContext);
                    }
                }
                catch (Exception ex)
                {
                    // During auto-retry the failure is logged only at info level and history is
                    // untouched; otherwise it is logged as an error, and for a diverging gateway
                    // the last history entry is failed and a ResumeFailed entry is added.
                    if (routingContext.AutoRetrying == true)
                    {
                        FormsLoggingService.Current.HandleInfoError(_AppContext, ex);
                    }
                    else
                    {
                        FormsLoggingService.Current.HandleError(_AppContext, ex);
                        if (GatewayDirection == GatewayDirection.Diverging)
                        {
                            wInstance.CompleteLastHistory(RoutingHistoryStatus.Failed, null);
                            HistoryOfStep = wInstance.AddNewHistory(RoutingHistoryStatus.ResumeFailed, null, null, "");
                        }
                    }
                    // Both failure paths suspend the instance; routing is terminated when
                    // UpdateEndStatus reports false.
                    wInstance.status = RoutingInstanceStatus.Suspended;
                    routingContext.IsTerminated = !UpdateEndStatus(wInstance, routingContext, "suspended");
                }
                // Runs after success and after a handled failure alike.
                wInstance.MarkAsDeleted();
            }
        }

        /// <summary>
        /// Returns false when the convergence and converging-instance tables hold no rows for this
        /// business process instance and this gateway's step; otherwise queues removal of every
        /// such row from both tables and returns true.
        /// </summary>
        internal bool ClearConvergenceInfo(cf_bp_worker_instances workerInstance)
        {
            IFormsEntities entityCtx = _AppContext.GetPersistenceContext();
            var convergenceRocords = entityCtx.cf_bp_convergence.Where(c => c.bp_instance_id == workerInstance.bp_instance_id && c.step_id == StepId);
            var convergingInstances = entityCtx.cf_bp_converging_instances.Where(c => c.bp_instance_id == workerInstance.bp_instance_id && c.step_id == StepId);
            // Each Count() evaluates its query separately; rows in either table are enough to
            // proceed to removal.
            if (convergenceRocords.Count() == 0 && convergingInstances.Count() == 0)
            {
                return false;
            }
            
            // Remove convergence records for current step
            entityCtx.cf_bp_convergence.RemoveRange(entityCtx.cf_bp_convergence.Where(c => c.bp_instance_id == workerInstance.bp_instance_id && c.step_id == StepId));
            entityCtx.cf_bp_converging_instances.RemoveRange(entityCtx.cf_bp_converging_instances.Where(c => c.bp_instance_id == workerInstance.bp_instance_id && c.step_id == StepId));
            return true;
        }

        public override void Skip(int instanceId, IRoutingContext routingContext, string comment)
        {
            var wInstance = routingContext.RoutingProcessInstanceList[instanceId];
            
            // Update the status of current gateway to skipped == 6
            if (GatewayDirection == GatewayDirection.Converging)
            {
                // For a converging gateway with nothing to clear, no branch has arrived yet, so
                // the worker instance and its history are removed and no next step is created.
                RunOrRetry(wInstance, routingContext);

                if (!ClearConvergenceInfo(wInstance))
                {
                    // No convergence info is cleared, so skip it directly
                    _AppContext.GetPersistenceContext().cf_bp_worker_instance_history.RemoveRange(wInstance.cf_bp_worker_instance_history);
                    _AppContext.GetPersistenceContext().cf_bp_worker_instances.Remove(wInstance);
                    return;
                }
                // Update the status of current gateway to merged == 7
                // and do not add convergence records
                wInstance.status = RoutingInstanceStatus.Merged;
            }
            else
            {
                // Every non-converging gateway is simply marked skipped.
                wInstance.status = RoutingInstanceStatus.Skipped;
            }

            // History is closed with the comment and a snapshot of the current logon user.
            wInstance.CompleteHistoryForSkip(comment, cf_users.GetSingleUserById(_AppContext, routingContext.CurrentLogonFormUser).GetLatestSnapshot());

            // Go to next steps
            GetAllSubsequentSteps(instanceId, routingContext);
            wInstance.MarkAsDeleted();
        }

        /// <summary>
        /// Only converging gateways respond; for any other direction Interrupt does nothing.
        /// </summary>
        public override void Interrupt(int instanceId, IRoutingContext routingContext, string comment)
        {
            if (GatewayDirection == GatewayDirection.Converging)
            {
                var wInstance = routingContext.RoutingProcessInstanceList[instanceId];
                RunOrRetry(wInstance, routingContext);
                if (!ClearConvergenceInfo(wInstance))
                {
                    // No convergence info is cleared, so skip it directly
                    _AppContext.GetPersistenceContext().cf_bp_worker_instance_history.RemoveRange(wInstance.cf_bp_worker_instance_history);
                    _AppContext.GetPersistenceContext().cf_bp_worker_instances.Remove(wInstance);
                    return;
                }
                // The instance is interrupted rather than advanced: it is barred from getting
                // subsequent steps, its completed history is kept as HistoryOfStep, and both the
                // end-status update and TryCompleteInstance receive the "interrupte" marker and
                // the current logon user.
                wInstance.AllowedToGetSubsequentStep = false;
                wInstance.status = RoutingInstanceStatus.Interrupted;
                var instHistory = wInstance.CompleteHistoryForInterrupt(comment, cf_users.GetSingleUserById(_AppContext, routingContext.CurrentLogonFormUser).GetLatestSnapshot());
                HistoryOfStep = instHistory;
                routingContext.IsTerminated = !UpdateEndStatus(wInstance, routingContext, "interrupte", routingContext.CurrentLogonFormUser);
                TryCompleteInstance(wInstance, routingContext, "interrupte", routingContext.CurrentLogonFormUser);
            }
        }

        /// <summary>
        /// Returns true and creates the next steps only when the subclass's MergeChecking passes;
        /// otherwise the instance waits and false is returned.
        /// </summary>
        internal bool Merge(cf_bp_worker_instances processInstance, int instanceId, IRoutingContext routingContext)
        {
            if (MergeChecking(instanceId, routingContext))
            {
                GetAllSubsequentSteps(instanceId, routingContext);
                return true;
            }
            return false;
        }

        internal void Split(int instanceId, IRoutingContext routingContext)
        {
            GetAllSubsequentSteps(instanceId, routingContext);
        }

        internal override void GetAllSubsequentSteps(int instanceId, int processId, int sourceStepId, IRoutingContext routingContext)
        {
            // Outgoing flows are fetched and checked first; a diverging gateway hands the whole
            // list to its subclass, which is expected to set IsSplit when it creates branches.
            List<SequenceFlow> seqFlowList = GetAndCheckAllSubsequentSequenceFlow(processId, sourceStepId, routingContext.MainProcessInstanceId, routingContext.BPId);
            if (GatewayDirection == GatewayDirection.Diverging)
            {
                GetAllSplitSubsequentSteps(instanceId, seqFlowList, routingContext);

                if (!IsSplit)
                {
                    // A diverging gateway that created no branch ends with
                    // ERR_ROUTING_NO_NEXT_STEP_TO_SPLIT, logged against the main process instance
                    // and business process.
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(
                        routingContext.MainProcessInstanceId,
                        routingContext.BPId,
                        FormsErrorCode.ERR_ROUTING_NO_NEXT_STEP_TO_SPLIT);
                }
            }
            else if (GatewayDirection == GatewayDirection.Converging)
            {
                // Converging gateways follow the base flow object's handling of next steps.
                base.GetAllSubsequentSteps(instanceId, processId, sourceStepId, routingContext);
            }
        }

        internal override void GetTheOnlyOneSubsequentStep(int instanceId, IRoutingContext routingContext, SequenceFlow seqFlow)
        {
            // When a gateway has a single next step, the new instance is created as a converging
            // (Process-type) instance instead of by the base behaviour.
            AddNewConvergingProcessInstance(instanceId, seqFlow, routingContext);
        }

        internal void UpdateProcessAsDivergedGateway(int instanceId, IRoutingContext routingContext)
        {
            var workerIns = routingContext.RoutingProcessInstanceList[instanceId];
            workerIns.status = RoutingInstanceStatus.Skipped;
            workerIns.update_date = DateTime.UtcNow;
            workerIns.updated_by_snapshot = cf_users.GetSingleUserById(_AppContext, BuiltInUsers.SYSTEM).GetLatestSnapshot();
            // Marks the instance skipped, timestamped in UTC and attributed to the SYSTEM user,
            // and tries to commit. If that commit fails, the instance is re-marked CompletedFailed
            // with an Unspecified-kind time and committed again, and routing is terminated.
            bool result = _AppContext.TryCommit(workerIns);
            if (!result)
            {
                workerIns.status = RoutingInstanceStatus.CompletedFailed;
                workerIns.updated_by_snapshot = cf_users.GetSingleUserById(_AppContext, BuiltInUsers.SYSTEM).GetLatestSnapshot();
                workerIns.update_date = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified);
                _AppContext.Commit();
            }
            routingContext.IsTerminated = !result;
        }

        internal void UpdateProcessOfDivergedGateway(int instanceId, cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            processInstance.status = RoutingInstanceStatus.Skipped;
            // Routing is terminated when UpdateEndStatus returns false.
            routingContext.IsTerminated = !UpdateEndStatus(processInstance, routingContext, "complete");
        }

        internal void UpdateProcessOfConvergedGateway(int instanceId, IRoutingContext routingContext)
        {
            var workerIns = routingContext.RoutingProcessInstanceList[instanceId];
            UpdateProcessOfConvergedGateway(instanceId, workerIns, routingContext);
        }

        internal void UpdateProcessOfConvergedGateway(int instanceId, cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            // Just for convergingParallelGateway and convergingInclusiveGateway
            processInstance.status = RoutingInstanceStatus.Merged;
            // Routing is terminated when UpdateEndStatus returns false.
            routingContext.IsTerminated = !UpdateEndStatus(processInstance, routingContext, "complete");
        }

        internal virtual void AddNewDivergingProcessInstance(int instanceId, SequenceFlow seqFlow, IRoutingContext routingContext)
        {
            var workerIns = routingContext.RoutingProcessInstanceList[instanceId];
            // A Branch-type instance that references the source instance, shares its parent, and
            // starts Running at the flow's target step in the flow's process.
            cf_bp_worker_instances newWorkerIns = new cf_bp_worker_instances()
            {
                instance_type = (int)RoutingInstanceType.Branch,
                ref_instance_id = instanceId,
                parent_instance_id = workerIns.parent_instance_id,
                cf_bp_worker_instances_parent = workerIns.cf_bp_worker_instances_parent,
                bp_instance_id = routingContext.MainProcessInstanceId,
                status = RoutingInstanceStatus.Running,
                current_process_id = seqFlow.ProcessId,
                current_step_id = seqFlow.TargetFlowObjectId,
            };

            newWorkerIns.Add(_AppContext);
            // Committed before its instance_id is used to carry the source instance's cache over
            // to it.
            _AppContext.Commit();
            routingContext.CarryOverCacheForNewWorkerInstance(workerIns.instance_id, newWorkerIns.instance_id);

            workerIns.MarkAsDeleted();
            // The source is marked deleted, and the new instance is detached from the persistence
            // layer and queued in NewInstanceList for the context to pick up.
            newWorkerIns.MarkAsNotAttachToPersistentLayer();
            routingContext.NewInstanceList.Add(newWorkerIns);
        }

        internal void AddNewConvergingProcessInstance(int instanceId, SequenceFlow seqFlow, IRoutingContext routingContext)
        {
            var workerIns = routingContext.RoutingProcessInstanceList[instanceId];
            // Same as the diverging case, except that the type is Process and the source is
            // removed through DeleteSourceInstance instead of MarkAsDeleted.
            cf_bp_worker_instances newWorkerIns = new cf_bp_worker_instances()
            {
                instance_type = (int)RoutingInstanceType.Process,
                ref_instance_id = instanceId,
                bp_instance_id = routingContext.MainProcessInstanceId,
                parent_instance_id = workerIns.parent_instance_id,
                cf_bp_worker_instances_parent = workerIns.cf_bp_worker_instances_parent,
                status = RoutingInstanceStatus.Running,
                current_process_id = seqFlow.ProcessId,
                current_step_id = seqFlow.TargetFlowObjectId,
            };

            newWorkerIns.Add(_AppContext);
            _AppContext.Commit();

            routingContext.CarryOverCacheForNewWorkerInstance(workerIns.instance_id, newWorkerIns.instance_id);
            routingContext.DeleteSourceInstance(workerIns.instance_id);
            newWorkerIns.MarkAsNotAttachToPersistentLayer();
            routingContext.NewInstanceList.Add(newWorkerIns);
        }

        protected override string GetDetailedRoutingObjectType()
        {
            // Converging and diverging gateways get their subclass's description; any other
            // direction falls back to "gateway".
            if (GatewayDirection == GatewayDirection.Converging)
            {
                return GetDetailedConvergingGatewayType();
            }

            if (GatewayDirection == GatewayDirection.Diverging)
            {
                return GetDetailedDivergingGatewayType();
            }

            return "gateway";
        }

        /// <summary>
        /// Subclass hooks: the merge condition, how outgoing flows become branches, and the type
        /// descriptions used above.
        /// </summary>
        internal abstract bool MergeChecking(int instanceId, IRoutingContext routingContext);
        internal abstract void GetAllSplitSubsequentSteps(int instanceId, List<SequenceFlow> seqFlowList, IRoutingContext routingContext);
        protected abstract string GetDetailedConvergingGatewayType();
        protected abstract string GetDetailedDivergingGatewayType();

        internal IEnumerable<SequenceFlow> CheckCountOfSeqlFlowAndReportError(List<RoutingValidationError> routingErrors, string processName, RoutingProcess process, List<RoutingObject> routingElements, List<SequenceFlow> seqFlowList)
        {
            // Fills seqFlowList from the routing elements first, so that incoming and outgoing
            // flows are counted against the full list.
            TryGetSequenceFlowOutOfAllElements(routingElements, ref seqFlowList);

            // A gateway must not have more than one flow both into and out of it
            IEnumerable<SequenceFlow> outgoingSeqFlows = GetOutgoingFlow(seqFlowList);
            IEnumerable<SequenceFlow> inFLowFlows = GetIncomingFlow(seqFlowList);
            // An error is reported only when both counts exceed one, e.g. 2 in and 3 out is
            // invalid but 1 in and 3 out is fine; the outgoing flows are returned either way.
            if (outgoingSeqFlows.Count() > 1 && inFLowFlows.Count() > 1)
            {
                string message = string.Format(Resources.ERR_GATEWAY_INFLOW_OUTFLOW_NOT_VALID, Name, processName);

                var overflowOutflowError = CreateRoutingError(process, message, nameof(Resources.ERR_GATEWAY_INFLOW_OUTFLOW_NOT_VALID));
                routingErrors.Add(overflowOutflowError);
            }
            return outgoingSeqFlows;
        }

        internal void UpdateInclusiveMerges(int instanceId, IRoutingContext routingContext)
        {
            // Get all convergence steps of current diverging step
            var currentProcessInstance = routingContext.RoutingProcessInstanceList[instanceId];
            IFormsEntities entityContext = _AppContext.GetPersistenceContext();
            // Collects the distinct step ids that have convergence rows for this business process
            // instance, then the steps with those ids in routingContext.ProcessId. The queries are
            // composed lazily and passed to UpdateInclusiveMergeSteps.
            IQueryable<int> convergenceStepIds = entityContext.cf_bp_convergence.Where(c => c.bp_instance_id == currentProcessInstance.bp_instance_id).Select(c => c.step_id).Distinct();
            IQueryable<cf_bp_steps> convergenceSteps = entityContext.cf_bp_steps.Where(s => s.process_id == routingContext.ProcessId && convergenceStepIds.Contains(s.step_id));
            UpdateInclusiveMergeSteps(currentProcessInstance, convergenceSteps, routingContext);
        }
    }
}
