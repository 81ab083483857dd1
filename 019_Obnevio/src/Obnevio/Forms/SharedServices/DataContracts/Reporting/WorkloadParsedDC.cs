/*
 * Data contracts for the workload stacked-bar payload, the InsightReportParsedDC wrapper shared by
 * all three chart parsers, and two plain task-holder classes. Each DataMember Name fixes the
 * serialized key, so a property can be renamed freely, but changing a Name changes what clients
 * receive.
 */
using Obnevio.Forms.EntityModels;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace Obnevio.Forms.SharedServices.DataContracts.Reporting
{
    [DataContract(Name = "analyticsWorkloadParsedDC")]
    public class WorkloadParsedDC
    {
        [DataMember(Name = "colorlist")]
        public List<string> ColorList { get; set; }

        [DataMember(Name = "legend")]
        public List<LegendDetails> LegendList { get; set; }

        [DataMember(Name = "data")]
        public Dataset Data { get; set; }

        /// <summary>
        /// WorkloadChartParser assigns the same list here and to Data.ValuesList, so both keys
        /// serialize the same bars.
        /// </summary>
        [DataMember(Name = "origValues")]
        public List<StackedBar> ValuesList { get; set; }

        [DataMember(Name = "x_axis")]
        public XAxis XAxis { get; set; }

        [DataMember(Name = "y_axis")]
        public YAxis YAxis { get; set; }

        [DataMember(Name = "stackedBarSummary")]
        public StackedBarChartSummaryDC StackedBarSummary { get; set; }

        /// <summary>
        /// One total per bar, completed plus in-progress, in the same order as origValues.
        /// </summary>
        [DataMember(Name = "stackedBarTotalCountList")]
        public List<double> StackedBarTotalCountList { get; set; }
    }

    [DataContract(Name = "stackedBarDetails")]

    public class StackedBarDetails
    {
        [DataMember(Name = "id")]
        public int? Id { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "sid")]
        public string Sid { get; set; }

        [DataMember(Name = "taskDetails")]
        public List<StackedBarDetailBasicDC> TaskDetails { get; set; }
    }

    [DataContract(Name = "stackedBarDetailBasicDC")]
    public class StackedBarDetailBasicDC
    {
        [DataMember(Name = "id")]
        public int? Id { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// With EmitDefaultValue false, a value of 0 is left out of the serialized output entirely.
        /// </summary>
        [DataMember(Name = "value", EmitDefaultValue = false)]
        public double Value { get; set; }

        [DataMember(Name = "sid")]
        public string Sid { get; set; }

        [DataMember(Name = "instanceId")]
        public int? InstanceId { get; set; }

        [DataMember(Name = "resumeId")]
        public string ResumeId { get; set; }

        [DataMember(Name = "submissionId")]
        public int? SubmissionId { get; set; }
    }

    [DataContract(Name = "y_axis")]
    public class YAxis
    {
        [DataMember(Name = "min")]
        public double? Min { get; set; }

        [DataMember(Name = "max")]
        public double? Max { get; set; }
    }

    [DataContract(Name = "x_axis")]
    public class XAxis
    {
        [DataMember(Name = "domain")]
        public List<int?> Domain { get; set; }

        [DataMember(Name = "map")]
        public Dictionary<int?, string> DomainToUser { get; set; }
    }

    [DataContract(Name = "legend_details")]
    public class LegendDetails
    {
        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "fullName")]
        public string FullName { get; set; }

        [DataMember(Name = "color")]
        public string Color { get; set; }
    }

    /// <summary>
    /// Completed and InProgress are nullable here, but WorkloadChartParser reads both with Value,
    /// so every bar it receives must have both set.
    /// </summary>
    [DataContract(Name = "value_details")]
    public class StackedBar
    {
        [DataMember(Name = "completed")]
        public double? Completed { get; set; }

        [DataMember(Name = "completed_detail")]
        public StackedBarDetails CompletedDetails { get; set; }

        [DataMember(Name = "inProgress")]
        public double? InProgress { get; set; }
        
        [DataMember(Name = "inProgress_detail")]
        public StackedBarDetails InProgressDetails { get; set; }

        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        [DataMember(Name = "id")]
        public int? Id { get; set; }
    }

    [DataContract(Name = "data")]
    public class Dataset
    {
        [DataMember(Name = "keys")]
        public List<string> Keys { get; set; }

        [DataMember(Name = "values")]
        public List<StackedBar> ValuesList { get; set; }
    }

    /// <summary>
    /// Each parser fills only its own chart property and leaves the other two null.
    /// </summary>
    [DataContract(Name = "insightReportParsedDC")]
    public class InsightReportParsedDC
    {
        [DataMember(Name = "workloadData")]
        public WorkloadParsedDC WorkloadData { get; set; }

        [DataMember(Name = "heatmapData")]
        public HeatmapParsedDC HeatmapData { get; set; }

        [DataMember(Name = "speedData")]
        public ScatterPlotParsedDC SpeedData { get; set; }
    }

    /// <summary>
    /// Plain class with public fields and no contract attributes.
    /// </summary>
    public class StackedBarTask
    {
        public task_metrics_mapping Task;
        public List<TaskApprover> Approvers;
        public string TeamName;
        public int? TeamId;
    }

    public class TaskApprover
    {
        public ApproverDC Approver;
        public task_metrics_mapping Task;
    }
}
