/*
 * Builds the scatter-plot payload of instance dots, median dots, bars and percentile markers, and
 * offers static helpers that spell out durations in words. The date range feeding both x axes
 * lives in thread-static fields, so SetupFormatter must be called on the same thread before
 * FormatDataForRendering. When the raw instance list is empty, the response carries neither
 * summary nor render data.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.SharedServices.QueryServices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.SharedServices.DataContracts.Reporting
{
    public class ScatterPlotParser : IReportInsightsFormatter<List<InstanceData>, BarAndMedianLists, ScatterPlotSummaryDC>
    {
        public const string INSTANCE_DATA_ID_PREFIX = "instance_";
        public const string INSTANCE_DATA_TYPE = "scatter_Instance";
        public const string MEDIAN_DATA_ID_PREFIX = "median_";
        private const string TOOLTIP_SEPERATOR = " ";
        private const string PERCENTILE_SUFFIX = "%";
        private const int MIN_Y_VALUE = 0;
        private const int DECIMAL_TO_PERCENTAGE = 100;
        private const double Y_RANGE_EXPAND_FACTOR = 1.1;

        /// <summary>
        /// Each thread keeps its own copy, so a value set on another thread is invisible here, and
        /// a thread that never called SetupFormatter sees null.
        /// </summary>
        [ThreadStatic]
        private static TimeZoneInfo userTimeZone;
        [ThreadStatic]
        private static DateRange dateRangeByUserTimezone;

        /// <summary>
        /// Stores the time zone and date range for the calling thread only. GetRenderBars and
        /// GetRenderDots read the date range's Start and End values later.
        /// </summary>
        public static void SetupFormatter(TimeZoneInfo _userTimeZone, DateRange _dateRangeByUserTimezone)
        {
            userTimeZone = _userTimeZone;
            dateRangeByUserTimezone = _dateRangeByUserTimezone;
        }

        public InsightReportParsedDC FormatDataForRendering(List<InstanceData> rawDataList, BarAndMedianLists groupedDataList,
            ScatterPlotSummaryDC summaryData, InsightsReportParameters analyticsDashboardParameter)
        {
            ScatterPlotParsedDC response = new ScatterPlotParsedDC();
            // With no instances, ScatterSummary and ScatterRender stay null. This also keeps the
            // Max and percentile lookups below away from an empty list.
            if (rawDataList.Any())
            {
                response.ScatterSummary = summaryData;
                response.ScatterRender = new ScatterPlotRenderDC();
                response.ScatterRender.ScatterPlotRenderBarsDC = GetRenderBars(groupedDataList);
                response.ScatterRender.ScatterPlotRenderDotsDC = GetRenderDots(rawDataList, groupedDataList);
            }
            return new InsightReportParsedDC()
            {
                SpeedData = response
            };
        }

        /// <summary>
        /// Returns null for null input and a fixed phrase below one minute. Otherwise it joins the
        /// day, hour and minute parts with spaces; seconds are dropped. Each Trim removes the space
        /// a zero part leaves behind. For example, 1 day, 0 hours and 5 minutes gives "1 day "
        /// trimmed to "1 day", then "1 day 5 minutes", using the resource unit words.
        /// </summary>
        public static string FormatDurationValue(TimeSpan? durationTimeSpan)
        {
            if (!durationTimeSpan.HasValue)
            {
                return null;
            }

            if (durationTimeSpan.Value.TotalMinutes < 1)
            {
                return FormsResource.Properties.Resources.STR_LESS_THAN_ONE_MINUTE;
            }

            var days = GetDatePartInWords(durationTimeSpan.Value.Days, FormsResource.Properties.Resources.STR_DAYS, FormsResource.Properties.Resources.STR_TIME_UNIT_DAY);
            var hours = GetDatePartInWords(durationTimeSpan.Value.Hours, FormsResource.Properties.Resources.STR_HOURS, FormsResource.Properties.Resources.STR_TIME_UNIT_HOUR);
            var minutes = GetDatePartInWords(durationTimeSpan.Value.Minutes, FormsResource.Properties.Resources.STR_MINUTES, FormsResource.Properties.Resources.STR_TIME_UNIT_MINUTE);
            var dayHourString = (days + TOOLTIP_SEPERATOR + hours).Trim();
            return (dayHourString + TOOLTIP_SEPERATOR + minutes).Trim();
        }

        /// <summary>
        /// Picks the plural unit above 1 and the singular unit at exactly 1. For 0 or negative
        /// values it returns an empty string, which the caller's Trim absorbs.
        /// </summary>
        public static string GetDatePartInWords(int datePartValue, string multiUnit, string singleUnit)
        {
            if (datePartValue > 1)
            {
                return datePartValue.ToString() + TOOLTIP_SEPERATOR + multiUnit;
            }
            else if (datePartValue == 1)
            {
                return datePartValue.ToString() + TOOLTIP_SEPERATOR + singleUnit;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// For each fraction in percentileOptions, the position is fraction times count. A whole
        /// position p averages the durations in days at 1-based ranks p and p+1 (indexes p-1 and
        /// p). A fractional position uses the single rank at its ceiling. For example, 0.5 of 10
        /// gives 5, averaging indexes 4 and 5, while 0.5 of 7 gives 3.5, using index 3. Every
        /// instance read must have both start and end dates, or the nullable Value throws.
        /// </summary>
        private List<Percentile> GetPercentileList(List<InstanceData> instances)
        {
            // Instance list is already sorted in ascending order by Job and Instance Id. Which is needed in the calculation.
            return percentileOptions.Select(i =>
            {
                var percent = i * instances.Count;
                // A remainder of zero after dividing by 1 marks an exact integer product.
                Func<double, bool> isWholenumber = x => (x % 1) == 0;

                // remember to minus by 1, because percentile actually starts at 1.
                if (isWholenumber(percent))
                {
                    int instancePosition = (int)percent;
                    var firstEndDate = instances[instancePosition - 1].InstanceDetails.EndDate;
                    var firstStartDate = instances[instancePosition - 1].InstanceDetails.StartDate;
                    var firstDuration = (firstEndDate - firstStartDate).Value.TotalDays;
                    var secondEndDate = instances[instancePosition].InstanceDetails.EndDate;
                    var secondStartDate = instances[instancePosition].InstanceDetails.StartDate;
                    var secondDuration = (secondEndDate - secondStartDate).Value.TotalDays;

                    double result = (firstDuration + secondDuration) / 2;
                    return new Percentile()
                    {
                        Label = (i * DECIMAL_TO_PERCENTAGE) + PERCENTILE_SUFFIX,
                        Value = percentileOptions.IndexOf(i),
                        Y = result,
                    };
                }
                else
                {
                    int instancePosition = (int)Math.Ceiling(i * instances.Count);
                    var endDate = instances[instancePosition - 1].InstanceDetails.EndDate;
                    var startDate = instances[instancePosition - 1].InstanceDetails.StartDate;
                    var duration = (endDate - startDate).Value.TotalDays;

                    return new Percentile()
                    {
                        Label = (i * DECIMAL_TO_PERCENTAGE) + PERCENTILE_SUFFIX,
                        Value = percentileOptions.IndexOf(i),
                        Y = duration,
                    };
                }
            }).ToList();
        }

        /// <summary>
        /// The dots share the thread's date range for the x axis. The y axis runs from 0 to 1.1
        /// times the largest instance Y, which leaves headroom above the top dot.
        /// </summary>
        private ScatterPlotRenderDotsDC GetRenderDots(List<InstanceData> rawDataList, BarAndMedianLists groupedDataList)
        {
            return new ScatterPlotRenderDotsDC()
            {
                ScatterPlotData = new ScatterPlotData()
                {
                    InstanceDataSet = rawDataList,
                    MedianDataSet = groupedDataList.medianData
                },
                X_Axis = new X_Axis()
                {
                    StartDateTime = dateRangeByUserTimezone.Start.Value,
                    EndDateTime = dateRangeByUserTimezone.End.Value
                },
                Y_Axis = new Y_Axis()
                {
                    Min = MIN_Y_VALUE,
                    Max = rawDataList.Max(i => i.Y_Data) * Y_RANGE_EXPAND_FACTOR,
                },
                Legend = new List<Legend>()
                {
                    new Legend()
                    {
                        // Fixed legend entries with hard-coded colors for the instance and median
                        // series.
                        Id = "instance",
                        FullName = FormsResource.Properties.Resources.STR_INSTANCE,
                        Color = "#DEDEDE",
                    },
                    new Legend()
                    {
                        Id = "median",
                        FullName = FormsResource.Properties.Resources.STR_MEDIAN,
                        Color = "#0DA88B",
                    },
                },
                PercentileList = GetPercentileList(rawDataList)
            };
        }

        /// <summary>
        /// Unlike the dots, the bar y axis tops out exactly at the tallest bar, with no headroom
        /// factor.
        /// </summary>
        private ScatterPlotRenderBarsDC GetRenderBars(BarAndMedianLists groupedDataList)
        {
            return new ScatterPlotRenderBarsDC()
            {
                ScatterPlotBarData = groupedDataList.barData,
                X_Axis = new X_Axis()
                {
                    StartDateTime = dateRangeByUserTimezone.Start.Value,
                    EndDateTime = dateRangeByUserTimezone.End.Value
                },
                Y_Axis = new Y_Axis()
                {
                    Min = MIN_Y_VALUE,
                    Max = groupedDataList.barData.Max(bar => bar.Y_Data),
                }
            };
        }
        
        /// <summary>
        /// Fractions of the sorted instance list. Their order here sets each Percentile's Value, 0
        /// through 3.
        /// </summary>
        private static readonly List<double> percentileOptions = new List<double> { 0.50, 0.70, 0.85, 0.95 };
    }
}
