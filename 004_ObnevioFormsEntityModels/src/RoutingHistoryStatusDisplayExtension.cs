/*
 * Turns a task's RoutingHistoryStatus into localized display text from the resource strings; a status with no
 * text of its own shows its name.
 */
using FormsResource.Properties;

namespace Obnevio.Forms.EntityModels
{
    public static class RoutingHistoryStatusDisplayExtension
    {
        /// <summary>
        /// A switch maps each listed status to resource text. Reassigned and ReassignedNoScript
        /// both give STR_REASSIGNED, and TaskSuspended and SuspendedByUser both give
        /// STR_SUSPENDED_TASK.
        /// </summary>
        public static string AsDisplayString(this RoutingHistoryStatus status)
        {
            switch (status)
            {
                // Only the spellings named in the cases match, so COMPLETE, Complete and complete
                // fall to the default; for example, RoutingHistoryStatus.COMPLETE displays as
                // "COMPLETE".
                case RoutingHistoryStatus.Completed:
                    return Resources.STR_COMPLETED;
                case RoutingHistoryStatus.Terminated:
                    return Resources.STR_STATUS_STEP_TERMINATED;
                case RoutingHistoryStatus.Assigned:
                    return Resources.STR_TASK_ASSIGNED;
                case RoutingHistoryStatus.Reassigned:
                case RoutingHistoryStatus.ReassignedNoScript:
                    return Resources.STR_REASSIGNED;
                case RoutingHistoryStatus.Running:
                    return Resources.STR_CURRENTLY_RUNNING;
                case RoutingHistoryStatus.Interrupted:
                    return Resources.STR_STATUS_STEP_INTERRUPTED;
                // Suspended gets the step-level text, while the two task-level suspensions below
                // share the task text.
                case RoutingHistoryStatus.Suspended:
                    return Resources.STR_STATUS_STEP_SUSPENDED;
                case RoutingHistoryStatus.TaskSuspended:
                case RoutingHistoryStatus.SuspendedByUser:
                    return Resources.STR_SUSPENDED_TASK;
                case RoutingHistoryStatus.Claimed:
                    return Resources.STR_CLAIMED;
                case RoutingHistoryStatus.Unclaimed:
                    return Resources.STR_UNCLAIMED;
                case RoutingHistoryStatus.AssignErr:
                    return Resources.STR_STATUS_STEP_ASSIGNMENT_ERROR;
                case RoutingHistoryStatus.Skipped:
                    return Resources.STR_STATUS_STEP_SKIPPED;
                // Any other value, including the upper-case spellings, shows its enum member name
                // from ToString(); for example, Escalated shows "Escalated" without a resource
                // lookup.
                default:
                    return status.ToString();
            }
        }
    }
}
