/*
 * Holds the filter choices for a performance dashboard and is serialized both as a data contract
 * and by Json.NET. Most properties are nullable and marked to drop nulls from JSON output. The
 * parameterized constructor sets the time zone and range text, turns the range text into start and
 * end dates, puts those dates on either the start-date or the end-date bounds, and then fills in
 * default metrics.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.EntityModels
{
  [DataContract(Name = "performanceDashboardFilter")]
  public class PerformanceDashboardFilter : DateFilter
  {
    /// <summary>
    /// Default step type that the parameterized constructor assigns to StepType.
    /// </summary>
    public const string STEP_TYPE_STAGE = "stage";

    /// <summary>
    /// These initializers run for both constructors, and because nulls are ignored, a JSON null
    /// leaves the default in place when Json.NET reads the object.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    [DataMember(Name = "newTabId")]
    public CombinedDashboardType? newTabId { get; set; } = CombinedDashboardType.Task;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    [DataMember(Name = "distributionType")]
    public DistributionType? distributionType { get; set; } = DistributionType.User;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    [DataMember(Name = "likelyOverdueType")]
    public LikelyOverdueType? likelyOverdueType { get; set; } = LikelyOverdueType.MostLikely;    

    public PerformanceDashboardFilter()
    {
    }

    public PerformanceDashboardFilter(string timezone, string dateRangeStr, bool startDateFilter, bool includeWeekends)
    {
      SetSourceTimeZone(timezone);
      DateRangeStr = dateRangeStr;

      // If there is predefined date data, set the date range.
      var dates = GetDateRange(dateRangeStr);
      // Only one pair of bounds gets the range; for example, passing false leaves StartDateFrom
      // and StartDateTo untouched and fills EndDateFrom and EndDateTo.
      if (startDateFilter)
      {
        StartDateFrom = dates.Start;
        StartDateTo = dates.End;
      }
      else
      {
        EndDateFrom = dates.Start;
        EndDateTo = dates.End;
      }

      // Initialize default values.
      this.IncludeWeekends = includeWeekends;
      this.TaskLength = LengthMetric.Longest;
      this.StageLength = LengthMetric.Longest;
      // This repeats the property initializer's value, so the default still holds even if the
      // initializer changes.
      this.likelyOverdueType = LikelyOverdueType.MostLikely;
      this.CompletionStatus = NumberMetric.Percentage;
      this.OverdueTasks = CountMetric.Most;
      this.StepType = STEP_TYPE_STAGE;
    }

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    [DataMember(Name = "pickerSettings")]
    public string PickerSettings { get; set; }

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    [DataMember(Name = "stageLength")]
    public LengthMetric? StageLength { get; set; }

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    [DataMember(Name = "taskLength")]
    public LengthMetric? TaskLength { get; set; }

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    [DataMember(Name = "performanceTimeLength")]
    public LengthMetric? PerformanceTimeLength { get; set; }

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    [DataMember(Name = "completionStatus")]
    public NumberMetric? CompletionStatus { get; set; }

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    [DataMember(Name = "overdueTasks")]
    public CountMetric? OverdueTasks { get; set; }

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    [DataMember(Name = "overdueTasksByUser")]
    public CountMetric? OverdueTasksByUser { get; set; }

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    [DataMember(Name = "summaryType")]
    public SummaryType? SummaryType { get; set; }

    /// <summary>
    /// Stages, Steps and StepType have no null-ignoring JsonProperty, so Json.NET writes them out
    /// even when they are null.
    /// </summary>
    [DataMember(Name = "stages")]
    public string Stages { get; set; }

    [DataMember(Name = "steps")]
    public string Steps { get; set; }

    [DataMember(Name = "stepType")]
    public string StepType { get; set; }
  }
}
