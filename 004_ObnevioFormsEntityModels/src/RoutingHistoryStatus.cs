/*
 * Values of RoutingHistoryStatus, as the callers name them; where two spellings stand for one state, both are listed.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public enum RoutingHistoryStatus
    {
        Assigned = 0,
        AssignedByRoundRobin = 1,
        assignedByRoundRobin = 2,
        AssignErr = 3,
        AutoReassigned = 4,
        Cancel = 5,
        Canceled = 6,
        canceled = 7,
        Cancelled = 8,
        CLAIMED = 9,
        Claimed = 10,
        COMPLETE = 11,
        Complete = 12,
        complete = 13,
        Completed = 14,
        COPIED = 15,
        DUEDATEEDITED = 16,
        ERROR = 17,
        Error = 18,
        ERROR_CLOSED = 19,
        Escalated = 20,
        Failed = 21,
        GENERATED = 22,
        InProgress = 23,
        INTERRUPTED = 24,
        Interrupted = 25,
        INTERRUPTED_PARENT = 26,
        Interrupting = 27,
        MissingFormErr = 28,
        PRIORITYEDITED = 29,
        REASSIGNED = 30,
        Reassigned = 31,
        ReassignedNoScript = 32,
        RELEASED = 33,
        Released = 34,
        REMINDER = 35,
        REMINDER_ESCALATED = 36,
        ReminderInProgress = 37,
        ResumeFailed = 38,
        RETRYING = 39,
        Retrying = 40,
        RUNNING = 41,
        Running = 42,
        RUNNING_PARENT = 43,
        SKIPPED = 44,
        Skipped = 45,
        SKIPPED_PARENT = 46,
        Skipping = 47,
        start = 48,
        STARTED = 49,
        SubmittedSuspended = 50,
        SUSPENDED = 51,
        Suspended = 52,
        SUSPENDED_PARENT = 53,
        SuspendedByUser = 54,
        SuspendedInterruptedTimer = 55,
        SuspendedToRouteSubTasks = 56,
        TaskSuspended = 57,
        TaskSuspendedAfterSubmission = 58,
        Terminate = 59,
        TERMINATED = 60,
        Terminated = 61,
        TimerRunning = 62,
        Unclaimed = 63,
        UnexpectedTermination = 64,
        Waiting = 65,
        waiting = 66,
        WaitingForTaskAction = 67
    }

    /// <summary>
    /// The text a history row stores for a status. A state that stands under several spellings stores one code, the one the
    /// routing steps write and the task export maps back (a step's start row is its running row); any other status stores
    /// its name in lower case.
    /// </summary>
    public static class RoutingHistoryStatusExtension
    {
        public static string StatusString(this RoutingHistoryStatus status)
        {
            switch (status)
            {
                case RoutingHistoryStatus.Complete:
                case RoutingHistoryStatus.COMPLETE:
                case RoutingHistoryStatus.complete:
                case RoutingHistoryStatus.Completed:
                    return "complete";
                case RoutingHistoryStatus.Terminate:
                case RoutingHistoryStatus.TERMINATED:
                case RoutingHistoryStatus.Terminated:
                    return "terminate";
                case RoutingHistoryStatus.Interrupted:
                case RoutingHistoryStatus.INTERRUPTED:
                    return "interrupte";
                case RoutingHistoryStatus.Released:
                case RoutingHistoryStatus.RELEASED:
                case RoutingHistoryStatus.Unclaimed:
                    return "released";
                case RoutingHistoryStatus.start:
                case RoutingHistoryStatus.Running:
                case RoutingHistoryStatus.RUNNING:
                    return "running";
                case RoutingHistoryStatus.TaskSuspended:
                    return "tasksuspnd";
                case RoutingHistoryStatus.MissingFormErr:
                    return "noformerr";
                case RoutingHistoryStatus.ReassignedNoScript:
                    return "rrobassign";
                case RoutingHistoryStatus.SuspendedByUser:
                    return "tasksus2";
                default:
                    // Skipped/SKIPPED, Suspended/SUSPENDED, Claimed/CLAIMED, Reassigned/REASSIGNED, AssignErr and the rest.
                    return status.ToString().ToLowerInvariant();
            }
        }
    }
}
