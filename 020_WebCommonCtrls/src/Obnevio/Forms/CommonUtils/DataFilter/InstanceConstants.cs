/*
 * Builds fixed sets of report columns for the process monitor and for reports, plus a default
 * display name for each regular column. Each set is made once, when the class is first used, by
 * passing regular column names in order to Columns, which ranks them by position. The lists can't
 * grow or shrink, but every reader gets the same ColumnParameter objects, so a change to one of
 * them shows wherever that list is used.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.CommonUtils.DataFilter
{
    /// <summary>
    /// The default columns of the instance monitor and reports, and the default display names of the regular columns.
    /// </summary>
    public static class InstanceConstants
    {
        /// <summary>
        /// The Instance tab of the process monitor.
        /// </summary>
        public static readonly ReadOnlyCollection<ColumnParameter> DEFAULT_MONITOR_MAIN_COLUMNS = Columns(
            ReportRegularColumnName.TITLE, ReportRegularColumnName.PROCESS_NAME, ReportRegularColumnName.MAIN_STATUS,
            ReportRegularColumnName.INITIATOR, ReportRegularColumnName.START_DATE, ReportRegularColumnName.END_DATE,
            ReportRegularColumnName.LAST_UPDATED);

        /// <summary>
        /// The In progress, Suspended and Terminated tabs of the process monitor.
        /// </summary>
        public static readonly ReadOnlyCollection<ColumnParameter> DEFAULT_MONITOR_FILTERED_COLUMNS = Columns(
            ReportRegularColumnName.TITLE, ReportRegularColumnName.PROCESS_NAME, ReportRegularColumnName.STEP_NAME,
            ReportRegularColumnName.APPROVER_LIST, ReportRegularColumnName.INITIATOR, ReportRegularColumnName.START_DATE,
            ReportRegularColumnName.UPDATE_DATE);

        /// <summary>
        /// The instances of a report that names no columns.
        /// </summary>
        public static readonly ReadOnlyCollection<ColumnParameter> DEFAULT_MONITOR_SINGLE_PROCESS_INSTANCE_COLUMNS = Columns(
            ReportRegularColumnName.INSTANCE_NAME, ReportRegularColumnName.STATUS, ReportRegularColumnName.INITIATOR,
            ReportRegularColumnName.START_DATE, ReportRegularColumnName.END_DATE, ReportRegularColumnName.STEP_NAME,
            ReportRegularColumnName.APPROVER, ReportRegularColumnName.LAST_UPDATED);

        /// <summary>
        /// Two pairs of names share one label: MilestoneName and STAGE_NAME both show "Stage Name",
        /// and END_STEP and END_STEP_NAME both show "End Step". Some columns used in the lists
        /// above have no entry here, such as TITLE, MAIN_STATUS and APPROVER_LIST, so read it with
        /// TryGetValue, since the indexer throws for a missing key.
        /// </summary>
        public static readonly IReadOnlyDictionary<ReportRegularColumnName, string> DEFAULT_DISPLAY_NAMES = new Dictionary<ReportRegularColumnName, string>
        {
            { ReportRegularColumnName.APPROVER, "Approver" },
            { ReportRegularColumnName.BP_ID, "Process ID" },
            { ReportRegularColumnName.BP_INSTANCE_ID, "Instance ID" },
            { ReportRegularColumnName.CYCLE_TIME, "Cycle Time" },
            { ReportRegularColumnName.Duration, "Duration" },
            { ReportRegularColumnName.END_DATE, "End Date" },
            { ReportRegularColumnName.END_STEP, "End Step" },
            { ReportRegularColumnName.END_STEP_NAME, "End Step" },
            { ReportRegularColumnName.EntryId, "Entry ID" },
            { ReportRegularColumnName.FORM_NAME, "Form Name" },
            { ReportRegularColumnName.INITIATOR, "Initiator" },
            { ReportRegularColumnName.INITIATOR_IP_ADDRESS, "Initiator IP Address" },
            { ReportRegularColumnName.INSTANCE_NAME, "Instance Name" },
            { ReportRegularColumnName.LAST_UPDATED, "Last Updated" },
            { ReportRegularColumnName.MilestoneName, "Stage Name" },
            { ReportRegularColumnName.PROCESS_NAME, "Process Name" },
            { ReportRegularColumnName.STAGE_NAME, "Stage Name" },
            { ReportRegularColumnName.START_DATE, "Start Date" },
            { ReportRegularColumnName.STATUS, "Status" },
            { ReportRegularColumnName.STEP_NAME, "Step Name" },
            { ReportRegularColumnName.Tags, "Tags" },
            { ReportRegularColumnName.TaskName, "Task Name" },
            { ReportRegularColumnName.TaskStatus, "Task Status" },
            { ReportRegularColumnName.UPDATE_DATE, "Update Date" }
        };

        /// <summary>
        /// Sets only RegularColumnId and Rank, so the other members of each ColumnParameter keep
        /// their defaults.
        /// </summary>
        private static ReadOnlyCollection<ColumnParameter> Columns(params ReportRegularColumnName[] columns)
        {
            // Rank is the zero-based position in the arguments. For example,
            // DEFAULT_MONITOR_MAIN_COLUMNS ranks TITLE 0, PROCESS_NAME 1 and so on up to
            // LAST_UPDATED 6. ToList copies the array into a new list before AsReadOnly wraps it.
            return columns.Select((c, i) => new ColumnParameter { RegularColumnId = c, Rank = (short)i }).ToList().AsReadOnly();
        }
    }
}
