/*
 * Constants of the Forms model that the repositories compare with.
 */
namespace Obnevio.Forms.EntityModels
{
    public static partial class Constants
    {
        /// <summary>
        /// The states of a worker instance that is still at its step.
        /// </summary>
        public static class StepStatus
        {
            public const RoutingInstanceStatus Incomplete = RoutingInstanceStatus.Incomplete;
            public const RoutingInstanceStatus Undecided = RoutingInstanceStatus.Undecided;
            public const RoutingInstanceStatus FormEdited = RoutingInstanceStatus.FormEdited;
            public const RoutingInstanceStatus Assigned = RoutingInstanceStatus.Assigned;
            public const RoutingInstanceStatus Inprogress = RoutingInstanceStatus.InProgress;
            public const RoutingInstanceStatus FormProcessing = RoutingInstanceStatus.FormProcessing;
            public const RoutingInstanceStatus InprogressOrAssigned = RoutingInstanceStatus.InprogressOrAssigned;
        }

        /// <summary>
        /// The built-in monitor views, which no view profile row holds: their ids are below 0, the ids of stored views
        /// above it, and 0 is the user's default view.
        /// </summary>
        public enum SystemViews
        {
            ALL_PROCESSES = -1,
            ALL_PROCESS_INSTANCES = -2
        }
    }
}
