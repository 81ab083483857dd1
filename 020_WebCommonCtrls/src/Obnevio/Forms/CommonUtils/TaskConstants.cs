/*
 * Maps each task-list column key to its display name, taken from the resource strings. Key lookups
 * ignore case.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using LFResource = FormsResource.Properties.Resources;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The columns of a task list and their display names in the current language.
    /// </summary>
    public static class TaskConstants
    {
        /// <summary>
        /// Each read of this property builds a new dictionary, so the names come from the resources
        /// at that moment rather than being cached once. The ordinal ignore-case comparer makes
        /// "TaskName" and "taskname" find the same entry. Keys must therefore differ ignoring case,
        /// since the initializer adds each one and a repeat would throw on every read. The
        /// read-only wrapper stops callers from adding entries.
        /// </summary>
        public static ReadOnlyDictionary<string, string> DEFAULT_DISPLAY_NAMES => new ReadOnlyDictionary<string, string>(
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "taskName", LFResource.STR_TASK_NAME },
                { "taskStatus", LFResource.STR_TASK_STATUS },
                { "creationDate", LFResource.STR_CREATION_DATE },
                { "priority", LFResource.STR_PRIORITY },
                { "dueDate", LFResource.STR_DUE_DATE },
                { "instanceName", LFResource.STR_INSTANCE_NAME },
                { "dateAssigned", LFResource.STR_DATE_ASSIGNED },
                { "lastAssigned", LFResource.STR_LAST_ASSIGNED_DATE },
                { "lastUpdated", LFResource.STR_LAST_UPDATED },
                { "lastUpdatedBy", LFResource.STR_LAST_UPDATED_BY },
                { "approverList", LFResource.STR_TASK_ASSIGNED_TO },
                { "completionDate", LFResource.STR_DATE_COMPLETED },
                { "team", LFResource.STR_TEAM },
                { "taskStage", LFResource.STR_TASK_STAGE },
                { "completedBy", LFResource.STR_COMPLETED_BY },
                { "cycleTime", LFResource.STR_CYCLE_TIME },
                { "performanceTime", LFResource.STR_PERFORMANCE_TIME },
                { "completionStatus", LFResource.STR_COMPLETION_STATUS },
                { "overduePrediction", LFResource.STR_OVERDUE_PREDICTION },
                { "action", LFResource.STR_ACTION },
            });
    }
}
