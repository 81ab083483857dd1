/*
 * The filter of a task metrics table (019 TaskMetricServices), read from the request's JSON: the date bounds of
 * DateFilter and comma-separated lists of steps, users (SIDs), teams and statuses; "all" or nothing means no bound.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.EntityModels.DataModels
{
    [DataContract(Name = "taskMetricFilter")]
    public class TaskMetricFilter : DateFilter
    {
        [DataMember(Name = "taskStatus")]
        public string TaskStatus { get; set; }

        /// <summary>The status strings of TaskStatus's RoutingHistoryStatus names; set by the query parameters.</summary>
        public List<string> TaskStatusList { get; set; }

        [DataMember(Name = "mainInstanceStatus")]
        public string MainInstanceStatus { get; set; }

        [DataMember(Name = "dueDateStatus")]
        public string DueDateStatus { get; set; }

        [DataMember(Name = "submissionAction")]
        public string SubmissionAction { get; set; }

        [DataMember(Name = "steps")]
        public string Steps { get; set; }

        [DataMember(Name = "users")]
        public string Users { get; set; }

        [DataMember(Name = "teams")]
        public string Teams { get; set; }

        [DataMember(Name = "titleStageId")]
        public string TitleStageId { get; set; }

        [DataMember(Name = "titleStepId")]
        public string TitleStepId { get; set; }
    }
}
