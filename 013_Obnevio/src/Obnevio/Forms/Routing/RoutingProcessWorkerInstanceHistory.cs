/*
 * An empty data-contract model for routing worker instance history, with no members beyond what
 * BaseModel provides.
 */
using Obnevio.Forms.EntityModels;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "routingWorkerInstanceHistory", Namespace = "")]
    public class RoutingProcessWorkerInstanceHistory : BaseModel
    {
        public RoutingProcessWorkerInstanceHistory()
        {
        }
    }
}
