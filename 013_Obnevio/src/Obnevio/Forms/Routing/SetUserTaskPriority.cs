/*
 * Routing job class whose Execute receives the worker instance, routing context and routing object
 * through the IRoutingJob contract.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.CommonUtils.Exceptions;
using Forms.Persistence.EntityFramework.Repositories;

namespace Obnevio.Forms.Routing {
    internal class SetUserTaskPriority : IRoutingJob {
        public void Execute(cf_bp_worker_instances processInstance, IRoutingContext routingContext, RoutingObject routingObject) {
        }
    }
}
