/*
 * Builds the performance dashboard data contract for one business process from its main process
 * instances and their step history. GetInternal checks view access unless the cache is being
 * refreshed, builds a filter expression from the user's date filters, and hands the resulting
 * query to ConvertToDC, which fills each requested field. Summary counts, cycle time, stage
 * metrics, step occurrence lists and per-user totals are each routed through ResultCachingHelper
 * under a named entry of the shared performanceDashboardData dictionary. Several private producers
 * are passed by method name and an object array, so their names and parameter order must stay in
 * step with those calls.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;

using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.EntityModels.QueryObjects;
using global::SharedServices.InternalObjects;
using Obnevio.Forms.CommonUtils.CacheStorage;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    /// <summary>
    /// Performance dashboard service for instance metrics; the filter, field selector, context and
    /// cache state it reads all come from PerformanceDashboardServices.
    /// </summary>
    public class InstancePerformanceServices : PerformanceDashboardServices
    {
        /// <summary>
        /// Supplies the main-instance query that GetInternal filters.
        /// </summary>
        private InstanceQueryObject _instanceQueryObject = new InstanceQueryObject();
        /// <summary>
        /// Supplies the step history queries behind both step occurrence lists.
        /// </summary>
        private WorkerHistoryQueryObject _WorkerHistoryQueryObject = new WorkerHistoryQueryObject();

        #region constructors
        /// <summary>
        /// Both constructors only forward to the base class, which sets up the context, requested
        /// fields, filter and limit used throughout.
        /// </summary>
        public InstancePerformanceServices(IWebApiContext webApiContext, string performanceDashFields, string filter, int? limit) 
            : base(webApiContext, performanceDashFields, filter, limit){}

        public InstancePerformanceServices(IEntityContext appContext, ObnevioIdentity currentUser, string performanceDashboardFields, string filter, int? limit)
           : base(appContext, currentUser, performanceDashboardFields, filter, limit) { }
        #endregion

        #region GetMethods - GetInternal
        /// <summary>
        /// Entry point for one business process. When updateCache is true the authorization check
        /// is skipped and ConvertToDC recomputes everything and writes it back to the cache instead
        /// of reading it.
        /// </summary>
        protected override PerformanceDashboardDC GetInternal(int bpid, string taskSortBy, bool updateCache = false)
        {
            if (!updateCache)
            {
                AuthorizationServices authorizationServices = new AuthorizationServices(_WebApiContext);
                var auth = authorizationServices.GetDashboardAuthorization(DashboardType.PerformanceDashboard, bpid);
                authorizationServices.CheckAuthorization(auth, AccessType.ViewAccess);
            }

            // The query is only composed here; it runs when ConvertToDC counts or enumerates it.
            var filterCriteria = GetFilterCriteria(bpid);
            var allInstances = _instanceQueryObject.GetQuery(filterCriteria, _WebApiContext.AppContext);
            

            return ConvertToDC(allInstances, bpid, taskSortBy, updateCache);
        }

        /// <summary>
        /// Starts from instances of the given bpid whose business process is not flagged deleted,
        /// then ANDs on one bound for each date filter that has a value. For example, with only
        /// StartDateFrom and EndDateTo set, the result is base &amp;&amp; start_date &gt;=
        /// StartDateFrom &amp;&amp; end_date &lt;= EndDateTo. Bounds are inclusive.
        /// </summary>
        private System.Linq.Expressions.Expression<Func<Obnevio.Forms.EntityModels.cf_bp_main_instances, bool>> GetFilterCriteria(int bpid)
        {
            var filterCriteria = (System.Linq.Expressions.Expression<Func<Obnevio.Forms.EntityModels.cf_bp_main_instances, bool>>)(d => d.cf_bp_processes.cf_business_processes.is_deleted != 1 && d.cf_bp_processes.bp_id == bpid);
            
            //Add filter to query expression
            if (_Filter.StartDateFrom != null)
            {
                filterCriteria = Utility.And(filterCriteria, d => d.start_date >= _Filter.StartDateFrom);
            }

            if (_Filter.StartDateTo != null)
            {
                filterCriteria = Utility.And(filterCriteria, d => d.start_date <= _Filter.StartDateTo);
            }

            if (_Filter.EndDateFrom != null)
            {
                filterCriteria = Utility.And(filterCriteria, d => d.end_date >= _Filter.EndDateFrom);
            }

            if (_Filter.EndDateTo != null)
            {
                filterCriteria = Utility.And(filterCriteria, d => d.end_date <= _Filter.EndDateTo);
            }
            return filterCriteria;
        }

        /// <summary>
        /// Produces one trend point per calendar day from startDate to endDate. startDate.Value is
        /// read, so a null startDate throws; a null endDate makes the loop test false and returns
        /// an empty list.
        /// </summary>
        private TrendMetricDCList GetTrendMetrics(int bpid, DateTime? startDate, DateTime? endDate, IQueryable<cf_bp_main_instances> instanceList)
        {
            TrendMetricDCList trendMetricList = new TrendMetricDCList();
            // From here the per-day counts run as LINQ to Objects rather than being translated to
            // SQL.
            var result = instanceList.AsEnumerable();

            // The lower bound always holds because axisDate only moves forward; the upper bound
            // compares a midnight date with the full endDate. Example: start 10:00 on day 1, end
            // 00:00 on day 3 gives points for days 1, 2 and 3.
            for (DateTime axisDate = startDate.Value; axisDate.Date >= startDate.Value.Date && axisDate.Date <= endDate; axisDate = axisDate.AddDays(1))
            {
                trendMetricList.Add(GetTrendMetric(axisDate, result));
            }

            return trendMetricList;
        }

        /// <summary>
        /// Counts instances started on the given day, and completed instances that ended on it.
        /// Both read .Value on a nullable date, so a row with a null start_date, or a null end_date
        /// in the second count, throws InvalidOperationException.
        /// </summary>
        private TrendMetricDC GetTrendMetric(DateTime axisDate, IEnumerable<cf_bp_main_instances> result)
        {
            int? openedCount = (from g in result
                                where g.start_date.Value.Date == axisDate.Date
                                select g).Count();

            int? closedCount = (from g in result
                                where g.end_date.Value.Date == axisDate.Date && g.status == (int)MetricStatus.Completed
                                select g).Count();

            return ConvertToTrendMetricDC(openedCount, closedCount, axisDate);
        }

        /// <summary>
        /// Fields the caller did not request stay at their defaults, so an unselected count is
        /// returned as null.
        /// </summary>
        private TrendMetricDC ConvertToTrendMetricDC(int? openedCount, int? closedCount, DateTime axisDate)
        {
            TrendMetricDC _TrendMetricDC = new TrendMetricDC();

            if (_FieldSelector.IsSelected(() => _TrendMetricDC.AxisDate)) { _TrendMetricDC.AxisDate = axisDate; }
            if (_FieldSelector.IsSelected(() => _TrendMetricDC.OpenedCount)) { _TrendMetricDC.OpenedCount = openedCount; }
            if (_FieldSelector.IsSelected(() => _TrendMetricDC.ClosedCount)) { _TrendMetricDC.ClosedCount = closedCount; }

            return _TrendMetricDC;
        }

        /// <summary>
        /// Returns total, not average, cycle time in minutes across the ended instances. It is
        /// invoked by name as "GetCycleTime" with a query and an int offset, so its signature must
        /// match cycleParams in ConvertToDC.
        /// </summary>
        private double GetCycleTime(IQueryable<cf_bp_main_instances> endedList, int timezoneOffset)
        {
            double? cycle = 0;
            if (_Filter.IncludeWeekends == true)
            {
                // Plain elapsed seconds between start and end, summed in SQL. Example: instances
                // of 3600 and 1800 seconds give 5400 / 60 = 90 minutes.
                cycle = endedList.Sum(i => (double?)SqlFunctions.DateDiff("second", i.start_date, i.end_date)) / 60;
            }
            else
            {
                // Both dates are first shifted by the user's hour offset so
                // CustomDbFunctions.DiffSecondsSkipExcluded works on the user's local clock rather
                // than raw stored times.
                cycle = endedList.Sum(i => (double?)CustomDbFunctions.DiffSecondsSkipExcluded(SqlFunctions.DateAdd("hour", (double)timezoneOffset, i.start_date), SqlFunctions.DateAdd("hour", (double)timezoneOffset, i.end_date))) / 60;
            }
            // Sum over an empty set yields null, and dividing null stays null, so no completed
            // instances gives 0.
            return cycle.GetValueOrDefault();
        }

        /// <summary>
        /// Called by name as "GetStageMetrics" with (int, int, bool). IncludeWeekends.Value throws
        /// if the flag is null; it is negated because the repository call takes an exclude-weekends
        /// flag.
        /// </summary>
        private StageMetricDCList GetStageMetrics(int bpid, int timezoneOffset, bool updateCache)
        {
            //bpid, milestoneid, startfrom, startTo, endFrom, endTo, timezoneoffset, excludeWeekends, updateVersion
            var stageCycleTimes = _WebApiContext.BusinessProcessRepository.GetStepStageCycleTimes(bpid, -1, _Filter.StartDateFrom, _Filter.StartDateTo, _Filter.EndDateFrom, _Filter.EndDateTo, timezoneOffset, !_Filter.IncludeWeekends.Value, updateCache);

            // The stage rows are sorted and converted using the StageLength filter.
            return ConvertToStageMetricDCList(bpid, stageCycleTimes);
        }

        /// <summary>
        /// Every filter value that changes the output is folded into the key, so two requests share
        /// a cached entry only when all of them match. Null StageLength becomes "0", null StepType
        /// becomes "stage", and null dates or a null IncludeWeekends turn into empty strings.
        /// </summary>
        public string GetCacheKey(int bpid, string taskSortBy)
        {
            string statusStr = MetricStatus.Opened.ToString() + CombinedDashboardType.Completed.ToString()
                                + _Filter.IncludeWeekends.ToString() + (_Filter.StageLength ?? 0).ToString()
                                 + (_Filter.StepType ?? "stage")
                                + _Filter.DateRangeStr + _Filter.StartDateFrom.HasValue.ToString();
            string[] cacheKeyParts = new string[] { bpid.ToString(), statusStr, _Filter.StartDateFrom.ToString(), _Filter.StartDateTo.ToString(), _Filter.EndDateFrom.ToString(), _Filter.EndDateTo.ToString(), taskSortBy };

            // The "cd-" prefix is added after ResultCachingHelper builds the key from the parts
            // array.
            return "cd-" + ResultCachingHelper.GetCacheKey(cacheKeyParts);
        }

        #endregion GetMethods

        #region Conversion
        /// <summary>
        /// Assembles the dashboard field by field, each block running only if that field was
        /// requested. Values go through performanceDashboardData, which is loaded from the cache at
        /// the start when allowed and stored back at the end on a refresh.
        /// </summary>
        private PerformanceDashboardDC ConvertToDC(IQueryable<cf_bp_main_instances> allInstances, int bpid, string taskSortBy, bool updateCache = false)
        {
            TimeZoneInfo timezone = _WebApiContext.CurrentLogonUserStub.GetTimeZone();

            // BaseUtcOffset is the zone's standard offset, so daylight saving time is not
            // reflected in this value.
            double timezoneOffset = timezone.BaseUtcOffset.TotalHours;

            string cacheKey = GetCacheKey(bpid, taskSortBy);

            // Only a normal read with caching enabled replaces the dictionary with cached results;
            // a refresh starts from the existing dictionary so every entry is recomputed.
            if (!updateCache && useCache)
            {
                performanceDashboardData = ResultCachingHelper.GetCachedResultsDictionary(cacheKey, performanceDashboardData, cachedDataBytes, timezoneOffset);
            }

            // Written after the cache load so the stored entry always records the bpid and offset
            // it was computed for.
            performanceDashboardData["bpid"] = bpid;
            performanceDashboardData["timeZone"] = timezoneOffset;

            PerformanceDashboardDC _PerformanceDashboardDC = new PerformanceDashboardDC();
            PerformanceSummaryDC _PerformanceSummaryDC = new PerformanceSummaryDC();

            // Convert the System.Linq.Queryable.Count() method.
            // This is manually implemented because Count() has multiple overloads, with seemingly no way to indicate the one with no lambda expression.
            // See https://stackoverflow.com/questions/5306339/which-method-overload-is-being-called-when-use-reflection-for-count
            var countMethodInfo = typeof(Queryable).GetMethods(BindingFlags.Static | BindingFlags.Public)
                .Where(m => m.Name == "Count").First();

            // Closes the generic Count over the instance entity so it can be invoked with one
            // IQueryable argument per summary count.
            countMethodInfo = countMethodInfo.MakeGenericMethod(typeof(cf_bp_main_instances));

            if (_FieldSelector.IsSelected(() => _PerformanceDashboardDC.DashboardId))
            {
                // The cast to int assumes the repository finds a dashboard for this bpid.
                _PerformanceDashboardDC.DashboardId = ((int)_WebApiContext.DashboardRepository.GetDashboardByBpid(bpid, DashboardType.PerformanceDashboard).id);
            }

            if (_FieldSelector.IsSelected(() => _PerformanceDashboardDC.DashboardName))
            {
                _PerformanceDashboardDC.DashboardName = _WebApiContext.DashboardRepository.GetDashboardName(bpid);
            }

            //Calculating summary for performance dashboard
            if (_FieldSelector.IsSelected(() => _PerformanceSummaryDC.CompletedCount))
            {
                // Each summary count passes its entry name, the Count method and its argument
                // array to ResultCachingHelper, which returns an int? for that entry in
                // performanceDashboardData.
                var allCompletedInstances = allInstances.Where(i => i.status == (byte)MetricStatus.Completed);
                _PerformanceSummaryDC.CompletedCount = ResultCachingHelper.GetCachedResult<int?>(performanceDashboardData, "CompletedCount", countMethodInfo, new object[] { allCompletedInstances }, allCompletedInstances);
            }

            if (_FieldSelector.IsSelected(() => _PerformanceSummaryDC.CanceledCount))
            {
                var allCanceledInstances = allInstances.Where(d => d.status == (byte)MetricStatus.Canceled);
                _PerformanceSummaryDC.CanceledCount = ResultCachingHelper.GetCachedResult<int?>(performanceDashboardData, "CanceledCount", countMethodInfo, new object[] { allCanceledInstances }, allCanceledInstances);
            }

            if (_FieldSelector.IsSelected(() => _PerformanceSummaryDC.TerminatedCount))
            {
                // Terminated combines two statuses, Discarded and Suspended, into one count.
                var allTerminatedInstances = allInstances.Where(d => (d.status == (byte)MetricStatus.Discarded || d.status == (byte)MetricStatus.Suspended));
                _PerformanceSummaryDC.TerminatedCount = ResultCachingHelper.GetCachedResult<int?>(performanceDashboardData, "TerminatedCount", countMethodInfo, new object[] { allTerminatedInstances }, allTerminatedInstances);
            }

            if (_FieldSelector.IsSelected(() => _PerformanceSummaryDC.RunningCount))
            {
                var allRunningInstances = allInstances.Where(d => d.status == (byte)MetricStatus.Opened);
                _PerformanceSummaryDC.RunningCount = ResultCachingHelper.GetCachedResult<int?>(performanceDashboardData, "RunningCount", countMethodInfo, new object[] { allRunningInstances }, allRunningInstances);
            }

            if (_FieldSelector.IsSelected(() => _PerformanceSummaryDC.OpenedCount))
            {
                // Opened counts every filtered instance whatever its status, so it is at least the
                // sum of the other four counts.
                _PerformanceSummaryDC.OpenedCount = ResultCachingHelper.GetCachedResult<int?>(performanceDashboardData, "OpenedCount", countMethodInfo, new object[] { allInstances }, allInstances);
            }

            // Only completed instances with both dates set feed cycle time and per-user totals,
            // which keeps the date difference computable.
            var completedList = allInstances.Where(d => d.status == (byte)MetricStatus.Completed && d.end_date != null && d.start_date != null);

            if (_FieldSelector.IsSelected(() => _PerformanceSummaryDC.CycleTime))
            {
                // Convert.ToInt32 rounds to the nearest integer with ties to even: an offset of
                // 5.5 hours becomes 6 and 4.5 becomes 4.
                object[] cycleParams = new object[] { completedList, Convert.ToInt32(timezoneOffset) };
                // Summary fields are filled even when InstanceSummary itself is not requested;
                // they reach the output only through the assignment below.
                _PerformanceSummaryDC.CycleTime = ResultCachingHelper.GetCachedResult<double?, InstancePerformanceServices>(performanceDashboardData, "CycleTime", "GetCycleTime", cycleParams, this);
            }

            if (_FieldSelector.IsSelected(() => _PerformanceDashboardDC.StageMetrics))
            {
                object[] stageParams = new object[] { bpid, Convert.ToInt32(timezoneOffset), updateCache };
                // The string names the private method to run and stageParams supplies its
                // arguments in order.
                var stageData = ResultCachingHelper.GetCachedListResult<StageMetricDC, InstancePerformanceServices>(performanceDashboardData, "StageMetrics", "GetStageMetrics", stageParams, this);
                _PerformanceDashboardDC.StageMetrics = new StageMetricDCList();
                _PerformanceDashboardDC.StageMetrics.AddRange(stageData); //cannot directly call add, since DC list will try to convert
            }

            if (_FieldSelector.IsSelected(() => _PerformanceDashboardDC.InstanceSummary))
            {
                // The summary object is attached only after all its fields have been filled.
                _PerformanceDashboardDC.InstanceSummary = _PerformanceSummaryDC;
            }

            if (_FieldSelector.IsSelected(() => _PerformanceDashboardDC.StepsOccurrenceSummary))
            {
                object[] taskParams = new object[] { bpid };
                // Parameterless except for bpid; the step-type split for the summary is fixed
                // inside the producer.
                var taskData = ResultCachingHelper.GetCachedListResult<StepOccurrenceSummaryDC, InstancePerformanceServices>(performanceDashboardData, "StepsOccurrenceSummary", "ConvertToTasksOccurenceSummaryDCList", taskParams, this);
                _PerformanceDashboardDC.StepsOccurrenceSummary = new StepOccurrenceSummaryDCList();
                _PerformanceDashboardDC.StepsOccurrenceSummary.AddRange(taskData);
            }

            if (_FieldSelector.IsSelected(() => _PerformanceDashboardDC.StepsOccurrence))
            {
                object[] taskParams = new object[] { bpid };
                // Unlike the summary, this list honours the StepType filter.
                var taskData = ResultCachingHelper.GetCachedListResult<StepsOccurrenceDC, InstancePerformanceServices>(performanceDashboardData, "StepsOccurrence", "ConvertToTasksOccurrenceDCList", taskParams, this);
                _PerformanceDashboardDC.StepsOccurrence = new StepOccurrenceDCList();
                _PerformanceDashboardDC.StepsOccurrence.AddRange(taskData);
            }

            if (_FieldSelector.IsSelected(() => _PerformanceDashboardDC.instanceDistributionTotalsDCList))
            {
                // Per-user totals use completedList, so only completed instances with both dates
                // count toward each user.
                object[] totalsParams = new object[] { completedList, taskSortBy };
                var totalsData = ResultCachingHelper.GetCachedListResult<InstanceDistributionTotalDC, InstancePerformanceServices>(performanceDashboardData, "instanceDistributionTotalsDCList", "GetInstancesTotalDCList", totalsParams, this);
                _PerformanceDashboardDC.instanceDistributionTotalsDCList = new InstanceDistributionTotalDCList();
                _PerformanceDashboardDC.instanceDistributionTotalsDCList.AddRange(totalsData);
            }

            // Computed on every call and never cached, so admin status reflects the current user
            // even on a cached read.
            _PerformanceDashboardDC.IsAdmin = CymeTixRoles.Current.IsUserInRole(_WebApiContext.AppContext, FormsBusinessProcessRole.Administrator, bpid, TenantScope.Public);
            // A freshly computed result is stamped with the current UTC time; a cached dictionary
            // keeps its original stamp.
            if (!performanceDashboardData.ContainsKey("lastUpdated"))
            {
                performanceDashboardData["lastUpdated"] = DateTime.UtcNow;
            }

            // The stored time is marked as UTC before conversion so it is shown in the user's own
            // time zone.
            _PerformanceDashboardDC.LastUpdated =
                        TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.SpecifyKind((DateTime)performanceDashboardData["lastUpdated"], DateTimeKind.Utc), "UTC", timezone.Id);

            if (updateCache && useCache)
            {
                // The dictionary and cachedDataBytes are stored under the same key that
                // GetCacheKey produced for the read path.
                Obnevio.Forms.CommonUtils.CacheStorage.Table.Add(cacheKey, performanceDashboardData, cachedDataBytes);
            }
            
            return _PerformanceDashboardDC;
        }

        #region conversion - cycle time
        /// <summary>
        /// Fills one stage row. The name gets the deleted-step format when the milestone is flagged
        /// deleted.
        /// </summary>
        private StageMetricDC ConvertToStageMetricDC(v_total_cycle_by_milestone stageData, int index)
        {
            StageMetricDC _StageMetricDC = new StageMetricDC();

            if (_FieldSelector.IsSelected(() => _StageMetricDC.StageId)) { _StageMetricDC.StageId = stageData.milestone; }
            if (_FieldSelector.IsSelected(() => _StageMetricDC.CanvasOrder)) { _StageMetricDC.CanvasOrder = stageData.canvas_order; }
            if (_FieldSelector.IsSelected(() => _StageMetricDC.Name)) {

                if (Convert.ToBoolean(stageData.milestone_deleted) == true)
                {
                    _StageMetricDC.Name = string.Format(FormsResource.Properties.Resources.STR_DELETED_STEP_NAME_FORMAT, stageData.milestone_name);
                }
                else
                {
                    _StageMetricDC.Name = stageData.milestone_name;
                }
            }
            // Days to minutes: 0.5 days × 86400 / 60 = 720 minutes.
            if (_FieldSelector.IsSelected(() => _StageMetricDC.CycleTime)) { _StageMetricDC.CycleTime = (double?)stageData.total_cycle_time * 86400 / 60; } //total_cycle_time is in days
            if (_FieldSelector.IsSelected(() => _StageMetricDC.TotalCount)) { _StageMetricDC.TotalCount = stageData.main_instance_count; }

            return _StageMetricDC;
        }

        /// <summary>
        /// Sorts stages by average cycle time per instance, total_cycle_time / main_instance_count;
        /// 10 days over 4 instances ranks as 2.5. Shortest sorts ascending; any other StageLength,
        /// including null, sorts descending. A row with main_instance_count 0 makes the decimal
        /// division throw.
        /// </summary>
        private StageMetricDCList ConvertToStageMetricDCList(int bpid, IEnumerable<v_total_cycle_by_milestone> stageCycleTimes)
        {
            StageMetricDCList _StageMetricDCList = new StageMetricDCList();

            if (_Filter.StageLength == LengthMetric.Shortest)
            {
                _StageMetricDCList.AddRange(stageCycleTimes.OrderBy(s => s.total_cycle_time / (decimal)s.main_instance_count).Select((s, index) => ConvertToStageMetricDC(s, index)));
            }
            else
            {
                _StageMetricDCList.AddRange(stageCycleTimes.OrderByDescending(s => s.total_cycle_time / (decimal)s.main_instance_count).Select((s, index) => ConvertToStageMetricDC(s, index)));
            }
            
            return _StageMetricDCList;
        }
        #endregion

        #region conversion - task summary
        /// <summary>
        /// Invoked by name with a bpid. isSummary true leaves out the StepType filter, and the
        /// result always has two entries, User Task then Event.
        /// </summary>
        private StepOccurrenceSummaryDCList ConvertToTasksOccurenceSummaryDCList(int bpid)
        {
            var filterCriteria = GetFilterCriteriaTask(bpid, true);

            //Call LINQ query expression per user-specified filter criteria, pass to DC
            var steps = _WorkerHistoryQueryObject.GetQueryForTasksByDateFilter(filterCriteria, null, null, _WebApiContext.AppContext).ConvertToOccurrenceTask();
            var dcList = new StepOccurrenceSummaryDCList();

            // These labels must match the cases in ConvertToTaskOccurrenceSummaryDC, or the
            // display name is left unset.
            dcList.Add(ConvertToTaskOccurrenceSummaryDC(steps.Where(d => d.task_type == "userTask").AsEnumerable(), "User Task"));
            // The Event group is the same set of step types that GetFilterCriteriaTask uses for
            // the "Event" filter.
            dcList.Add(ConvertToTaskOccurrenceSummaryDC(steps.Where(d => d.task_type == "endEvent" || d.task_type == "startEvent" || d.task_type == "boundaryEvent" || d.task_type == "catchEvent" || (d.task_sub_type == "signal" && d.task_type == "throwEvent")).AsEnumerable(), "Event"));
            
            return dcList;
        }

        private StepOccurrenceSummaryDC ConvertToTaskOccurrenceSummaryDC(IEnumerable<cf_v_occurrence_tasks> taskOccurrence, string taskType)
        {
            var _TaskOccurrenceDC = new StepOccurrenceSummaryDC();

            if (_FieldSelector.IsSelected(() => _TaskOccurrenceDC.Type))
            {
                _TaskOccurrenceDC.Type = taskType;
            }
            if (_FieldSelector.IsSelected(() => _TaskOccurrenceDC.TypeDisplayname))
            {
                // A taskType other than the two known labels leaves TypeDisplayname null.
                switch (taskType)
                {
                    case "User Task":
                        _TaskOccurrenceDC.TypeDisplayname = FormsResource.Properties.Resources.STR_BY_USERTASK;
                        break;
                    case "Event":
                        _TaskOccurrenceDC.TypeDisplayname = FormsResource.Properties.Resources.STR_BY_EVENT;
                        break;
                }
            }
            if (_FieldSelector.IsSelected(() => _TaskOccurrenceDC.TotalCount))
            {
                // An empty group sums to 0.
                _TaskOccurrenceDC.TotalCount = taskOccurrence.Sum(t => t.total);
            }
            return _TaskOccurrenceDC;
        }
        #endregion
        #region conversion - task occurrence
        /// <summary>
        /// Lists completed step occurrences for the process, narrowed by StepType when it is set.
        /// </summary>
        private StepOccurrenceDCList ConvertToTasksOccurrenceDCList(int bpid)
        {
            var filterCriteria = GetFilterCriteriaTask(bpid, false);

            //Call LINQ query expression per user-specified filter criteria, pass to DC
            var historyEntities = _WorkerHistoryQueryObject.GetQueryForTasksByDateFilter(filterCriteria, null, null, _WebApiContext.AppContext);
            // Uses the user's standard-time offset, the same source as ConvertToDC.
            var timeDiff = _WebApiContext.CurrentLogonUserStub.GetTimeZone().BaseUtcOffset.TotalHours;
            var taskList = historyEntities.GetTaskOccurrenceData(timeDiff, false);
            var taskOccList = new StepOccurrenceDCList();
            taskOccList.AddRange(taskList.AsEnumerable().Select(s => ConvertToTaskOccurrenceDC(s)));

            return taskOccList;
        }

        /// <summary>
        /// Copies one occurrence row, building a display name from the step and its subprocess.
        /// </summary>
        private StepsOccurrenceDC ConvertToTaskOccurrenceDC(cf_v_performance_tasks taskOccurrence)
        {
            var stepsOccurrence = new StepsOccurrenceDC();
            if (_FieldSelector.IsSelected(() => stepsOccurrence.StepId))
            {
                stepsOccurrence.StepId = taskOccurrence.step_id;
            }
            if (_FieldSelector.IsSelected(() => stepsOccurrence.Name))
            {
                // A non-empty subprocess name becomes a prefix, and a deleted step is wrapped in
                // the deleted-step format. Example: subprocess "Review", task "Approve", not
                // deleted gives "Review: Approve". Only an exact empty string counts as having no
                // subprocess.
                stepsOccurrence.Name = Convert.ToBoolean(taskOccurrence.step_deleted) == true ? (taskOccurrence.subprocess_name == string.Empty ? string.Format(FormsResource.Properties.Resources.STR_DELETED_STEP_NAME_FORMAT, taskOccurrence.task_name) : taskOccurrence.subprocess_name + ": " + string.Format(FormsResource.Properties.Resources.STR_DELETED_STEP_NAME_FORMAT, taskOccurrence.task_name)) : (taskOccurrence.subprocess_name == string.Empty ? taskOccurrence.task_name : taskOccurrence.subprocess_name + ": " + taskOccurrence.task_name);
            }
            if (_FieldSelector.IsSelected(() => stepsOccurrence.OccurrenceCount))
            {
                stepsOccurrence.OccurrenceCount = taskOccurrence.occurrenceCount;
            }
            return stepsOccurrence;
        }
        #endregion

        #endregion

        #region Conversion - Occurrence
        /// <summary>
        /// Selects step history rows of the process whose status is one of three listed strings and
        /// whose owning main instance is Completed. The date bounds apply to that main instance, so
        /// these lists cover the same instances as GetFilterCriteria.
        /// </summary>
        private System.Linq.Expressions.Expression<Func<cf_bp_worker_instance_history, bool>> GetFilterCriteriaTask(int bpid, bool isSummary)
        {
            var filterCriteria = (System.Linq.Expressions.Expression<Func<cf_bp_worker_instance_history, bool>>)(task => task.cf_bp_steps.cf_bp_processes.bp_id == bpid &&
                (task.status == "complete" || task.status == "interrupte" || task.status == "skipped") &&
                task.cf_bp_worker_instances.cf_bp_main_instances.status == (int)MetricStatus.Completed);

            // Only the detailed list narrows by step type. Values other than "User Task" and
            // "Event" add no condition.
            if (!String.IsNullOrWhiteSpace(_Filter.StepType) && !isSummary)
            {
                switch (_Filter.StepType)
                {
                    case "User Task":
                        filterCriteria = Utility.And(filterCriteria, d => d.cf_bp_steps.step_type == "userTask");
                        break;
                    case "Event":
                        filterCriteria = Utility.And(filterCriteria, d => d.cf_bp_steps.step_type == "endEvent" || d.cf_bp_steps.step_type == "startEvent" || d.cf_bp_steps.step_type == "boundaryEvent" || d.cf_bp_steps.step_type == "catchEvent"
                        || (d.cf_bp_steps.step_sub_type == "signal" && d.cf_bp_steps.step_type == "throwEvent"));
                        break;
                }
            }

            //Add filter to query expression
            if (_Filter.StartDateFrom != null)
            {
                filterCriteria = Utility.And(filterCriteria, d => d.cf_bp_worker_instances.cf_bp_main_instances.start_date >= _Filter.StartDateFrom);
            }

            if (_Filter.StartDateTo != null)
            {
                filterCriteria = Utility.And(filterCriteria, d => d.cf_bp_worker_instances.cf_bp_main_instances.start_date <= _Filter.StartDateTo);
            }

            if (_Filter.EndDateFrom != null)
            {
                filterCriteria = Utility.And(filterCriteria, d => d.cf_bp_worker_instances.cf_bp_main_instances.end_date >= _Filter.EndDateFrom);
            }

            if (_Filter.EndDateTo != null)
            {
                filterCriteria = Utility.And(filterCriteria, d => d.cf_bp_worker_instances.cf_bp_main_instances.end_date <= _Filter.EndDateTo);
            }
            return filterCriteria;
        }
        #endregion
        /// <summary>
        /// Groups the completed instances in memory by the sid of each instance's first submission
        /// user snapshot; instances with no submission are dropped. Each group is named from its
        /// first member's snapshot and ordered by ascending total, then name: a user with 1
        /// instance comes before one with 3.
        /// </summary>
        private InstanceDistributionTotalDCList GetInstancesTotalDCList(IQueryable<cf_bp_main_instances> instances, string taskSortBy)
        {
            var _InstanceDistributionTotalDCList = new InstanceDistributionTotalDCList();
            // AsEnumerable moves the grouping to memory, so navigation properties are read per
            // instance rather than translated to SQL.
            var counts = instances.AsEnumerable().Where((t) => t.cf_submissions.FirstOrDefault() != null)
                .GroupBy((t) => t.cf_submissions.FirstOrDefault().cf_user_snapshot.sid)
                .Select((k) => new InstanceDistributionTotalDC { Name = k.FirstOrDefault().cf_user_snapshot.GetDisplayName(), Total = k.Count()}).
                OrderBy((t) => t.Total).ThenBy((t) => t.Name);
            // The ordered sequence is evaluated here, while adding each row to the list.
            foreach (var val in counts)
            {
                _InstanceDistributionTotalDCList.Add(val);
            }

            return _InstanceDistributionTotalDCList;
        }
    }
}
