/*
 * Values of WorkerInstanceToResumeStatus, as the callers name them; where two spellings stand for one state, both are listed
 * and share its value: a task that nobody owns waits as New (a released one is Available), an owned one is Ready (assigned
 * by round robin; Claimed, ClaimTask when its owner took it).
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public enum WorkerInstanceToResumeStatus
    {
        New = 0,
        Ready = 1,
        ARCHIVED = Archived,
        Archived = 3,
        ASSIGNED = 4,
        Available = New,
        Canceled = 6,
        Claimed = Ready,
        ClaimTask = Ready,
        Complete = COMPLETED,
        COMPLETED = 10,
        DeletedByAdmin = 11,
        FINISHED = 12,
        IgnoredByAdmin = 13,
        In_Progress = 14,
        INTERRUPTED = 15,
        NotResumable = 16,
        NotResumableOnDeletedInstance = 17,
        NotResumableOnStoppedInstance = 18,
        Pending = 19,
        SKIPPED = Skipped,
        Skipped = 21,
        StartedClaimed = 22,
        StartedUnclaimed = 23,
        StartedWaiting = 24,
        Suspended = 25,
        Suspended_By_API = 26,
        Timeout = 27,
        Waiting = 28
    }
}
