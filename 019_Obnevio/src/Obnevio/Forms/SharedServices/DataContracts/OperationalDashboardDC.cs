/*
 * Shapes the operational dashboard response: per-step task counts, milestone and approver totals,
 * instance totals, likely-overdue tasks and a duration summary, all gathered under
 * OperationalDashboardDCListResponse. Each nested list is a List subclass whose
 * CollectionDataContract sets its element and item names. Of these contracts, only the response
 * sets Namespace = "", so in XML the nested item contracts carry the serializer's default
 * namespace derived from the CLR namespace.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContract(Name = "operationalDashboard")]
    public class OperationalDashboardDC
    {
        /// <summary>
        /// StepId and Total are non-nullable and read back as 0 when missing, while the timing
        /// buckets below are nullable and stay null.
        /// </summary>
        [DataMember(Name = "stepId")]
        public int StepId { get; set; }

        [DataMember(Name = "taskName")]
        public string TaskName { get; set; }

        [DataMember(Name = "stage")]
        public string Stage { get; set; }

        [DataMember(Name = "total")]
        public int Total { get; set; }

        [DataMember(Name = "onTime")]
        public int? OnTime { get; set; }

        [DataMember(Name = "dueWithin24Hours")]
        public int? DueWithin24Hours { get; set; }

        [DataMember(Name = "overdue")]
        public int? Overdue { get; set; }

        [DataMember(Name = "likelyOverdue")]
        public int? LikelyOverdue { get; set; }
    }

    [DataContract(Name = "milestoneTotal")]
    public class MilestoneTotalDC
    {
        [DataMember(Name = "id")]
        public int? Id { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "total")]
        public int? Total { get; set; }

        [DataMember(Name = "cycleTime")]
        public double? CycleTime { get; set; }
    }
    /// <summary>
    /// Adds no members of its own; it serializes the inherited total and cycleTime members under
    /// its own contract name, durationSummary.
    /// </summary>
    [DataContract(Name = "durationSummary")]
    public class DurationSummaryDC : InstanceAverageTime
    {
    }

    [DataContract(Name = "instanceAverageTime")]
    public class InstanceAverageTime
    {
        [DataMember(Name = "total")]
        public int? Total { get; set; }

        [DataMember(Name = "cycleTime")]
        public double? CycleTime { get; set; }
    }

    [DataContract(Name = "approverTotal")]
    public class ApproverTotalDC
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "onTime")]
        public int? OnTime { get; set; }

        [DataMember(Name = "overdue")]
        public int? Overdue { get; set; }

        [DataMember(Name = "dueWithin24Hours")]
        public int? DueWithin24Hours { get; set; }

        /// <summary>
        /// The id is a string here, unlike the integer ids used elsewhere in these contracts.
        /// </summary>
        [DataMember(Name = "id")]
        public string Id { get; set; }
    }

    [CollectionDataContract(Name = "operationalDashboards", ItemName = "operationalDashboard")]
    public class OperationalDashboardDCList : List<OperationalDashboardDC> { }

    [CollectionDataContract(Name = "milestoneTotals", ItemName = "milestoneTotal")]
    public class MilestoneTotalDCList : List<MilestoneTotalDC> { }

    /// <summary>
    /// Holds the same MilestoneTotalDC items as MilestoneTotalDCList, but names each one
    /// milestoneHistoryTotal inside milestoneHistoryTotals.
    /// </summary>
    [CollectionDataContract(Name = "milestoneHistoryTotals", ItemName = "milestoneHistoryTotal")]
    public class MilestoneHistoryTotalDCList : List<MilestoneTotalDC> { }

    [CollectionDataContract(Name = "approverTotals", ItemName = "approverTotal")]
    public class ApproverTotalDCList : List<ApproverTotalDC> { }

    [DataContract(Namespace = "", Name = "operationalDashboardsResponse")]
    public class OperationalDashboardDCListResponse
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "operationalDashboards")]
        public OperationalDashboardDCList OperationalDashboardDCList { get; set; }

        [DataMember(Name = "totalInProgress")]
        public int? TotalInProgress { get; set; }

        [DataMember(Name = "totalSuspended")]
        public int? TotalSuspended { get; set; }

        [DataMember(Name = "userTaskInProgress")]
        public int? UserTaskInProgress { get; set; }

        [DataMember(Name = "userTaskSuspended")]
        public int? UserTaskSuspended { get; set; }

        [DataMember(Name = "milestoneTotals")]
        public MilestoneTotalDCList MilestoneTotalDCList { get; set; }

        /// <summary>
        /// Typed as MilestoneTotalDCList, so its entries serialize as milestoneTotal elements even
        /// though the member itself is named milestoneHistoryTotals.
        /// </summary>
        [DataMember(Name = "milestoneHistoryTotals")]
        public MilestoneTotalDCList MilestoneHistoryTotalDCList { get; set; }

        /// <summary>
        /// User and team totals share ApproverTotalDC, so both lists carry a name, an id and the
        /// onTime, overdue and dueWithin24Hours counts.
        /// </summary>
        [DataMember(Name = "userTotals")]
        public ApproverTotalDCList UserTotalDCList { get; set; }

        [DataMember(Name = "userTotalAvailable")]
        public int? UserTotalAvaialble { get; set; }

        [DataMember(Name = "teamTotals")]
        public ApproverTotalDCList TeamTotalDCList { get; set; }

        [DataMember(Name = "teamTotalUnassigned")]
        public int? TeamTotalUnassigned { get; set; }

        [DataMember(Name = "dashboardId")]
        public int? DashboardId { get; set; }

        [DataMember(Name = "isAdmin")]
        public bool? IsAdmin { get; set; }

        [DataMember(Name = "likelyOverdueTotal")]
        public int? LikelyOverdueTotal { get; set; }

        [DataMember(Name = "instanceTotalsList")]
        public InstanceTotalDCList instanceTotalsDCList { get; set; }

        [DataMember(Name = "taskRunningList")]
        public PerformanceMetricDCList taskRunningDCList { get; set; }

        [DataMember(Name = "taskLikelyOverdueList")]
        public TaskOverdueTotalDCList taskLikelyOverdueDCList { get; set; }

        /// <summary>
        /// A DurationSummaryDC, so this member carries the total and cycleTime members inherited
        /// from InstanceAverageTime.
        /// </summary>
        [DataMember(Name = "instanceSummary")]
        public DurationSummaryDC instanceDurationSummary { get; set; }

        /// <summary>
        /// Non-nullable, so a response that never sets it serializes DateTime.MinValue.
        /// </summary>
        [DataMember(Name = "lastUpdated")]
        public DateTime LastUpdated { get; set; }

    }

    [DataContract(Name = "instanceTotal")]
    public class InstanceTotalDC
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "total")]
        public int? Total { get; set; }
    }

    [CollectionDataContract(Name = "instanceTotals", ItemName = "instanceTotal")]
    public class InstanceTotalDCList : List<InstanceTotalDC> { }


    /// <summary>
    /// The contract name is taskLikelyOverdueTotal although the class is TaskOverdueTotal, and XML
    /// elements use the contract name.
    /// </summary>
    [DataContract(Name = "taskLikelyOverdueTotal")]
    public class TaskOverdueTotal
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "instanceName")]
        public string InstanceName { get; set; }

        /// <summary>
        /// DueDate is nullable, so a task without a due date serializes null, while InstanceId is a
        /// plain int that reads as 0 when missing.
        /// </summary>
        [DataMember(Name = "dueDate")]
        public DateTime? DueDate { get; set; }

        [DataMember(Name = "instanceId")]
        public int InstanceId { get; set; }

        [DataMember(Name = "resumeId")]
        public string ResumeId { get; set; }

        [DataMember(Name = "approverList")]
        public ApproverDCList ApproverList { get; set; }

        /// <summary>
        /// A decimal here rather than the int count used by OperationalDashboardDC.LikelyOverdue,
        /// so fractional values are kept.
        /// </summary>
        [DataMember(Name = "likelyOverdue")]
        public decimal? LikelyOverdue { get; set; }
        
        [DataMember(Name = "total")]
        public int? Total { get; set; }

        [DataMember(Name = "stepId")]
        public int? StepId { get; set; }
    }

    /// <summary>
    /// Each entry is written as taskLikelyOverdueTotal, which matches the item's own contract name.
    /// </summary>
    [CollectionDataContract(Name = "taskLikelyOverdueTotals", ItemName = "taskLikelyOverdueTotal")]
    public class TaskOverdueTotalDCList : List<TaskOverdueTotal> { }
}
