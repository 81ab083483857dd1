/*
 * Turns a task metrics request into a deserialized TaskMetricFilter, a retrieval mode and a list
 * mode. Initialize deserializes the JSON filter and sets the user's time zone as source and UTC as
 * destination before SetupDateFilter runs. It then expands the comma-separated TaskStatus into
 * status strings, which drive GetTaskRetrievalMode when no explicit retrieval mode is given.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.DataModels;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;


namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public class TaskMetricQueryParameters : DCFieldsSelectorBase, ITaskMetricQueryParameters
    {
        private TaskMetricFilter _TaskMetricsFilter;
        private TaskRetrievalMode _TaskRetrievalMode;
        private TaskListmode _TaskListMode;

        public TaskMetricFilter Filter
        {
            get
            {
                return _TaskMetricsFilter;
            }
        }

        public TaskRetrievalMode RetrievalMode
        {
            get { return _TaskRetrievalMode; }
        }

        public TaskListmode ListMode
        {
            get { return _TaskListMode; }
        }

        public TaskMetricQueryParameters(string process_fields, string filter, string task_mode, string retrieval_mode, string userTimeZoneId)
        {
            Initialize(process_fields, filter, task_mode, retrieval_mode, userTimeZoneId);
        }

        public void Initialize(string process_fields, string filter, string task_mode, string retrieval_mode, string userTimeZoneId)
        {
            _FieldArrayStr = process_fields;
            
            // MaxJsonLength is raised so long filter payloads are not rejected by the serializer's
            // default size limit.
            var serializer = new JavaScriptSerializer() { MaxJsonLength = int.MaxValue };
            _TaskMetricsFilter = serializer.Deserialize<TaskMetricFilter>(filter);

            //this is the time zone that the server thinks the user is in. 
            _TaskMetricsFilter.SetSourceTimeZone(userTimeZoneId); // user Timezone

            _TaskMetricsFilter.SetDestinationTimeZone("UTC"); // The timezone that we convert into

            _TaskMetricsFilter.SetupDateFilter();

            // Replaced on every call, so any value deserialized into TaskStatusList is discarded
            // and rebuilt from TaskStatus.
            _TaskMetricsFilter.TaskStatusList = new List<string>();
            // Each comma-separated name must be an exact RoutingHistoryStatus name, because
            // Enum.Parse here is case-sensitive and throws on an unknown name. Each parsed member
            // is then mapped through StatusString.
            if (!string.IsNullOrWhiteSpace(_TaskMetricsFilter.TaskStatus)){
                _TaskMetricsFilter.TaskStatusList.AddRange(_TaskMetricsFilter.TaskStatus.Split(',').Select(s => ((RoutingHistoryStatus)System.Enum.Parse(typeof(RoutingHistoryStatus), s)).StatusString()));
            }

            // An empty retrieval_mode derives the mode from the requested statuses; any other
            // value goes to the string overload.
            _TaskRetrievalMode = string.IsNullOrEmpty(retrieval_mode) ? GetTaskRetrievalMode(_TaskMetricsFilter.TaskStatusList) : GetTaskRetrievalMode(retrieval_mode);

            // An unparsable task_mode leaves the enum default.
            System.Enum.TryParse(task_mode, true, out _TaskListMode);
        }

        public TaskRetrievalMode GetTaskRetrievalMode(List<string> statusList)
        {
            List<string> completedStatusList = new List<string>() {
                RoutingHistoryStatus.Completed.StatusString(),
                RoutingHistoryStatus.Skipped.StatusString(),
                RoutingHistoryStatus.Cancelled.StatusString(),
                RoutingHistoryStatus.UnexpectedTermination.StatusString()
            };
            List<string> inProgressStatusList = new List<string>() {
                RoutingHistoryStatus.Completed.StatusString(),
                RoutingHistoryStatus.Skipped.StatusString(),
                RoutingHistoryStatus.Cancelled.StatusString(),
                RoutingHistoryStatus.InProgress.StatusString(),
                RoutingHistoryStatus.Assigned.StatusString(),
                RoutingHistoryStatus.Waiting.StatusString(),
                RoutingHistoryStatus.TimerRunning.StatusString(),
                RoutingHistoryStatus.UnexpectedTermination.StatusString()
            };
            List<string> workloadStatusList = new List<string>() {
                RoutingHistoryStatus.Completed.StatusString(),
                RoutingHistoryStatus.Assigned.StatusString(),
                RoutingHistoryStatus.InProgress.StatusString()
            };
            // Intersect yields distinct values, so a repeated status counts once. Six or all eight
            // in-progress statuses give All, but seven do not; for example, Completed, Skipped,
            // Cancelled, InProgress, Assigned and Waiting count six. Otherwise Completed, Assigned
            // and InProgress together give WorkloadDrilldown, and any completed-type status such
            // as Skipped gives CompletedDrilldown. Only Waiting, or an empty list, falls through
            // to InProgressDrilldown.
            int inProgressMatchCount = statusList.Intersect(inProgressStatusList).Count();
            if (inProgressMatchCount == 6 || inProgressMatchCount == inProgressStatusList.Count)
            {
                return TaskRetrievalMode.All;
            } 
            else if (statusList.Intersect(workloadStatusList).Count() == 3)
            {
                return TaskRetrievalMode.WorkloadDrilldown;
            }
            else if (statusList.Intersect(completedStatusList).Any())
            {
                return TaskRetrievalMode.CompletedDrilldown;
            }
            return TaskRetrievalMode.InProgressDrilldown;
        }

        public TaskRetrievalMode GetTaskRetrievalMode(string retrievalMode)
        {
            // Exact, case-sensitive comparison; every other string, including "Monitoring", yields
            // All.
            if(retrievalMode == "monitoring")
            {
                return TaskRetrievalMode.Monitoring;
            }
            return TaskRetrievalMode.All;
        }
    }
}
