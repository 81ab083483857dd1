/*
 * Checks how dashboard and insight date filters turn dates read in a fixed user zone into UTC
 * bounds. ParseDashboardFilter sets the source and destination zones, lets the JSON fill the
 * filter, then derives the bounds. TokyoTodayInUtc gives the expected start of the user's current
 * day in UTC. The tests cover a custom range, a range code that overrides given bounds, an open
 * custom range of DateFilter, and the step and stage parsing of BPInstancesFilter.
 */
using System;
using Newtonsoft.Json;
using Obnevio.Forms.EntityModels;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// The date bounds of the dashboards and the instance drill-down, set up as 019's query parameters and insight
    /// services set them up: read in the user's time zone (Tokyo, without daylight saving), given in UTC.
    /// </summary>
    public class DateFilterTests
    {
        private const string UserTimeZone = "Asia/Tokyo";

        private static DateTime TokyoTodayInUtc()
        {
            var tokyo = TimeZoneInfo.FindSystemTimeZoneById(UserTimeZone);
            // Converts the current instant to Tokyo time, cuts it to midnight there, then
            // subtracts the fixed nine-hour offset. At 2026-03-05 02:00 UTC, Tokyo reads 11:00 and
            // its midnight is 2026-03-05 00:00, so the result is 2026-03-04 15:00 UTC.
            return TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, tokyo).Date.AddHours(-9);
        }

        private static PerformanceDashboardFilter ParseDashboardFilter(string json)
        {
            var filter = new PerformanceDashboardFilter();
            filter.SetSourceTimeZone(UserTimeZone);
            filter.SetDestinationTimeZone("UTC");
            JsonConvert.PopulateObject(json, filter);
            // Runs only after the JSON has filled the raw fields, because it turns them into the
            // bounds asserted below.
            filter.SetupDateFilter();
            return filter;
        }

        [Fact]
        public void ACustomDashboardRangeRunsFromTheFirstToTheLastMomentOfItsDaysInTheUsersZone()
        {
            var filter = ParseDashboardFilter("{\"dateRangeStr\":\"custom\",\"startDateFrom\":\"2026-03-01\",\"startDateTo\":\"2026-03-10\"}");

            // 2026-03-01 00:00 in Tokyo is 2026-02-28 15:00 UTC. The end is one tick before
            // 2026-03-11 00:00 Tokyo, so all of March 10 is inside the range.
            Assert.Equal(new DateTime(2026, 2, 28, 15, 0, 0), filter.StartDateFrom);
            Assert.Equal(new DateTime(2026, 3, 10, 15, 0, 0).AddTicks(-1), filter.StartDateTo);
            Assert.Null(filter.EndDateFrom);
            Assert.Null(filter.EndDateTo);
        }

        [Fact]
        public void ARangeCodeReplacesTheGivenBoundsWithTheRangeOfTheUsersToday()
        {
            var filter = ParseDashboardFilter("{\"dateRangeStr\":\"today\",\"endDateFrom\":\"2020-01-01\"}");

            // The today code wins over the endDateFrom given in the JSON, and the start bounds
            // stay unset.
            Assert.Equal(TokyoTodayInUtc(), filter.EndDateFrom);
            Assert.Equal(TokyoTodayInUtc().AddDays(1).AddTicks(-1), filter.EndDateTo);
            Assert.Null(filter.StartDateFrom);
        }

        [Fact]
        public void AnOpenCustomRangeOfAnInsightChartEndsAtTheEndOfTheUsersToday()
        {
            var dateFilter = new DateFilter();
            dateFilter.SetSourceTimeZone(UserTimeZone);
            // For a custom range with no end date, the end is left null. GetRangeEndForNull then
            // supplies the end of the user's today in the destination zone.
            DateRange range = dateFilter.GetDateRange("custom", new DateTime(2026, 1, 5), null);
            Assert.Null(range.End);

            DateTime end = dateFilter.GetRangeEndForNull(dateFilter.ParseDateProperty("custom"), UserTimeZone, "UTC");

            // 2026-01-05 midnight in Tokyo is 2026-01-04 15:00 UTC.
            Assert.Equal(new DateTime(2026, 1, 4, 15, 0, 0), range.Start);
            Assert.Equal(TokyoTodayInUtc().AddDays(1).AddTicks(-1), end);
            // An unknown range name parses to Unknown instead of throwing.
            Assert.Equal(DateRangeType.Unknown, dateFilter.ParseDateProperty("no such range"));
        }

        [Fact]
        public void DrilldownFiltersNamingTwoStepsConflictAndAStageNarrowsToItsMilestone()
        {
            var filter = new BPInstancesFilter();
            filter.AppendFilter("{\"stage\":7,\"retrievalMode\":\"Process\"}");

            Assert.True(filter.FilterOnMilestone);
            Assert.Equal(7, filter.MilestoneId);
            Assert.Equal(InstanceRetrievalMode.Process, filter.RetrievalMode);
            Assert.False(filter.FilterConflict);

            // The string holds two objects separated by a comma, each naming a different step; a
            // filter naming two steps sets FilterConflict.
            filter.AppendFilter("{\"step\":3},{\"step\":4}");

            Assert.True(filter.FilterConflict);
        }
    }
}
