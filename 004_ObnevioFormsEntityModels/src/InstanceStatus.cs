/*
 * Statuses compared with a main instance's stored status: the main-instance values, and the branch values
 * for the states only a branch has.
 */
namespace Obnevio.Forms.EntityModels
{
    /// <summary>
    /// Each value takes its number by a cast from RoutingMainInstanceStatus or
    /// RoutingInstanceStatus, so a change to either source enum changes the value here without any
    /// edit. The names are listed alphabetically, not by number.
    /// </summary>
    public enum InstanceStatus
    {
        Archived = (int)RoutingMainInstanceStatus.Archived,
        Canceled = (int)RoutingMainInstanceStatus.Canceled,
        Complete = (int)RoutingMainInstanceStatus.Complete,
        /// <summary>
        /// Merged, Ready, Sleep, StepExecuted, the three SuspendedDueTo values and WaitForTrigger
        /// take their numbers from RoutingInstanceStatus; all the others come from
        /// RoutingMainInstanceStatus.
        /// </summary>
        Merged = (int)RoutingInstanceStatus.Merged,
        Ready = (int)RoutingInstanceStatus.Ready,
        Running = (int)RoutingMainInstanceStatus.Running,
        RunningWithSuspendedTask = (int)RoutingMainInstanceStatus.RunningWithSuspendedTask,
        Sleep = (int)RoutingInstanceStatus.Sleep,
        StepExecuted = (int)RoutingInstanceStatus.StepExecuted,
        SuspendedDueToError = (int)RoutingInstanceStatus.SuspendedDueToError,
        SuspendedDueToTaskError = (int)RoutingInstanceStatus.SuspendedDueToTaskError,
        SuspendedDueToTaskPostSubmissionError = (int)RoutingInstanceStatus.SuspendedDueToTaskPostSubmissionError,
        TerminatedByEndEvent = (int)RoutingMainInstanceStatus.TerminatedByEndEvent,
        TerminatedByError = (int)RoutingMainInstanceStatus.TerminatedByError,
        Unsync = (int)RoutingMainInstanceStatus.Unsync,
        WaitForTrigger = (int)RoutingInstanceStatus.WaitForTrigger
    }
}
