/*
 * Turns a RoutingMainInstanceStatus into localized display text taken from the resource strings.
 * AsDisplayString returns the text alone. GetDisplayStringForSorting puts the status's integer
 * value in front, so sorting the strings groups them by status code rather than by translated
 * wording. Unsync and any unlisted value share the unknown-status text.
 */
using FormsResource.Properties;

namespace Obnevio.Forms.EntityModels
{
    public static class RoutingMainInstanceStatusExtension
    {
        /// <summary>
        /// The status a stored integer stands for.
        /// </summary>
        public static RoutingMainInstanceStatus AsRoutingMainInstanceStatus(this int status)
        {
            return (RoutingMainInstanceStatus)status;
        }

        public static string AsDisplayString(this RoutingMainInstanceStatus rmis)
        {
            switch (rmis)
            {
                case RoutingMainInstanceStatus.Unsync:
                    return Resources.STR_PROCESS_STATUS_UNKNOWN;
                case RoutingMainInstanceStatus.Running:
                    return Resources.STR_RUNNING_INSTANCE;
                case RoutingMainInstanceStatus.Complete:
                    return Resources.STR_PROCESS_STATUS_COMPLETED;
                case RoutingMainInstanceStatus.Canceled:
                    return Resources.STR_CANCELED;
                case RoutingMainInstanceStatus.TerminatedByError:
                    return Resources.STR_PROCESS_FAILED;
                case RoutingMainInstanceStatus.TerminatedByEndEvent:
                    return Resources.STR_STATUS_COMPLETED_VIA_TERMINATE_END_EVENT;
                case RoutingMainInstanceStatus.RunningWithSuspendedTask:
                    return Resources.STR_STATUS_STEP_SUSPENDED;
                case RoutingMainInstanceStatus.Archived:
                    return Resources.STR_CS_ARCHIVED;
            }
            // Values with no listed case, such as an integer cast to the enum that names no
            // member, show as unknown status.
            return Resources.STR_PROCESS_STATUS_UNKNOWN;
        }

        public static string GetDisplayStringForSorting(this RoutingMainInstanceStatus rmis)
        {
            switch (rmis)
            {
                case RoutingMainInstanceStatus.Unsync:
                    // The prefix is the enum's integer written as plain digits with no padding. If
                    // any code reaches two digits, a text sort places 10 before 2.
                    return ((int)RoutingMainInstanceStatus.Unsync).ToString() + Resources.STR_PROCESS_STATUS_UNKNOWN;
                case RoutingMainInstanceStatus.Running:
                    return ((int)RoutingMainInstanceStatus.Running).ToString() + Resources.STR_RUNNING_INSTANCE;
                case RoutingMainInstanceStatus.Complete:
                    return ((int)RoutingMainInstanceStatus.Complete).ToString() + Resources.STR_PROCESS_STATUS_COMPLETED;
                case RoutingMainInstanceStatus.Canceled:
                    return ((int)RoutingMainInstanceStatus.Canceled).ToString() + Resources.STR_CANCELED;
                case RoutingMainInstanceStatus.TerminatedByError:
                    return ((int)RoutingMainInstanceStatus.TerminatedByError).ToString() + Resources.STR_PROCESS_FAILED;
                case RoutingMainInstanceStatus.TerminatedByEndEvent:
                    return ((int)RoutingMainInstanceStatus.TerminatedByEndEvent).ToString() + Resources.STR_STATUS_COMPLETED_VIA_TERMINATE_END_EVENT;
                case RoutingMainInstanceStatus.RunningWithSuspendedTask:
                    return ((int)RoutingMainInstanceStatus.RunningWithSuspendedTask).ToString() + Resources.STR_STATUS_STEP_SUSPENDED;
                case RoutingMainInstanceStatus.Archived:
                    return ((int)RoutingMainInstanceStatus.Archived).ToString() + Resources.STR_CS_ARCHIVED;
            }
            // Unlisted values take the Unsync prefix and text, so they sort together with Unsync.
            return ((int)RoutingMainInstanceStatus.Unsync).ToString() + Resources.STR_PROCESS_STATUS_UNKNOWN;
        }
    }
}
