using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.SharedServices
{
    /// <summary>
    /// The ended states of a process instance (cf_bp_main_instances.status), by the numbers the routing engine
    /// writes (RoutingMainInstanceStatus): data retention purges instances in these states only.
    /// </summary>
    public enum ProcessStatus
    {
        Completed = RoutingMainInstanceStatus.Completed,
        Stopped = RoutingMainInstanceStatus.Terminated,
        Purged = RoutingMainInstanceStatus.Discarded,
        CompletedWithError = RoutingMainInstanceStatus.TerminateByException,
    }
}
