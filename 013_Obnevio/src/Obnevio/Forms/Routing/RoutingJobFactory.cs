/*
 * Static entry point that receives a routing job type together with the worker instance, routing
 * context and routing object for that job.
 */
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;

namespace Obnevio.Forms.Routing
{
    internal class RoutingJobFactory
    {
        public static void Execute(RoutingJobType type, cf_bp_worker_instances processInstance, IRoutingContext routingContext, RoutingObject routingObject)
        {
        }
    }
}
