using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.CommonUtils.DataFilter
{
    /// <summary>
    /// Helpers of the report data filters.
    /// </summary>
    public static class DataFilterUtils
    {
        /// <summary>
        /// The time unit that analytics charts group their dates by.
        /// </summary>
        public enum AnalyticsDateGroupByType
        {
            HOUR_GROUP_BY,
            DATE_GROUP_BY,
            WEEK_GROUP_BY,
            MONTH_GROUP_BY,
            QUARTER_GROUP_BY
        }

        /// <summary>
        /// A filter that both filters pass: their roots joined by AND. A filter that is null or has no
        /// root adds nothing, so the other one is returned.
        /// </summary>
        public static DataFilter MergeFilters(DataFilter filter, DataFilter otherFilter)
        {
            if (filter?.RootOperator == null)
            {
                return otherFilter ?? filter;
            }
            if (otherFilter?.RootOperator == null)
            {
                return filter;
            }
            return new DataFilter { RootOperator = new DataFilterOperator(OperatorType.AND, filter.RootOperator, otherFilter.RootOperator) };
        }

        /// <summary>
        /// A filter that passes what holds the search text in any of the columns: a regular column, or the
        /// variables of a column's attributes group as attrGrpIDToAttrList gives them. Variable columns are
        /// left out when the dictionary is null or disableVariableSearch is set. The filter has no root
        /// when there is no text or no column to search.
        /// </summary>
        public static DataFilter CreateSearchFilter(List<ColumnParameter> columns, string search, Dictionary<Guid, List<int>> attrGrpIDToAttrList, bool disableVariableSearch)
        {
            var filter = new DataFilter();
            if (string.IsNullOrWhiteSpace(search) || columns == null)
            {
                return filter;
            }

            foreach (var column in columns)
            {
                DataFilterField columnField = null;
                if (column.RegularColumnId.HasValue)
                {
                    columnField = new DataFilterField(FieldType.REGULAR_COLUMN, column.RegularColumnId.Value.ToString());
                }
                else if (column.AttributesGroupingId.HasValue && !disableVariableSearch && attrGrpIDToAttrList != null
                    && attrGrpIDToAttrList.TryGetValue(column.AttributesGroupingId.Value, out var attributeIds))
                {
                    columnField = new DataFilterField(FieldType.VARIABLE_GROUP, attributeIds);
                }

                if (columnField != null)
                {
                    var condition = new DataFilterOperator(OperatorType.CONTAINS, columnField, new DataFilterField(FieldType.STRING, search.Trim()));
                    filter.RootOperator = filter.RootOperator == null ? condition : new DataFilterOperator(OperatorType.OR, filter.RootOperator, condition);
                }
            }
            return filter;
        }

        /// <summary>
        /// Turns the instance filters of a dashboard drill-down (a JSON array of JsonFilter) into a data
        /// filter that passes what all of them pass. Dates given with a time zone are taken to the time
        /// zone tz, as the dates a user enters in a filter are. The milestone, step, retrieval mode and
        /// weekends of a JsonFilter are the BPInstancesFilter's own and are not part of the data filter.
        /// </summary>
        public static DataFilter ConvertJsonToDataFilter(string json, string tz)
        {
            var timeZone = string.IsNullOrEmpty(tz) ? null : TimeZoneInfo.FindSystemTimeZoneById(tz);
            var conditions = new List<DataFilterOperator>();
            foreach (var jsonFilter in JsonConvert.DeserializeObject<List<JsonFilter>>(json) ?? new List<JsonFilter>())
            {
                if (jsonFilter == null)
                {
                    continue;
                }
                conditions.Add(AnyEquals(ReportRegularColumnName.STATUS, jsonFilter.Status));
                var taskStatus = AnyEquals(ReportRegularColumnName.TaskStatus, jsonFilter.TaskStatus);
                if (taskStatus != null)
                {
                    taskStatus.Negated = jsonFilter.NegationTaskStatus == true;
                }
                conditions.Add(taskStatus);
                if (jsonFilter.Initiator > 0)
                {
                    conditions.Add(Compare(ReportRegularColumnName.INITIATOR, OperatorType.EQUALS, FieldType.NUMBER, jsonFilter.Initiator));
                }
                if (!string.IsNullOrWhiteSpace(jsonFilter.InstanceName))
                {
                    conditions.Add(Compare(ReportRegularColumnName.INSTANCE_NAME, OperatorType.CONTAINS, FieldType.STRING, jsonFilter.InstanceName.Trim()));
                }
                conditions.Add(CompareDate(ReportRegularColumnName.START_DATE, OperatorType.GREATER_THAN_OR_EQUAL, jsonFilter.StartDateFrom, timeZone));
                conditions.Add(CompareDate(ReportRegularColumnName.START_DATE, OperatorType.LESS_THAN_OR_EQUAL, jsonFilter.StartDateTo, timeZone));
                conditions.Add(CompareDate(ReportRegularColumnName.END_DATE, OperatorType.GREATER_THAN_OR_EQUAL, jsonFilter.EndDateFrom, timeZone));
                conditions.Add(CompareDate(ReportRegularColumnName.END_DATE, OperatorType.LESS_THAN_OR_EQUAL, jsonFilter.EndDateTo, timeZone));
                conditions.Add(CompareDate(ReportRegularColumnName.END_DATE, OperatorType.LESS_THAN_OR_EQUAL, jsonFilter.EndDateTimeTo, timeZone));
            }

            var filter = new DataFilter();
            foreach (var condition in conditions.Where(c => c != null))
            {
                filter = MergeFilters(filter, new DataFilter { RootOperator = condition });
            }
            return filter;
        }

        private static DataFilterOperator Compare(ReportRegularColumnName column, OperatorType operatorType, FieldType valueType, object value)
        {
            return new DataFilterOperator(operatorType, new DataFilterField(FieldType.REGULAR_COLUMN, column.ToString()), new DataFilterField(valueType, value));
        }

        private static DataFilterOperator CompareDate(ReportRegularColumnName column, OperatorType operatorType, DateTime? date, TimeZoneInfo timeZone)
        {
            if (!date.HasValue)
            {
                return null;
            }
            var value = timeZone != null && date.Value.Kind != DateTimeKind.Unspecified
                ? DateTime.SpecifyKind(TimeZoneInfo.ConvertTime(date.Value, timeZone), DateTimeKind.Unspecified)
                : date.Value;
            return Compare(column, operatorType, FieldType.DATE, value);
        }

        /// <summary>
        /// The column equals one of the values: null when there is none.
        /// </summary>
        private static DataFilterOperator AnyEquals(ReportRegularColumnName column, List<int> values)
        {
            DataFilterOperator result = null;
            foreach (var value in values ?? new List<int>())
            {
                var condition = Compare(column, OperatorType.EQUALS, FieldType.NUMBER, value);
                result = result == null ? condition : new DataFilterOperator(OperatorType.OR, result, condition);
            }
            return result;
        }
    }
}
