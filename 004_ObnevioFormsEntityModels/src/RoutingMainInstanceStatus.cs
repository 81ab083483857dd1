/*
 * Values of RoutingMainInstanceStatus, as the callers name them; where two spellings stand for one state, both are listed.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public enum RoutingMainInstanceStatus
    {
        Unsync = 0,
        Running = 1,
        Completed = 2,
        Terminated = 3,
        Active = 4,
        Archived = 5,
        Canceled = TerminateByUser,
        Complete = Completed,
        Discarded = 8,
        InProgress = 9,
        RunningWithSuspendedTask = 10,
        Suspended = 11,
        TerminateByEndEvent = 12,
        TerminateByException = 13,
        TerminateByUser = 14,
        TerminatedByEndEvent = TerminateByEndEvent,
        TerminatedByError = TerminateByException
    }
}
