/*
 * Builds a subview's summary report by fetching every drilldown row of the view, limited to the
 * grouping column and the aggregated columns, then grouping and aggregating those rows in memory.
 * GetAggregationResults loads the view profile and gets the rows from the inherited Get.
 * FindColumn locates each needed column among the response's metric columns. Value reads a row's
 * cell at that column's position, and Aggregate folds each group's cells into one result. Groups
 * are sorted by key and paged, while the totals cover every row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.DataFilter;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.SharedServices.DataContracts;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    /// <summary>
    /// The summary report of a subview: the instances of the view (the drilldown's rows) grouped by the subview's grouping
    /// column, each group with the subview's aggregations, a page of groups at a time, and the totals over all rows.
    /// </summary>
    public class AggregationServices : DrilldownServices
    {
        public AggregationServices(IEntityContext appContext, ObnevioIdentity currentUser, string instanceMetricFields, string reportingMode = "default")
            : base(appContext, currentUser, instanceMetricFields, reportingMode)
        {
        }

        /// <summary>
        /// pageIndex is 1-based and anything below 1 counts as 1. For example, pageIndex 3 with
        /// pageSize 20 skips 40 groups and returns groups 41 to 60.
        /// </summary>
        public InstancesAggregationResultDCResponse GetAggregationResults(int? bpId, int viewId, int subViewId, int pageIndex = 1, int pageSize = 20,
            string tz = null, bool isDownload = true, bool noAuthCheck = false)
        {
            var view = new ViewProfile();
            view.GetDataFromDbIncludeDefault(_WebApiContext.AppContext, _CurrentUser?.SID, bpId, viewId, subViewId, isDownload);
            SubViewProfile subview = view.GetSubViewProfile(subViewId);
            DataGroupingParameter grouping = subview?.GroupBy?.FirstOrDefault();
            var response = new InstancesAggregationResultDCResponse { AggregationHeaders = new AggregationHeaderDCList() };
            // Only the first GroupBy entry is used. A missing subview or grouping gets an answer
            // with an empty header list and no results.
            if (grouping == null)
            {
                return response;
            }

            List<DataAggregationParameter> aggregations = subview.Aggregations ?? new List<DataAggregationParameter>();
            // The grouping column is requested first, then one column per aggregation in the same
            // order. Each column is identified by a regular column id or by an attributes grouping
            // id.
            var columns = new List<ColumnParameter> { new ColumnParameter { RegularColumnId = grouping.GroupByColumnID, AttributesGroupingId = grouping.AttributesGroupingId } };
            columns.AddRange(aggregations.Select(a => new ColumnParameter { RegularColumnId = a.AggregationColumnID, AttributesGroupingId = a.AttributesGroupingId }));
            // Asks for page 1 with int.MaxValue rows, so the whole view is loaded. Paging below
            // applies to groups, not rows.
            InstanceMetricDCListResponse rows = Get(bpId, null, viewId, subViewId, columns, null, 1, int.MaxValue, true, "", tz, isDownload, noAuthCheck);

            // If the response lacks the grouping column, every cell reads as null and all rows
            // fall into one group keyed by the empty string.
            MetricColumnDC groupColumn = FindColumn(rows, grouping.GroupByColumnID, grouping.AttributesGroupingId);
            response.ReportName = rows.ReportName;
            response.GroupByKey = groupColumn?.ID;
            response.GroupKeyName = groupColumn?.DisplayName ?? grouping.AttributesGroupingName;
            response.DataType = groupColumn?.DataType;
            response.AccessType = rows.ReportAccessType;
            var valueColumns = new List<MetricColumnDC>();
            foreach (DataAggregationParameter aggregation in aggregations)
            {
                MetricColumnDC column = FindColumn(rows, aggregation.AggregationColumnID, aggregation.AttributesGroupingId);
                // A slot is added even when the column is null, so valueColumns[n] always lines up
                // with aggregations[n] below.
                valueColumns.Add(column);
                response.AggregationHeaders.Add(new AggregationHeaderDC
                {
                    AggregationKey = column?.ID,
                    AggregationDisplayName = aggregation.DisplayName ?? column?.DisplayName,
                    DataType = aggregation.Operation == AggregationType.Count ? typeof(int).Name : column?.DataType,
                    AggregationMethod = aggregation.Operation,
                    AttributesGroupId = aggregation.AttributesGroupingId,
                    AttributesList = aggregation.AttributesList
                });
            }

            List<InstanceMetricDC> instances = rows.InstanceMetricDCList ?? new List<InstanceMetricDC>();
            // Keys are the invariant-culture text of the group cell. Grouping is case-sensitive,
            // so "abc" and "ABC" are separate groups, but ordering ignores case and is by text,
            // which puts "10" before "9".
            var groups = instances.GroupBy(i => Convert.ToString(Value(rows, i, groupColumn), CultureInfo.InvariantCulture) ?? "")
                .OrderBy(g => g.Key, StringComparer.OrdinalIgnoreCase).ToList();
            response.TotalGroups = groups.Count;
            response.AggregationResults = new AggregationResultDCList();
            foreach (var group in groups.Skip((Math.Max(pageIndex, 1) - 1) * pageSize).Take(pageSize))
            {
                response.AggregationResults.Add(new AggregationResultDC
                {
                    GroupByKey = group.Key,
                    GroupByKeyName = group.Key,
                    Result = aggregations.Select((a, n) => Aggregate(a.Operation, group.Select(i => Value(rows, i, valueColumns[n])))).ToList()
                });
            }
            // Totals run over every row of the view, not just this page's groups, and carry no
            // group key.
            response.TotalAggregationResults = new AggregationResultDC
            {
                Result = aggregations.Select((a, n) => Aggregate(a.Operation, instances.Select(i => Value(rows, i, valueColumns[n])))).ToList()
            };
            return response;
        }

        private static MetricColumnDC FindColumn(InstanceMetricDCListResponse rows, ReportRegularColumnName? regularColumn, Guid? attributesGroupingId)
        {
            string id = regularColumn?.ToString() ?? attributesGroupingId?.ToString();
            return rows.MetricColumns?.FirstOrDefault(c => string.Equals(c.ID, id, StringComparison.OrdinalIgnoreCase));
        }

        private static object Value(InstanceMetricDCListResponse rows, InstanceMetricDC instance, MetricColumnDC column)
        {
            // A cell is RowData at the column's index in MetricColumns. A null column, missing row
            // data or a short row all give null.
            int index = column == null ? -1 : rows.MetricColumns.IndexOf(column);
            return index < 0 || instance.RowData == null || index >= instance.RowData.Count ? null : instance.RowData[index];
        }

        /// <summary>The operation over the values that are there: a count of them, or the sum, mean, least or greatest number.</summary>
        private static object Aggregate(AggregationType operation, IEnumerable<object> values)
        {
            // Nulls and empty strings count as absent, so Count over null, "", "x" and 0 gives 2.
            List<object> present = values.Where(v => v != null && !(v is string s && s.Length == 0)).ToList();
            if (operation == AggregationType.Count)
            {
                return present.Count;
            }
            // Only cells whose text parses as a number under NumberStyles.Any are kept. "1,200"
            // reads as 1200 and "n/a" is dropped, so 2, "x" and "4" sum to 6.
            List<double> numbers = present.Select(v => double.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out double d) ? (double?)d : null)
                .Where(d => d.HasValue).Select(d => d.Value).ToList();
            // With no numeric cell, every operation except Count gives null instead of 0.
            if (numbers.Count == 0)
            {
                return null;
            }
            switch (operation)
            {
                case AggregationType.Sum: return numbers.Sum();
                case AggregationType.Average: return numbers.Average();
                case AggregationType.Min: return numbers.Min();
                default: return numbers.Max();
            }
        }
    }
}
