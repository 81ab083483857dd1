using Obnevio.Forms.CommonUtils.DataTypeConverter;
using Obnevio.Forms.EntityModels;
using Forms.Persistence.EntityFramework;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using Obnevio.Forms.CommonUtils.Exceptions;
using FormsModel.RoutingModels;
using FormsModel.RoutingModels.FlowObjects;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Collections;

namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "inclusiveGateway", Namespace = "")]
    public class InclusiveGateway : Gateway, IMergeSupportingFlow
    {
        /// <summary>
        /// Previous Step Id of InclusiveGateway,InclusiveGateway support only one incoming transition
        /// </summary>
        public int PreviousStepId { get; set; }

        /// <summary>
        /// Parent instance context step id.
        /// </summary>
        public int ParentContextStepId { get; set; }

        /// <summary>
        /// The friendly name that represents a Inclusive gateway step.
        /// </summary>
        public override string ObjectName
        {
            get
            {
                return FormsResource.Properties.Resources.STR_OR_GATEWAY;
            }
        }

        /// <summary>
        /// Initializes a new instance of the InclusiveGateway.
        /// </summary>
        public InclusiveGateway()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the GatewayDirection with specified GatewayDirection.
        /// </summary>
        /// <param name="direction">The InclusiveGateway direction.</param>
        public InclusiveGateway(GatewayDirection direction)
            : base(direction)
        {
        }

        /// <summary>
        /// Gets all the steps in sequence after the inclusive Gateway.
        /// </summary>
        /// <param name="seqFlowList">Sequence Flow List.</param>
        /// <param name="instanceId">Instance Id.</param>
        /// <param name="routingContext">A context object with information about and used by the current routing instance.</param>
        internal override void GetAllSplitSubsequentSteps(int instanceId, List<SequenceFlow> seqFlowList, IRoutingContext routingContext)
        {
            XmlDocument dataDoc = routingContext.GetDataSetInXml();
            List<SequenceFlow> matchSeQList = seqFlowList.Where(sf => !sf.IsDefault).ToList();
            foreach (SequenceFlow sequenceFlow in matchSeQList)
            {
                if (sequenceFlow.EvaluteCondition(dataDoc))
                {
                    AddNewDivergingProcessInstance(instanceId, sequenceFlow, routingContext);
                    IsSplit = true;
                }
            }

            if (!IsSplit)
            {
                var seqFlow = seqFlowList.FirstOrDefault(sf => sf.IsDefault);
                if (seqFlow != null)
                {
                    AddNewDivergingProcessInstance(instanceId, seqFlow, routingContext);
                    IsSplit = true;
                }
            }

            routingContext.DeleteSourceInstance(instanceId);
        }

        /// <summary>
        /// Checks whether this inclusive merge gateway is ready to merge.
        /// </summary>
        /// <param name="instanceId">The worker instance id.</param>
        /// <param name="routingContext">A context object with information about and used by the current routing instance.</param>
        /// <returns>True if the inclusive merging gateway is ready to merge; false otherwise.</returns>
        internal override bool MergeChecking(int instanceId, IRoutingContext routingContext)
        {
            // Check if the whole step and all of its incoming branches are ready to move forward
            // Note: There may be circles in the inclusive merging branches. However, in this case, the merge will be actually 
            // complete when all branches come here
            using (CymeTixEntities _db = new CymeTixEntities())
            {
                if (_UpdateConvergingInfo(routingContext.MainProcessInstanceId, ProcessId, StepId, PreviousStepId, instanceId, _db) == 1)
                {
                    if (_CheckConvergingBranchStatuses(routingContext.MainProcessInstanceId, ProcessId, StepId, instanceId, routingContext.NewInstanceList, _db))
                    {
                        // Try to merge the worker instances that arrived later but referenced the same convergence info
                        int nextInstanceIdToTry = _db.cf_bp_converging_instances
                            .Where(ci => ci.bp_instance_id == routingContext.MainProcessInstanceId && ci.process_id == ProcessId && ci.step_id == StepId)
                            .OrderByDescending(ci => ci.converging_starttime)
                            .Select(ci => ci.worker_instance_id).FirstOrDefault();
                        if (nextInstanceIdToTry != 0)
                        {
                            cf_bp_worker_instances processInstance = _db.cf_bp_worker_instances
                                .FirstOrDefault(wi => wi.instance_id == nextInstanceIdToTry);
                            if (processInstance != null)
                            {
                                TryMerge(processInstance, routingContext, _db);
                            }
                        }

                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// This function checks to see if the passed in instance has been merged. If not, it tries to merge.
        /// If the merge succeeds, it checks the other instances that reference the same converging record to merge.
        /// </summary>
        /// <param name="processInstance">The instance that has not been verified as merged.</param>
        /// <param name="routingContext">A context object with information about and used by the current routing instance.</param>
        /// <param name="_db">the db object to use in queries.</param>
        public void TryMerge(cf_bp_worker_instances processInstance, IRoutingContext routingContext, IFormsEntities _db)
        {
            if (ProcessId == 0)
            {
                ProcessId = processInstance.current_process_id;
            }

            if (!routingContext.RoutingProcessInstanceList.ContainsKey(processInstance.instance_id))
            {
                routingContext.RoutingProcessInstanceList[processInstance.instance_id] = processInstance;
            }

            // Attempt to merge and then all other instances the reference this converging record
            foreach (int instanceId in _db.cf_bp_converging_instances.Where(
                ci => ci.bp_instance_id == processInstance.bp_instance_id
                    && ci.process_id == processInstance.current_process_id
                    && ci.step_id == StepId)
                .OrderByDescending(ci => ci.converging_starttime)
                .Select(ci => ci.worker_instance_id).ToList())
            {
                if (_db.cf_bp_converging_instances.FirstOrDefault(ci => ci.worker_instance_id == instanceId) != null)
                {
                    if (!routingContext.RoutingProcessInstanceList.ContainsKey(instanceId))
                    {
                        // Add this step to RoutingProcessInstanceList so trigger end event will work
                        routingContext.RoutingProcessInstanceList[instanceId] =
                            _db.cf_bp_worker_instances.FirstOrDefault(i => i.instance_id == instanceId);
                    }

                    if (_CheckConvergingBranchStatuses(routingContext.MainProcessInstanceId, processInstance.current_process_id, StepId, instanceId, routingContext.NewInstanceList, _db))
                    {
                        GetAllSubsequentSteps(instanceId, routingContext);
                    }
                }
            }
        }

        /// <summary>
        /// Update the record(s) in table cf_bp_converging_instances to indicate that this incoming branch is active and
        /// ready to merge.
        /// </summary>
        /// <param name="mainProcInstId">The parent instance id.</param>
        /// <param name="processId">The process id.</param>
        /// <param name="stepId">The step id.</param>
        /// <param name="prevStepId">The previous step id.</param>
        /// <param name="workerInstanceId">The instance id.</param>
        /// <param name="_db">the db object to use in queries.</param>
        /// <param name="retryCount">Indicates how many retries has performed. Default is 0.</param>
        /// <returns>1 if there is at least one parent instance is merging; 0 otherwise.</returns>
        private int _UpdateConvergingInfo(int mainProcInstId, int processId, int stepId, int prevStepId, int workerInstanceId, IFormsEntities _db, int retryCount = 0)
        {
            bool isExecutionStrategySuspended = EntityModelHelper.SuspendExecutionStrategy;
            try
            {
                // When this SP is executed and a SqlException is raised by SQL, avoid wrapping retries around calling this SP
                EntityModelHelper.SuspendExecutionStrategy = true;

                ObjectParameter returnValueFromSP = new ObjectParameter("return_value", typeof(decimal));
                using (System.Transactions.TransactionScope ts = new System.Transactions.TransactionScope())
                {
                    _db.AddNewConvergingInfo(mainProcInstId, processId, stepId, prevStepId, workerInstanceId, returnValueFromSP);
                    ts.Complete();
                }
                return Convert.ToInt32(returnValueFromSP.Value);
            }
            catch (Exception ex)
            {
                var sqlException = EntityModelHelper.GetSQLException(ex);
                if (retryCount != 30 && sqlException != null && WebCommonCtrls.SQLErrors.RetrySqlErrors(sqlException))
                {
                    System.Threading.Thread.Sleep(new Random().Next(100, 300));
                    return _UpdateConvergingInfo(mainProcInstId, processId, stepId, prevStepId, workerInstanceId, _db, ++retryCount);
                }
                else
                {
                    throw;
                }

            }
            finally
            {
                EntityModelHelper.SuspendExecutionStrategy = isExecutionStrategySuspended;
            }
        }

        /// <summary>
        /// Checks if all of the converging branches are inactive.
        /// </summary>
        /// <param name="mainProcInstId">The main process instance id.</param>
        /// <param name="processId">The process id.</param>
        /// <param name="mergeStepId">The merging step id.</param>
        /// <param name="instanceId">The instance id.</param>
        /// <param name="newInstanceList">Instance list that has not been saved to database.</param>
        /// <param name="_db">the object used in LINQ querying and saving.</param>
        /// <returns>True if all of the converging branches are inactive; false otherwise.</returns>
        private bool _CheckConvergingBranchStatuses(int mainProcInstId, int processId, int mergeStepId, int instanceId, List<cf_bp_worker_instances> newInstanceList, IFormsEntities _db)
        {
            // Get the parent step's instance
            // at the same time, we'll make sure we have the complete step path to the merge step
            cf_bp_worker_instances parentInstance = _GetParentStepInstance(mainProcInstId, processId, instanceId, _db);

            // Get the total number of incoming branches
            cf_bp_processes process = _db.cf_bp_processes.FirstOrDefault(p => p.process_id == processId);
            if (process == null)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ERR_BP_PROCESS_NOT_FOUND, processId);
            }

            int activeBranches = _GetActiveIncomingBranchCount(mainProcInstId, process, mergeStepId, parentInstance, newInstanceList, _db);
            int transitionsCount = process.cf_bp_transitions.Where(t => t.target_step_id == mergeStepId).Count();
            int activeBranchCount = Math.Min(activeBranches, transitionsCount);

            return _CheckToResetConvergingInfo(mainProcInstId, processId, mergeStepId, activeBranchCount, _db) == 1;
        }

        private cf_bp_worker_instances _GetParentStepInstance(int mainProcInstId, int processId, int instanceId, IFormsEntities _db)
        {
            cf_bp_worker_instances context = _db.cf_bp_worker_instances.FirstOrDefault(wi => wi.instance_id == instanceId
                && wi.bp_instance_id == mainProcInstId && wi.current_process_id == processId);
            if (context == null)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ERR_BP_WORKER_INSTANCE_NOT_EXISTS, instanceId);
            }

            // search for the inclusivegateway context.
            while (context.cf_bp_worker_instances_prev != null && context.current_step_id != ParentContextStepId)
            {
                context = context.cf_bp_worker_instances_prev;
            }

            if (context.current_step_id != ParentContextStepId || context.status != RoutingInstanceStatus.Merging)
            {
                if (context.cf_bp_worker_instances_prev != null)
                {
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ERR_BP_CONVERGING_STEP_INVALID);
                }
            }

            return context;
        }

        /// <summary>
        /// Gets the total count of branches that are not yet complete and might still reach the merging gateway.
        /// </summary>
        /// <param name="mainProcInstId">The main process instance id.</param>
        /// <param name="process">The process.</param>
        /// <param name="mergeStepId">The merging step id.</param>
        /// <param name="parentInstance">The parent instance.</param>
        /// <param name="newInstanceList">Instance list that has not(yet) been saved to database.</param>
        /// <param name="_db">the object used in LINQ querying and saving.</param>
        /// <returns>The total count of busy branches.</returns>
        private int _GetActiveIncomingBranchCount(int mainProcInstId, cf_bp_processes process, int mergeStepId, cf_bp_worker_instances parentInstance, List<cf_bp_worker_instances> newInstanceList, IFormsEntities _db)
        {
            // why we need a nested list ? Because in a scenario of an inclusive gateway immediately followed by a parallel gateway,
            // it is possible that a split of the inclusive gateway will have 2 continue instance splits.
            // This a variation of the test case: InclusiveUnprocessedSequenceFlow.xml
            var newInstanceDictionary = new Dictionary<int, List<cf_bp_worker_instances>>();
            foreach (cf_bp_worker_instances workerInstance in newInstanceList)
            {
                if (workerInstance.ref_instance_id.HasValue == true)
                {
                    if (newInstanceDictionary.ContainsKey(workerInstance.ref_instance_id.Value) == false)
                    {
                        newInstanceDictionary[workerInstance.ref_instance_id.Value] = new List<cf_bp_worker_instances>();
                    }

                    newInstanceDictionary[workerInstance.ref_instance_id.Value].Add(workerInstance);
                }
            }

            HashSet<int> uncompletedIncomingSourceStepIdSet = new HashSet<int>();
            foreach (int sourceStepId in process.cf_bp_transitions.Where<cf_bp_transitions>(
                t => t.target_step_id == mergeStepId).Select(t => t.source_step_id))
            {
                uncompletedIncomingSourceStepIdSet.Add(sourceStepId);
            }

            // The total number of uncompleted branches flowing to the merging gateway of this split.
            int uncompletedIncomingBranchCount = uncompletedIncomingSourceStepIdSet.Count;

            // Some of the flows coming to this merging gateway are already done.
            uncompletedIncomingSourceStepIdSet.ExceptWith(
                _db.cf_bp_convergence.Where(
                    c => c.bp_instance_id == mainProcInstId
                    && c.process_id == process.process_id
                    && c.step_id == mergeStepId)
                .Select(c => c.previous_step_id));

            // Get the steps that still have the potential to flow into the merging gateway.
            HashSet<int> busyStepSet = new HashSet<int>(); ;
            Queue<cf_bp_worker_instances> processInstanceQueue = new Queue<cf_bp_worker_instances>();
            processInstanceQueue.Enqueue(parentInstance);
            while (processInstanceQueue.Count != 0)
            {
                cf_bp_worker_instances wi = processInstanceQueue.Dequeue();
                if (wi.status == RoutingInstanceStatus.Converging && wi.current_step_id == mergeStepId)
                {
                    cf_bp_worker_instance_history lastCompletedHistory = wi.GetLastCompletedHistory();
                    if (lastCompletedHistory != null
                        && lastCompletedHistory.status == RoutingHistoryStatus.Completed.StatusString()
                        && uncompletedIncomingSourceStepIdSet.Contains(lastCompletedHistory.step_id))
                    {
                        uncompletedIncomingSourceStepIdSet.Remove(lastCompletedHistory.step_id);
                    }
                    else if (wi.cf_bp_worker_instances_prev != null && wi.cf_bp_worker_instances_prev.status == RoutingInstanceStatus.Merging)
                    {
                        busyStepSet.Add(wi.cf_bp_worker_instances_prev.current_step_id);
                    }
                }
                else if (wi.IsSuspendedOrActive)
                {
                    busyStepSet.Add(wi.current_step_id);
                }

                foreach (cf_bp_worker_instances nextInstance in wi.cf_bp_worker_instances_next)
                {
                    processInstanceQueue.Enqueue(nextInstance);
                }

                if (newInstanceDictionary.ContainsKey(wi.instance_id))
                {
                    foreach (cf_bp_worker_instances nextInstance in newInstanceDictionary[wi.instance_id])
                    {
                        processInstanceQueue.Enqueue(nextInstance);
                    }
                }
            }

            // Find the unreachable steps.
            IEnumerable<int> unreachableStepIdSet = _FindUnreachableTargetStepIds(process, busyStepSet, uncompletedIncomingSourceStepIdSet);

            return uncompletedIncomingBranchCount - unreachableStepIdSet.Count();
        }

        /// <summary>
        /// Performs BFS from the source and target to see if there is a path between the two.
        /// </summary>
        /// <param name="process">The routing process definition.</param>
        /// <param name="sourceStepId">The step id.</param>
        /// <param name="targetStepId">The target step id.</param>
        /// <returns>True if there's a path between the two; false otherwise.</returns>
        private bool _StepCanReachTargetStep(cf_bp_processes process, int sourceStepId, int targetStepId)
        {
            if (sourceStepId == targetStepId)
            {
                return true;
            }

            // Normal BFS with the exception that it goes back and forward.
            Queue<int> forwardStepIdQueue = new Queue<int>();
            Queue<int> backwardStepIdQueue = new Queue<int>();
            HashSet<int> forwardSet = new HashSet<int>();
            HashSet<int> backwardSet = new HashSet<int>();
            forwardStepIdQueue.Enqueue(sourceStepId);
            forwardSet.Add(sourceStepId);
            backwardStepIdQueue.Enqueue(targetStepId);
            backwardSet.Add(targetStepId);
            while (forwardStepIdQueue.Count != 0 && backwardStepIdQueue.Count != 0)
            {
                int currentFrontStepId = forwardStepIdQueue.Dequeue();
                foreach (int nextStepId in process.cf_bp_transitions.Where(
                    t => t.source_step_id == currentFrontStepId).Select(t => t.target_step_id))
                {
                    if (backwardSet.Contains(nextStepId))
                    {
                        return true;
                    }
                    else if (!forwardSet.Contains(nextStepId))
                    {
                        forwardSet.Add(nextStepId);
                        forwardStepIdQueue.Enqueue(nextStepId);
                    }
                }

                int currentBackStepId = backwardStepIdQueue.Dequeue();
                foreach (int prevStepId in process.cf_bp_transitions.Where(
                    t => t.target_step_id == currentBackStepId).Select(t => t.source_step_id))
                {
                    if (forwardSet.Contains(prevStepId))
                    {
                        return true;
                    }
                    else if (!backwardSet.Contains(prevStepId))
                    {
                        backwardSet.Add(prevStepId);
                        backwardStepIdQueue.Enqueue(prevStepId);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// BFS to find the steps that cannot be reached by the source step ids.
        /// </summary>
        /// <param name="process">The routing process definition.</param>
        /// <param name="sourceStepIds">The source step ids.</param>
        /// <param name="targetStepIds">The target step ids.</param>
        /// <returns>The target step ids that sources steps cannot reach.</returns>
        private IEnumerable<int> _FindUnreachableTargetStepIds(cf_bp_processes process, HashSet<int> sourceStepIds, HashSet<int> targetStepIds)
        {
            Queue<int> forwardStepIdQueue = new Queue<int>(sourceStepIds);
            HashSet<int> visited = new HashSet<int>(sourceStepIds);

            targetStepIds.ExceptWith(sourceStepIds);

            while (forwardStepIdQueue.Count != 0)
            {
                int currentStepId = forwardStepIdQueue.Dequeue();
                foreach (int nextStepId in process.cf_bp_transitions.Where(
                    t => t.source_step_id == currentStepId).Select(t => t.target_step_id))
                {
                    if (targetStepIds.Contains(nextStepId))
                    {
                        targetStepIds.Remove(nextStepId);
                    }

                    if (!visited.Contains(nextStepId))
                    {
                        visited.Add(nextStepId);
                        forwardStepIdQueue.Enqueue(nextStepId);
                    }
                }
            }

            return targetStepIds;
        }

        /// <summary>
        /// Checks to see if the current worker instances are still valid. They would be invalid if a sibling branch completed.
        /// This has the tendency to occur when a inclusive diverging gateway ends up splitting into only one branch.
        /// A possible improvement to this condition would be to store the minimum converging amount in the routing table.
        /// Right now instead of technically reading a future flowchart diagram, we just check the count of sequence flows backwards.
        /// </summary>
        /// <param name="mainProcInstId">The main instance id.</param>
        /// <param name="processId">The process id.</param>
        /// <param name="stepId">The step id.</param>
        /// <param name="activeBranchCount">The number of busy/incoming branches.</param>
        /// <param name="_db">the db object to use in queries.</param>
        /// <param name="retryCount">Indicates how many retries has performed. Default is 0.</param>
        /// <returns>1 if the process is valid; zero otherwise.</returns>
        private int _CheckToResetConvergingInfo(int mainProcInstId, int processId, int stepId, int activeBranchCount, IFormsEntities _db, int retryCount = 0)
        {
            bool isExecutionStrategySuspended = EntityModelHelper.SuspendExecutionStrategy;
            try
            {
                // When this SP is executed and a SqlException is raised by SQL, avoid wrapping retries around calling this SP
                EntityModelHelper.SuspendExecutionStrategy = true;

                ObjectParameter returnValueFromSP = new ObjectParameter("return_value", typeof(decimal));
                using (System.Transactions.TransactionScope ts = new System.Transactions.TransactionScope())
                {
                    _db.CheckToResetConvergingInfo(mainProcInstId, processId, stepId, activeBranchCount, returnValueFromSP);
                    ts.Complete();
                }
                return Convert.ToInt32(returnValueFromSP.Value);
            }
            catch (Exception ex)
            {
                var sqlException = EntityModelHelper.GetSQLException(ex);
                if (retryCount != 30 && sqlException != null && WebCommonCtrls.SQLErrors.RetrySqlErrors(sqlException))
                {
                    System.Threading.Thread.Sleep(new Random().Next(100, 300));
                    return _CheckToResetConvergingInfo(mainProcInstId, processId, stepId, activeBranchCount, _db, ++retryCount);
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                EntityModelHelper.SuspendExecutionStrategy = isExecutionStrategySuspended;
            }
        }

        protected override string GetDetailedConvergingGatewayType()
        {
            return "incl-con";
        }

        protected override string GetDetailedDivergingGatewayType()
        {
            return "incl-div";
        }

        /// <summary>
        /// Validate the Task step and save the validation into the parameter list.
        /// </summary>
        /// <param name="routingErrors">The list to save the validation result.</param>
        /// <param name="process">The current process that contains the current step.</param>
        /// <param name="seqFlowList">The sequence flow that is from or to this step. </param>
        /// <param name="allProcesses">The other child processes in the sequence flow.</param>
        public override void Validate(List<RoutingValidationError> routingErrors, RoutingProcess process, ref List<SequenceFlow> seqFlowList, List<RoutingProcess> allProcesses)
        {
            base.Validate(routingErrors, process, ref seqFlowList, allProcesses);

            var outgoingFlows = CheckCountOfSeqlFlowAndReportError(routingErrors, process.Name, process, process.RoutingElements, seqFlowList);
            if (GatewayDirection == GatewayDirection.Diverging)
            {
                // if Outflow（count > 1） does not specify condition.
                if (!(outgoingFlows.Count() == 0 || outgoingFlows.Any(sfl => sfl.IsDefault || !string.IsNullOrEmpty(sfl.ConditionExpression))))
                {
                    string exceptionMessage = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_OUTFLOW_NO_SPECIFY_FOR_GATEWAY, this.Name, process.Name);
                    RoutingValidationError routingError = CreateRoutingError(process, exceptionMessage, nameof(FormsResource.Properties.Resources.STR_VALIDATE_OUTFLOW_NO_SPECIFY_FOR_GATEWAY));
                    routingErrors.Add(routingError);
                }
            }
        }
    }
}
