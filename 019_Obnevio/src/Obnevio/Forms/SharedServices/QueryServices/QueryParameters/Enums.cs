/*
 * Declares the listing-mode and option enums that the query parameter interfaces carry to say how
 * much of each entity to load. Most listing modes use NONE = 0 and ALL = -1. Because -1 has every
 * bit set, ALL & any member gives back that member. The [Flags] enums give each state its own bit
 * so that states can be combined with |.
 */
using System;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    /// <summary>
    /// Enum for specifying whether Forms Instance listing mode. Used for refinement of mining contents.
    /// </summary>
    public enum InstanceListingMode
    {
        ALL = -1,
        NONE = 0,
        /// <summary>
        /// None is an alias with the same value 0 as NONE, so either name parses to the same
        /// member.
        /// </summary>
        None = NONE,
        QUICK = 1

    }

    /// <summary>
    /// Enum for specifying the finite states held by tbForms.Instance.Status
    /// </summary>
    [Flags]
    public enum InstanceCategory
    {
        RUNNING = 1,
        COMPLETED = 2,
        CANCELLED = 4,
        TERMINATED = 8,
        ARCHIVED = 16,
        TERMINATEENDEVENT = 32,

        /// <summary>
        /// ALL sums to 47, which sets the RUNNING, COMPLETED, CANCELLED, TERMINATED and
        /// TERMINATEENDEVENT bits but not ARCHIVED (16), so (ALL &amp; ARCHIVED) is 0.
        /// </summary>
        ALL = 1 + 2 + 4 + 8 + 32
    }

    [Flags]
    public enum WorkerInstanceHistoryListingMode
    {
        ALL = -1,
        NONE = 0,
        RUNNING = 1,
        COMPLETE = 2,
        TERMINATED = 4,
        SUSPENDED = 8,
        INTERRUPTED = 16,
        /// <summary>
        /// From here each member doubles the one before it, keeping one bit per state: REASSIGNED
        /// is 32, RELEASED 64, and so on up to REMINDER at 16384.
        /// </summary>
        REASSIGNED = INTERRUPTED * 2,
        RELEASED = REASSIGNED * 2,
        CLAIMED = RELEASED * 2,
        ERROR = CLAIMED * 2,
        DUEDATEEDITED = ERROR * 2,
        PRIORITYEDITED = DUEDATEEDITED * 2,
        SKIPPED = PRIORITYEDITED * 2,
        RETRYING = SKIPPED * 2,
        INTERRUPTING = RETRYING * 2,
        REMINDER = INTERRUPTING * 2
    }
    [Flags]
    public enum WorkerInstanceHistoryResumeListingMode
    {
        ALL = -1,
        NONE = 0,
        None = NONE
    }

    public enum WorkerInstanceListingMode
    {
        ALL = -1,
        NONE = 0,
        None = NONE,
        /// <summary>
        /// These values are consecutive rather than powers of two, so they are single choices.
        /// PARTIAL_LISTING_ONLY_ACTIVE | UNASSIGNED is 3, which reads as USED_FOR_SKIP_ONLY.
        /// </summary>
        PARTIAL_LISTING_ONLY_ACTIVE = 1,

        UNASSIGNED = 2,
        USED_FOR_SKIP_ONLY = 3,
        USED_FOR_RETRY_ONLY = 4,
        USED_FOR_INTERRUPT_ONLY = 5

    }



    public enum SubmissionListingMode
    {
        ALL = -1,
        NONE = 0,
        START = 1,
        USERTASK = 2,
        FORM = 4,
        DATA = 8
    }

    public enum WorkerResumeListingMode
    {
        ALL = -1,
        NONE = 0,
        None = NONE
    }

    public enum InstanceSummaryListingMode
    {
        None = 0,
        /// <summary>
        /// Unlike most listing modes here, ALL is 1, not -1, so a test for -1 does not match it.
        /// </summary>
        ALL = 1
    }

    public enum TotalCountListingMode
    {
        Hide = 0,
        Show = 1
    }

    public enum ReportingMode
    {
        DEFAULT = 0,
        STATIC = 1
    }

    public enum TaskRetrievalMode
    {
        All = 0,
        CompletedDrilldown = 1,
        InProgressDrilldown = 2,
        WorkloadDrilldown = 3,
        Monitoring = 4
    }

    public enum ShowAttributesGroups
    {
        Hide = 0,
        Show = 1
    }

    public enum TaskListmode
    {
        Default = 0,
        User = 1,
        Team = 2,
        Step = 3
    }
}
