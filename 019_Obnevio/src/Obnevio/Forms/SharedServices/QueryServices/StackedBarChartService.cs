/*
 * Builds a stacked-bar workload chart for one workflow's task metrics, grouped either per
 * individual approver or per team. ReportServiceSetUp must run first, because it copies the query
 * parameters into fields that the filter, grouping, bars and summary all read. GetRawDataList runs
 * one filtered query and wraps each task with its individual approvers and team.
 * GetGroupedDataList sorts those into bars and, in user view, fills the sid-to-snapshot map that
 * GetWorkloadDisplayName reads. So the user-view summary depends on grouping having already run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.SharedServices.DataContracts.Reporting;
using System.Linq.Expressions;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    public class StackedBarChartService : InsightsReportService<List<StackedBarTask>, List<StackedBar>, StackedBarChartSummaryDC, WorkloadChartParser>
    {
        /// <summary>
        /// Both suspended statuses and running count as in progress for the bars. The summary's
        /// in-progress top-five list matches RUNNING alone.
        /// </summary>
        private readonly List<string> IN_PROGRESS_STATUS = new List<string> { TaskMetricServices.SUSPENDED, TaskMetricServices.RUNNING, TaskMetricServices.SUSPENDED2 };
        private readonly List<string> COMPLETE_STATUS = new List<string> { TaskMetricServices.COMPLETE };
        /// <summary>
        /// Column name handed to Utility.FastContains when GetFilterCriteria builds the status
        /// condition.
        /// </summary>
        public const string TASK_METRIC_STATUS_COLUMN = "status";

        private ApproverType viewType;
        private SortType sortMethod;
        private bool includeCompleted;
        private string dateRangeStr;
        private int bpId;
        /// <summary>
        /// Created once in the constructor and reused for every raw-data query this instance makes.
        /// </summary>
        private TaskMetricsMappingQueryObject TaskQueryObject;

        /// <summary>
        /// Keyed by approver sid. It is filled only in user view when webApiContext is non-null,
        /// and every display-name lookup indexes it directly.
        /// </summary>
        private Dictionary<string, cf_user_snapshot> SidToLatestSnapshot;

        public StackedBarChartService(IWebApiContext webApiContext, TimeZoneInfo overrideTimeZone = null, bool checkIfAuthorized = true) : base(webApiContext, overrideTimeZone, checkIfAuthorized)
        {
            TaskQueryObject = new TaskMetricsMappingQueryObject();
        }

        /// <summary>
        /// Stores the parameters that later steps read. GetFilterCriteria needs bpId,
        /// includeCompleted and dateRangeStr; grouping needs viewType and sortMethod.
        /// </summary>
        protected override void ReportServiceSetUp(InsightsReportParameters queryParam)
        {
            viewType = queryParam.ViewType;
            includeCompleted = queryParam.IncludeCompleted;
            bpId = queryParam.BpId;
            sortMethod = queryParam.SortMethod;
            dateRangeStr = queryParam.DateRangeStr;
        }

        protected override List<StackedBarTask> GetRawDataList()
        {
            // The filter is an expression tree, so it can be passed to the query object as a whole
            // rather than run in memory here.
            Expression<Func<task_metrics_mapping, bool>> filter = GetFilterCriteria();

            IEnumerable<task_metrics_mapping> queryResult = TaskQueryObject.DoTaskMetricWithApproversQuery(filter, webApiContext.AppContext);

            List<StackedBarTask> stackedBarTasks = new List<StackedBarTask>();
            foreach (task_metrics_mapping task in queryResult)
            {
                // Each task is wrapped once, so later grouping and summary passes reuse the
                // approver list and team name without querying again.
                stackedBarTasks.Add(GetTaskApprovers(task));
            }
            return stackedBarTasks;
        }

        protected override List<StackedBar> GetGroupedDataList(List<StackedBarTask> rawDataList)
        {
            if (viewType == ApproverType.User)
            {
                //Only consider tasks with one assignee
                var userGroups = rawDataList.Where(t => t.Approvers.Count == 1).SelectMany(t => t.Approvers).GroupBy(u => u.Approver.sid);
                // The snapshot map is skipped without a web context. Any display-name lookup in
                // user view then has no map to read.
                if (webApiContext != null)
                {
                    //Update user snapshot for each user
                    List<string> userSids = userGroups.Select(group => group.Key).ToList();
                    // Only sids from single-approver tasks are fetched. The user summary lists
                    // draw from a subset of the same approvers, so their lookups use keys loaded
                    // here.
                    SidToLatestSnapshot = UserServices.GetLatestUserSnapshotsDict(webApiContext.AppContext, userSids);
                }
                // The ordering is lazy; reassigning through ref makes the bars below come out
                // sorted.
                SortUserGroup(ref userGroups);

                return GenerateUserStackedBars(userGroups);
            }
            else
            {
                // Tasks with no team are dropped from team bars. The key is cast to int? to match
                // the grouping type that SortTeamGroup and GenerateTeamStackedBars take.
                var teamGroupings = rawDataList.Where(t => t.TeamId != null).GroupBy(t => (int?)t.TeamId);
                SortTeamGroup(ref teamGroupings);

                return GenerateTeamStackedBars(teamGroupings);
            }
        }

        protected override StackedBarChartSummaryDC GetSummaryData(List<StackedBarTask> rawDataList, List<StackedBar> groupedDataList)
        {
            StackedBarChartSummaryDC summary;
            // Team view: each list counts tasks per team, keeps the five largest, and breaks ties
            // by team name. The completed list matches COMPLETE and the in-progress list matches
            // RUNNING.
            if (viewType != ApproverType.User)
            {
                summary = new StackedBarChartSummaryDC
                {
                    MostWorkloadDetail = rawDataList.Where(a => a.TeamId.HasValue)
                                .GroupBy(a => (int?)a.TeamId)
                                .Select(u => new StackedBarDetailBasicDC { Id = u.Key, Name = u.FirstOrDefault().TeamName, Value = u.Count() })
                                .OrderByDescending(h => h.Value)
                                .ThenBy(h => h.Name)
                                .Take(5)
                                .ToList(),
                    MostCompletedDetail = rawDataList.Where(k => k.Task.status.Equals(TaskMetricServices.COMPLETE)).Where(a => a.TeamId.HasValue)
                                .GroupBy(a => (int?)a.TeamId)
                                .Select(u => new StackedBarDetailBasicDC { Id = u.Key, Name = u.FirstOrDefault().TeamName, Value = u.Count() })
                                .OrderByDescending(h => h.Value)
                                .ThenBy(h => h.Name)
                                .Take(5)
                                .ToList(),
                    MostInProgressDetail = rawDataList.Where(k => k.Task.status.Equals(TaskMetricServices.RUNNING)).Where(a => a.TeamId.HasValue)
                                .GroupBy(a => (int?)a.TeamId)
                                .Select(u => new StackedBarDetailBasicDC { Id = u.Key, Name = u.FirstOrDefault().TeamName, Value = u.Count() })
                                .OrderByDescending(h => h.Value)
                                .ThenBy(h => h.Name)
                                .Take(5)
                                .ToList()
                };
            }
            else
            {
                // User view: only single-approver tasks whose approver has a user_id are counted,
                // grouped by sid. Example: a user with 7 running tasks ranks above one with 4, and
                // equal counts fall back to display-name order.
                summary = new StackedBarChartSummaryDC
                {
                    MostWorkloadDetail = rawDataList.Where(k => k.Approvers.Count == 1).SelectMany(t => t.Approvers).Where(u => u.Approver.user_id.HasValue)
                                .GroupBy(a => a.Approver.sid)
                                .Select(u => new StackedBarDetailBasicDC
                                {
                                    Id = u.FirstOrDefault().Approver.user_id,
                                    Name = GetWorkloadDisplayName(u),
                                    Value = u.Count(),
                                    Sid = u.FirstOrDefault()?.Approver.sid
                                })
                                .OrderByDescending(h => h.Value)
                                .ThenBy(h => h.Name)
                                .Take(5)
                                .ToList(),

                    MostCompletedDetail = rawDataList.Where(k => k.Task.status.Equals(TaskMetricServices.COMPLETE) && k.Approvers.Count == 1).SelectMany(t => t.Approvers).Where(u => u.Approver.user_id.HasValue)
                                .GroupBy(a => a.Approver.sid)
                                .Select(u => new StackedBarDetailBasicDC
                                {
                                    Id = u.FirstOrDefault().Approver.user_id,
                                    Name = GetWorkloadDisplayName(u),
                                    Value = u.Count(),
                                    Sid = u.FirstOrDefault()?.Approver.sid
                                })
                                .OrderByDescending(h => h.Value)
                                .ThenBy(h => h.Name)
                                .Take(5)
                                .ToList(),

                    MostInProgressDetail = rawDataList.Where(k => k.Task.status.Equals(TaskMetricServices.RUNNING) && k.Approvers.Count == 1).SelectMany(t => t.Approvers).Where(u => u.Approver.user_id.HasValue)
                                .GroupBy(a => a.Approver.sid)
                                .Select(u => new StackedBarDetailBasicDC
                                {
                                    Id = u.FirstOrDefault().Approver.user_id,
                                    Name = GetWorkloadDisplayName(u),
                                    Value = u.Count(),
                                    Sid = u.FirstOrDefault()?.Approver.sid
                                })
                                .OrderByDescending(h => h.Value)
                                .ThenBy(h => h.Name)
                                .Take(5)
                                .ToList(),
                };
            }

            // Unassigned means a SUSPENDED task with no individual approver and no team. Team
            // approver entries were already stripped in GetTaskApprovers, so a task offered only
            // to a team is not counted here if it carries a team id.
            summary.UnassginedDetail = new StackedBarDetailBasicDC
            {
                Id = null,
                Name = FormsResource.Properties.Resources.STR_UNASSIGNED,
                Value = rawDataList.Count(r => r.Task.status.Equals(TaskMetricServices.SUSPENDED) && (!r.Approvers.Any() && !r.TeamId.HasValue))
            };

            // Counts tasks with more than one individual approver, which are the tasks that user
            // bars and user summaries leave out.
            summary.AvailableDetail = new StackedBarDetailBasicDC
            {
                Id = null,
                Name = FormsResource.Properties.Resources.STR_AVAILABLE,
                Value = rawDataList.Count(r => r.Approvers.Count > 1)
            };

            return summary;
        }

        private List<StackedBar> GenerateUserStackedBars(IEnumerable<IGrouping<string, TaskApprover>> userGrouping)
        {
            // Approvers without a user_id get a synthetic negative id: the first such group gets
            // -100, the next -101, and so on. The id is written back onto the group's first
            // approver, so the detail Ids set later in the same initializer read the same value.
            int idx = -100;
            // Per-user bar: in-progress details list the five oldest tasks by creation date.
            // Completed details list the five most recently finished, and only when
            // includeCompleted is set; otherwise the count is 0 and the details are null.
            return userGrouping.Select(t => new StackedBar
            {
                Id = t.FirstOrDefault().Approver.user_id == null ? (t.FirstOrDefault().Approver.user_id = idx--) : t.FirstOrDefault().Approver.user_id,
                DisplayName = GetWorkloadDisplayName(t),
                InProgress = t.Where(ta => IN_PROGRESS_STATUS.Contains(ta.Task.status)).Count(),
                InProgressDetails = new StackedBarDetails
                {
                    Id = t.FirstOrDefault().Approver.user_id,
                    Name = GetWorkloadDisplayName(t),
                    Sid = t.FirstOrDefault()?.Approver.sid,
                    TaskDetails = t.Where(q => IN_PROGRESS_STATUS.Contains(q.Task.status))
                                    .OrderBy(q => q.Task.creation_date)
                                    .Take(5)
                                    .Select(s => new StackedBarDetailBasicDC
                                        {
                                            Id = s.Task.id,
                                            Name = s.Task.origin_step_name,
                                            ResumeId = s.Task.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == s.Task.step_id)?.resume_id,
                                            InstanceId = s.Task.cf_bp_worker_instances.bp_instance_id
                                        })
                                    .ToList()
                },
                Completed = includeCompleted ? t.Where(ta => COMPLETE_STATUS.Contains(ta.Task.status)).Count() : 0,
                CompletedDetails = includeCompleted ? new StackedBarDetails
                {
                    Id = t.FirstOrDefault().Approver.user_id,
                    Name = GetWorkloadDisplayName(t),
                    Sid = t.FirstOrDefault()?.Approver.sid,
                    TaskDetails = t.Where(q => COMPLETE_STATUS.Contains(q.Task.status))
                                    .OrderByDescending(q => q.Task.finish_date)
                                    .Take(5)
                                    .Select(s => new StackedBarDetailBasicDC
                                    {
                                        Id = s.Task.id,
                                        Name = s.Task.origin_step_name,
                                        InstanceId = s.Task.cf_bp_worker_instances.bp_instance_id,
                                        SubmissionId = s.Task.cf_bp_worker_instance_history.submission_id,
                                    })
                                    .ToList()
                } : null
            }).ToList();
        }

        /// <summary>
        /// One bar per team. Counts and the include-completed rule follow the user bars, but
        /// details list approvers within the team rather than individual tasks.
        /// </summary>
        private List<StackedBar> GenerateTeamStackedBars(IEnumerable<IGrouping<int?, StackedBarTask>> teamGrouping)
        {
            return teamGrouping.Select(t => new StackedBar
            {
                Id = t.Key,
                DisplayName = t.FirstOrDefault()?.TeamName,
                InProgress = t.Where(st => IN_PROGRESS_STATUS.Contains(st.Task.status)).Count(),
                InProgressDetails = GetBarDetailsForTeamGroup(t, IN_PROGRESS_STATUS),
                Completed = includeCompleted ? t.Where(st => COMPLETE_STATUS.Contains(st.Task.status)).Count() : 0,
                CompletedDetails = includeCompleted ? GetBarDetailsForTeamGroup(t, COMPLETE_STATUS) : null,
            }).ToList();

        }

        /// <summary>
        /// Ranks up to five approvers within a team by how many matching tasks they hold, breaking
        /// ties by name. Tasks with no approver that has a user_id are pooled under one shared
        /// placeholder approver, so they form a single entry.
        /// </summary>
        private StackedBarDetails GetBarDetailsForTeamGroup(IGrouping<int?, StackedBarTask> group, List<string> taskStatus)
        {
            var emptyApprover = new TaskApprover { Approver = new ApproverDC() }; 
            var emptyApprovers = new List<TaskApprover> { emptyApprover };

            // The entry's name falls back to the username when the approver's name is null or
            // empty.
            return new StackedBarDetails
            {
                Id = group.Key,
                Name = group.FirstOrDefault()?.TeamName,
                TaskDetails = group.Where(q => taskStatus.Contains(q.Task.status))
                                .SelectMany(a => !a.Approvers.Where(u => u.Approver.user_id.HasValue).Any() ? emptyApprovers : a.Approvers.Where(u => u.Approver.user_id.HasValue))
                                .GroupBy(a => a.Approver.sid)
                                .OrderByDescending(k => k.Count())
                                .ThenBy(h => h.FirstOrDefault().Approver.name)
                                .Take(5)
                                .Select(s => new StackedBarDetailBasicDC
                                {
                                    Id = s.FirstOrDefault().Approver.user_id,
                                    Name = string.IsNullOrEmpty(s.FirstOrDefault()?.Approver.name) ? s.FirstOrDefault()?.Approver.username : s.FirstOrDefault()?.Approver.name,
                                    Value = s.Count()
                                }).ToList()
            };
        }

        /// <summary>
        /// Uses the resume entry matching the task's current step if one exists; otherwise it uses
        /// the completed-task approver lookup. Entries with a team_id are dropped, so Approvers
        /// holds only individual users.
        /// </summary>
        private StackedBarTask GetTaskApprovers(task_metrics_mapping task)
        {
            IEnumerable<cf_bp_worker_instnc_to_resume> stageWorkerInstanceToResume = task.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.Where(wir => wir.step_id == task.step_id);
            var approverlist = (stageWorkerInstanceToResume.Any() ? TaskMetricServices.GetApproverList(stageWorkerInstanceToResume.First()) : TaskMetricServices.GetApproverListCompletedTaskMetric(task, this.webApiContext))
                                .Where(a => !a.team_id.HasValue)
                                .Select(a => new TaskApprover { Task = task, Approver = a }).ToList();

            string teamName = task.team?.name;
            // A deleted team keeps its name, wrapped in the deleted-name format, so its bar still
            // shows but is marked.
            if (task.team != null && task.team.is_deleted)
            {
                teamName = string.Format(FormsResource.Properties.Resources.STR_DELETED_STEP_NAME_FORMAT, teamName);
            }

            return new StackedBarTask()
            {
                Task = task,
                Approvers = approverlist,
                TeamName = teamName,
                TeamId = task.team?.id
            };
        }

        /// <summary>
        /// Combines three conditions: the workflow id matches, the status is in the allowed list,
        /// and the finish date is empty or falls inside the date range. The tm =&gt; true term only
        /// seeds the And chain.
        /// </summary>
        private Expression<Func<task_metrics_mapping, bool>> GetFilterCriteria()
        {
            Expression<Func<task_metrics_mapping, bool>> workflowCriteria = Utility.And<task_metrics_mapping>(tm => true, tm => tm.bp_id == bpId);

            List<string> tskStatusList = new List<string> { TaskMetricServices.SUSPENDED, TaskMetricServices.SUSPENDED2, TaskMetricServices.RUNNING };
            // Completed tasks are queried only when the chart will show them.
            if (includeCompleted) tskStatusList.Add(TaskMetricServices.COMPLETE);
            Expression<Func<task_metrics_mapping, bool>> taskCriteria = Utility.And<task_metrics_mapping>(workflowCriteria, Utility.FastContains<task_metrics_mapping, string>(tskStatusList, TASK_METRIC_STATUS_COLUMN));

            var dateRange = GetQueryDateRange();
            // Open tasks have no finish date, so the null check keeps them whatever range is
            // chosen.
            return Utility.And<task_metrics_mapping>(taskCriteria, t => t.finish_date == null || (t.finish_date <= dateRange.End && t.finish_date >= dateRange.Start));
        }

        /// <summary>
        /// Resolves the parameter's range string in the user's time zone. When the range has no
        /// end, one is derived from the parsed range type and converted from that zone to UTC.
        /// </summary>
        private DateRange GetQueryDateRange()
        {
            DateFilter dateFilter = new DateFilter();
            dateFilter.SetSourceTimeZone(userTimeZone.Id);

            DateRange dateRange = dateFilter.GetDateRange(dateRangeStr, null, null);
            if (dateRange.End == null)
            {
                DateRangeType dateRangeType = dateFilter.ParseDateProperty(dateRangeStr);
                dateRange.End = dateFilter.GetRangeEndForNull(dateRangeType, userTimeZone.Id, "UTC");
            }

            return dateRange;
        }

        /// <summary>
        /// NumberOfTasks orders users by descending task count, then by display name. Any other
        /// sort method orders by display name alone.
        /// </summary>
        private void SortUserGroup(ref IEnumerable<IGrouping<string, TaskApprover>> userGrouping)
        {
            if(sortMethod == SortType.NumberOfTasks)
            {
                userGrouping = userGrouping.OrderByDescending(g => g.Count()).ThenBy(g => GetWorkloadDisplayName(g));
            }
            else
            {
                userGrouping = userGrouping.OrderBy(g => GetWorkloadDisplayName(g));
            }
        }

        /// <summary>
        /// Same two orderings as for users, using the team name taken from the group's first task.
        /// </summary>
        private void SortTeamGroup(ref IEnumerable<IGrouping<int?, StackedBarTask>> teamGrouping)
        {
            if (sortMethod == SortType.NumberOfTasks)
            {
                teamGrouping = teamGrouping.OrderByDescending(g => g.Count()).ThenBy(g => g.FirstOrDefault().TeamName);
            }
            else
            {
                teamGrouping = teamGrouping.OrderBy(g => g.FirstOrDefault().TeamName);
            }
        }

        /// <summary>
        /// Indexes the snapshot map by sid, so a sid missing from it raises KeyNotFoundException. A
        /// snapshot with no user_id, or whose user is not activated, has its display name wrapped
        /// in the unknown-user format.
        /// </summary>
        public virtual string GetWorkloadDisplayName(IGrouping<string, TaskApprover> userTaskGroup)
        {
            var snapshot = SidToLatestSnapshot[userTaskGroup.Key];
            if(!snapshot.user_id.HasValue || !snapshot.cf_users.IsActivated)
            {
                return string.Format(FormsResource.Properties.Resources.STR_USERNAME_UNKNOWN, snapshot.GetDisplayName());
            }
            else
            {
                return snapshot.GetDisplayName();
            }
        }
    }
}
