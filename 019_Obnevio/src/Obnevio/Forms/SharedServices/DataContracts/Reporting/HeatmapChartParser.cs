/*
 * Turns grouped heatmap step data into a render payload: it copies the mode and thresholds from
 * the request into instance fields, builds a legend range, then rescales each step value into that
 * range. FormatDataForRendering must run first, because the two helpers read those fields rather
 * than parameters. The legend step must also come before normalization, since normalization
 * divides by LegendMax minus LegendMin. The fields are overwritten on every call, so the result of
 * one call depends only on the parameters passed to it.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.SharedServices.QueryServices;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.SharedServices.DataContracts.Reporting
{
    public class HeatmapChartParser : IReportInsightsFormatter<List<task_metrics_mapping>, List<HeatMapStepDataDC>, HeatMapSummaryDataDC>
    {
        public const int IS_ASSIGNED_APPROVER_COUNT = 1;
        public const int SUMMARY_COUNT = 5;
        /// <summary>
        /// Floor for caller-supplied thresholds: a negative threshold is raised to 0 before it
        /// becomes a legend bound.
        /// </summary>
        private const int DEFAULT_NEGATIVE_THRESHOLD_LEGEND_MIN_MAX = 0;
        private const int DEFAULT_NORMALIZED_VALUE = 0;
        private const int MIN_ACCUMULATION_RATE = 0;
        private const double EIGHTY_PERCENT = 0.8;
        private const double ONE_HUNDRED_TWENTY_PERCENT = 1.2;

        private HeatMapMode heatmapMode;
        private double? lowerThreshold;
        private double? upperThreshold;

        public InsightReportParsedDC FormatDataForRendering(List<task_metrics_mapping> rawDataList, List<HeatMapStepDataDC> groupedDataList,
            HeatMapSummaryDataDC summaryData, InsightsReportParameters analyticsDashboardParameter)
        {
            heatmapMode = analyticsDashboardParameter.HeatMapMode;
            lowerThreshold = analyticsDashboardParameter.LowerThreshold;
            upperThreshold = analyticsDashboardParameter.UpperThreshold;
            HeatmapParsedDC response = new HeatmapParsedDC();
            response.HeatMapStepData = groupedDataList;
            response.HeatMapSummaryData = summaryData;
            if (response.HeatMapStepData.Any())
            {
                // Only the accumulation-rate mode has a plot ceiling: the highest Y point across
                // every step's trend line. Every other mode gets 0.
                response.MaxPlotValue = analyticsDashboardParameter.HeatMapMode == HeatMapMode.AccumulationRateMap ? response.HeatMapStepData.SelectMany(s => s.TrendLineData.YData).Max() : 0;
            }
            SetHeatMapLegendData(response);
            SetHeatMapNormalizedValues(response);
            return new InsightReportParsedDC()
            {
                HeatmapData = response
            };
        }

        private void SetHeatMapLegendData(HeatmapParsedDC response)
        {
            if (response.HeatMapStepData.Any())
            {
                var stepValuesList = response.HeatMapStepData.Select(h => h.Value);
                response.LegendUnit = this.heatmapMode == HeatMapMode.PendingTaskMap ? FormsResource.Properties.Resources.STR_PENDING_TASKS : FormsResource.Properties.Resources.STR_TASKS_PER_DAY;
                // An explicit threshold wins over the data, clamped up to 0; without one, the
                // bound is the largest or smallest step value.
                response.LegendMax = upperThreshold.HasValue ? upperThreshold.Value < DEFAULT_NEGATIVE_THRESHOLD_LEGEND_MIN_MAX ? DEFAULT_NEGATIVE_THRESHOLD_LEGEND_MIN_MAX : upperThreshold.Value : stepValuesList.Max();
                response.LegendMin = lowerThreshold.HasValue ? lowerThreshold.Value < DEFAULT_NEGATIVE_THRESHOLD_LEGEND_MIN_MAX ? DEFAULT_NEGATIVE_THRESHOLD_LEGEND_MIN_MAX : lowerThreshold.Value : stepValuesList.Min();
                // Widens a degenerate range only on the side the caller left open. For example,
                // with every value 5 and no thresholds, max 5 <= min 5 becomes 6, and min stays 5.
                response.LegendMax = (!upperThreshold.HasValue && (response.LegendMax <= response.LegendMin)) ? response.LegendMin * ONE_HUNDRED_TWENTY_PERCENT : response.LegendMax;
                response.LegendMin = (!lowerThreshold.HasValue && (response.LegendMin >= response.LegendMax)) ? response.LegendMax * EIGHTY_PERCENT : response.LegendMin;
                // Final guard for explicit thresholds that cross. For example, lower 10 and upper
                // 4 give max 12. With all values 0, this leaves 0 and 0, which NormalizeHelper
                // treats specially.
                if (response.LegendMax <= response.LegendMin)
                {
                    response.LegendMax = response.LegendMin * ONE_HUNDRED_TWENTY_PERCENT;
                }
            }
        }

        private void SetHeatMapNormalizedValues(HeatmapParsedDC response)
        {
            if (response.HeatMapStepData.Any())
            {
                foreach (var heatmapStepData in response.HeatMapStepData)
                {
                    heatmapStepData.NormalizedValue = NormalizeHelper(response.LegendMax, response.LegendMin, heatmapStepData.Value);
                }
            }
        }

        private double NormalizeHelper(double max, double min, double value)
        {
            // Clamps the value into [min, max] first, so the result falls between 0 and 1 for any
            // ordinary range.
            value = value < min ? min : value > max ? max : value;
            // Returns 0 instead of dividing by zero when the range has collapsed to 0..0, as it
            // does when every step value is 0.
            return max == min && max == DEFAULT_NORMALIZED_VALUE ? DEFAULT_NORMALIZED_VALUE : ((value - min) / (max - min));
        }
    }
}
