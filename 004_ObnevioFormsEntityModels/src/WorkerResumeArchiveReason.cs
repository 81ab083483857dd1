/*
 * Values of WorkerResumeArchiveReason, as the callers name them; where two spellings stand for one state, both are listed.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public enum WorkerResumeArchiveReason
    {
        Completed = 0,
        Deleted = 1,
        Disabled = 2,
        InstanceCompleted = 3,
        InstanceTerminated = 4,
        Interrupted = 5,
        Reassign = 6,
        Reassigned = 7,
        RETRY = 8,
        Returned = 9,
        Revoked = 10,
        RoutingInstanceStopped = 11,
        Skipped = 12,
        Stopped = 13,
        Terminated = 14
    }
}
