/*
 * Handles a thrown error event by looking for a matching catch step in the ancestor processes and
 * starting a new worker instance on it. Execute runs under a lock fetched by main process instance
 * id and acts only while the throwing instance is WAITING. If a catch step is found, the new
 * instance is saved, given the thrower's cache and queued in the routing context. Otherwise a
 * logged routing exception is thrown.
 */
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using System;
using System.Linq;
using System.Runtime.Serialization;


namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "errorEventDefinition", Namespace = "")]
    public class ErrorEventDefinition : EventDefinition
    {
        public override global::FormsModel.AutoTriggerModels.TriggerContextBase RegisterEventTrigger(global::FormsModel.SharedContracts.AutoTriggerParameter triggerPara, Obnevio.Forms.EntityModels.IEntityContext appContext)
        {
            return null;
        }

        /// <summary>
        /// "error" becomes the step's sub type when this is the event's only definition.
        /// </summary>
        internal override string GetEventDefinitionType()
        {
            return "error";
        }


        public override void Execute(cf_bp_worker_instances workerInstance, IEntityContext appContext, IRoutingContext routingContext)
        {
            var throwErrorStep = workerInstance.cf_bp_steps;
            // Only the first error mapping is used, and a null step gives a null mapping, which
            // leads to the no-mapping exception.
            var throwErrorMapping = throwErrorStep?.cf_bp_step_error_mapping.FirstOrDefault();

            object instanceLock = null;
            routingContext.TryGetLockForMainInstance(workerInstance.cf_bp_main_instances.bp_instance_id, out instanceLock);

            lock (instanceLock)
            {
                // Any status other than WAITING returns without creating an instance or throwing.
                if (workerInstance.status != RoutingInstanceStatus.WAITING)
                {
                    return;
                }
                else if (throwErrorMapping != null && !throwErrorMapping.cf_bp_custom_errors.is_deleted)
                {
                    // The ancestor search matches catch steps by this error id, and a deleted
                    // custom error is treated the same as a missing mapping.
                    int catchErrorId = throwErrorMapping.cf_bp_custom_errors.error_id;
                    Tuple<cf_bp_worker_instances, cf_bp_steps> catchEventPair = cf_bp_worker_instances.findRefInstanceAndCatchErrorStepInAncestorProcess(workerInstance, catchErrorId);
                    // Item1 is the instance where the catch was found and Item2 is the catch step.
                    // For a boundary event the new instance's parent is Item1's parent, otherwise
                    // Item1 itself, and it starts RUNNING on the catch step's process.
                    if (catchEventPair != null && catchEventPair.Item2 != null)
                    {
                        // new an instance of catch event step
                        var newWorkerInstance = new cf_bp_worker_instances()
                        {
                            instance_type = (int)RoutingInstanceType.Process,
                            bp_instance_id = routingContext.MainProcessInstanceId,
                            status = RoutingInstanceStatus.RUNNING,
                            ref_instance_id = catchEventPair.Item1?.instance_id,
                            parent_instance_id = (catchEventPair.Item2.step_type == "boundaryEvent") ? catchEventPair.Item1?.parent_instance_id : (int?)catchEventPair.Item1?.instance_id,
                            current_step_id = catchEventPair.Item2.step_id,
                            current_process_id = catchEventPair.Item2.process_id
                        };
                        newWorkerInstance.Add(appContext);
                        ((IUnitOfWork)appContext).Commit(0);
                        // The commit comes before this call, which reads the new instance's
                        // instance_id to carry the thrower's cache across.
                        routingContext.CarryOverCacheForNewWorkerInstance(workerInstance.instance_id, newWorkerInstance.instance_id);
                        newWorkerInstance.MarkAsNotAttachToPersistentLayer();
                        routingContext.NewInstanceList.Add(newWorkerInstance);
                    }
                    else
                    {
                        // Raised when no ancestor step catches this error id.
                        throw CymeTixExceptionFactory.Current.NewExceptionToLog(workerInstance.bp_instance_id, routingContext.BPId, FormsErrorCode.ROUTING_NO_ERROR_CATCH_EVENT_STEPS);
                    }
                }
                else
                {
                    // Raised when the throwing step has no mapping or its custom error is deleted.
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(workerInstance.bp_instance_id, routingContext.BPId, FormsErrorCode.ROUTING_NO_ERROR_MAPPING_THROW_EVENT);
                }
            }
        }
    }
}
