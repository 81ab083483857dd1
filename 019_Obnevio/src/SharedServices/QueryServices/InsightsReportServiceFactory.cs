/*
 * Maps a chart type string to the matching insights report service, or returns null for any other
 * value.
 */
using Obnevio.Forms.SharedServices.QueryServices;

namespace SharedServices.QueryServices
{
    public static class InsightsReportServiceFactory
    {
        private const string WORKLOAD_CHART_TYPE = "stackedBar";
        private const string SPEED_CHART_TYPE = "scatterPlot";
        private const string HEATMAP_CHART_TYPE = "heatmap";

        public static IReportInsightsService GetReportService(string chartData,
            IWebApiContext webApiContext)
        {
            // Uses an exact, case-sensitive match, and a null chartData also falls to default.
            // Each service gets the context, null for its other arguments, and true.
            switch (chartData)
            {
                case WORKLOAD_CHART_TYPE:
                    return new StackedBarChartService(webApiContext, null, true);

                case SPEED_CHART_TYPE:
                    return new ScatterPlotService(webApiContext, null, null, true);

                case HEATMAP_CHART_TYPE:
                    return new HeatMapServices(webApiContext, null, true);
                default: return null;
            }

        }
    }
}
