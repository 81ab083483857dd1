using System.Runtime.Serialization;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// This class indicates trigger the implicit throw event
    /// </summary>
    [DataContract(Name = "implicitThrowEvent", Namespace = "")]
    public class ImplicitThrowEvent : ThrowEvent
    {
        public override string ObjectName => FormsResource.Properties.Resources.STR_THROW_SIGNAL_EVT;

        protected override string GetDetailedRoutingObjectType() => "implicitThrowEvent";

        /// <summary>
        /// Nothing is thrown to a catcher: the event completes and the flow goes on.
        /// </summary>
        public override void Execute(int instanceId, IRoutingContext routingContext)
        {
            cf_bp_worker_instances workerInstance = routingContext.RoutingProcessInstanceList[instanceId];
            workerInstance.MarkAsToGetSubsequentStep();
            workerInstance.status = RoutingInstanceStatus.Completed;
            routingContext.IsTerminated = !this.UpdateEndStatus(workerInstance, routingContext);
        }
    }
}
