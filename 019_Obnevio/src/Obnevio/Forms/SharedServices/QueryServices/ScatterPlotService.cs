/*
 * Builds scatter-plot report data for the completed instances of one process. Each instance
 * becomes a point whose x is its end time in the user's time zone and whose y is its duration in
 * days. ReportServiceSetUp stores the request parameters and computes two date ranges, one for the
 * query and one in the user's zone for plotting. The other methods read those fields, so setup
 * must come first. GetRawDataList returns points sorted by duration, GetGroupedDataList buckets
 * them into date sections with a median point and a bar each, and GetSummaryData derives overall
 * figures from the sorted list.
 */
using Forms.Persistence.EntityFramework.QueryObjects;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.DataFilter;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.SharedServices.DataContracts.Reporting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    public class ScatterPlotService : InsightsReportService<List<InstanceData>, BarAndMedianLists, ScatterPlotSummaryDC, ScatterPlotParser>
    {
        /// <summary>
        /// Percentile used to find the number of days within which 85% of instances finished; the
        /// summary and each bar turn it into an index into a duration-sorted list.
        /// </summary>
        private const double MOST_COMPLETED_THRESHOLD = 0.85;
        private int bpId;
        private Obnevio.Forms.CommonUtils.DataFilter.DataFilterUtils.AnalyticsDateGroupByType groupByType;
        private string dateRangeStr;
        private bool includeWeekends;
        private int repeatTime;
        private DateRange dateRangeByUserTimezone;
        private DateRange dateRangeInUTC;
        /// <summary>
        /// Query source for instances: the constructor takes a caller-supplied object, otherwise it
        /// creates a default InstanceQueryObject.
        /// </summary>
        protected IInstanceQueryObject InstanceQueryObject;

        public ScatterPlotService(IWebApiContext webApiContext, IInstanceQueryObject overrideQueryObject = null, TimeZoneInfo overrideTimeZone = null, bool checkIfAuthorized = true) : base(webApiContext, overrideTimeZone, checkIfAuthorized)
        {
            this.InstanceQueryObject = (overrideQueryObject != null ? overrideQueryObject : new InstanceQueryObject());
        }

        protected override void ReportServiceSetUp(InsightsReportParameters queryParam)
        {
            this.bpId = queryParam.BpId;
            this.groupByType = queryParam.GroupByType;
            this.dateRangeStr = queryParam.DateRangeStr;
            this.includeWeekends = queryParam.IncludeWeekends;
            this.repeatTime = queryParam.RepeatTime;
            // The two range helpers read dateRangeStr and userTimeZone, so the fields above must
            // be assigned first; the plotting range must also exist before SetupFormatter receives
            // it.
            this.dateRangeInUTC = this.GetQueryDateRange();
            this.dateRangeByUserTimezone = this.GetPlottingDateRange();
            // Static setup on ScatterPlotParser with the user's zone and plotting range, done
            // before any FormatDurationValue call in this class.
            ScatterPlotParser.SetupFormatter(this.userTimeZone, this.dateRangeByUserTimezone);
        }

        protected override List<InstanceData> GetRawDataList()
        {
            // The filter runs in the query; rows are then materialised and sorted by duration in
            // memory, so point Ids ("instance_0", "instance_1", ...) follow shortest-to-longest
            // order and later code can index by rank.
            Expression<Func<cf_bp_main_instances, bool>> expression = this.GetFilterExpression();
            return (from i in this.InstanceQueryObject.GetQuery(expression, this.webApiContext.AppContext).ToList()
                    orderby (i.end_date - i.start_date)
                    select i).ToList()
                    .Select((mi, index) => new InstanceData
                    {
                        Id = "instance_" + index,
                        Type = "scatter_Instance",
                        X_Data = TimeZoneInfo.ConvertTimeFromUtc(mi.end_date.Value, this.userTimeZone),
                        Y_Data = (mi.end_date.Value - mi.start_date.Value).TotalDays,
                        Y_Data_ToolTip = ScatterPlotParser.FormatDurationValue(mi.end_date.Value - mi.start_date.Value),
                        InstanceDetails = new InstanceDetailDC
                        {
                            InstanceId = mi.bp_instance_id,
                            InstanceName = mi.title,
                            StartDate = mi.start_date,
                            EndDate = mi.end_date,
                            InstanceDuration = (mi.end_date - mi.start_date).Value.TotalDays
                        }
                    }).ToList();
        }

        protected override BarAndMedianLists GetGroupedDataList(List<InstanceData> rawDataList)
        {
            BarAndMedianLists result = new BarAndMedianLists();
            // With no rows, barData and medianData are never assigned and an empty
            // BarAndMedianLists is returned.
            if (rawDataList.Any())
            {
                Func<InstanceData, string> groupByParameterInstance = this.GetGroupByParameterInstance();
                // Keys are section numbers held as strings, so they are parsed to int for
                // ordering; string order would put "10" before "2".
                IOrderedEnumerable<IGrouping<string, InstanceData>> source =
                    from g in rawDataList.GroupBy(groupByParameterInstance)
                    orderby int.Parse(g.Key)
                    select g;
                result.barData = new List<ScatterPlotBarData>();
                result.medianData = new List<MedianData>();
                foreach (IGrouping<string, InstanceData> group in source)
                {
                    // Turns the section number back into that section's date range, counted from
                    // the plotting range start and stepping by repeatTime units of the group type.
                    DateRange sectionDateRangeBySection = AnalyticsDashboardDateRangeGroupByHelper.GetDateRangeForSectionBySectionNumber(this.groupByType, int.Parse(group.Key), this.dateRangeByUserTimezone.Start.Value, this.repeatTime);
                    // GroupBy keeps source order, so each group's list is still sorted by
                    // duration, which the percentile pick in GetPlotBarFromGroup depends on.
                    List<InstanceData> instances = group.ToList();
                    result.medianData.Add(this.GetMedianFromGroup(group, instances));
                    result.barData.Add(this.GetPlotBarFromGroup(group, instances, sectionDateRangeBySection));
                }
            }
            return result;
        }

        protected override ScatterPlotSummaryDC GetSummaryData(List<InstanceData> rawDataList, BarAndMedianLists groupedDataList)
        {
            if (rawDataList.Any())
            {
                // Index of the 85th-percentile duration in the duration-sorted list: with 10
                // instances, ceil(8.5) = 9, minus 1 gives index 8; with 1 instance, ceil(0.85) = 1
                // gives index 0.
                int index = (int)Math.Ceiling(ScatterPlotService.MOST_COMPLETED_THRESHOLD * rawDataList.Count) - 1;
                return new ScatterPlotSummaryDC
                {
                    ProcessScatterPlotDetail = new ScatterPlotDetail
                    {
                        DaysMostInstancesCompletedIn = (rawDataList[index].InstanceDetails.EndDate - rawDataList[index].InstanceDetails.StartDate).Value.TotalDays,
                        InstancesAverageCycleTime = rawDataList.Select(i => i.Y_Data).Average(),
                        InstancesCount = rawDataList.Count()
                    }
                };
            }
            // No instances matched, so there is no summary.
            return null;
        }

        private MedianData GetMedianFromGroup(IGrouping<string, InstanceData> group, List<InstanceData> instances)
        {
            // For an odd count the middle element is the median; for an even count the two middle
            // elements are averaged, e.g. 4 items use indexes 2 and 1.
            int middleIndex = instances.Count() / 2;
            List<double> sortedYData = instances.OrderBy(i => i.Y_Data).Select(i => i.Y_Data).ToList();
            // X and Y are sorted separately, so the median date and the median duration can come
            // from different instances.
            List<DateTime> sortedXData = instances.OrderBy(i => i.X_Data).Select(i => i.X_Data).ToList();
            double Y_Data = sortedYData[middleIndex];
            DateTime dateTime = sortedXData[middleIndex];
            if (instances.Count() % 2 == 0)
            {
                Y_Data = (sortedYData[middleIndex] + sortedYData[middleIndex - 1]) / 2.0;
                // The median date for an even count is the midpoint of the two middle end times,
                // as computed by DateTimeHelper.
                dateTime = DateTimeHelper.GetMiddleDateTimeBasedOnTwoDates(sortedXData[middleIndex], sortedXData[middleIndex - 1]);
            }
            return new MedianData
            {
                Id = "median_" + group.Key,
                X_Data = dateTime,
                Y_Data = Y_Data,
                Y_Data_ToolTip = ScatterPlotParser.FormatDurationValue(TimeSpan.FromDays(Y_Data))
            };
        }

        private ScatterPlotBarData GetPlotBarFromGroup(IGrouping<string, InstanceData> group, List<InstanceData> instances, DateRange sectionDateRange)
        {
            ScatterPlotBarData scatterPlotBarData = new ScatterPlotBarData();
            // Clamps the section range to the plotting range, so the first and last bars do not
            // extend past the requested dates.
            scatterPlotBarData.StartDate = (sectionDateRange.Start.Value < this.dateRangeByUserTimezone.Start.Value ? this.dateRangeByUserTimezone.Start : sectionDateRange.Start);
            scatterPlotBarData.EndDate = (sectionDateRange.End.Value > this.dateRangeByUserTimezone.End.Value ? this.dateRangeByUserTimezone.End : sectionDateRange.End);
            scatterPlotBarData.Y_Data = instances.Count();
            scatterPlotBarData.SectionLabel = AnalyticsDashboardDateRangeGroupByHelper.GetSectionNameByGroupByType(this.dateRangeByUserTimezone.Start.Value, this.groupByType, int.Parse(group.Key), this.repeatTime);
            // Copies each instance's details into new objects, recomputing the duration in days
            // from the end and start dates.
            scatterPlotBarData.InstanceDetails = (from i in instances
                                                  select new InstanceDetailDC
                                                  {
                                                      InstanceId = i.InstanceDetails.InstanceId,
                                                      InstanceName = i.InstanceDetails.InstanceName,
                                                      StartDate = i.InstanceDetails.StartDate,
                                                      EndDate = i.InstanceDetails.EndDate,
                                                      InstanceDuration = (i.InstanceDetails.EndDate - i.InstanceDetails.StartDate).Value.TotalDays
                                                  }).ToList();
            if (instances.Any())
            {
                scatterPlotBarData.BarDetail = new ScatterPlotDetail
                {
                    DaysMostInstancesCompletedIn = instances[(int)Math.Ceiling(ScatterPlotService.MOST_COMPLETED_THRESHOLD * instances.Count) - 1].Y_Data,
                    InstancesAverageCycleTime = instances.Average(i => i.Y_Data),
                    InstancesCount = instances.Count,
                    StartDateTime = scatterPlotBarData.StartDate,
                    EndDateTime = scatterPlotBarData.EndDate
                };
            }
            return scatterPlotBarData;
        }

        private DateRange GetQueryDateRange()
        {
            DateFilter dateFilter = new DateFilter();
            dateFilter.SetSourceTimeZone(this.userTimeZone.Id);
            DateRange dateRange = dateFilter.GetDateRange(this.dateRangeStr, null, null);
            // If the parsed range has no end, one is derived from the range type, passing the
            // user's zone and "UTC" as the zone arguments.
            if (!dateRange.End.HasValue)
            {
                DateRangeType dateRangeType = dateFilter.ParseDateProperty(this.dateRangeStr);
                dateRange.End = dateFilter.GetRangeEndForNull(dateRangeType, this.userTimeZone.Id, "UTC");
            }
            return dateRange;
        }

        private DateRange GetPlottingDateRange()
        {
            DateFilter dateFilter = new DateFilter();
            dateFilter.SetSourceTimeZone(this.userTimeZone.Id);
            dateFilter.SetDestinationTimeZone(this.userTimeZone.Id);
            DateRange dateRange = dateFilter.GetDateRange(this.dateRangeStr, null, null);
            if (!dateRange.End.HasValue)
            {
                DateRangeType dateRangeType = dateFilter.ParseDateProperty(this.dateRangeStr);
                dateRange.End = dateFilter.GetRangeEndForNull(dateRangeType, "UTC", "UTC");
            }
            return dateRange;
        }

        private Expression<Func<cf_bp_main_instances, bool>> GetFilterExpression()
        {
            // Matches Completed instances of this process whose end_date falls within the query
            // range, with both bounds inclusive.
            return t => t.cf_bp_processes.bp_id == this.bpId && t.status == (int)RoutingMainInstanceStatus.Completed && t.end_date >= this.dateRangeInUTC.Start.Value && t.end_date <= this.dateRangeInUTC.End.Value;
        }

        private Func<InstanceData, string> GetGroupByParameterInstance()
        {
            // Section numbers count from the beginning of the section that contains the plotting
            // start, so that first section is 0.
            DateTime beginningDateTimeOfFirstSection = AnalyticsDashboardDateRangeGroupByHelper.GetBeginningDateTimeOfSection(this.dateRangeByUserTimezone.Start.Value, this.groupByType);
            switch (this.groupByType)
            {
                case DataFilterUtils.AnalyticsDateGroupByType.HOUR_GROUP_BY:
                    // Hours since that beginning are divided by repeatTime and truncated: with
                    // repeatTime 2, an end 5.5 hours in gives 2.75, so the key is "2".
                    return ai => ((int)((TimeZoneInfo.ConvertTimeFromUtc(ai.InstanceDetails.EndDate.Value, this.userTimeZone) - beginningDateTimeOfFirstSection).TotalHours / this.repeatTime)).ToString();
                case DataFilterUtils.AnalyticsDateGroupByType.DATE_GROUP_BY:
                    return ai => ((int)((TimeZoneInfo.ConvertTimeFromUtc(ai.InstanceDetails.EndDate.Value, this.userTimeZone) - beginningDateTimeOfFirstSection).TotalDays / this.repeatTime)).ToString();
                case DataFilterUtils.AnalyticsDateGroupByType.WEEK_GROUP_BY:
                    // Each week section spans repeatTime × 7 days.
                    return ai => ((int)((TimeZoneInfo.ConvertTimeFromUtc(ai.InstanceDetails.EndDate.Value, this.userTimeZone) - beginningDateTimeOfFirstSection).TotalDays / (this.repeatTime * 7))).ToString();
                case DataFilterUtils.AnalyticsDateGroupByType.MONTH_GROUP_BY:
                    return ai =>
                    {
                        DateTime endDate = TimeZoneInfo.ConvertTimeFromUtc(ai.InstanceDetails.EndDate.Value, this.userTimeZone);
                        // Counts calendar months and ignores the day of the month: a beginning in
                        // month 11 and an end in month 2 of the next year give 12 + 2 − 11 = 3, so
                        // the key is "3" when repeatTime is 1.
                        return (((endDate.Year - beginningDateTimeOfFirstSection.Year) * 12 + endDate.Month - beginningDateTimeOfFirstSection.Month) / this.repeatTime).ToString();
                    };
                case DataFilterUtils.AnalyticsDateGroupByType.QUARTER_GROUP_BY:
                // Quarters and any unlisted type use repeatTime × 3 months per section, so the
                // same 3-month gap with repeatTime 1 gives "1".
                default:
                    return ai =>
                    {
                        DateTime endDate = TimeZoneInfo.ConvertTimeFromUtc(ai.InstanceDetails.EndDate.Value, this.userTimeZone);
                        return (((endDate.Year - beginningDateTimeOfFirstSection.Year) * 12 + endDate.Month - beginningDateTimeOfFirstSection.Month) / (this.repeatTime * 3)).ToString();
                    };
            }
        }
    }
}
