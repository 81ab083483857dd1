using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// What a routing trigger answers for a step: a step waiting for its resume trigger has a task row
    /// (worker instance to resume) in the Waiting status.
    /// </summary>
    public enum RoutingResponseType
    {
        RoutingTriggerWaitingForResume = WorkerInstanceToResumeStatus.Waiting
    }
}
