/*
 * Exports monitor task metrics as a paged table with no chart and no footer. GetShownColumns
 * decides which columns appear, either from the request or from the user's saved settings, and
 * GetExportColumnList turns them into headers. GetRowData fetches one page at a time, converting
 * the page number into a row offset. GetColumnValues always fills every known column for each row,
 * turning status codes, priorities, dates, durations and approvers into display text.
 */
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Service;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.SharedServices.QueryServices;
using Forms.Persistence.EntityFramework.Repositories;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Resources = FormsResource.Properties.Resources;

namespace Obnevio.Forms.Export
{
    /// <summary>
    /// Provide specifaication for exporting monitor task.
    /// </summary>
    public sealed class TasksExportSpecifications : ExportSpecifications<TaskMetricDC>
    {
        /// <summary>
        /// The mapping from current name to RoutingHistoryStatus.
        /// </summary>
        private readonly ReadOnlyDictionary<string, RoutingHistoryStatus> _StatusNameMap = new ReadOnlyDictionary<string, RoutingHistoryStatus>(
            new Dictionary<string, RoutingHistoryStatus>()
            {
                { "complete", RoutingHistoryStatus.Completed },
                { "terminate", RoutingHistoryStatus.Terminated },
                { "assigned", RoutingHistoryStatus.Assigned },
                { "reassigned", RoutingHistoryStatus.Reassigned },
                { "running", RoutingHistoryStatus.Running },
                { "interrupte", RoutingHistoryStatus.Interrupted },
                { "suspended", RoutingHistoryStatus.Suspended },
                { "claimed", RoutingHistoryStatus.Claimed },
                { "released", RoutingHistoryStatus.Unclaimed },
                { "tasksuspnd", RoutingHistoryStatus.TaskSuspended },
                { "assignerr", RoutingHistoryStatus.AssignErr },
                { "noformerr", RoutingHistoryStatus.MissingFormErr },
                { "rrobassign", RoutingHistoryStatus.ReassignedNoScript },
                { "skipped", RoutingHistoryStatus.Skipped },
                { "tasksus2", RoutingHistoryStatus.SuspendedByUser },
            }
        );

        /// <summary>
        /// Initialize a valid Task Export Specifications.
        /// </summary>
        public TasksExportSpecifications(ServiceContext appContext, ReportingExportParameters para, ObnevioIdentity currentUser) : base(appContext, para, currentUser)
        {
        }

        /// <summary>
        /// Get the column value string.
        /// </summary>
        /// <param name="item">Current TaskMetricDC row.</param>
        /// <param name="format">The format that expected to output</param>
        protected override ReadOnlyDictionary<string, string[]> GetColumnValues(TaskMetricDC item, DataFormat format)
        {
            // A status code missing from the map makes the dictionary lookup throw
            // KeyNotFoundException for the whole row.
            var taskstatus = _StatusNameMap[item.TaskStatus].AsDisplayString();
            // The quoted separators are copied literally, so the string passed to the formatter
            // does not depend on the current culture's date or time separators.
            var dateFormat = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff";

            // Keys compare case-insensitively, so a requested column such as "TaskName" still
            // finds "taskName".
            var columnValue = new Dictionary<string, string[]>(StringComparer.InvariantCultureIgnoreCase);
            // Every column is filled whether or not it is shown. Selection happens through
            // GetExportColumnList.
            columnValue.Add("taskName", new string[] { item.TaskName });
            columnValue.Add("taskStatus", new string[] { taskstatus });
            // A missing date gives an empty array, not an array holding null.
            columnValue.Add("creationDate", item.CreationDate.HasValue ? ExportFormattingHelper.FormatDateTimeValues(new string[] { item.CreationDate.Value.ToString(dateFormat) }, format, _UseShortTime) : new string[] { });
            // The numeric priority is cast to the Priority enum for its display text.
            columnValue.Add("priority", new string[] { ((Priority)item.Priority.Value).AsDisplayString() });
            columnValue.Add("dueDate", item.DueDate.HasValue ? ExportFormattingHelper.FormatDateTimeValues(new string[] { item.DueDate.Value.ToString(dateFormat) }, format, _UseShortTime) : new string[] { });
            columnValue.Add("instanceName", new string[] { item.InstanceName });
            // Both dateAssigned and the following lastAssigned column are filled from
            // LastAssigned.
            columnValue.Add("dateAssigned", item.LastAssigned.HasValue ? ExportFormattingHelper.FormatDateTimeValues(new string[] { item.LastAssigned.Value.ToString(dateFormat) }, format, _UseShortTime) : new string[] { });
            columnValue.Add("lastAssigned", item.LastAssigned.HasValue ? ExportFormattingHelper.FormatDateTimeValues(new string[] { item.LastAssigned.Value.ToString(dateFormat) }, format, _UseShortTime) : new string[] { });
            columnValue.Add("lastUpdated", item.LastUpdated.HasValue ? ExportFormattingHelper.FormatDateTimeValues(new string[] { item.LastUpdated.Value.ToString(dateFormat) }, format, _UseShortTime) : new string[] { });
            // No team is passed, so the updater is shown by name only, or as unknown when the name
            // is null.
            columnValue.Add("lastUpdatedBy", new string[] { FormatApprover(item.LastUpdatedBy) });
            columnValue.Add("approverList", GetApprovers(item));
            columnValue.Add("completionDate", item.CompletionDate.HasValue ? ExportFormattingHelper.FormatDateTimeValues(new string[] { item.CompletionDate.Value.ToString(dateFormat) }, format, _UseShortTime) : new string[] { });
            columnValue.Add("team", new string[] { item.Team });
            columnValue.Add("taskStage", new string[] { item.TaskStage });
            columnValue.Add("completedBy", new string[] { FormatApprover(item.CompletedBy) });
            // Unlike the date columns, a missing duration gives a one-element array containing
            // null.
            columnValue.Add("cycleTime", new string[] { item.CycleTime.HasValue ? ExportFormattingHelper.FormatDurationValue(item.CycleTime.Value) : null });
            columnValue.Add("performanceTime", new string[] { item.PerformanceTime.HasValue ? ExportFormattingHelper.FormatDurationValue(item.PerformanceTime.Value) : null });
            columnValue.Add("completionStatus", new string[] { item.CompletionStatus });
            // The nullable value's ToString is used directly, with no formatting.
            columnValue.Add("overduePrediction", item.OverduePrediction.HasValue ? new string[] { item.OverduePrediction.ToString() } : new string[] { });
            columnValue.Add("action", new string[] { item.Action });
            return new ReadOnlyDictionary<string, string[]>(columnValue);
        }

        /// <summary>
        /// Get the approvers for a row that delimited by ','.
        /// </summary>
        /// <param name="item">Current TaskMetricDC row.</param>
        private string[] GetApprovers(TaskMetricDC item)
        {
            var approvers = item.ApproverList;
            // Three cases: a null list gives no entries; an empty list names only the team;
            // otherwise each approver is listed with the team attached.
            if (approvers == null)
            {
                return new string[] { };
            }
            else if (approvers.Count == 0)
            {
                // With no individual approvers, the team itself is listed as the approver.
                return new string[] { item.Team };
            }
            else
            {
                return item.ApproverList.Select(a => FormatApprover(a, item.Team)).ToArray();
            }
        }

        /// <summary>
        /// Get the approver name and the team in a text.
        /// </summary>
        /// <param name="approver">Current TaskMetricDC row.</param>
        /// <param name="team">The team name.</param>
        private string FormatApprover(ApproverDC approver, string team = "")
        {
            // The "(team)" suffix is added only when a team is given and the approver has a user
            // id. For example, approver name A with team T gives "A (T)"; without a user id it
            // gives just "A".
            if (!string.IsNullOrWhiteSpace(team))
            {
                if (approver.user_id.HasValue)
                {
                    return $"{approver.name} ({team})";
                }
            }

            // A missing name falls back to the localized unknown text.
            return approver.name ?? Resources.STR_UNKNOWN;
        }

        /// <summary>
        /// Nerver called. Task doesn't have a chart to export.
        /// </summary>
        protected override byte[] GetChartSsByteArray()
        {
            // Task does not have chart export.
            return null;
        }

        /// <summary>
        /// Get the export data for a page.
        /// </summary>
        /// <param name="pageIndex">The index of the page.</param>
        /// <param name="pageSize">The size of the page.</param>
        protected override DataWithCount<TaskMetricDC> GetRowData(int pageIndex, int pageSize)
        {
            int first;
            // The page index is 1-based and is turned into a row offset. For example, page 3 with
            // size 50 gives an offset of 100, and page 0 or 1 gives 0.
            if (pageIndex > 1)
            {
                first = (pageSize * (pageIndex - 1));
            }
            else
            {
                first = 0;
            }

            // The persistence context stays open only for this query and is disposed in the
            // finally block, even when the service throws.
            _AppContext.InitializePersistenceContext();
            try
            {
                var service = new TaskMetricServices(_AppContext, _CurrentUser, "all", _Parameter.Filter, "all", _Parameter.RetrievalMode);
                // The empty string fills the fourth argument of Get. The page size and computed
                // offset select the rows.
                var dto = service.Get(_Parameter.BpId, _Parameter.SortBy, _Parameter.ThenSortBy, "", pageSize, first);
                // The total count comes from the service result and reports all matching tasks,
                // not just this page.
                return new DataWithCount<TaskMetricDC>(dto.TaskMetricDCList, dto.TotalCount.Value);
            }
            finally
            {
                _AppContext.Dispose();
            }
        }

        /// <summary>
        /// Never called. Task does not contain footer.
        /// </summary>
        protected override TaskMetricDC GetFooterRow()
        {
            return null;
        }

        /// <summary>
        /// Get a valid list of shown columns.
        /// </summary>
        protected override ReadOnlyCollection<ExportColumn> GetExportColumnList()
        {
            var exportColumns = new List<ExportColumn>();
            var shownColumns = GetShownColumns();
            // These three columns get a " *" suffix on their header only when the request asks for
            // stars.
            var asteriskShown = new List<string>() { "cycleTime", "performanceTime", "completionStatus" };
            foreach (var columnName in shownColumns)
            {
                var ec = new ExportColumn();
                ec.Name = columnName;
                // Display names come from the default task display-name table, looked up by the
                // column name.
                ec.DisplayName = TaskConstants.DEFAULT_DISPLAY_NAMES[columnName];
                if (_Parameter.WithStar && asteriskShown.Contains(columnName))
                {
                    ec.DisplayName += " *";
                }
                exportColumns.Add(ec);
            }
            return new ReadOnlyCollection<ExportColumn>(exportColumns);
        }

        /// <summary>
        /// Get the shown columns.
        /// </summary>
        /// <returns>A valid list of the name of columns.</returns>
        private ReadOnlyCollection<string> GetShownColumns()
        {
            // A non-blank comma-separated column list in the request overrides the user's saved
            // choice. The names are used exactly as split, in the order given.
            if (!string.IsNullOrWhiteSpace(_Parameter.Columns))
            {
                return _Parameter.Columns.Split(',').ToList().AsReadOnly();
            }
            else
            {
                // Without a request list, the columns saved for the user (SID) and this business
                // process are used.
                using (var userRepo = new UserRepository(_AppContext))
                {
                    return userRepo.GetTaskShownColumns(_Parameter.SID, _Parameter.BpId).AsReadOnly();
                }
            }
        }
    }
}
