using Obnevio.Forms.EntityModels;
using FormsModel.SharedContracts;
using FormsResource.Properties;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Base catch event: used for the sub types (start event, boundary event, intermediate catch event).
    /// </summary>
    [DataContract(Name = "baseCatchEvent", Namespace = "")]
    // We need this info, because when the instance of this class is deserialized from JObject, it can be converted to the specific subclass.
    [KnownType(typeof(StartEvent)), KnownType(typeof(BoundaryEvent)), KnownType(typeof(IntermediateCatchEvent))]
    
    public abstract class CatchEvent : Event
    {
        #region Properties

        [DataMember(Name = "isParallelTriggered", EmitDefaultValue = false)]
        public bool IsParallelMultiple { get; set; }

        /// <summary>
        /// Gets or sets the ID of the signal this node catches. Currently<br/>
        /// it is a foreign key of signals
        /// </summary>
        [DataMember(Name = "signalCatch", EmitDefaultValue = true)]
        public int SignalCatch { get; set; }

        /// <summary>
        /// Gets or sets the ID of the error this node catches. Currently<br/>
        /// it is a foreign PK of cf_custom_errors.custom_error_id
        /// </summary>
        [DataMember(Name = "errorCaught", EmitDefaultValue = false)]
        public int? ErrorCaught { get; set; }

        /// <summary>
        /// Gets or sets if specify a specific error to catch
        /// </summary>
        [DataMember(Name = "specificError", EmitDefaultValue = false)]
        public bool? specificError { get; set; }
        #endregion

        #region Override database methods

        protected override void CustomCreateDataInDb(cf_bp_steps newStep)
        {
            base.CustomCreateDataInDb(newStep);
            newStep.signal_catch = this.SignalCatch != 0 ? this.SignalCatch : (int?)null;           
        }

        protected override void CustomUpdateDataInDb(cf_bp_steps bpStepToUpdate)
        {
            base.CustomUpdateDataInDb(bpStepToUpdate);
            bpStepToUpdate.signal_catch = this.SignalCatch != 0 ? this.SignalCatch : (int?)null;
            
        }

        protected void InitializeOrUpdateCatchErrorEventStep(cf_bp_steps step, bool update = false, bool isInline = false)
        {

            if (step.step_sub_type == "error")
            {
                // remove the specific error mappings
                if ((specificError == null && ErrorCaught == null) || (specificError == true && ErrorCaught == -1))
                {
                    cf_bp_step_error_mapping err_mapping = step.cf_bp_step_error_mapping
                        .Where(m => m.step_id == step.step_id).FirstOrDefault();
                    if (err_mapping != null)
                    {
                        _AppContext.GetPersistenceContext().cf_bp_step_error_mapping.Remove(err_mapping);
                    }
                    return;
                }

                if (update)
                {
                    cf_bp_step_error_mapping err_mapping = step.cf_bp_step_error_mapping.Where(m => m.step_id == step.step_id).FirstOrDefault();
                    if (err_mapping != null)
                    {
                        err_mapping.custom_error_id = specificError == true ? ErrorCaught : null;
                        err_mapping.is_catch_all_errors = specificError == false ? true : (bool?)null;
                        return;
                    }
                }

                // otherwise, we need to insert a new error mapping
                cf_bp_step_error_mapping errmapping = new cf_bp_step_error_mapping()
                {
                    process_id = step.process_id,
                    step_id = step.step_id,
                    custom_error_id = specificError == true ? ErrorCaught : null,
                    is_catch_all_errors = specificError == false ? true : (bool?)null,
                    bp_id = step.cf_bp_processes.cf_business_processes.bp_id
                };
                step.cf_bp_step_error_mapping.Add(errmapping);
            }
        }
        #endregion

        #region Protected and Private Methods
        /// <summary>
        /// Updates the prev-ref per instances and updates the terminated status<br/>
        /// of worker instances for inclusive merges that could be going to be take place
        /// </summary>
        /// <param name="instanceBeingTerminated">The instance being terminated from another path</param>
        /// <param name="routingContext">Routing context containing message and instance's list</param>
        /// <remarks>
        /// Join: status can be set to terminate, parameter prev_ref and convergence table updated
        /// Merge: status needs to be changed to terminate and prev_ref needs to be set to the current
        /// worker instance being terminated. also convergence table needs to be updated to reflect the
        /// fact that the merge is in a terminated status.
        /// NOTE: it's extremely important to perform this logic prior to processing any wait states in
        /// the main flow of the ExecuteWorkerInstance since a terminated performer needs to skip the
        /// creation of work item information which is a partial feature in the whole execution of an
        /// instance
        /// </remarks>
        protected void UpdateInclusiveMerges(cf_bp_worker_instances instanceBeingTerminated, IRoutingContext routingContext)
        {
            _AppContext.GetPersistenceContext().SaveChanges();
            // find inclusive merges that are in waiting status in current branch
            // update the status of the convergence objects. Prev has to stay the same
            cf_bp_processes process = cf_bp_processes.GetProcessByProcessId(_AppContext,
                 instanceBeingTerminated.current_process_id, ProcessPreLoading.ForUpdateswithStepAndTransitions);
            var waitingMergeSteps = _AppContext.GetPersistenceContext().cf_bp_convergence.Where(c =>
                    c.bp_instance_id == instanceBeingTerminated.bp_instance_id).Select(c => c.step_id);
            var inclusiveMergeSteps = process.cf_bp_steps.Where(s => s.step_type == "incl-con"
                && waitingMergeSteps.Contains(s.step_id));
            var waitingMergeStepIds = new HashSet<int>(inclusiveMergeSteps.Select(s => s.step_id));

            var inclMergeStepIdsToUpdate = _FindReachableInclMergeStepIds(process, instanceBeingTerminated.current_step_id, waitingMergeStepIds);
            var inclMergesToUpdate = inclusiveMergeSteps.Where(s => inclMergeStepIdsToUpdate.Contains(s.step_id));
            UpdateInclusiveMergeSteps(instanceBeingTerminated, inclMergesToUpdate, routingContext);
        }

        /// <summary>
        /// Find only reachable inclusive merge steps from a SourceStepId
        /// </summary>
        /// <param name="process">The process to search</param>
        /// <param name="sourceStepId">The source step id</param>
        /// <param name="inclMergeStepIds">All inclusive merge step ids</param>
        private HashSet<int> _FindReachableInclMergeStepIds(cf_bp_processes process, int sourceStepId, HashSet<int> inclMergeStepIds)
        {
            var reachableInclMergeStepIds = new HashSet<int>();
            if (inclMergeStepIds.Contains(sourceStepId))
            {
                reachableInclMergeStepIds.Add(sourceStepId);
            }
            Queue<int> queue = new Queue<int>();
            HashSet<int> visited = new HashSet<int>();

            queue.Enqueue(sourceStepId);

            while (queue.Count != 0)
            {
                int currentStepId = queue.Dequeue();
                var transitios = process.cf_bp_transitions.Where(t => t.source_step_id == currentStepId).Select(t => t.target_step_id);

                foreach (int targetStepId in transitios)
                {
                    if (inclMergeStepIds.Contains(targetStepId))
                    {
                        reachableInclMergeStepIds.Add(targetStepId);
                    }

                    if (!visited.Contains(targetStepId))
                    {
                        queue.Enqueue(targetStepId);
                        visited.Add(targetStepId);
                    }
                }
            }
            return reachableInclMergeStepIds;
        }
        protected void tryRemoveResumeIdFromRoutingResponse(IRoutingContext routingContext, cf_bp_worker_instances workerInstance)
        {
            if (workerInstance.cf_bp_worker_instnc_to_resume != null)
            {
                foreach (cf_bp_worker_instnc_to_resume appInfo in workerInstance.cf_bp_worker_instnc_to_resume)
                {
                    if (routingContext.RoutingResponse != null && routingContext.RoutingResponse.ResumeId == appInfo.resume_id)
                    {
                        // workerInstance is a list the wait state of a shared application between form/task wait
                        // if the instance to cancel is waiting for the app, there might be other instances waiting on the app
                        // cancel here will share the app state among those instances. The one resuming the app should be able to
                        // resume the cancelling instances too. So need to remove resumeId from WorkerRepository so that it 
                        // won't try to resume this terminating wait state
                        routingContext.RoutingResponse.ResumeId = null;
                    }
                }
            }
        }


        #region
        protected void SetEndStatusForActivity(cf_bp_worker_instances processInstance)
        {
            processInstance.status = RoutingInstanceStatus.Complete;
        }

        protected void CompleteInstance(cf_bp_worker_instances processInstance)
        {
            processInstance.status = RoutingInstanceStatus.Completed;
        }

        #endregion
        #endregion
    }
}
