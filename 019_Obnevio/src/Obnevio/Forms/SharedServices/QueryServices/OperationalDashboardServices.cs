/*
 * Builds the operational (performance) dashboard response for one business process, section by
 * section, from the comma-separated list of sections the caller asks for. Get either runs
 * GetInternal directly or, when refreshing the cache, under a lock shared by all instances.
 * GetInternal checks view access, loads any cached values, and routes each cached section through
 * ResultCachingHelper by passing it a private method name and an argument array. Those private
 * methods build LINQ filters from _Filter and count or group worker resumes, suspended worker
 * instances and milestone data. The ConvertToDC overloads then copy only the fields the field
 * selector allows. On a refresh with caching enabled, the collected values are written back to
 * CacheStorage.Table under the key from GetCacheKey.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.SharedServices.QueryServices.QueryParameters;
using SharedServices.InternalObjects;
using System;
using System.Collections.Generic;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    /// <summary>
    /// A query class of OperationalDashboards
    /// </summary>
    public class OperationalDashboardServices : ApiQueryServices
    {
        /// <summary>
        /// Static, so refresh calls on any instance in the process run one at a time; ordinary
        /// reads in Get do not take this lock.
        /// </summary>
        private static readonly object _cacheLock = new object();
        /// <summary>
        /// Filled on first use by casting the query parameters built in Initialize; it stays null
        /// until those parameters exist, and every ConvertToDC overload calls IsSelected on it.
        /// </summary>
        protected IFieldsSelector _FieldSelector
        {
            get
            {
                if (this._fieldSelector == null && this._WorkerResumeQueryParameters != null)
                {
                    this._fieldSelector = (IFieldsSelector)this._WorkerResumeQueryParameters;
                }
                return this._fieldSelector;
            }
        }

        private IFieldsSelector _fieldSelector;
        private WorkerResumeQueryObject _WorkerResumeQueryObject;
        private WorkerInstanceQueryObject _WorkerInstanceQueryObject;
        private IWorkerResumeQueryParameters _WorkerResumeQueryParameters;
        private InstanceServices _InstanceServices;
        /// <summary>
        /// Read once in Initialize from the option repository; it controls both reading the cached
        /// dictionary in GetInternal and writing it back after a refresh.
        /// </summary>
        private bool _UseCache;
        /// <summary>
        /// Created inline instead of in Initialize; only GetInstanceAverageDuration uses it.
        /// </summary>
        private InstanceQueryObject _instanceQueryObject = new InstanceQueryObject();
        private WorkerInstanceHistoryQueryObject _WorkerInstanceHistoryQueryObject;

        /// <summary>
        /// Built in Initialize from the requested fields, the filter string and the user's time
        /// zone id. The date bounds, weekend handling, sort metrics and likely-overdue ordering all
        /// read it, and part of it also goes into the cache key.
        /// </summary>
        protected PerformanceDashboardFilter _Filter;
        /// <summary>
        /// Assigns _WebApiContext before calling Initialize, because Initialize reads the current
        /// user and the option repository from it.
        /// </summary>
        public OperationalDashboardServices(IWebApiContext webApiContext, string operationalDashboardFields, string filter)
        {
            _WebApiContext = webApiContext;
            Initialize(operationalDashboardFields, filter);
        }
        /// <summary>
        /// Passes "all" as the field list, so every field the selector allows is eligible.
        /// Initialize reads _WebApiContext, which this constructor does not set itself.
        /// </summary>
        public OperationalDashboardServices(IEntityContext appContext, ObnevioIdentity currentUser, string filter)
            : base(appContext, currentUser)
        {
            Initialize("all", filter);
        }

        /// <summary>
        /// Every constructor path ends here. The query objects, the parameters and _Filter must be
        /// in place before Get runs, since all the aggregation methods read these fields.
        /// </summary>
        private void Initialize(string operationalDashboardFields, string filter)
        {
            _WorkerResumeQueryObject = new WorkerResumeQueryObject();
            // Fixed arguments, so the parameters never depend on the request; this object later
            // serves as the field selector and as the source for IsPopulationNone.
            _WorkerResumeQueryParameters = new WorkerResumeQueryParameters("ALL", "all", null, "ALL", "all", "ALL", "all", "", "", "", "all", "");
            // An instance query service built with fixed arguments, including the RUNNING
            // category. GetInstanceCounts only ever reads its total count.
            _InstanceServices = new InstanceServices(_WebApiContext, "none", ApiQueryUtils.FieldVisibility.show.ToString(), "all", "all", "all", "", InstanceCategory.RUNNING.ToString(), "none", ApiQueryUtils.FilterFormat.status.ToString(), "none", "", "none", "name", "none", "", "none", "", "", "none", "", "", "none", "", null, null, false);
            _WorkerInstanceQueryObject = new WorkerInstanceQueryObject();
            _WorkerInstanceHistoryQueryObject = new WorkerInstanceHistoryQueryObject();
            // The value is a time zone id string, even though the local name calls it an offset;
            // PerformanceDashboardQueryParameters receives it as such.
            string timezoneOffset = _WebApiContext.CurrentLogonUserStub.GetTimeZone().Id;
            _Filter = new PerformanceDashboardQueryParameters(operationalDashboardFields, filter, timezoneOffset).Filter;
            _UseCache = _WebApiContext.OptionRepository.IsDashboardCacheEnabled();
        }

        public override bool IsPopulationNone
        {
            get
            {
                // True only when both listing modes on the fixed parameters are NONE; if either
                // one differs, the population is not treated as none.
                return this._WorkerResumeQueryParameters.WorkerInstanceListingMode == WorkerInstanceListingMode.NONE &&
                    this._WorkerResumeQueryParameters.WorkerResumeListingMode == WorkerResumeListingMode.NONE;
            }
        }

        /// <summary>
        /// Reached through the "GetInstanceCounts" method name in GetInternal, which passes bpid as
        /// a string, a status list (null for all running instances, or a comma-joined suspended
        /// list), the dashboard id, and the updateCache flag as bypassSecurity. Paging arguments of
        /// 0 are passed because only TotalCount is read from the result.
        /// </summary>
        private int? GetInstanceCounts(string bpid, string statuses, int dashId, bool bypassSecurity)
        {
            int? count = _InstanceServices.Get(0, 0, null, null, null, null, null, null, false,
                false, null, null, bpid, statuses, null, null, null, null,
                null, "", "", "", "", dashId, "", bypassSecurity, "", _Filter).TotalCount;
            return count;
        }

        /// <summary>
        /// This definition is meant for caching purpose only
        /// </summary>
        public string GetCacheKey(int bpid, string taskByTeamSortBy, string taskByUserSortBy, int userTaskFilterBy)
        {
            // Joins the filter parts that change the cached values: weekend inclusion, the date
            // range string, and the stage, task and likely-overdue settings. GetValueOrDefault
            // turns an unset enum into its default, so unset and default produce the same key.
            // Individual date bounds take part only through DateRangeStr.
            string filterKey = MetricStatus.ALL.ToString() + _Filter.IncludeWeekends.ToString() + _Filter.DateRangeStr + _Filter.StageLength.GetValueOrDefault().ToString() +
                _Filter.TaskLength.GetValueOrDefault().ToString() + _Filter.likelyOverdueType.GetValueOrDefault().ToString();
            // The order of this array matters: swapping the team and user sort values gives a
            // different key, so both parts must stay in the same positions for lookups to match
            // what a refresh stored.
            string[] queryCriteria = { bpid.ToString(), filterKey, taskByTeamSortBy, taskByUserSortBy, userTaskFilterBy.ToString() };
            return "cd-" + ResultCachingHelper.GetCacheKey(queryCriteria);
        }

        /// <summary>
        /// Gets a list of OperationalDashboardDC
        /// </summary>
        /// <param name="bpid">the id of the business process</param>
        /// <param name="include">the list of items to include in the response</param>
        /// <param name="taskByTeamSortBy">the sort field of result list of task by team</param>
        /// <param name="taskByUserSortBy">the sort field of result list of task by user</param>
        /// <param name="userTaskFilterBy">the user task filter</param>
        /// <param name="updateCache">update cache</param>
        /// <returns>OperationalDashboardDCListResponse</returns>
        public OperationalDashboardDCListResponse Get(int bpid, string include, string taskByTeamSortBy, string taskByUserSortBy, int userTaskFilterBy, bool updateCache = false)
        {
            // Refreshes run under the static lock, so two concurrent rebuilds cannot interleave
            // their writes to the shared cache table; plain requests stay unlocked.
            if (updateCache)
            {
                lock (_cacheLock)
                {
                    return GetInternal(bpid, include, taskByTeamSortBy, taskByUserSortBy, userTaskFilterBy, updateCache);
                }
            }
            else
            {
                return GetInternal(bpid, include, taskByTeamSortBy, taskByUserSortBy, userTaskFilterBy, updateCache);
            }
        }

        private OperationalDashboardDCListResponse GetInternal(int bpid, string include, string taskByTeamSortBy, string taskByUserSortBy, int userTaskFilterBy, bool updateCache = false)
        {
            // The whole offset in hours is passed to the cache helper and stored in the
            // dictionary. The full TimeZoneInfo is kept separately to convert LastUpdated at the
            // end.
            TimeZoneInfo timezone = _WebApiContext.CurrentLogonUserStub.GetTimeZone();
            double timeZoneOffset = timezone.BaseUtcOffset.TotalHours;
            string key = GetCacheKey(bpid, taskByTeamSortBy, taskByUserSortBy, userTaskFilterBy);

            // Starts empty. It stays empty when caching is off or when refreshing, in which case
            // no cached values are available to the sections below. Otherwise the helper fills it
            // from the stored entry for this key.
            Dictionary<string, object> fromCache = new Dictionary<string, object>();
            // Filled by the cache lookup and passed unchanged to CacheStorage.Table.Add on a
            // refresh.
            List<byte[]> cacheEntryIDs = new List<byte[]>();

            // Loaded before the authorization check because its id is needed by the instance
            // counts and the dashboardId section, on both the normal and refresh paths.
            var dash = _WebApiContext.DashboardRepository.GetDashboardByBpid(bpid, DashboardType.PerformanceDashboard);
            // A refresh skips both the view-access check and the cache read, so a rebuild starts
            // from an empty dictionary whatever was stored before.
            if (!updateCache)
            {
                CheckAuthorized(bpid);
                if (_UseCache)
                {
                    // The helper's returned dictionary replaces the local one, so later sections
                    // read whatever the lookup produced.
                    fromCache = ResultCachingHelper.GetCachedResultsDictionary(key, fromCache, cacheEntryIDs, timeZoneOffset);
                }
            }
            // Written on every call, so a stored entry always records the process id and the
            // offset it was computed with.
            fromCache["bpid"] = bpid;
            fromCache["timeZone"] = timeZoneOffset;

            // Ids of the business process's non-deleted processes. The same list is passed to
            // every resume-based section, where it limits results to main instances of these
            // processes.
            var processes = _WebApiContext.BusinessProcessRepository.GetProcessesByBusinessProcessId(bpid).Where(j => j.is_deleted == 0).Select(i => i.process_id).ToList();
            // Entries are not trimmed, so in "name, isAdmin" the second entry is " isAdmin" and
            // does not match. Each check below ignores case only.
            List<string> toInclude = include.Split(',').ToList();

            OperationalDashboardDCListResponse result = new OperationalDashboardDCListResponse();
            if (toInclude.Contains("name", StringComparer.InvariantCultureIgnoreCase))
            {
                result.Name = _WebApiContext.DashboardRepository.GetDashboardName(bpid);
            }

            if (toInclude.Contains("operationalDashboards", StringComparer.InvariantCultureIgnoreCase))
            {
                // The string names the private GetOperationalDashboards and the array matches its
                // (processes, bpid) parameters in order, so renaming that method or reordering its
                // parameters changes what this call refers to.
                var dcs = ResultCachingHelper.GetCachedListResult<OperationalDashboardDC, OperationalDashboardServices>(fromCache, "operationalDashboards", "GetOperationalDashboards", new object[] { processes, bpid }, this);
                result.OperationalDashboardDCList = new OperationalDashboardDCList();
                result.OperationalDashboardDCList.AddRange(dcs);
            }

            if (toInclude.Contains("totalInProgress", StringComparer.InvariantCultureIgnoreCase))
            {
                // A null status list counts all instances the RUNNING-category instance service
                // returns. The array follows GetInstanceCounts(string, string, int, bool).
                result.TotalInProgress = ResultCachingHelper.GetCachedResult<int?, OperationalDashboardServices>(fromCache, "totalInProgress", "GetInstanceCounts",
                    new object[] { bpid.ToString(), null, dash.id, updateCache }, this);
            }

            if (toInclude.Contains("totalSuspended", StringComparer.InvariantCultureIgnoreCase))
            {
                // Three suspended statuses joined with commas into one argument, so this count
                // covers instances suspended by API, with time, or without time.
                string suspendedStatuses = RoutingInstanceStatus.SuspendedByApi.ToString()
                                        + "," + RoutingInstanceStatus.SuspendedWithTime.ToString()
                                        + "," + RoutingInstanceStatus.SuspendedWidthoutTime.ToString();
                result.TotalSuspended = ResultCachingHelper.GetCachedResult<int?, OperationalDashboardServices>(fromCache, "totalSuspended", "GetInstanceCounts",
                    new object[] { bpid.ToString(), suspendedStatuses, dash.id, updateCache }, this);
            }

            if (toInclude.Contains("userTaskInProgress", StringComparer.InvariantCultureIgnoreCase))
            {
                // No user-task filter is applied here, unlike the suspended count below, which
                // receives userTaskFilterBy.
                result.UserTaskInProgress = ResultCachingHelper.GetCachedResult<int?, OperationalDashboardServices>(fromCache, "userTaskInProgress", "GetUserTaskInProgress",
                    new object[] { processes, bpid }, this);
            }

            if (toInclude.Contains("userTaskSuspended", StringComparer.InvariantCultureIgnoreCase))
            {
                // userTaskFilterBy narrows the resume part to one step; -1 leaves it open, as
                // GetOPFilterCriteria shows.
                result.UserTaskSuspended = ResultCachingHelper.GetCachedResult<int?, OperationalDashboardServices>(fromCache, "userTaskSuspended", "GetUserTaskSuspended",
                    new object[] { processes, userTaskFilterBy, bpid }, this);
            }

            if (toInclude.Contains("milestoneTotals", StringComparer.InvariantCultureIgnoreCase))
            {
                // updateCache is passed through to the repository call in GetMilestoneTotalList.
                var dcs = ResultCachingHelper.GetCachedListResult<MilestoneTotalDC, OperationalDashboardServices>(fromCache, "milestoneTotals", "GetMilestoneTotalList",
                    new object[] { bpid, updateCache }, this);
                result.MilestoneTotalDCList = new MilestoneTotalDCList();
                result.MilestoneTotalDCList.AddRange(dcs);
            }

            // Writes the same MilestoneTotalDCList property as milestoneTotals, so when both
            // sections are requested this one replaces the earlier list.
            if (toInclude.Contains("instanceByMilestone", StringComparer.InvariantCultureIgnoreCase))
            {
                var filterCriteria = GetMTFilterCriteria(bpid);
                var dcs = ResultCachingHelper.GetCachedListResult<MilestoneTotalDC, OperationalDashboardServices>(fromCache, "instanceByMilestone", "GetInstanceByMilestoneTotalList",
                    new object[] { filterCriteria }, this);
                result.MilestoneTotalDCList = new MilestoneTotalDCList();
                result.MilestoneTotalDCList.AddRange(dcs);
            }

            if (toInclude.Contains("milestoneHistoryTotals", StringComparer.InvariantCultureIgnoreCase))
            {
                // History-based totals use their own filter, which limits rows to running main
                // instances and applies no date bounds.
                var filterCriteria = GetMHTFilterCriteria(bpid);
                var dcs = ResultCachingHelper.GetCachedListResult<MilestoneTotalDC, OperationalDashboardServices>(fromCache, "milestoneHistoryTotals", "GetMilestoneHistoryTotalList",
                    new object[] { filterCriteria }, this);
                result.MilestoneHistoryTotalDCList = new MilestoneTotalDCList();
                result.MilestoneHistoryTotalDCList.AddRange(dcs);
            }

            if (toInclude.Contains("userTotals", StringComparer.InvariantCultureIgnoreCase))
            {
                // Each section builds its own filter, because the expressions are extended with
                // further And calls inside the methods that receive them.
                var filterCriteria = GetOPFilterCriteria(processes, userTaskFilterBy);
                var dcs = ResultCachingHelper.GetCachedListResult<ApproverTotalDC, OperationalDashboardServices>(fromCache, "userTotals", "GetUserTotalList",
                    new object[] { filterCriteria, taskByUserSortBy }, this);
                result.UserTotalDCList = new ApproverTotalDCList();
                result.UserTotalDCList.AddRange(dcs);
            }

            if (toInclude.Contains("userTotalAvailable", StringComparer.InvariantCultureIgnoreCase))
            {
                var filterCriteria = GetOPFilterCriteria(processes, userTaskFilterBy);
                // The response property is spelled UserTotalAvaialble; the cache key and method
                // name use the other spelling.
                result.UserTotalAvaialble = ResultCachingHelper.GetCachedResult<int?, OperationalDashboardServices>(fromCache, "userTotalAvailable", "GetUserTotalAvailable",
                    new object[] { filterCriteria }, this);
            }

            if (toInclude.Contains("teamTotals", StringComparer.InvariantCultureIgnoreCase))
            {
                var filterCriteria = GetOPFilterCriteria(processes, userTaskFilterBy);
                var dcs = ResultCachingHelper.GetCachedListResult<ApproverTotalDC, OperationalDashboardServices>(fromCache, "teamTotals", "GetTeamTotalList",
                    new object[] { filterCriteria, taskByTeamSortBy }, this);
                result.TeamTotalDCList = new ApproverTotalDCList();
                result.TeamTotalDCList.AddRange(dcs);
            }

            if (toInclude.Contains("teamTotalUnassigned", StringComparer.InvariantCultureIgnoreCase))
            {
                var filterCriteria = GetOPFilterCriteria(processes, userTaskFilterBy);

                result.TeamTotalUnassigned = ResultCachingHelper.GetCachedResult<int?, OperationalDashboardServices>(fromCache, "teamTotalUnassigned", "GetTeamTotalUnassigned",
                    new object[] { filterCriteria }, this);
            }

            if (toInclude.Contains("dashboardId", StringComparer.InvariantCultureIgnoreCase))
            {
                // Taken straight from the dashboard record and never stored in the cache
                // dictionary.
                result.DashboardId = dash.id;
            }

            if (toInclude.Contains("taskRunningTotals", StringComparer.InvariantCultureIgnoreCase))
            {
                // Method name is spelled GetTaskRunnningTotalList with three n's, matching the
                // private method exactly.
                var dcs = ResultCachingHelper.GetCachedListResult<PerformanceMetricDC, OperationalDashboardServices>(fromCache, "taskRunningTotals", "GetTaskRunnningTotalList",
                    new object[] { processes, bpid }, this);
                result.taskRunningDCList = new PerformanceMetricDCList();
                result.taskRunningDCList.AddRange(dcs);
            }

            // Computed on every call rather than through the cache dictionary, and only when
            // predictions are enabled for this process id; otherwise both likely-overdue response
            // fields keep their defaults.
            if (toInclude.Contains("taskLikelyOverdueTotals", StringComparer.InvariantCultureIgnoreCase) &&
                _WebApiContext.PredictionRepository.IsPredictionEnabledForProc(bpid))
            {
                // No step filter here, so likely-overdue tasks cover every user task in the listed
                // processes.
                var filterCriteria = GetOPFilterCriteria(processes);
                result.taskLikelyOverdueDCList = GetTaskLikelyOverdueTotalList(filterCriteria, out int? totalNumber);
                result.LikelyOverdueTotal = totalNumber;
            }

            if (toInclude.Contains("instanceSummary", StringComparer.InvariantCultureIgnoreCase))
            {
                // Filter over running main instances with the date bounds from _Filter, evaluated
                // by GetInstanceAverageDuration.
                var filterCriteria = GetFilterCriteria(bpid);
                result.instanceDurationSummary = ResultCachingHelper.GetCachedResult<DurationSummaryDC, OperationalDashboardServices>(fromCache, "instanceSummary", "GetInstanceAverageDuration", new object[] { filterCriteria }, this);
            }

            if (toInclude.Contains("isAdmin", StringComparer.InvariantCultureIgnoreCase))
            {
                // Role check for managing dashboards on this process, evaluated live on each
                // request and never cached.
                result.IsAdmin = CymeTixRoles.Current.IsUserInRole(_WebApiContext.AppContext, FormsBusinessProcessRole.CanManageDashboards, bpid, TenantScope.Process);
            }

            // A cached entry keeps its original timestamp; a fresh computation stamps now. The
            // stored value is treated as UTC regardless of its Kind.
            if (!fromCache.ContainsKey("lastUpdated"))
            {
                fromCache["lastUpdated"] = DateTime.UtcNow;
            }
            // Converted into the user's zone by id; for example, a stored 14:00 UTC shows as 16:00
            // for a zone two hours ahead of UTC at that moment.
            result.LastUpdated = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.SpecifyKind((DateTime)fromCache["lastUpdated"], DateTimeKind.Utc), "UTC", timezone.Id);

            // Only a refresh with caching enabled writes the entry, storing every computed section
            // plus bpid, timeZone and lastUpdated under the same key the next read will use.
            if (updateCache && _UseCache)
            {
                Obnevio.Forms.CommonUtils.CacheStorage.Table.Add(key, fromCache, cacheEntryIDs);
            }
            return result;
        }

        /// <summary>
        /// Starts from running main instances of non-deleted business processes with this bpid,
        /// then adds each date bound only when it is set. All bounds are inclusive, and end bounds
        /// filter on end_date.
        /// </summary>
        private Expression<Func<cf_bp_main_instances, bool>> GetFilterCriteria(int bpid)
        {
            Expression<Func<cf_bp_main_instances, bool>> result = (d => d.cf_bp_processes.cf_business_processes.is_deleted != 1 && d.cf_bp_processes.bp_id == bpid && d.status == (int)RoutingMainInstanceStatus.Running);//only get running

            if (_Filter.StartDateFrom.HasValue)
            {
                result = result.And(d => d.start_date >= _Filter.StartDateFrom);
            }
            if (_Filter.StartDateTo.HasValue)
            {
                result = result.And(d => d.start_date <= _Filter.StartDateTo);
            }
            if (_Filter.EndDateFrom.HasValue)
            {
                result = result.And(d => d.end_date >= _Filter.EndDateFrom);
            }
            if (_Filter.EndDateTo.HasValue)
            {
                result = result.And(d => d.end_date <= _Filter.EndDateTo);
            }
            return result;
        }

        private Expression<Func<cf_bp_worker_instnc_to_resume, bool>> GetDateFilterCriteria()
        {
            // Starts as always-true, so with no filter, with stages specified, or with no start
            // bounds, the date part adds no restriction.
            Expression<Func<cf_bp_worker_instnc_to_resume, bool>> result = x => true;

            // When Stages holds any text, both start-date bounds are dropped, and date_created is
            // not compared at all.
            if (_Filter != null && string.IsNullOrWhiteSpace(_Filter.Stages))//ignore date filter when stages are specified
            {
                if (_Filter.StartDateFrom.HasValue)
                {
                    result = result.And(a => a.date_created >= _Filter.StartDateFrom);
                }
                if (_Filter.StartDateTo.HasValue)
                {
                    result = result.And(a => a.date_created <= _Filter.StartDateTo);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns a count and a summed duration for all matching running instances. CycleTime is
        /// the total of elapsed minutes, not divided by Total here. For example, instances started
        /// 30 and 90 minutes ago give Total 2 and CycleTime 120.
        /// </summary>
        private DurationSummaryDC GetInstanceAverageDuration(Expression<Func<cf_bp_main_instances, bool>> where)
        {
            DurationSummaryDC result = new DurationSummaryDC();

            var query = _instanceQueryObject.GetQuery(where, _WebApiContext.AppContext);
            // Uses the whole hours of the base offset only, so a +5:30 zone shifts by 5 here,
            // whereas GetTaskRunnningTotalList uses TotalHours and shifts by 5.5.
            int timezoneOffset = _WebApiContext.CurrentLogonUserStub.GetTimeZone().BaseUtcOffset.Hours;
            var currentUtcTime = DateTime.UtcNow;

            // Total duration is calculated as minutes
            result.Total = query.Count();
            // With weekends included, SQL DateDiff returns seconds, which are divided by 60.
            // Otherwise both ends are moved into the user's local hours before the custom function
            // skips excluded time, so weekend boundaries fall on local days.
            result.CycleTime = query.Sum(i => (bool)_Filter.IncludeWeekends
                ? (double?)SqlFunctions.DateDiff("second", i.start_date, (DateTime?)currentUtcTime) / 60
                : (double?)CustomDbFunctions.DiffSecondsSkipExcluded(SqlFunctions.DateAdd("hour", (double?)timezoneOffset, i.start_date), SqlFunctions.DateAdd("hour", (double?)timezoneOffset, (DateTime?)currentUtcTime)) / 60);

            return result;
        }

        /// <summary>
        /// Groups running user tasks and suspended-without-time instances into one bucket per
        /// (process, step) with a count and summed minutes, then sorts by average. For example, a
        /// step holding tasks of 30 and 90 minutes ends with TotalCount 2, CycleTime 120, average
        /// 60.
        /// </summary>
        private PerformanceMetricDCList GetTaskRunnningTotalList(List<int> processes, int bpid)
        {
            List<PerformanceMetricDC> result = new List<PerformanceMetricDC>();
            // Only an explicit false excludes weekends; an unset IncludeWeekends counts elapsed
            // time including weekends.
            bool excludeWeekends = _Filter.IncludeWeekends == false;
            double timezoneOffset = _WebApiContext.CurrentLogonUserStub.GetTimeZone().BaseUtcOffset.TotalHours;
            DateTime currentUtcTime = DateTime.UtcNow;

            // Calcuate the duration of instances in user tasks
            var filterCriteria = GetOPFilterCriteria(processes);
            // Keeps only resumes that still have a worker instance, since the loop below reads the
            // step name and process from it.
            filterCriteria = filterCriteria.And(wr => wr.cf_bp_worker_instances != null);

            foreach (cf_bp_worker_instnc_to_resume wr in _WorkerResumeQueryObject.DoQueryForRunningTask(filterCriteria, _WebApiContext.AppContext).ToList())
            {
                double durationMinutes;
                // An unassigned task still adds 1 to its step's count but contributes zero
                // minutes, which lowers that step's average.
                if (wr.assign_date == null)
                {
                    durationMinutes = 0;
                }
                else if (excludeWeekends)
                {
                    // Both times are shifted by the same offset, so the helper sees local days
                    // when it skips weekends; its result is used as minutes.
                    DateTime localAssign = ((DateTime)wr.assign_date).AddHours(timezoneOffset);
                    DateTime localCurrent = currentUtcTime.AddHours(timezoneOffset);
                    durationMinutes = DateTimeHelper.DateDiffExcludingWeekends(localAssign, localCurrent);
                }
                else
                {
                    durationMinutes = (currentUtcTime - (DateTime)wr.assign_date).TotalMinutes;
                }

                // Linear search over the buckets built so far; the key is the pair of current
                // process id and step id, so the same step in two processes stays separate.
                var metric = result.FirstOrDefault(p => p.BaseProcessId == wr.cf_bp_worker_instances.current_process_id && p.BaseStepId == wr.step_id);
                if (metric == null)
                {
                    result.Add(new PerformanceMetricDC
                    {
                        Name = wr.cf_bp_worker_instances.cf_bp_steps.name,
                        Sid = wr.step_id.ToString(),
                        TotalCount = 1,
                        CycleTime = durationMinutes,
                        BaseProcessId = wr.cf_bp_worker_instances.current_process_id,
                        BaseStepId = wr.step_id
                    });
                }
                else
                {
                    metric.TotalCount = metric.TotalCount + 1;
                    metric.CycleTime = metric.CycleTime + durationMinutes;
                }
            }

            // Calculate the duration of instances in suspended state
            var wicFilterCriteria = GetSuspendedInstanceFilterCriteria(bpid);
            foreach (cf_bp_worker_instances wi in _WorkerInstanceQueryObject.DoSimpleQuery(wicFilterCriteria, _WebApiContext.AppContext).ToList())
            {
                double durationMinutes;
                // The start is taken from the last history record as enumerated, and a missing
                // start date counts as zero minutes.
                DateTime? startDate = wi.cf_bp_worker_instance_history.Last()?.start_date;
                if (startDate is null)
                {
                    durationMinutes = 0;
                }
                else if (excludeWeekends)
                {
                    DateTime localStart = ((DateTime)startDate).AddHours(timezoneOffset);
                    DateTime localCurrent = currentUtcTime.AddHours(timezoneOffset);
                    durationMinutes = DateTimeHelper.DateDiffExcludingWeekends(localStart, localCurrent);
                }
                else
                {
                    durationMinutes = (currentUtcTime - (DateTime)startDate).TotalMinutes;
                }

                // Suspended instances join the same buckets as user tasks when process and step
                // match, so a step can mix both kinds of row.
                var metric = result.FirstOrDefault(p => p.BaseProcessId == wi.current_process_id && p.BaseStepId == wi.cf_bp_steps.step_id);
                if (metric == null)
                {
                    result.Add(new PerformanceMetricDC
                    {
                        Name = wi.cf_bp_steps.name,
                        Sid = wi.cf_bp_steps.step_id.ToString(),
                        TotalCount = 1,
                        CycleTime = durationMinutes,
                        BaseProcessId = wi.current_process_id,
                        BaseStepId = wi.cf_bp_steps.step_id
                    });
                }
                else
                {
                    metric.TotalCount = metric.TotalCount + 1;
                    metric.CycleTime = metric.CycleTime + durationMinutes;
                }
            }

            PerformanceMetricDCList list;
            // CycleTime sorts by descending average minutes; any other setting, including unset,
            // sorts ascending. Ties sort by name. Every bucket has a count of at least 1, so the
            // division is always defined.
            switch (_Filter.TaskLength)
            {
                case LengthMetric.CycleTime:
                    {
                        result = result.OrderByDescending(s => (s.CycleTime / s.TotalCount)).ThenBy(s => s.Name).ToList();
                        list = new PerformanceMetricDCList();
                        list.AddRange(result);
                        return list;
                    }
                default:
                    {
                        result = result.OrderBy(s => (s.CycleTime / s.TotalCount)).ThenBy(s => s.Name).ToList();
                        list = new PerformanceMetricDCList();
                        list.AddRange(result);
                        return list;
                    }
            }
        }

        /// <summary>
        /// Returns the first five likely-overdue task rows and reports, through totalNumber, the
        /// sum of total over the whole query, not just that page.
        /// </summary>
        private TaskOverdueTotalDCList GetTaskLikelyOverdueTotalList(Expression<Func<cf_bp_worker_instnc_to_resume, bool>> where, out int? totalNumber)
        {
            var result = new TaskOverdueTotalDCList();

            const int pageSize = 5;
            // The flag passed is the negation of IncludeWeekends, so true means weekends are
            // excluded from the prediction query.
            IQueryable<TaskOverdueStatus> query = _WorkerResumeQueryObject.DoQueryForTaskLikelyOverdueTotals(where, (!_Filter.IncludeWeekends).Value, _WebApiContext.AppContext);
            IEnumerable<TaskOverdueTotal> dcs;
            // PriorityByChronology sorts by ascending likelyOverdue; any other setting sorts
            // descending. Both break ties on task name joined with instance name.
            switch (_Filter.likelyOverdueType)
            {
                case LikelyOverdueType.PriorityByChronology:
                    // Ordering and Take run in the query; after AsEnumerable the projection runs
                    // in memory, so date localization and GetApproverList are only called for the
                    // five rows kept.
                    dcs = query
                        .OrderBy(h => h.likelyOverdue)
                        .ThenBy(h => h.taskName + h.instanceName)
                        .Take(pageSize) // take first page
                        .AsEnumerable()
                        .Select(t => new TaskOverdueTotal
                        {
                            Name = t.taskName,
                            InstanceName = t.instanceName,
                            DueDate = _WebApiContext.CurrentLogonUserStub.LocalizeDateForDC(t.resume.due_date.Value, null),
                            InstanceId = t.instanceId,
                            ResumeId = t.resume.resume_id,
                            Total = t.total,
                            LikelyOverdue = t.likelyOverdue,
                            StepId = t.stepId,
                            ApproverList = GetApproverList(t.resume)
                        });
                    break;
                default:
                    dcs = query
                        .OrderByDescending(h => h.likelyOverdue)
                        .ThenBy(h => h.taskName + h.instanceName)
                        .Take(pageSize) // take first page
                        .AsEnumerable()
                        .Select(t => new TaskOverdueTotal
                        {
                            Name = t.taskName,
                            InstanceName = t.instanceName,
                            DueDate = _WebApiContext.CurrentLogonUserStub.LocalizeDateForDC(t.resume.due_date.Value, null),
                            InstanceId = t.instanceId,
                            ResumeId = t.resume.resume_id,
                            Total = t.total,
                            LikelyOverdue = t.likelyOverdue,
                            StepId = t.stepId,
                            ApproverList = GetApproverList(t.resume)
                        });
                    break;
            }
            // Any is checked first so an empty query gives 0 instead of being summed. The dcs
            // sequence is lazy and only enumerates when AddRange runs after this.
            totalNumber = query.Any() ? query.Sum(m => m.total) : 0;
            result.AddRange(dcs);
            return result;
        }

        /// <summary>
        /// A null resume gives an empty list. When a task owner snapshot exists, only that owner is
        /// returned. Otherwise, approvers with a user snapshot come first, followed by approvers
        /// without one, which are listed as teams.
        /// </summary>
        private ApproverDCList GetApproverList(cf_bp_worker_instnc_to_resume resume)
        {
            ApproverDCList list = new ApproverDCList();
            if (resume != null)
            {
                if (resume.task_owner_snapshot == null)
                {
                    var approvers = resume.cf_bp_instance_approvers.Where(a => a.cf_user_snapshot != null).Select(a =>
                        new ApproverDC()
                        {
                            username = a.cf_user_snapshot.username,
                            name = a.cf_user_snapshot.GetDisplayName(),
                            user_id = a.cf_user_snapshot.user_id
                        });
                    // Every approver without a user snapshot is read as a team, and its name and
                    // id come from the team reference.
                    var teams = resume.cf_bp_instance_approvers.Where(a => a.cf_user_snapshot == null).Select(a =>
                        new ApproverDC()
                        {
                            name = a.team.name,
                            team_id = a.team.id
                        });
                    list.AddRange(approvers);
                    list.AddRange(teams);
                }
                else
                {
                    list.Add(new ApproverDC
                    {
                        name = resume.task_owner_snapshot.GetDisplayName(),
                        user_id = resume.task_owner_snapshot.user_id,
                        username = resume.task_owner_snapshot.username
                    });
                }
            }

            return list;
        }

        /// <summary>
        /// Fetches the performance-dashboard authorization for this process and checks view access.
        /// Nothing here inspects a return value, so a denial can only surface from
        /// CheckAuthorization itself.
        /// </summary>
        private void CheckAuthorized(int bpid)
        {
            AuthorizationServices authzService = new AuthorizationServices(_WebApiContext);
            AuthorizationDC authorization = new AuthorizationDC();
            authorization = authzService.GetDashboardAuthorization(DashboardType.PerformanceDashboard, bpid);
            authzService.CheckAuthorization(authorization, AccessType.ViewAccess);
        }

        /// <summary>
        /// Selects resumes of user-task steps in running main instances of the given processes,
        /// with status In_Progress, Pending or Suspended_By_API, plus the date filter. A step id
        /// other than -1 also requires that step and its non-deleted state; for example, 42 keeps
        /// only resumes with step_id 42.
        /// </summary>
        private Expression<Func<cf_bp_worker_instnc_to_resume, bool>> GetOPFilterCriteria(List<int> processes, int userTaskFilterBy = -1)
        {
            List<WorkerInstanceToResumeStatus> listStatuses = new List<WorkerInstanceToResumeStatus>() { WorkerInstanceToResumeStatus.In_Progress, WorkerInstanceToResumeStatus.Pending, WorkerInstanceToResumeStatus.Suspended_By_API };
            Expression<Func<cf_bp_worker_instnc_to_resume, bool>> filterCriteria = (tm => tm.cf_bp_worker_instances.cf_bp_steps.step_type == "userTask" && tm.cf_bp_worker_instances.cf_bp_main_instances.status == (int)RoutingMainInstanceStatus.Running && processes.Contains(tm.cf_bp_worker_instances.cf_bp_main_instances.process_id));//The userTask should be running and of an process that we want
            if (userTaskFilterBy != -1)
            {
                filterCriteria = filterCriteria.And(wr => wr.step_id == userTaskFilterBy && wr.cf_bp_worker_instances.cf_bp_steps.is_deleted == 0);
            }
            // FastContains builds the status membership test from the property name "status", so
            // that name must match the entity property.
            filterCriteria = filterCriteria.And(Utility.FastContains<cf_bp_worker_instnc_to_resume, WorkerInstanceToResumeStatus>(listStatuses, "status"));//Include certain resumes' status
            // Added last, so a stages filter that disables the dates still leaves every condition
            // above in force.
            filterCriteria = filterCriteria.And(GetDateFilterCriteria());//filter on date

            return filterCriteria;
        }

        /// <summary>
        /// Selects worker instances of this business process on user, service, catch or throw steps
        /// in one of seven statuses. The start-date bounds compare the first history row's
        /// task_first_assigned_date, unless stages are specified.
        /// </summary>
        private Expression<Func<cf_bp_worker_instances, bool>> GetMTFilterCriteria(int bpid)
        {
            CymeTixUser currentUser = _WebApiContext.CurrentLogonUserStub;
            var stepTypes = new List<string>() { "userTask", "serviceTask", "catchEvent", "throwEvent" };
            List<RoutingInstanceStatus> statuses = new List<RoutingInstanceStatus>() { RoutingInstanceStatus.Paused, RoutingInstanceStatus.Completed, RoutingInstanceStatus.SuspendedByApi,
                RoutingInstanceStatus.InProgress, RoutingInstanceStatus.Pending, RoutingInstanceStatus.SuspendedWithTime, RoutingInstanceStatus.SuspendedWidthoutTime };
            var filterCriteria = (Expression<Func<cf_bp_worker_instances, bool>>)(wi => wi.cf_bp_main_instances.cf_bp_processes.bp_id == bpid);
            // The step type is reached by the dotted path "cf_bp_steps.step_type", which
            // FastContains resolves by name.
            filterCriteria = filterCriteria.And(Utility.FastContains<cf_bp_worker_instances, string>(stepTypes, "cf_bp_steps.step_type"));
            filterCriteria = filterCriteria.And(Utility.FastContains<cf_bp_worker_instances, RoutingInstanceStatus>(statuses, "status"));
            var filterDateCriteria = (Expression<Func<cf_bp_worker_instances, bool>>)(wi => true);
            if (_Filter != null && string.IsNullOrWhiteSpace(_Filter.Stages))//ignore date filter when stages are specified
            {
                if (_Filter.StartDateFrom.HasValue) filterDateCriteria = filterDateCriteria.And(wi => wi.cf_bp_worker_instance_history.Select(h => h.task_first_assigned_date).FirstOrDefault() >= _Filter.StartDateFrom);
                if (_Filter.StartDateTo.HasValue) filterDateCriteria = filterDateCriteria.And(wi => wi.cf_bp_worker_instance_history.Select(h => h.task_first_assigned_date).FirstOrDefault() <= _Filter.StartDateTo);
            }
            filterCriteria = filterCriteria.And(filterDateCriteria);
            return filterCriteria;
        }

        private Expression<Func<cf_bp_worker_instances, bool>> GetSuspendedInstanceFilterCriteria(int bpid)
        {
            // Only worker instances of this business process in the SuspendedWidthoutTime status.
            // This same filter feeds the running totals, operational rows, user-task counts and
            // milestone totals, so changing it affects all four.
            var baseFilterCriteria = (Expression<Func<cf_bp_worker_instances, bool>>)(wi => wi.cf_bp_main_instances.cf_bp_processes.bp_id == bpid && (int)wi.status == (int)RoutingInstanceStatus.SuspendedWidthoutTime);
            var filterDateCriteria = (Expression<Func<cf_bp_worker_instances, bool>>)(wi => true);
            // Same rule as the other filters: when stages are specified, the date bounds on the
            // first history row are dropped.
            if (_Filter != null && string.IsNullOrWhiteSpace(_Filter.Stages))//ignore date filter when stages are specified
            {
                if (_Filter.StartDateFrom.HasValue) filterDateCriteria = filterDateCriteria.And(wi => wi.cf_bp_worker_instance_history.Select(h => h.task_first_assigned_date).FirstOrDefault() >= _Filter.StartDateFrom);
                if (_Filter.StartDateTo.HasValue) filterDateCriteria = filterDateCriteria.And(wi => wi.cf_bp_worker_instance_history.Select(h => h.task_first_assigned_date).FirstOrDefault() <= _Filter.StartDateTo);
            }
            var filterCriteria = baseFilterCriteria.And(filterDateCriteria);
            return filterCriteria;
        }

        private Expression<Func<cf_bp_worker_instance_history, bool>> GetMHTFilterCriteria(int bpid)
        {
            // History rows whose step belongs to this business process and whose main instance is
            // still running; no date bounds apply.
            return (wi => wi.cf_bp_steps.cf_bp_processes.bp_id == bpid && wi.cf_bp_worker_instances.cf_bp_main_instances.status == (int)RoutingMainInstanceStatus.Running);
        }

        /// <summary>
        /// Builds one row per step id with counts of on-time, due-within-24-hours, overdue and
        /// likely-overdue work, from open resumes first and then suspended-without-time instances,
        /// sorted by task name. Unlike GetTaskRunnningTotalList, buckets are keyed by step id
        /// alone.
        /// </summary>
        private OperationalDashboardDCList GetOperationalDashboards(List<int> processes, int bpid)
        {
            // Both bounds are in UTC, and due dates are compared against them directly.
            DateTime now = DateTime.UtcNow, soon = now + TimeSpan.FromHours(24);
            List<cf_v_operational_tasks> operationalDashboards = new List<cf_v_operational_tasks>();

            var filterOpen = GetOPFilterCriteria(processes);
            List<cf_bp_worker_instnc_to_resume> resumes = _WorkerResumeQueryObject.DoSimpleQuery(filterOpen, _WebApiContext.AppContext).ToList();
            bool excludeWeekends = _Filter.IncludeWeekends == false;

            foreach (cf_bp_worker_instnc_to_resume wr in resumes)
            {
                // Exactly one of the three flags is true per resume. With now at 10:00, a due time
                // of 20:00 counts as due soon, tomorrow at 11:00 (25 hours ahead) counts as on
                // time, and 09:00 today or no due date at all counts as overdue and on time
                // respectively.
                bool onTime = wr.due_date == null || wr.due_date > soon;
                bool dueSoon = wr.due_date != null && wr.due_date > now && wr.due_date <= soon;
                bool overdue = wr.due_date != null && wr.due_date <= now;
                // The newest history row by history_id holds the overdue prediction that is read.
                var instanceHistory = wr.cf_bp_worker_instances.cf_bp_worker_instance_history.OrderByDescending(h => h.history_id).FirstOrDefault();

                int likelyOverdueCount;
                if (instanceHistory != null)
                {
                    // Only a prediction cached for the same weekend mode counts, and a chance of
                    // 0.7 or more adds 1; a missing history row or prediction adds 0.
                    var overduePredictionCache = instanceHistory.cached_overdue_predictions.Where(p => p.exclude_weekends == excludeWeekends).FirstOrDefault();
                    if (overduePredictionCache != null)
                        likelyOverdueCount = overduePredictionCache.overdue_chance >= 0.7m ? 1 : 0;
                    else
                        likelyOverdueCount = 0;
                }
                else
                    likelyOverdueCount = 0;

                cf_v_operational_tasks c = operationalDashboards.FirstOrDefault(t => t.stepId == wr.step_id);
                if (c == null)
                {
                    cf_v_operational_tasks ss = new cf_v_operational_tasks()
                    {
                        stepId = wr.step_id,
                        taskName = wr.cf_bp_worker_instances.cf_bp_steps.name,
                        stage = wr.cf_bp_worker_instances.cf_bp_steps.cf_bp_milestones.name,
                        total = 1,
                        onTime = onTime ? 1 : 0,
                        dueIn24Hrs = dueSoon ? 1 : 0,
                        overdue = overdue ? 1 : 0,
                        likelyOverdue = likelyOverdueCount
                    };
                    operationalDashboards.Add(ss);
                }
                else
                {
                    c.total++;
                    if (onTime)
                    {
                        c.onTime++;
                    }
                    if (dueSoon)
                    {
                        c.dueIn24Hrs++;
                    }
                    if (overdue)
                    {
                        c.overdue++;
                    }
                    if (likelyOverdueCount > 0)
                    {
                        c.likelyOverdue += likelyOverdueCount;
                    }
                }
            }

            var wicFilterCriteria = GetSuspendedInstanceFilterCriteria(bpid);
            foreach (cf_bp_worker_instances wi in _WorkerInstanceQueryObject.DoSimpleQuery(wicFilterCriteria, _WebApiContext.AppContext).ToList())
            {
                // Suspended instances have no due date here, so each one counts as on time and
                // never as due soon or overdue.
                bool onTime = true;
                bool dueSoon = false;
                bool overdue = false;
                var instanceHistory = wi.cf_bp_worker_instance_history.OrderByDescending(h => h.history_id).FirstOrDefault();

                int likelyOverdueCount;
                if (instanceHistory != null)
                {
                    var overduePredictionCache = instanceHistory.cached_overdue_predictions.Where(p => p.exclude_weekends == excludeWeekends).FirstOrDefault();
                    if (overduePredictionCache != null)
                        likelyOverdueCount = overduePredictionCache.overdue_chance >= 0.7m ? 1 : 0;
                    else
                        likelyOverdueCount = 0;
                }
                else
                    likelyOverdueCount = 0;

                // Matched on current_step_id, so a suspended instance joins the bucket of the same
                // step created by a resume.
                cf_v_operational_tasks opdb = operationalDashboards.FirstOrDefault(t => t.stepId == wi.current_step_id);
                if (opdb == null)
                {
                    cf_v_operational_tasks ss = new cf_v_operational_tasks()
                    {
                        stepId = wi.current_step_id,
                        taskName = wi.cf_bp_steps.name,
                        stage = wi.cf_bp_steps.cf_bp_milestones.name,
                        total = 1,
                        onTime = onTime ? 1 : 0,
                        dueIn24Hrs = dueSoon ? 1 : 0,
                        overdue = overdue ? 1 : 0,
                        likelyOverdue = likelyOverdueCount
                    };
                    operationalDashboards.Add(ss);
                }
                else
                {
                    opdb.total++;
                    if (onTime)
                    {
                        opdb.onTime++;
                    }
                    if (dueSoon)
                    {
                        opdb.dueIn24Hrs++;
                    }
                    if (overdue)
                    {
                        opdb.overdue++;
                    }
                    if (likelyOverdueCount > 0)
                    {
                        opdb.likelyOverdue += likelyOverdueCount;
                    }
                }
            }

            // Sorted by task name in memory after both passes, so suspended-only steps take their
            // place alphabetically.
            operationalDashboards = operationalDashboards.OrderBy(t => t.taskName).ToList(); //sort on the server side by taskname
            OperationalDashboardDCList result = new OperationalDashboardDCList();
            foreach (cf_v_operational_tasks t in operationalDashboards)
            {
                result.Add(ConvertToDC(t));
            }
            return result;
        }

        /// <summary>
        /// Counts open user-task resumes whose worker instance is paused, in progress or suspended
        /// with or without time, then adds the count of suspended-without-time worker instances
        /// from the separate filter.
        /// </summary>
        private int GetUserTaskInProgress(List<int> processes, int bpid)
        {
            Expression<Func<cf_bp_worker_instnc_to_resume, bool>> filterCriteria = GetOPFilterCriteria(processes);
            filterCriteria = filterCriteria.And(wr => (int)wr.cf_bp_worker_instances.status ==
                    (int)RoutingInstanceStatus.Paused ||
                    (int)wr.cf_bp_worker_instances.status ==
                    (int)RoutingInstanceStatus.InProgress ||
                    (int)wr.cf_bp_worker_instances.status ==
                    (int)RoutingInstanceStatus.SuspendedWithTime ||
                    (int)wr.cf_bp_worker_instances.status ==
                    (int)RoutingInstanceStatus.SuspendedWidthoutTime);
            int c1 = _WorkerResumeQueryObject.DoQueryForCounts(filterCriteria, _WebApiContext.AppContext);

            var wicFilterCriteria = GetSuspendedInstanceFilterCriteria(bpid);
            int c2 = _WorkerInstanceQueryObject.DoQueryForCounts(wicFilterCriteria, _WebApiContext.AppContext);

            return c1 + c2;
        }

        /// <summary>
        /// Counts resumes whose worker instance is suspended with time, narrowed by
        /// userTaskFilterBy, then adds the suspended-without-time instance count, which the step
        /// filter does not narrow.
        /// </summary>
        private int GetUserTaskSuspended(List<int> processes, int userTaskFilterBy, int bpid)
        {
            Expression<Func<cf_bp_worker_instnc_to_resume, bool>> filterCriteria = GetOPFilterCriteria(processes, userTaskFilterBy);
            filterCriteria = filterCriteria.And(wr => (int)wr.cf_bp_worker_instances.status ==
                    (int)RoutingInstanceStatus.SuspendedWithTime);
            int c1 = _WorkerResumeQueryObject.DoQueryForCounts(filterCriteria, _WebApiContext.AppContext);

            var wicFilterCriteria = GetSuspendedInstanceFilterCriteria(bpid);
            int c2 = _WorkerInstanceQueryObject.DoQueryForCounts(wicFilterCriteria, _WebApiContext.AppContext);

            return c1 + c2;
        }

        /// <summary>
        /// Merges the repository's per-stage cycle times with suspended-without-time instances and
        /// sorts stages by average time. total_cycle_time is summed as days and later turned into
        /// seconds, so 1.5 days becomes 129600 seconds, which ConvertToDC reports as 2160 minutes.
        /// </summary>
        private MilestoneTotalDCList GetMilestoneTotalList(int bpid, bool updateCache)
        {
            // Whole hours of the base offset, passed to the repository and used to shift times for
            // the weekend-excluding difference below.
            int timezoneOffset = _WebApiContext.CurrentLogonUserStub.GetTimeZone().BaseUtcOffset.Hours;
            var result = new MilestoneTotalDCList();
            DateTime currentUtcTime = DateTime.UtcNow;
            // get cycle times for instances
            var list = _WebApiContext.BusinessProcessRepository.GetStepStageCycleTimes(bpid, -1, _Filter.StartDateFrom, _Filter.StartDateTo, _Filter.EndDateFrom, _Filter.EndDateTo, timezoneOffset, (!_Filter.IncludeWeekends).Value, updateCache, 0, 1, currentUtcTime).ToList();
            // Derived separately from the flag passed to the repository; for an explicit true or
            // false both say the same thing.
            bool excludeWeekends = _Filter.IncludeWeekends == false;

            // Calculate the cycle time for suspended instances
            var wicFilterCriteria = GetSuspendedInstanceFilterCriteria(bpid);
            foreach (cf_bp_worker_instances wi in _WorkerInstanceQueryObject.DoSimpleQuery(wicFilterCriteria, _WebApiContext.AppContext).ToList())
            {
                double durationDays;
                DateTime? startDate = wi.cf_bp_worker_instance_history.Last()?.start_date;
                if (startDate is null)
                {
                    durationDays = 0;
                }
                else if (excludeWeekends)
                {
                    DateTime localStart = ((DateTime)startDate).AddHours(timezoneOffset);
                    DateTime localCurrent = currentUtcTime.AddHours(timezoneOffset);
                    // The weekend-excluding difference is in minutes, and dividing by 1440 turns
                    // it into days to match total_cycle_time.
                    durationDays = DateTimeHelper.DateDiffExcludingWeekends(localStart, localCurrent) / 1440;
                }
                else
                {
                    durationDays = (currentUtcTime - (DateTime)startDate).TotalDays;
                }

                // Merged by milestone id only; a stage the repository did not return is added with
                // a count of 1 and this instance's days.
                var stepMilestone = list.FirstOrDefault(c => c.milestone == wi.cf_bp_steps.milestone);
                if (stepMilestone == null)
                {
                    var ss = new v_total_cycle_by_milestone
                    {
                        canvas_order = wi.cf_bp_steps.cf_bp_milestones.m_order,
                        main_instance_count = 1,
                        milestone = wi.cf_bp_steps.milestone,
                        milestone_deleted = wi.cf_bp_steps.cf_bp_milestones.is_deleted,
                        milestone_name = wi.cf_bp_steps.cf_bp_milestones.name,
                        total_cycle_time = Convert.ToDecimal(durationDays),
                    };
                    list.Add(ss);
                }
                else
                {
                    stepMilestone.main_instance_count += 1;
                    stepMilestone.total_cycle_time += Convert.ToDecimal(durationDays);
                }
            }

            IOrderedEnumerable<cf_v_milestone_totals> sortedList;
            // CycleTime sorts by descending average seconds per instance; any other setting sorts
            // ascending. Unlike the task list, there is no name tie-break.
            switch (_Filter.StageLength)
            {
                case LengthMetric.CycleTime:
                    {
                        sortedList = list.Select(m => new cf_v_milestone_totals
                        {
                            id = m.milestone,
                            name = m.milestone_name,
                            total = m.main_instance_count,
                            cycleTime = (double)m.total_cycle_time.Value * 86400
                        }).OrderByDescending(m => m.cycleTime / m.total);
                        foreach (cf_v_milestone_totals task in sortedList)
                        {
                            result.Add(ConvertToDC(task));
                        }
                        return result;
                    }
                default:
                    {
                        sortedList = list.Select(m => new cf_v_milestone_totals
                        {
                            id = m.milestone,
                            name = m.milestone_name,
                            total = m.main_instance_count,
                            cycleTime = (double)m.total_cycle_time.Value * 86400
                        }).OrderBy(m => m.cycleTime / m.total);
                        foreach (cf_v_milestone_totals task in sortedList)
                        {
                            result.Add(ConvertToDC(task));
                        }
                        return result;
                    }
            }
        }

        /// <summary>
        /// Maps each grouped history row straight to a contract, in the order the query object
        /// returns.
        /// </summary>
        private MilestoneTotalDCList GetMilestoneHistoryTotalList(Expression<Func<cf_bp_worker_instance_history, bool>> where)
        {
            var result = new MilestoneTotalDCList();
            foreach (cf_v_milestone_totals t in _WorkerInstanceHistoryQueryObject.DoMilestoneHistoryTotalsQuery(where, _WebApiContext.AppContext))
            {
                result.Add(ConvertToDC(t));
            }
            return result;
        }

        /// <summary>
        /// Rows come already grouped by the query object; this only converts them in order.
        /// </summary>
        private MilestoneTotalDCList GetInstanceByMilestoneTotalList(Expression<Func<cf_bp_worker_instances, bool>> where)
        {
            var result = new MilestoneTotalDCList();
            foreach (cf_v_milestone_totals t in _WorkerInstanceQueryObject.DoMilestoneTotalsQuery(where, _WebApiContext.AppContext))
            {
                result.Add(ConvertToDC(t));
            }
            return result;
        }

        /// <summary>
        /// sortBy is passed to the query object unchanged, which applies the ordering.
        /// </summary>
        private ApproverTotalDCList GetUserTotalList(Expression<Func<cf_bp_worker_instnc_to_resume, bool>> where, string sortBy)
        {
            var result = new ApproverTotalDCList();
            foreach (cf_v_operational_approver_totals t in _WorkerResumeQueryObject.DoQueryForUserTotals(where, sortBy, _WebApiContext.AppContext))
            {
                result.Add(ConvertToDC(t));
            }
            return result;
        }

        /// <summary>
        /// Counts unowned resumes that are either assigned to a team and not suspended by API, or
        /// shared by at least two approvers with user snapshots. Take(2).Count() == 2 tests "two or
        /// more" without counting them all; three approvers yields 2 and qualifies.
        /// </summary>
        private int GetUserTotalAvailable(Expression<Func<cf_bp_worker_instnc_to_resume, bool>> where)
        {
            where = where.And(wr => wr.owner_snapshot_id == null && ((wr.team != null && (int)wr.status != (int)WorkerInstanceToResumeStatus.Suspended_By_API) || wr.cf_bp_instance_approvers.Where(ia => ia.cf_user_snapshot != null).Take(2).Count() == 2));
            int r = _WorkerResumeQueryObject.DoQueryForCounts(where, _WebApiContext.AppContext);
            return r;
        }

        /// <summary>
        /// Same pattern as GetUserTotalList, but grouped by team through the query object.
        /// </summary>
        private ApproverTotalDCList GetTeamTotalList(Expression<Func<cf_bp_worker_instnc_to_resume, bool>> where, string sortBy)
        {
            var result = new ApproverTotalDCList();
            foreach (cf_v_operational_approver_totals t in _WorkerResumeQueryObject.DoQueryForTeamTotals(where, sortBy, _WebApiContext.AppContext))
            {
                result.Add(ConvertToDC(t));
            }
            return result;
        }

        /// <summary>
        /// Unassigned means no team on the resume, on top of the open-user-task filter built by
        /// GetOPFilterCriteria.
        /// </summary>
        private int GetTeamTotalUnassigned(Expression<Func<cf_bp_worker_instnc_to_resume, bool>> where)
        {
            where = where.And(wr => wr.team == null);
            return _WorkerResumeQueryObject.DoQueryForCounts(where, _WebApiContext.AppContext);
        }

        /// <summary>
        /// Each field is copied only when the field selector allows it; other fields keep their
        /// defaults.
        /// </summary>
        private OperationalDashboardDC ConvertToDC(cf_v_operational_tasks operationalDashboards)
        {
            OperationalDashboardDC operationalDashboardDC = new OperationalDashboardDC();

            if (_FieldSelector.IsSelected(() => operationalDashboardDC.StepId))
            {
                operationalDashboardDC.StepId = operationalDashboards.stepId;
            }
            if (_FieldSelector.IsSelected(() => operationalDashboardDC.TaskName))
            {
                operationalDashboardDC.TaskName = operationalDashboards.taskName;
            }
            if (_FieldSelector.IsSelected(() => operationalDashboardDC.Stage))
            {
                operationalDashboardDC.Stage = operationalDashboards.stage;
            }
            if (_FieldSelector.IsSelected(() => operationalDashboardDC.Total))
            {
                operationalDashboardDC.Total = operationalDashboards.total;
            }
            if (_FieldSelector.IsSelected(() => operationalDashboardDC.OnTime))
            {
                operationalDashboardDC.OnTime = operationalDashboards.onTime;
            }
            if (_FieldSelector.IsSelected(() => operationalDashboardDC.DueWithin24Hours))
            {
                operationalDashboardDC.DueWithin24Hours = operationalDashboards.dueIn24Hrs;
            }
            if (_FieldSelector.IsSelected(() => operationalDashboardDC.Overdue))
            {
                operationalDashboardDC.Overdue = operationalDashboards.overdue;
            }
            if (_FieldSelector.IsSelected(() => operationalDashboardDC.LikelyOverdue))
            {
                // Reported as likely overdue minus overdue; for example, 3 likely and 1 overdue
                // gives 2.
                operationalDashboardDC.LikelyOverdue = operationalDashboards.likelyOverdue - operationalDashboards.overdue;
            }

            return operationalDashboardDC;
        }

        private MilestoneTotalDC ConvertToDC(cf_v_milestone_totals milestoneTotal)
        {
            MilestoneTotalDC milestoneTotalDC = new MilestoneTotalDC();

            if (_FieldSelector.IsSelected(() => milestoneTotalDC.Id))
            {
                milestoneTotalDC.Id = milestoneTotal.id;
            }
            if (_FieldSelector.IsSelected(() => milestoneTotalDC.Name))
            {
                milestoneTotalDC.Name = milestoneTotal.name;
            }
            if (_FieldSelector.IsSelected(() => milestoneTotalDC.Total))
            {
                milestoneTotalDC.Total = milestoneTotal.total;
            }
            if (_FieldSelector.IsSelected(() => milestoneTotalDC.CycleTime))
            {
                // Converts seconds to minutes; 129600 seconds becomes 2160.
                milestoneTotalDC.CycleTime = milestoneTotal.cycleTime / 60;
            }

            return milestoneTotalDC;
        }

        private ApproverTotalDC ConvertToDC(cf_v_operational_approver_totals approverTotal)
        {
            ApproverTotalDC approverTotalDC = new ApproverTotalDC();

            if (_FieldSelector.IsSelected(() => approverTotalDC.Name))
            {
                // A user snapshot gives the display name. Without one, the stored name is used,
                // wrapped in the deleted-step format when isDeleted is set.
                approverTotalDC.Name = approverTotal.userSnapshot == null ? (approverTotal.isDeleted ? String.Format(FormsResource.Properties.Resources.STR_DELETED_STEP_NAME_FORMAT, approverTotal.name) : approverTotal.name) : approverTotal.userSnapshot.GetDisplayName();
            }

            if (_FieldSelector.IsSelected(() => approverTotalDC.OnTime))
            {
                approverTotalDC.OnTime = approverTotal.onTime;
            }

            if (_FieldSelector.IsSelected(() => approverTotalDC.Overdue))
            {
                approverTotalDC.Overdue = approverTotal.overdue;
            }

            if (_FieldSelector.IsSelected(() => approverTotalDC.DueWithin24Hours))
            {
                approverTotalDC.DueWithin24Hours = approverTotal.dueWithin24Hours;
            }

            if (_FieldSelector.IsSelected(() => approverTotalDC.Id))
            {
                // The id is sent as a string, whatever numeric type the row holds.
                approverTotalDC.Id = approverTotal.id.ToString();
            }

            return approverTotalDC;
        }
    }
}
