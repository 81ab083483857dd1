using Obnevio.Forms.EntityModels;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
	public enum LengthMetric
	{
		Longest,
		Shortest
	}

	public enum NumberMetric
	{
		Percentage,
		Count
	}

	public enum CountMetric
	{
		Most,
		Least
	}

	public enum SummaryType
	{
		Instance,
		Task
	}

	/// <summary>
	/// PerformanceDashboardFilter inherits properties from the DateFilter. \n
	/// It is used to specify the different filters for the performance dashboard query.
	/// </summary>
	[DataContract(Name = "performanceDashboardFilter")]
	public class PerformanceDashboardFilter : DateFilter
	{
		/// <summary>
		/// The date picker settings specified by the end user in the form of a JSON data string
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		[DataMember(Name = "pickerSettings")]
		public string PickerSettings { get; set; }

		/// <summary>
		/// Display the longest or shortest stage length
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		[DataMember(Name = "stageLength")]
		public LengthMetric? StageLength { get; set; }

		/// <summary>
		/// Display the longest or shortest task length
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		[DataMember(Name = "taskLength")]
		public LengthMetric? TaskLength { get; set; }

		/// <summary>
		/// Display the longest or shortest performance time length
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		[DataMember(Name = "performanceTimeLength")]
		public LengthMetric? PerformanceTimeLength { get; set; }

		/// <summary>
		/// Display in percentage or count completion status
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		[DataMember(Name = "completionStatus")]
		public NumberMetric? CompletionStatus { get; set; }

		/// <summary>
		/// Display the most or least overdue tasks
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		[DataMember(Name = "overdueTasks")]
		public CountMetric? OverdueTasks { get; set; }

		/// <summary>
		/// Display the most or least overdue tasks per user
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		[DataMember(Name = "overdueTasksByUser")]
		public CountMetric? OverdueTasksByUser { get; set; }

		/// <summary>
		/// Display the summaries based on instance or task.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		[DataMember(Name = "summaryType")]
		public SummaryType? SummaryType { get; set; }

		/// <summary>
		/// The JSON data string of the stages
		/// </summary>
		[DataMember(Name = "stages")]
		public string Stages { get; set; }

		/// <summary>
		/// The JSON data string of the steps
		/// </summary>
		[DataMember(Name = "steps")]
		public string Steps { get; set; }

		/// <summary>
		/// Type of step "task" or "milestone"
		/// </summary>
		[DataMember(Name = "stepType")]
		public string StepType { get; set; }
	}
}
