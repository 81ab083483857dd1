/*
 * Internal contract for a job run on one worker instance with its routing context and routing
 * object.
 */
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.Routing
{
    interface IRoutingJob
    {
        void Execute(cf_bp_worker_instances processInstance, IRoutingContext routingContext, RoutingObject routingObject);
    }
}
