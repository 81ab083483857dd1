/*
 * Builds a per-step heat map report for one business process from task metric rows.
 * ReportServiceSetUp copies the query parameters into fields that every later step reads, so it
 * must run first. The rows from GetRawDataList are grouped by step into counts, a heat value and
 * the busiest users or teams. GetSummaryData then totals the same rows together with those step
 * results. In accumulation mode, a step's heat value is the slope of a daily pending-count trend
 * line instead of its current pending count.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.SharedServices.DataContracts.Reporting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    public class HeatMapServices : InsightsReportService<List<task_metrics_mapping>, List<HeatMapStepDataDC>, HeatMapSummaryDataDC, HeatmapChartParser>
    {
        private HeatMapMode heatmapMode;
        private string dateRangeStr;
        private int bpId;
        private double? lowerThreshold;
        private double? upperThreshold;
        /// <summary>
        /// Tasks with any of these statuses count as pending: running plus both suspended variants.
        /// </summary>
        readonly List<string> PENDING_TASK_STATUS = new List<string>() { TaskMetricServices.RUNNING, TaskMetricServices.SUSPENDED, TaskMetricServices.SUSPENDED2 };
        private TaskMetricsMappingQueryObject _TaskMetricsMappingQueryObject;
        /// <summary>
        /// Replaced on every call to GetUserWithMostTask and read by GetHeatmapDisplayName, so it
        /// holds only the snapshots for the step being built.
        /// </summary>
        private Dictionary<string, cf_user_snapshot> SidToLatestSnapshot;


        public HeatMapServices(IWebApiContext webApiContext, TimeZoneInfo overrideTimeZone = null, bool checkIfAuthorized = true) : base(webApiContext, overrideTimeZone, checkIfAuthorized)
        {
            _TaskMetricsMappingQueryObject = new TaskMetricsMappingQueryObject();
        }

        protected override void ReportServiceSetUp(InsightsReportParameters queryParam)
        {
            heatmapMode = queryParam.HeatMapMode;
            bpId = (int)queryParam.BpId;
            dateRangeStr = queryParam.DateRangeStr;
            lowerThreshold = queryParam.LowerThreshold;
            upperThreshold = queryParam.UpperThreshold;
        }

        protected override List<task_metrics_mapping> GetRawDataList()
        {
            // The returned expression compares only bp_id, so every row for the process is loaded
            // whatever the mode.
            Expression<Func<task_metrics_mapping, bool>> taskMetricsMappingFilter = GetFilterCriteria(bpId, heatmapMode);
            return _TaskMetricsMappingQueryObject.DoTaskMetricQuery(taskMetricsMappingFilter, webApiContext.AppContext).ToList();
        }

        protected override List<HeatMapStepDataDC> GetGroupedDataList(List<task_metrics_mapping> rawDataList)
        {
            List<HeatMapStepDataDC> HeatMapStepDataDCList = new List<HeatMapStepDataDC>();
            // Each group holds all rows of one step; the display name is read from the group's
            // first row.
            foreach (var step in rawDataList.GroupBy(t => t.step_id))
            {
                if (step.Any())
                {
                    // PendingInstances counts distinct process instances rather than tasks.
                    // AvailableTasks counts resume rows of running tasks at this step that have
                    // more than one approver.
                    HeatMapStepDataDC HeatMapStepDataDC = new HeatMapStepDataDC
                    {
                        Id = step.Key,
                        DisplayName = step.FirstOrDefault().cf_bp_steps.name,
                        PendingInstances = step.Where(s => PENDING_TASK_STATUS.Contains(s.status)).Select(t => t.cf_bp_worker_instances.bp_instance_id).Distinct().Count(),
                        PendingTasks = step.Where(s => PENDING_TASK_STATUS.Contains(s.status)).Count(),
                        SuspendedTasks = step.Where(s => s.status == TaskMetricServices.SUSPENDED || s.status == TaskMetricServices.SUSPENDED2).Count(),
                        AvailableTasks = step.Where(s => s.status == TaskMetricServices.RUNNING).SelectMany(t => t.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume).Where(r => r.step_id == step.FirstOrDefault().step_id && r.cf_bp_instance_approvers.Count() > 1).Count(),
                        HeavyLoadUserList = GetUserWithMostTask(step.Where(s => s.status == TaskMetricServices.RUNNING)),
                    };
                    switch (heatmapMode)
                    {
                        case HeatMapMode.AccumulationRateMap:
                            List<DateTime> dateList = GetDateTimeListWithinSelectedDateRange();
                            // For each day, this counts rows still pending at the next midnight:
                            // created before it and unfinished then. A task created on day 1 and
                            // finished at 09:00 on day 3 is counted on days 1 and 2 only.
                            List<double> pendingCountList = dateList.Select(day => (double)step.Where(s => (PENDING_TASK_STATUS.Contains(s.status) || s.finish_date.HasValue) && s.creation_date < day.AddDays(1) && (s.finish_date >= day.AddDays(1) || !s.finish_date.HasValue)).Count()).ToList();
                            // Fits a degree-1 line with x = 1..n against the daily counts; index 0
                            // is the intercept and index 1 the slope. Counts 2, 4, 6 give slope 2
                            // and intercept 0, so a positive value means the backlog is growing.
                            List<double> coefficients = LinearRegressionHelper.GetRegressionCoefficients(Enumerable.Range(1, dateList.Count()).Select(x => (double)x).ToList(), pendingCountList, 1);
                            HeatMapStepDataDC.Value = coefficients[1];
                            HeatMapStepDataDC.StepTrendLineParameter = new LinearLineParameterDC { Intercept = coefficients[0], Slope = coefficients[1] };
                            HeatMapStepDataDC.TrendLineData = new TrendLineDataDC { XData = dateList, YData = pendingCountList };
                            break;
                        case HeatMapMode.PendingTaskMap:
                        default:
                            // Used for PendingTaskMap and for any unrecognised mode.
                            HeatMapStepDataDC.Value = step.Where(s => PENDING_TASK_STATUS.Contains(s.status)).Count();
                            break;
                    }
                    HeatMapStepDataDCList.Add(HeatMapStepDataDC);
                }
            }

            return HeatMapStepDataDCList;
        }

        protected override HeatMapSummaryDataDC GetSummaryData(List<task_metrics_mapping> rawDataList, List<HeatMapStepDataDC> groupedDataList)
        {
            // Stays null when there are no steps, so callers get no summary rather than empty
            // totals.
            HeatMapSummaryDataDC HeatMapSummaryDataDC = null;

            if (groupedDataList.Any())
            {
                // The rows are narrowed to pending statuses, so both totals and the running and
                // suspended lists ignore finished tasks.
                rawDataList = rawDataList.Where((s) => PENDING_TASK_STATUS.Contains(s.status)).ToList();
                HeatMapSummaryDataDC = new HeatMapSummaryDataDC
                {
                    TotalPendingTasks = rawDataList.Count(),
                    TotalPendingInstances = rawDataList.Select(t => t.cf_bp_worker_instances.bp_instance_id).Distinct().Count(),
                    InProgressTaskList =
                        rawDataList.Where(t => t.status == TaskMetricServices.RUNNING).GroupBy(t => t.step_id)
                        .Select(g => new HeatMapBasicDataDC() { Id = g.Key, DisplayName = g.FirstOrDefault().cf_bp_steps.name, Value = g.Count() })
                        .OrderByDescending(g => g.Value).ThenBy(g => g.DisplayName).Take(5).ToList(),
                    SuspendedTaskList =
                        rawDataList.Where(t => t.status == TaskMetricServices.SUSPENDED || t.status == TaskMetricServices.SUSPENDED2).GroupBy(t => t.step_id)
                        .Select(g => new HeatMapBasicDataDC() { Id = g.Key, DisplayName = g.FirstOrDefault().cf_bp_steps.name, Value = g.Count() })
                        .OrderByDescending(g => g.Value).ThenBy(g => g.DisplayName).Take(5).ToList(),
                    AccumulationTaskList = heatmapMode == HeatMapMode.AccumulationRateMap ?
                        groupedDataList.Select(t => new HeatMapBasicDataDC() { Id = t.Id, DisplayName = t.DisplayName, Value = t.Value })
                        .OrderByDescending(t => t.Value).ThenBy(t => t.DisplayName).Take(5).ToList()
                        : new List<HeatMapBasicDataDC>()
                };
            }

            return HeatMapSummaryDataDC;
        }

        private Expression<Func<task_metrics_mapping, bool>> GetFilterCriteria(int bpId, HeatMapMode heatMapMode)
        {
            return hm => hm.bp_id == bpId;
        }

        private List<DateTime> GetDateTimeListWithinSelectedDateRange()
        {
            DateFilter dateFilter = new DateFilter();
            dateFilter.SetSourceTimeZone(userTimeZone.Id);
            DateRange selectedDateRange = dateFilter.GetDateRange(dateRangeStr);

            // Yields one date per calendar day, inclusive of both ends: a range from the 1st to
            // the 3rd gives 3 entries. Each entry is Start plus whole days, so it keeps Start's
            // time of day.
            return Enumerable.Range(0, selectedDateRange.End.Value.Date.Subtract(selectedDateRange.Start.Value.Date).Days + 1).Select(offset => selectedDateRange.Start.Value.AddDays(offset)).ToList();
        }

        private List<HeatMapBasicDataDC> GetUserWithMostTask(IEnumerable<task_metrics_mapping> step)
        {
            // Groups the resume rows of the given tasks at this step by owner sid, skipping rows
            // that have no owner snapshot.
            var maxCountGroup = step.SelectMany(s => s.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume).Where(r => r.step_id == step.FirstOrDefault().step_id && r.task_owner_snapshot != null).GroupBy(r => r.task_owner_snapshot.sid);


            // The snapshot lookup used for display names is refreshed here only when a context
            // exists.
            if (webApiContext != null)
            {
                List<string> sids = maxCountGroup.Select(group => group.Key).ToList();
                SidToLatestSnapshot = UserServices.GetLatestUserSnapshotsDict(webApiContext.AppContext, sids);
            }

            // Id is the owner snapshot of the most recently assigned row in the group. The query
            // is lazy and is re-evaluated each time it is enumerated below.
            var UserCountList = maxCountGroup.Select(g => new HeatMapBasicDataDC { Id = g.OrderByDescending(r => r.assign_date).FirstOrDefault().owner_snapshot_id.Value, Sid = g.Key, DisplayName = GetHeatmapDisplayName(g), Value = g.Count(), IsUser = true });
            // DefaultIfEmpty makes the maximum 0 when there are no users, so an empty side
            // compares as 0.
            var maxCountForUser = UserCountList.Select(g => g.Value).DefaultIfEmpty().Max();
            var UserListWithMaxCount = UserCountList.Where(g => g.Value == maxCountForUser).OrderBy(g => g.DisplayName);

            // Team counts are per task, keyed by the last assigned team; tasks without a team are
            // left out.
            var TeamCountList = step.Where(s => s.last_assigned_team_id != null).GroupBy(s => s.last_assigned_team_id).Select(g => new HeatMapBasicDataDC { Id = g.Key.Value, DisplayName = g.FirstOrDefault().team.name, Value = g.Count(), IsUser = false });
            var maxCountForTeam = TeamCountList.Select(g => g.Value).DefaultIfEmpty().Max();
            var TeamListWithMaxCount = TeamCountList.Where(g => g.Value == maxCountForTeam).OrderBy(g => g.DisplayName);

            // On a tie both sides are returned: a user with 3 tasks and a team with 3 tasks both
            // appear. With no users and no teams, both maxima are 0 and the result is empty.
            if (maxCountForUser == maxCountForTeam)
            {
                return UserListWithMaxCount.Union(TeamListWithMaxCount).ToList();
            }
            return maxCountForUser > maxCountForTeam ? UserListWithMaxCount.ToList() : TeamListWithMaxCount.ToList();
        }

        public virtual string GetHeatmapDisplayName(IGrouping<string, cf_bp_worker_instnc_to_resume> userTaskGroup)
        {
            // The sid must be in the dictionary filled by GetUserWithMostTask; otherwise the
            // indexer throws.
            return SidToLatestSnapshot[userTaskGroup.Key].GetDisplayName();
        }
    }
}
