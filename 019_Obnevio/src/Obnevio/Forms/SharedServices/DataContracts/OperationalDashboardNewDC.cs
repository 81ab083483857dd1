/*
 * Describes the performance dashboard payload, gathered under PerformanceDashboardDC: instance and
 * task summaries, opened and closed counts per date for trends, and stage and step-occurrence
 * metrics. TrendMetricDCList names each of its entries trendMetric.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    /// <summary>
    /// KnownType registers TaskPerformanceDC, so a DataContractSerializer can write and read
    /// instances of it wherever a member in this graph is declared as one of its base types or as
    /// object.
    /// </summary>
    [DataContract(Name = "performanceDashboard")]
    [KnownType(typeof(TaskPerformanceDC))]
    public class PerformanceDashboardDC
    {
        [DataMember(Name = "dashboardId")]
        public int DashboardId { get; set; }

        [DataMember(Name = "dashboardName")]
        public string DashboardName { get; set; }

        [DataMember(Name = "instanceSummary")]
        public PerformanceSummaryDC InstanceSummary { get; set; }

        [DataMember(Name = "taskSummary")]
        public PerformanceSummaryDC TaskSummary { get; set; }

        [DataMember(Name = "trendMetrics")]
        public TrendMetricDCList TrendMetrics { get; set; }

        [DataMember(Name = "stageMetrics")]
        public StageMetricDCList StageMetrics { get; set; }

        [DataMember(Name = "stepsOccurrenceSummary")]
        public StepOccurrenceSummaryDCList StepsOccurrenceSummary { get; set; }

        [DataMember(Name = "stepsOccurrence")]
        public StepOccurrenceDCList StepsOccurrence { get; set; }

        [DataMember(Name = "iDistributionTotals")]
        public InstanceDistributionTotalDCList instanceDistributionTotalsDCList { get; set; }

        [DataMember(Name = "isAdmin")]
        public bool? IsAdmin { get; set; }

        [DataMember(Name = "lastUpdated")]
        public DateTime LastUpdated { get; set; }
    }

    [DataContract(Name = "trendMetric")]
    public class TrendMetricDC
    {
        /// <summary>
        /// All three members are nullable, so a trend point may lack a date or either count, and
        /// those read back as null.
        /// </summary>
        [DataMember(Name = "axisDate")]
        public DateTime? AxisDate { get; set; }

        [DataMember(Name = "openedCount")]
        public int? OpenedCount { get; set; }

        [DataMember(Name = "closedCount")]
        public int? ClosedCount { get; set; }
    }

    [CollectionDataContract(Name = "trendMetrics", ItemName = "trendMetric")]
    public class TrendMetricDCList : List<TrendMetricDC> { }
}
