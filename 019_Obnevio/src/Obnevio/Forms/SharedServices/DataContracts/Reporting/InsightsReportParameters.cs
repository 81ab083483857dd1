/*
 * Request parameters for the insights reports, read under camel-case keys; the enum fields take
 * values from InsightsReportEnums, and the group-by type comes from DataFilterUtils.
 */
using Obnevio.Forms.CommonUtils.DataFilter;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts.Reporting
{
  [DataContract(Name = "insightsReportParameters")]
  public class InsightsReportParameters
  {
    [DataMember(Name = "bpId")]
    public int BpId { get; set; }

    [DataMember(Name = "dateRangeStr")]
    public string DateRangeStr { get; set; }

    [DataMember(Name = "viewType")]
    public ApproverType ViewType { get; set; }

    [DataMember(Name = "includeCompleted")]
    public bool IncludeCompleted { get; set; }

    [DataMember(Name = "sortMethod")]
    public SortType SortMethod { get; set; }

    [DataMember(Name = "heatMapMode")]
    public HeatMapMode HeatMapMode { get; set; }

    /// <summary>
    /// Nullable, so a missing threshold can be told apart from 0; the same holds for
    /// lowerThreshold.
    /// </summary>
    [DataMember(Name = "upperThreshold")]
    public double? UpperThreshold { get; set; }

    [DataMember(Name = "lowerThreshold")]
    public double? LowerThreshold { get; set; }

    /// <summary>
    /// The wire key is groupBytype with a lower-case t, so clients must send it spelled that way.
    /// </summary>
    [DataMember(Name = "groupBytype")]
    public DataFilterUtils.AnalyticsDateGroupByType GroupByType { get; set; }

    [DataMember(Name = "includeWeekends")]
    public bool IncludeWeekends { get; set; }

    [DataMember(Name = "repeatTime")]
    public int RepeatTime { get; set; } = 1;
  }
}
