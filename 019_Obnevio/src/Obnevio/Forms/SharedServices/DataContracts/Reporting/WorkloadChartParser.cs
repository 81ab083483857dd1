/*
 * Shapes stacked-bar workload data into a chart payload. It sums each bar's totals, sets a y axis
 * from 0 to the largest total, and builds an x domain of bar ids with display names. It also adds
 * colors, legend entries and dataset keys whose contents depend on the IncludeCompleted flag. That
 * flag is stored in a field at the start of FormatDataForRendering and read by the helpers, so
 * they only work after that call. Colors, legend and keys all list the completed series before
 * in-progress, so their positions line up.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.SharedServices.QueryServices;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.SharedServices.DataContracts.Reporting
{
    public class WorkloadChartParser : IReportInsightsFormatter<List<StackedBarTask>, List<StackedBar>, StackedBarChartSummaryDC>
    {
        public const int IS_ASSIGNED_APPROVER_COUNT = 1;
        public const int SUMMARY_COUNT = 5;
        public const int TASK_DETAILS_COUNT = 5;

        private const string COMPLETED_KEY = "completed";
        private const string INPROGRESS_KEY = "inProgress";
        
        private const string COMPLETED_STACK_BAR_COLOR = "#0DA88B";
        private const string INPROGRESS_STACK_BAR_COLOR = "#82D0C2";

        public const double MIN_NUM_TASKS = 0.0;
        private const int NO_TASKS = 0;
        private bool includeCompleted;

        public InsightReportParsedDC FormatDataForRendering(List<StackedBarTask> rawDataList, List<StackedBar> groupedDataList,
            StackedBarChartSummaryDC summaryData, InsightsReportParameters analyticsDashboardParameter)
        {
            includeCompleted = analyticsDashboardParameter.IncludeCompleted;
            WorkloadParsedDC response = new WorkloadParsedDC();
            // Both InProgress and Completed need values, or Value throws. The completed count is
            // added to the total even when completed tasks are left out of the series.
            var totalWorkloadCount = groupedDataList.Select(g => g.InProgress.Value + (g.Completed).Value ).ToList();
            response.ColorList = GetColorList();
            response.YAxis = GetYAxis(totalWorkloadCount);
            response.XAxis = GetXAxis(groupedDataList);
            response.LegendList = GetLegend();
            response.ValuesList = groupedDataList;
            // GetDataset reads response.ValuesList, so this line has to follow the assignment
            // above.
            response.Data = GetDataset(response);
            response.StackedBarSummary = summaryData;
            response.StackedBarTotalCountList = totalWorkloadCount;
            return new InsightReportParsedDC()
            {
                WorkloadData = response
            };
        }

        private List<string> GetColorList()
        {
            if (this.includeCompleted)
            {
                return new List<string>() { COMPLETED_STACK_BAR_COLOR, INPROGRESS_STACK_BAR_COLOR };
            }
            return new List<string>() { INPROGRESS_STACK_BAR_COLOR };

        }

        private YAxis GetYAxis(List<double> totalWorkloadCount)
        {
            YAxis yAxis = new YAxis()
            {
                Min = MIN_NUM_TASKS,
                Max = totalWorkloadCount.DefaultIfEmpty(NO_TASKS).Max(),
            };
            return yAxis;
        }

        private XAxis GetXAxis(List<StackedBar> groupedDataList)
        {
            List<int?> domain = groupedDataList.Select(x => x.Id).ToList();
            // ToDictionary throws if two bars share an Id or an Id is null, so bar ids must be
            // unique and non-null.
            Dictionary<int?, string> mapping = groupedDataList.ToDictionary(x => x.Id, x => x.DisplayName);

            XAxis xAxis = new XAxis()
            {
                Domain = domain,
                DomainToUser = mapping
            };
            return xAxis;
        }

        private List<LegendDetails> GetLegend()
        {
            var legendList = new List<LegendDetails>();
            if (this.includeCompleted)
            {
                legendList.Add(new LegendDetails() { Id = COMPLETED_KEY, FullName = FormsResource.Properties.Resources.STR_LEGEND_COMLPETED, Color = COMPLETED_STACK_BAR_COLOR });
            }

            legendList.Add(new LegendDetails() { Id = INPROGRESS_KEY, FullName = FormsResource.Properties.Resources.STR_LEGEND_IN_PROGRESS, Color = INPROGRESS_STACK_BAR_COLOR });
            return legendList;
        }

        private Dataset GetDataset(WorkloadParsedDC workloadData)
        {
            List<string> keys = new List<string>();
            if (this.includeCompleted)
            {
                keys.Add(COMPLETED_KEY);
            }

            keys.Add(INPROGRESS_KEY);

            Dataset dataset = new Dataset()
            {
                Keys = keys,
                ValuesList = workloadData.ValuesList
            };
            return dataset;
        }
    }
}
