/*
 * Ends the whole main process instance when a terminate event executes. Execute builds a
 * RoutingMainProcessInstance from the worker's main instance id and current process. It then
 * cancels that instance as the built-in system user in terminate-end-event mode. Afterwards every
 * SKIPPED worker instance in the routing context is barred from getting a subsequent step.
 */
using Obnevio.Forms.EntityModels;
using System.Runtime.Serialization;
using System.Linq;
using FormsModel.AutoTriggerModels;


namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "terminateEventDefinition", Namespace = "")]
    public class TerminateEventDefinition : EventDefinition
    {
        public override TriggerContextBase RegisterEventTrigger(global::FormsModel.SharedContracts.AutoTriggerParameter triggerPara, IEntityContext appContext)
        {
            return null;
        }

        internal override string GetEventDefinitionType()
        {
            return "terminate";
        }

        public override void Execute(cf_bp_worker_instances workerInstance, IEntityContext appContext, IRoutingContext routingContext)
        {   
            var mainInstance = new RoutingMainProcessInstance()
            {
                _AppContext = appContext,
                MainProcessInstanceId = workerInstance.bp_instance_id,
                ProcessId = workerInstance.current_process_id
            };

            // The cancel is recorded against the built-in SYSTEM user rather than the current
            // logon user.
            var terminator = cf_users.GetSingleUserById(appContext, BuiltInUsers.SYSTEM);
            mainInstance.CancelProcessInstance(terminator, BPInstanceCancelMode.ByTerminateEndEvent, 0, routingContext, null);

            // following section temporarly keep it for processing other cancels because not cancelInstance is not implemented.
            foreach (var wiInList in routingContext.RoutingProcessInstanceList.Select(wi => wi.Value))
            {
                // Only SKIPPED instances are changed, and instances in any other status keep their
                // AllowedToGetSubsequentStep value.
                if (wiInList.status == RoutingInstanceStatus.SKIPPED)
                {
                    wiInList.AllowedToGetSubsequentStep = false;
                }
            }
        }
    }
}
