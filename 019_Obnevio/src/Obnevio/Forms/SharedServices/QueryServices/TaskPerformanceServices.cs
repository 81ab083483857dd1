/*
 * Builds the task-level performance dashboard for one business process from completed
 * worker-instance history rows. GetInternal checks view access unless a cache refresh is running,
 * builds the row filter and calls ConvertToDC. ConvertToDC fills each requested section of the
 * response, either from a cached dictionary or by running the matching private Convert/Get method.
 * The filters, sorting and cycle-time maths in those methods all read the shared _Filter,
 * _FieldSelector and maxRecords state from the base class. When updateCache and useCache are both
 * set, the section dictionary is written back to CacheStorage under the key from GetCacheKey.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Linq.Expressions;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.SharedServices.DataContracts;
using System.Text.RegularExpressions;
using System.Globalization;
using Newtonsoft.Json;
using System.Data.Entity;
using System.Data.Entity.SqlServer;
using System.Runtime.Caching;


using SharedServices.InternalObjects;
using FormsResource.Properties;
using System.Collections;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    public class TaskPerformanceServices : PerformanceDashboardServices
    {
        // there's a setting with the importer settings for showing the number of nodes for performance dashboards
        // for sub processes we are limiting the number of nodes to 5
        private bool showSubprocess;

        #region Private Members
        /// <summary>
        /// Query helper owned by this instance; every history query in this class goes through it
        /// or through the repositories on _WebApiContext.
        /// </summary>
        WorkerHistoryQueryObject _WorkerHistoryQueryObject = new WorkerHistoryQueryObject();
        /// <summary>
        /// Status strings are resolved once per type and compared with the history status column
        /// inside expression trees, so they become query parameters rather than enum conversions.
        /// </summary>
        private static readonly string COMPLETE = RoutingHistoryStatus.Complete.StatusString();
        private static readonly string TERMINATED = RoutingHistoryStatus.Terminated.StatusString();
        private static readonly string ASSIGNED = RoutingHistoryStatus.Assigned.StatusString();
        private static readonly string REASSIGNED = RoutingHistoryStatus.Reassigned.StatusString();
        private static readonly string RUNNING = RoutingHistoryStatus.Running.StatusString();
        private static readonly string INTERRUPTED = RoutingHistoryStatus.Interrupted.StatusString();
        private static readonly string SUSPENDED = RoutingHistoryStatus.Suspended.StatusString();
        private static readonly string CLAIMED = RoutingHistoryStatus.Claimed.StatusString();
        private static readonly string RELEASED = RoutingHistoryStatus.Released.StatusString();
        private static readonly string ASSIGNED_BY_ROUND_ROBIN = RoutingHistoryStatus.assignedByRoundRobin.StatusString();
        private static readonly string SKIPPED = RoutingHistoryStatus.Skipped.StatusString();

        #endregion

        #region Constructors
        /// <summary>
        /// Required default constructor for WebAPIController
        /// </summary>
        public TaskPerformanceServices(IWebApiContext webApiContext, string performanceDashFields, string filter, int? limit) : base(webApiContext, performanceDashFields, filter, limit)
        {
            // With a limit of 5 the sub-process steps are left out; any other limit, including
            // none, lets GetFilterCriteria add "inlineSubProcess" to the step types.
            showSubprocess = maxRecords != 5;
        }
        /// <summary>
        /// Constructor for Background Tasks
        /// </summary>
        public TaskPerformanceServices(IEntityContext appContext, ObnevioIdentity currentUser, string performanceDashboardFields, string filter, int? limit) : base(appContext, currentUser, performanceDashboardFields, filter, limit)
        {
        }

        #endregion

        /// <summary>
        /// When updateCache is true, the authorization check is skipped and the call serves a cache
        /// rebuild rather than a user request.
        /// </summary>
        protected override PerformanceDashboardDC GetInternal(int bpid, string taskSortBy, bool updateCache = false)
        {
            if (!updateCache)
            {
                // This line will throw an exception if the user does not have permission to access the dashboard.  Otherwise, do nothing.
                AuthorizationServices _AuthorizationServices = new AuthorizationServices(_WebApiContext);
                // Authorization is looked up per process id and dashboard type; CheckAuthorization
                // then requires view access on that result.
                AuthorizationDC _PerformanceDashboardAuthDC = _AuthorizationServices.GetDashboardAuthorization(DashboardType.PerformanceDashboard, bpid);
                _AuthorizationServices.CheckAuthorization(_PerformanceDashboardAuthDC, AccessType.ViewAccess);
            }
            // A fresh list is needed on each call because GetFilterCriteria may append to it.
            List<string> stepTypes = new List<string>() { "userTask" };
            var filterCriteria = GetFilterCriteria(bpid, stepTypes);
            // Navigation paths loaded eagerly with the history rows, so later grouping by user
            // snapshot and main instance status does not trigger extra lookups per row.
            List<string> includeProps = new List<string>() { "cf_bp_worker_instances.cf_bp_main_instances", "submission.cf_user_snapshot" };
            // The base filter and the date filter are kept separate because the date filter only
            // applies when no stages are chosen; see GetDateFilterCriteria.
            var query = _WorkerHistoryQueryObject.GetQueryForTasksByDateFilter(filterCriteria, GetDateFilterCriteria(), includeProps, _WebApiContext.AppContext);
            return ConvertToDC(bpid, query, taskSortBy, updateCache);
        }

        /// <summary>
        /// Gives one trend point per calendar day between the two dates. The task query uses the
        /// base filter with an always-true predicate, so no date filter narrows it, and an empty
        /// list comes back if either date is null. ConvertToDC calls it by name with StartDateFrom
        /// and EndDateTo.
        /// </summary>
        private TrendMetricDCList GetTrendMetrics(int bpid, DateTime? startDate, DateTime? endDate)
        {
            TrendMetricDCList trendMetricList = new TrendMetricDCList();
            List<string> stepTypes = new List<string>() { "userTask" };
            var filterCriteria = GetFilterCriteria(bpid, stepTypes);
            Expression<Func<TaskMetric, bool>> query = x => true;
            var groupedResult = _WorkerHistoryQueryObject.DoTaskQuery<bool, bool>(filterCriteria, query, null, SortDirection.Asc);
            if (startDate != null && endDate != null)
            {
                // Steps one day at a time while the day stays within the range; a start on day 1
                // at 09:00 and an end on day 3 give points for days 1, 2 and 3.
                for (DateTime axisDate = (DateTime)startDate; axisDate.Date >= startDate.Value.Date && axisDate.Date <= endDate; axisDate = axisDate.AddDays(1.0))
                {
                    trendMetricList.Add(GetTrendMetric(axisDate, groupedResult));
                }
            }
            return trendMetricList;
        }
        private TrendMetricDC GetTrendMetric(DateTime axisDate, IEnumerable<TaskMetric> groupedResult)
        {
            // A group counts as opened on the day its first record started.
            int? totalLinkedCount = groupedResult.Where(g => g.data.First().start_date.Value.Date == axisDate.Date).Count();
            // A group counts as closed on a day only if its last record finished that day and its
            // main instance is Completed. A group still running is opened but never closed.
            int? totalClosedCount = groupedResult.Where(g => g.data.Last().finish_date.Value.Date == axisDate.Date && g.data.First().cf_bp_worker_instances.cf_bp_main_instances.status == (int)RoutingMainInstanceStatus.Completed).Count();
            return ConvertToTrendMetricDC(totalLinkedCount, totalClosedCount, axisDate);
        }


        /// <summary>
        /// Copies only the fields the caller selected; unselected fields keep their defaults and so
        /// drop out of the response.
        /// </summary>
        private TrendMetricDC ConvertToTrendMetricDC(int? openedCount, int? closedCount, DateTime axisDate)
        {
            TrendMetricDC trendMetric = new TrendMetricDC();

            if (_FieldSelector.IsSelected(() => trendMetric.AxisDate))
            {
                trendMetric.AxisDate = axisDate;
            }
            if (_FieldSelector.IsSelected(() => trendMetric.OpenedCount))
            {
                trendMetric.OpenedCount = openedCount;
            }
            if (_FieldSelector.IsSelected(() => trendMetric.ClosedCount))
            {
                trendMetric.ClosedCount = closedCount;
            }
            return trendMetric;
        }
        /// <summary>
        /// Every filter value that changes the result is part of the key, along with bpid and the
        /// sort. Any change to the filter or sort therefore reads and writes a different cache
        /// entry, and the "cd-" prefix keeps these keys apart from other cached results.
        /// </summary>
        public string GetCacheKey(int bpid, string taskSortBy)
        {
            // cd = combined dashboard
            var filterStr = MetricStatus.StageFilter.ToString() + CombinedDashboardType.MyProcesses.ToString() + _Filter.IncludeWeekends.ToString() + _Filter.TaskLength.GetValueOrDefault().ToString() + _Filter.CompletionStatus.GetValueOrDefault().ToString() + _Filter.OverdueTasks.GetValueOrDefault().ToString() + _Filter.DateRangeStr + _Filter.StartDateFrom.HasValue.ToString();
            string[] keyPart = new string[] { bpid.ToString(), filterStr, _Filter.StartDateFrom.ToString(), _Filter.StartDateTo.ToString(), _Filter.EndDateFrom.ToString(), _Filter.EndDateTo.ToString(),
                _Filter.Steps, _Filter.Stages, _Filter.distributionType.ToString(), taskSortBy };
            return "cd-" + ResultCachingHelper.GetCacheKey(keyPart);
        }

        private PerformanceDashboardDC ConvertToDC(int bpid, IQueryable<cf_bp_worker_instance_history> performanceTasksMetricList, string taskSortBy, bool updateCache = false)
        {
            // BaseUtcOffset is the zone's standard offset in hours, without daylight-saving
            // adjustment; a zone at UTC+5:30 gives 5.5.
            var currentTimeZone = _WebApiContext.CurrentLogonUserStub.GetTimeZone();
            double timeZoneOffset = currentTimeZone.BaseUtcOffset.TotalHours;

            // The data for the performance dashboard will be added along the process of gathering all the required data.
            // The data is stored in the Dictionary 'performanceDashboardData', with the key being the body section name and the value being the data fetched for this section.
            string cachename = GetCacheKey(bpid, taskSortBy);
            // A cached dictionary replaces performanceDashboardData. Each section below then takes
            // its stored value by section name instead of querying again. On a refresh the
            // dictionary starts fresh so every section is recomputed.
            if (!updateCache && this.useCache)
            {
                performanceDashboardData = ResultCachingHelper.GetCachedResultsDictionary(cachename, performanceDashboardData, cachedDataBytes, timeZoneOffset);
            }
            // Written after the cache load, so these two entries always reflect the current call
            // even when the rest comes from cache.
            performanceDashboardData["bpid"] = bpid;
            performanceDashboardData["timeZone"] = timeZoneOffset;


            TaskPerformanceDC performanceDashboardResponse = new TaskPerformanceDC();

            // Dashboard Id
            if (_FieldSelector.IsSelected(() => performanceDashboardResponse.DashboardId))
            {
                performanceDashboardResponse.DashboardId = _WebApiContext.DashboardRepository.GetDashboardByBpid(bpid, DashboardType.PerformanceDashboard).id;
            }

            // Dashboard Name
            if (_FieldSelector.IsSelected(() => performanceDashboardResponse.DashboardName))
            {
                performanceDashboardResponse.DashboardName = _WebApiContext.DashboardRepository.GetDashboardName(bpid);
            }

            // Task Summary
            if (_FieldSelector.IsSelected(() => performanceDashboardResponse.TaskSummary))
            {
                object[] parameters = { bpid, performanceTasksMetricList, timeZoneOffset };
                // Each section names its builder method by string and passes its arguments as an
                // object array. The array must match that method's parameters in order and type,
                // so any change to one of these private signatures has to be made here too.
                performanceDashboardResponse.TaskSummary = ResultCachingHelper.GetCachedResult<PerformanceSummaryDC, TaskPerformanceServices>(performanceDashboardData, "TaskSummary", nameof(ConvertToTaskSummaryDC), parameters, this);
            }

            // Task Metrics
            if (_FieldSelector.IsSelected(() => performanceDashboardResponse.TaskLengthMetrics))
            {
                // updateCache is passed through so the per-step stage cycle-time lookup in
                // ConvertToTaskLengthMetricDC can tell a refresh from a normal read.
                object[] parameters = { performanceTasksMetricList, bpid, timeZoneOffset, updateCache };
                List<TaskLengthMetricDC> innerlist = ResultCachingHelper.GetCachedListResult<TaskLengthMetricDC, TaskPerformanceServices>(performanceDashboardData, "TaskLengthMetrics", nameof(ConvertToTaskLengthMetricDCList), parameters, this);
                performanceDashboardResponse.TaskLengthMetrics = new TaskLengthMetricDCList();
                performanceDashboardResponse.TaskLengthMetrics.AddRange(innerlist);
            }

            // Task Due Date Metrics
            if (_FieldSelector.IsSelected(() => performanceDashboardResponse.TaskDueDateMetrics))
            {

                object[] parameters = { performanceTasksMetricList };
                List<DueDateMetricDC> innerlist = ResultCachingHelper.GetCachedListResult<DueDateMetricDC, TaskPerformanceServices>(performanceDashboardData, "TaskDueDateMetrics", nameof(ConvertToTaskDueDateMetricDCList), parameters, this);
                performanceDashboardResponse.TaskDueDateMetrics = new DueDateMetricDCList();
                performanceDashboardResponse.TaskDueDateMetrics.AddRange(innerlist);
            }

            // Queryable.Count is found by reflection and closed over the history row type, so the
            // cache helper can invoke it on the subqueries below only when the value is not
            // already cached.
            var miCount = typeof(Queryable).GetMethods(BindingFlags.Static | BindingFlags.Public).Where(m => m.Name == "Count").First();
            miCount = miCount.MakeGenericMethod(typeof(cf_bp_worker_instance_history));

            // Total On Time Task Count
            if (_FieldSelector.IsSelected(() => performanceDashboardResponse.TotalOnTime))
            {
                // A task with no due date counts as on time.
                var subquery = performanceTasksMetricList.Where(t => t.due_date == null || t.finish_date <= t.due_date);
                object[] subParameters = { subquery };
                performanceDashboardResponse.TotalOnTime = ResultCachingHelper.GetCachedResult<int?>(performanceDashboardData, "TotalOnTime", miCount, subParameters, subquery);
            }

            // Total Overdue Task Count
            if (_FieldSelector.IsSelected(() => performanceDashboardResponse.TotalOverdue))
            {
                // Rows with a null due date fail this comparison in SQL, so they are never counted
                // as overdue.
                var subquery = performanceTasksMetricList.Where(t => t.finish_date > t.due_date);
                object[] subParameters = { subquery };
                performanceDashboardResponse.TotalOverdue = ResultCachingHelper.GetCachedResult<int?>(performanceDashboardData, "TotalOverdue", miCount, subParameters, subquery);
            }

            // User Task Metrics
            if (_FieldSelector.IsSelected(() => performanceDashboardResponse.UserMetrics) && !string.IsNullOrWhiteSpace(_Filter.Steps))
            {
                // Steps is a comma-separated list of step ids; int.Parse throws on any piece that
                // is not a number. Both user sections are skipped entirely when no steps are
                // given.
                List<int> step_ids = _Filter.Steps.Split(',').Select(int.Parse).ToList();
                object[] parameters = { performanceTasksMetricList, step_ids, bpid, timeZoneOffset };
                List<PerformanceMetricDC> innerlist = ResultCachingHelper.GetCachedListResult<PerformanceMetricDC, TaskPerformanceServices>(performanceDashboardData, "UserMetrics", nameof(ConvertToUserMetricDCList), parameters, this);
                performanceDashboardResponse.UserMetrics = new PerformanceMetricDCList();
                performanceDashboardResponse.UserMetrics.AddRange(innerlist);
            }

            // User Due Date Metrics
            if (_FieldSelector.IsSelected(() => performanceDashboardResponse.UserDueDateMetrics) && !string.IsNullOrWhiteSpace(_Filter.Steps))
            {
                List<int> step_ids = _Filter.Steps.Split(',').Select(int.Parse).ToList();
                object[] parameters = { performanceTasksMetricList, step_ids, bpid, timeZoneOffset };
                List<DueDateMetricDC> innerlist = ResultCachingHelper.GetCachedListResult<DueDateMetricDC, TaskPerformanceServices>(performanceDashboardData, "UserDueDateMetrics", nameof(ConvertToUserDueDateMetricDCList), parameters, this);
                performanceDashboardResponse.UserDueDateMetrics = new DueDateMetricDCList();
                performanceDashboardResponse.UserDueDateMetrics.AddRange(innerlist);
            }

            // Trend Metrics
            if (_FieldSelector.IsSelected(() => performanceDashboardResponse.TrendMetrics))
            {
                // The trend uses only the start-from and end-to bounds; the other two date filters
                // play no part in it.
                object[] parameters = { bpid, _Filter.StartDateFrom, _Filter.EndDateTo };
                List<TrendMetricDC> innerlist = ResultCachingHelper.GetCachedListResult<TrendMetricDC, TaskPerformanceServices>(performanceDashboardData, "TrendMetrics", nameof(GetTrendMetrics), parameters, this);
                performanceDashboardResponse.TrendMetrics = new TrendMetricDCList();
                performanceDashboardResponse.TrendMetrics.AddRange(innerlist);
            }


            //Task distribution
            if (_FieldSelector.IsSelected(() => performanceDashboardResponse.bothSharedTotalsDCList))
            {
                // distributionType must be set, because reading Value on an empty nullable throws.
                object[] parameters = { performanceTasksMetricList, _Filter.distributionType.Value, taskSortBy };
                List<TaskDistributionTotalDC> innerlist = ResultCachingHelper.GetCachedListResult<TaskDistributionTotalDC, TaskPerformanceServices>(performanceDashboardData, "bothSharedTotalsDCList", nameof(GetTasksharedTotalDCList), parameters, this);
                performanceDashboardResponse.bothSharedTotalsDCList = new TaskDistributionTotalDCList();
                performanceDashboardResponse.bothSharedTotalsDCList.AddRange(innerlist);
            }


            // Recomputed on every call and not stored in the cached dictionary.
            performanceDashboardResponse.IsAdmin = CymeTixRoles.Current.IsUserInRole(_WebApiContext.AppContext, FormsBusinessProcessRole.Administrator, bpid);

            // The timestamp is set only when the dictionary lacks it, so a cached result keeps the
            // time it was first built. It is stored in UTC and then converted to the user's zone
            // for display.
            if (!performanceDashboardData.ContainsKey("lastUpdated")) { performanceDashboardData["lastUpdated"] = DateTime.UtcNow; }
            performanceDashboardResponse.LastUpdated = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.SpecifyKind((DateTime)performanceDashboardData["lastUpdated"], DateTimeKind.Utc), "UTC", currentTimeZone.Id);

            if (updateCache && this.useCache)
            {
                // Save to cache.
                Obnevio.Forms.CommonUtils.CacheStorage.Table.Add(cachename, performanceDashboardData, cachedDataBytes); ;
            }
            return performanceDashboardResponse;
        }

        /// <summary>
        /// Base row filter: completed history rows of this process, optionally limited to the given
        /// step types. When stages are chosen, it also keeps only completed main instances whose
        /// step milestone is in the list, and applies the date bounds to the main instance start
        /// and end dates. Without stages, those bounds are applied by GetDateFilterCriteria to the
        /// task itself.
        /// </summary>
        private Expression<Func<cf_bp_worker_instance_history, bool>> GetFilterCriteria(int bpid, List<string> stepTypes = null)
        {
            CymeTixUser logonUser = _WebApiContext.CurrentLogonUserStub;
            Expression<Func<cf_bp_worker_instance_history, bool>> allWhere = task => task.cf_bp_steps.cf_bp_processes.bp_id == bpid && task.status == COMPLETE;
            if (stepTypes != null)
            {
                if (showSubprocess)
                {
                    // Appends to the caller's list, so the caller must hand in a list it owns.
                    stepTypes.Add("inlineSubProcess");
                }
                allWhere = allWhere.And(task => stepTypes.Contains(task.cf_bp_steps.step_type));
            }

            if (!string.IsNullOrWhiteSpace(_Filter.Stages))
            {
                allWhere = allWhere.And(task => task.cf_bp_worker_instances.cf_bp_main_instances.status == (int)RoutingMainInstanceStatus.Completed);
                List<int> milestones = _Filter.Stages.Split(',').Select(int.Parse).ToList();
                // Stages is a comma-separated list of milestone ids. FastContains builds the
                // membership test against the property path named by the string.
                allWhere = allWhere.And(milestones.FastContains<cf_bp_worker_instance_history, int>("cf_bp_steps.milestone"));

                if (_Filter.StartDateFrom.HasValue)
                {
                    // These predicates capture _Filter, so the dates are read when the query runs,
                    // not when it is built.
                    allWhere = allWhere.And(task => task.cf_bp_worker_instances.cf_bp_main_instances.start_date >= _Filter.StartDateFrom);
                }
                if (_Filter.StartDateTo.HasValue)
                {
                    allWhere = allWhere.And(task => task.cf_bp_worker_instances.cf_bp_main_instances.start_date <= _Filter.StartDateTo);
                }

                if (_Filter.EndDateFrom.HasValue)
                {
                    allWhere = allWhere.And(task => task.cf_bp_worker_instances.cf_bp_main_instances.end_date >= _Filter.EndDateFrom);
                }
                if (_Filter.EndDateTo.HasValue)
                {
                    allWhere = allWhere.And(task => task.cf_bp_worker_instances.cf_bp_main_instances.end_date <= _Filter.EndDateTo);
                }
            }

            return allWhere;
        }

        /// <summary>
        /// Summary rows span every status the summary reports on, not just completed ones. The
        /// dashboard date filter is added separately by the caller.
        /// </summary>
        private Expression<Func<cf_bp_worker_instance_history, bool>> GetSummaryFilterCriteria(int bpid)
        {
            CymeTixUser logonUser = _WebApiContext.CurrentLogonUserStub;
            Expression<Func<cf_bp_worker_instance_history, bool>> allWhere = task => task.cf_bp_steps.cf_bp_processes.bp_id == bpid && task.cf_bp_steps.step_type == "userTask" && (
                task.status == RUNNING ||
                task.status == COMPLETE ||
                task.status == TERMINATED ||
                task.status == INTERRUPTED ||
                task.status == SUSPENDED ||
                task.status == "suspended" || /* need this for old processes, because Suspended was a misspelling in history but a possible options in prior and current versions*/
                task.status == SKIPPED
            );
            return allWhere;
        }

        /// <summary>
        /// Starts from an always-true predicate and adds only the bounds that are set. It applies
        /// them to the task's first assignment and finish dates. When stages are chosen it returns
        /// the always-true predicate, because GetFilterCriteria then filters on main-instance dates
        /// instead.
        /// </summary>
        private Expression<Func<cf_bp_worker_instance_history, bool>> GetDateFilterCriteria()
        {
            Expression<Func<cf_bp_worker_instance_history, bool>> allWhere = x => true;
            if (string.IsNullOrWhiteSpace(_Filter.Stages))
            {
                if (_Filter.StartDateFrom.HasValue)
                {
                    allWhere = allWhere.And(task => task.task_first_assigned_date >= _Filter.StartDateFrom);
                }
                if (_Filter.StartDateTo.HasValue)
                {
                    allWhere = allWhere.And(task => task.task_first_assigned_date <= _Filter.StartDateTo);
                }

                if (_Filter.EndDateFrom.HasValue)
                {
                    allWhere = allWhere.And(task => task.finish_date >= _Filter.EndDateFrom);
                }
                if (_Filter.EndDateTo.HasValue)
                {
                    allWhere = allWhere.And(task => task.finish_date <= _Filter.EndDateTo);
                }
            }

            return allWhere;
        }

        /// <summary>
        /// Groups tasks by user or by team and counts on-time, overdue and total tasks per group.
        /// Groups are sorted by the chosen count, highest first, then by name. Any other
        /// distribution type yields an empty list.
        /// </summary>
        private TaskDistributionTotalDCList GetTasksharedTotalDCList(IQueryable<cf_bp_worker_instance_history> performanceTasksMetricList, DistributionType distributionType, string taskSortBy)
        {
            var TaskSharedTotalList = new TaskDistributionTotalDCList();

            IQueryable<TaskDistributionTotalDC> taskDistGroup = null;
            //grouping by user
            if (distributionType == DistributionType.User)
            {
                // The user branch is pulled into memory because GetDisplayName runs as ordinary
                // code. Grouping in memory keeps the descending history_id order, so
                // FirstOrDefault takes each user's most recent row for the name. AsQueryable lets
                // the same sort expression from GetSort be reused.
                taskDistGroup = performanceTasksMetricList.AsEnumerable().OrderByDescending(h => h.history_id).Where(t => t.submission != null).GroupBy(t => t.submission.cf_user_snapshot.cf_users.sid).Select(k => new TaskDistributionTotalDC()
                {
                    Name = k.FirstOrDefault().submission.cf_user_snapshot.GetDisplayName(),
                    OnTime = k.Where(m => m.finish_date <= m.due_date && m.due_date != null || m.due_date == null).Count(),
                    Overdue = k.Where(m => m.finish_date > m.due_date && m.due_date != null).Count(),
                    Total = k.Count()
                }).AsQueryable().OrderByDescending(GetSort(taskSortBy)).ThenBy(td => td.Name);
            }
            //grouping by team
            else if (distributionType == DistributionType.Team)
            {
                // The team branch stays a database query, grouped by team_id, with the name taken
                // from one row of each group.
                taskDistGroup = performanceTasksMetricList.OrderByDescending(h => h.history_id).Where(t => t.team != null).GroupBy(t => t.team_id).Select(k => new TaskDistributionTotalDC()
                {
                    Name = k.FirstOrDefault().team.name,
                    OnTime = k.Where(m => m.finish_date <= m.due_date && m.due_date != null || m.due_date == null).Count(),
                    Overdue = k.Where(m => m.finish_date > m.due_date && m.due_date != null).Count(),
                    Total = k.Count()
                }).OrderByDescending(GetSort(taskSortBy)).ThenBy(td => td.Name);
            }
            if (taskDistGroup != null)
            {
                foreach (var t in taskDistGroup)
                {
                    TaskSharedTotalList.Add(t);
                }
            }
            return TaskSharedTotalList;
        }
        /// <summary>
        /// "all" sorts groups by total tasks; any other value, including null, sorts by overdue
        /// tasks.
        /// </summary>
        private Expression<Func<TaskDistributionTotalDC, int?>> GetSort(string taskSortBy)
        {
            if (taskSortBy == "all")
            {
                return tasksort => tasksort.Total;
            }
            return tasksort => tasksort.Overdue;
        }

        /// <summary>
        /// Status counts come from a separate summary query with its own filter. The passed history
        /// query is used only for the cycle time.
        /// </summary>
        private PerformanceSummaryDC ConvertToTaskSummaryDC(int bpid, IQueryable<cf_bp_worker_instance_history> performanceTasksMetricList, double timeZoneOffset)
        {
            var filterCriteria = GetSummaryFilterCriteria(bpid);
            var taskSummaryResults = _WorkerHistoryQueryObject.GetQueryForTasksSummary(filterCriteria, GetDateFilterCriteria(), _WebApiContext.AppContext);
            PerformanceSummaryDC taskSummary = new PerformanceSummaryDC();
            if (_FieldSelector.IsSelected(() => taskSummary.OpenedCount))
            {
                taskSummary.OpenedCount = taskSummaryResults.total;
            }
            if (_FieldSelector.IsSelected(() => taskSummary.RunningCount))
            {
                taskSummary.RunningCount = taskSummaryResults.pending;
            }
            if (_FieldSelector.IsSelected(() => taskSummary.TerminatedCount))
            {
                taskSummary.TerminatedCount = taskSummaryResults.terminate;
            }
            if (_FieldSelector.IsSelected(() => taskSummary.CanceledCount))
            {
                taskSummary.CanceledCount = taskSummaryResults.interrupte;
            }
            if (_FieldSelector.IsSelected(() => taskSummary.SkippedCount))
            {
                taskSummary.SkippedCount = taskSummaryResults.skipped;
            }
            if (_FieldSelector.IsSelected(() => taskSummary.CompletedCount))
            {
                taskSummary.CompletedCount = taskSummaryResults.complete;
            }
            if (_FieldSelector.IsSelected(() => taskSummary.CycleTime))
            {
                // Sums seconds from first assignment to finish and converts them to minutes; a
                // null difference adds 0. Without weekends, both times are shifted by the offset
                // hours before the custom function skips excluded time. For example, tasks of 3600
                // and 1800 seconds give 5400 / 60 = 90. With no completed tasks the sum is not run
                // and 0 is returned.
                taskSummary.CycleTime = taskSummaryResults.complete == 0 ? 0 : performanceTasksMetricList.Sum(t => _Filter.IncludeWeekends.Value ? DbFunctions.DiffSeconds(t.task_first_assigned_date, t.finish_date) ?? 0 : (double)(CustomDbFunctions.DiffSecondsSkipExcluded(SqlFunctions.DateAdd("hour", (double?)timeZoneOffset, t.task_first_assigned_date), SqlFunctions.DateAdd("hour", (double?)timeZoneOffset, t.finish_date)) ?? 0)) / 60;
            }
            return taskSummary;
        }

        private DueDateMetricDCList ConvertToTaskDueDateMetricDCList(IQueryable<cf_bp_worker_instance_history> performanceTasksMetricList)
        {
            DueDateMetricDCList dueDateMetricList = new DueDateMetricDCList();

            // Rows carry per-step overdue and total counts plus the step name and deleted flag.
            var taskPerformances = performanceTasksMetricList.GetTaskDueDateMetricData();
            if (_Filter.OverdueTasks == CountMetric.TotalCount && _Filter.CompletionStatus == NumberMetric.Count)
            {
                // Overdue count: only steps with at least one overdue task, most overdue first,
                // with ties broken by name.
                taskPerformances = taskPerformances.Where(s => s.overdue != 0).OrderByDescending(s => s.overdue).ThenBy(s => s.task_name);
            }
            else if (_Filter.OverdueTasks == CountMetric.OnTimeCount && _Filter.CompletionStatus == NumberMetric.Count)
            {
                // On-time count: only steps with at least one on-time task, fewest overdue first.
                taskPerformances = taskPerformances.Where(s => s.overdue < s.total).OrderBy(s => s.overdue).ThenBy(s => s.task_name);
            }
            else if (_Filter.OverdueTasks == CountMetric.TotalCount && _Filter.CompletionStatus == NumberMetric.Percentage)
            {
                // The float casts keep the ratio from truncating to zero; 3 overdue out of 12
                // sorts at 0.25 rather than 0. Any filter combination not matched here leaves the
                // rows unfiltered and in the query's own order.
                taskPerformances = taskPerformances.Where(s => s.overdue != 0).OrderByDescending(s => (float)s.overdue/ (float)s.total).ThenBy(s => s.task_name);
            }
            else if (_Filter.OverdueTasks == CountMetric.OnTimeCount && _Filter.CompletionStatus == NumberMetric.Percentage)
            {
                taskPerformances = taskPerformances.Where(s => s.overdue < s.total).OrderBy(s => (float)s.overdue / (float)s.total).ThenBy(s => s.task_name);
            }

            dueDateMetricList.AddRange((taskPerformances.AsEnumerable().Select(s => ConvertToTaskDueDateMetricDC(s))));
            return dueDateMetricList;
        }

        private DueDateMetricDC ConvertToTaskDueDateMetricDC(cf_v_performance_tasks taskPerformance)
        {
            DueDateMetricDC taskDueDateMetric = new DueDateMetricDC();
            if (_FieldSelector.IsSelected(() => taskDueDateMetric.StepId))
            {
                taskDueDateMetric.StepId = taskPerformance.step_id;
            }
            if (_FieldSelector.IsSelected(() => taskDueDateMetric.Name))
            {
                taskDueDateMetric.Name = GetStepDisplayName(taskPerformance);
            }
            if (_FieldSelector.IsSelected(() => taskDueDateMetric.TotalOverdue))
            {
                taskDueDateMetric.TotalOverdue = taskPerformance.overdue;
            }
            if (_FieldSelector.IsSelected(() => taskDueDateMetric.TotalCount))
            {
                taskDueDateMetric.TotalCount = taskPerformance.total;
            }

            return taskDueDateMetric;

        }

        /// <summary>
        /// Runs one repository query per selected step and appends each step's users in turn, so
        /// the list is grouped by step in the order the ids were given. Each query returns at most
        /// maxRecords users, or 5 when no limit is set.
        /// </summary>
        private DueDateMetricDCList ConvertToUserDueDateMetricDCList(IQueryable<cf_bp_worker_instance_history> performanceTasksMetricList, List<int> step_ids, int bpid, double timeZoneOffset)
        {
            DueDateMetricDCList dueDateMetricList = new DueDateMetricDCList();

            foreach (var step_id in step_ids)
            {
                IEnumerable<cf_v_user_performance> UserPerformances;
                // Filter settings are mapped to repository parameters: overdue-by-user total count
                // ranks by overdue tasks, otherwise by total tasks. A Count completion status
                // returns counts, otherwise percentages. The filter is cast to DateFilter to read
                // IncludeWeekends, which must have a value.
                UserPerformances = _WebApiContext.WorkerInstanceHistoryRepository.GetUserPerformanceMetrics(step_id, maxRecords.HasValue ? maxRecords.GetValueOrDefault() : 5, bpid, (_Filter.OverdueTasksByUser == CountMetric.TotalCount) ? UserMetricsParameter.CountByOverdueTasks : UserMetricsParameter.CountByTotalTasks, (((DateFilter)_Filter).IncludeWeekends.Value ? UserMetricsParameter.CycleTimeWithWeekend : UserMetricsParameter.CycleTimeWithoutWeekend), UserMetricsParameter.OrderByTargetValue, (_Filter.CompletionStatus == NumberMetric.Count) ? UserMetricsParameter.ReturnNumberOfCounts : UserMetricsParameter.ReturnPercentage, _Filter.StartDateFrom, _Filter.StartDateTo, _Filter.EndDateFrom, _Filter.EndDateTo, timeZoneOffset);

                // Convert to UserPerformanceChartDC format
                dueDateMetricList.AddRange(UserPerformances.Select(s => ConverToUserDueDateMetricDC(ConvertUsername(s))));
            }

            return dueDateMetricList;
        }

        private DueDateMetricDC ConverToUserDueDateMetricDC(cf_v_user_performance userPerformance)
        {
            DueDateMetricDC userDueDateMetric = new DueDateMetricDC();
            if (_FieldSelector.IsSelected(() => userDueDateMetric.Name))
            {
                // Only an isUserValid of exactly 1 keeps the plain display name; any other value
                // appends the unknown-user suffix.
                userDueDateMetric.Name = userPerformance.isUserValid == 1 ? userPerformance.displayname : userPerformance.displayname + " " + FormsResource.Properties.Resources.STR_USERSID_UNKNOWN;
            }
            if (_FieldSelector.IsSelected(() => userDueDateMetric.Sid))
            {
                userDueDateMetric.Sid = userPerformance.sid;
            }
            if (_FieldSelector.IsSelected(() => userDueDateMetric.TotalOverdue))
            {
                userDueDateMetric.TotalOverdue = userPerformance.overdue;
            }
            if (_FieldSelector.IsSelected(() => userDueDateMetric.TotalCount))
            {
                userDueDateMetric.TotalCount = userPerformance.total;
            }

            return userDueDateMetric;

        }
        /// <summary>
        /// Per-step length rows are computed in the user's time zone, with weekends skipped when
        /// IncludeWeekends is false. They are sorted by average cycle time, longest first for
        /// TotalCycleTime and shortest first otherwise. The double cast avoids integer division;
        /// 7200 seconds over 4 tasks gives 1800.
        /// </summary>
        private TaskLengthMetricDCList ConvertToTaskLengthMetricDCList(IQueryable<cf_bp_worker_instance_history> performanceTasksMetricList, int bpid, double timeZoneOffset, bool updateCache)
        {
            var taskLengthMetricList = new TaskLengthMetricDCList();

            var taskPerformances = performanceTasksMetricList.GetTaskLengthMetricData(timeZoneOffset, !_Filter.IncludeWeekends.Value);
            if (_Filter.TaskLength == LengthMetric.TotalCycleTime)
            {
                taskPerformances = taskPerformances.OrderByDescending(s => s.total_cycle_time/ (double)s.total).ThenBy(s => s.task_name);
            }
            else
            {
                taskPerformances = taskPerformances.OrderBy(s => s.total_cycle_time / (double)s.total).ThenBy(s => s.task_name);
            }
            taskLengthMetricList.AddRange(taskPerformances.AsEnumerable().Select(s => ConvertToTaskLengthMetricDC(s, bpid, timeZoneOffset, updateCache)));
            return taskLengthMetricList;
        }

        private TaskLengthMetricDC ConvertToTaskLengthMetricDC(cf_v_performance_tasks taskPerformance, int bpid, double timeZoneOffset, bool updateCache)
        {
            TaskLengthMetricDC taskLengthMetric = new TaskLengthMetricDC();
            if (_FieldSelector.IsSelected(() => taskLengthMetric.StepId))
            {
                taskLengthMetric.StepId = taskPerformance.step_id;
            }
            if (_FieldSelector.IsSelected(() => taskLengthMetric.Name))
            {
                taskLengthMetric.Name = GetStepDisplayName(taskPerformance);
            }
            if (_FieldSelector.IsSelected(() => taskLengthMetric.CycleTime))
            {
                // Stored seconds are reported as minutes here, matching the summary cycle time.
                taskLengthMetric.CycleTime = taskPerformance.total_cycle_time / 60;
            }
            if (_FieldSelector.IsSelected(() => taskLengthMetric.TotalCount))
            {
                taskLengthMetric.TotalCount = taskPerformance.total;
            }
            if (_FieldSelector.IsSelected(() => taskLengthMetric.TaskCycleTime))
            {
                // A separate repository call per step gives the stage cycle time and the first
                // row's total is taken, or null if there is none. The offset is truncated to whole
                // hours, so 5.5 is passed as 5.
                taskLengthMetric.TaskCycleTime = (double?)_WebApiContext.BusinessProcessRepository.GetStepStageCycleTimes(bpid, taskPerformance.step_id, _Filter.StartDateFrom, _Filter.StartDateTo, _Filter.EndDateFrom, _Filter.EndDateTo, (int)timeZoneOffset, !_Filter.IncludeWeekends.Value, updateCache).Select(t => t.total_cycle_time).FirstOrDefault();
            }
            return taskLengthMetric;
        }

        /// <summary>
        /// step_deleted is read with Convert.ToBoolean, so any non-zero value marks the step as
        /// deleted and its name is wrapped in the deleted-step format.
        /// </summary>
        private string GetStepDisplayName(cf_v_performance_tasks taskPerformance)
        {
            if (Convert.ToBoolean(taskPerformance.step_deleted))
            {
                return string.Format(FormsResource.Properties.Resources.STR_DELETED_STEP_NAME_FORMAT, taskPerformance.task_name);
            }
            return taskPerformance.task_name;
        }
        /// <summary>
        /// Same per-step loop as the due-date version, but ranks users by average or total cycle
        /// time, applies no count ranking and always returns counts.
        /// </summary>
        private PerformanceMetricDCList ConvertToUserMetricDCList(IQueryable<cf_bp_worker_instance_history> performanceTasksMetricList, List<int> step_ids, int bpid, double timezoneOffset)
        {
            PerformanceMetricDCList userMetricList = new PerformanceMetricDCList();

            foreach (var step_id in step_ids)
            {
                IEnumerable<cf_v_user_performance> UserPerformances;
                UserPerformances = _WebApiContext.WorkerInstanceHistoryRepository.GetUserPerformanceMetrics(step_id, maxRecords.HasValue ? maxRecords.GetValueOrDefault() : 5, bpid, (_Filter.PerformanceTimeLength == LengthMetric.AverageCycleTime) ? UserMetricsParameter.CycleTimeAverage : UserMetricsParameter.CycleTimeTotal, (((DateFilter)_Filter).IncludeWeekends.Value ? UserMetricsParameter.CycleTimeWithWeekend : UserMetricsParameter.CycleTimeWithoutWeekend), UserMetricsParameter.CountByNothing, UserMetricsParameter.ReturnNumberOfCounts, _Filter.StartDateFrom, _Filter.StartDateTo, _Filter.EndDateFrom, _Filter.EndDateTo, timezoneOffset);

                // Convert to UserPerformanceChartDC format
                userMetricList.AddRange(UserPerformances.Select(s => ConvertToUserMetricDC(ConvertUsername(s))));
            }

            return userMetricList;
        }

        private PerformanceMetricDC ConvertToUserMetricDC(cf_v_user_performance userPerformance)
        {
            PerformanceMetricDC userMetric = new PerformanceMetricDC();
            if (_FieldSelector.IsSelected(() => userMetric.Name))
            {
                // Here any isUserValid of 1 or more keeps the plain display name.
                userMetric.Name = userPerformance.isUserValid >= 1 ? userPerformance.displayname : userPerformance.displayname + " " + FormsResource.Properties.Resources.STR_USERSID_UNKNOWN;
            }
            if (_FieldSelector.IsSelected(() => userMetric.Sid))
            {
                userMetric.Sid = userPerformance.sid;
            }
            if (_FieldSelector.IsSelected(() => userMetric.CycleTime))
            {
                // Passed through as the repository returns it, without the division by 60 used for
                // task lengths.
                userMetric.CycleTime = userPerformance.total_cycle_time;
            }
            if (_FieldSelector.IsSelected(() => userMetric.TotalCount))
            {
                userMetric.TotalCount = userPerformance.total;
            }

            return userMetric;
        }
        /// <summary>
        /// Changes the passed object in place and returns it.
        /// </summary>
        private cf_v_user_performance ConvertUsername(cf_v_user_performance userPerformance)
        {
            // display "Unknown User" for displayname if usersid comes from NO_SID_ formatting
            string pattern = "NO_SID_[0-9]+";
            // The pattern is not anchored, so NO_SID_ followed by digits anywhere in the sid
            // matches. The display name is then used as a resource key and replaced with its text
            // in the current UI culture, or null if no such resource exists.
            if (Regex.Match(userPerformance.sid, pattern).Success)
            {
                userPerformance.displayname = FormsResource.Properties.Resources.ResourceManager.GetString(userPerformance.displayname, CultureInfo.CurrentUICulture);
            }
            return userPerformance;
        }
    }
}
