/*
 * Builds a report view in the database and reads it back through ViewProfile and ChartConfig.
 * DesignView saves a view with one dynamic sub view holding one column and one chart, and returns
 * the ids the database assigned. Each test then opens its own context to read. The first test
 * checks the loaded profile, a JSON round trip of the chart and the static chart lookup. The other
 * two check the error codes for a deleted view and for a sub view id the view does not hold.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Newtonsoft.Json;
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// A report view with its sub view, column and chart, read back through 013's ViewProfile and ChartConfig the way
    /// 009's export specifications and 019's query services read them.
    /// </summary>
    public class ViewProfileTests
    {
        /// <summary>
        /// Commits a new view under the caller's name with a new GUID as its unique id on every
        /// call, and returns the generated view and sub view ids.
        /// </summary>
        private static (int viewId, int subViewId) DesignView(string name)
        {
            using (var context = TestDatabase.NewContext())
            {
                var db = context.GetPersistenceContext();
                var view = new cf_view_profile_by_bp { view_name = name, unique_id = Guid.NewGuid(), include_archived_instance = true,
                    report_subview = new List<report_subview>() };
                // Attaching the column and chart through navigation collections lets the one
                // Commit below save the view, sub view, column and chart together.
                var subview = new report_subview { type = ReportType.Dynamic, style_json = "{}" };
                subview.report_columns.Add(new report_columns { regular_column_id = ReportRegularColumnName.BP_INSTANCE_ID, display_name = "Request", rank = 1 });
                // Each chart field gets its own value, such as chart_type 2 and series_operation
                // 3, so the readback assertions can tell the fields apart.
                subview.cf_bp_chart_config.Add(new cf_bp_chart_config
                {
                    chart_type = 2, show_chart_or_report = 1, category_id = "cat", category_title = "Category",
                    series_id = "ser", series_title = "Series", series_operation = 3, chart_color = 4,
                    chart_color_code = "#336699", chart_title = "Requests", show_data_marker = true
                });
                view.report_subview.Add(subview);
                db.cf_view_profile_by_bp.Add(view);
                context.Commit();
                // The ids are read after Commit, once the database has filled them in.
                return (view.view_id, subview.subview_id);
            }
        }

        [Fact]
        public void AViewWithItsChartIsReadBackAsTheExportsAndQueryServicesReadIt()
        {
            // A random eight-character suffix gives each run's view its own name.
            var (viewId, subViewId) = DesignView("view " + Guid.NewGuid().ToString("N").Substring(0, 8));

            using (var context = TestDatabase.NewContext())
            {
                // 009 InstancesExportSpecifications / 019 DrilldownServices
                var profile = new ViewProfile();
                // Loads the view by id under a fixed SID string with no sub view id given, and the
                // profile still holds the one stored sub view.
                profile.GetDataFromDbIncludeDefault(context, "S-1-5-none", null, viewId, null, true);
                var subview = Assert.Single(profile.SubViews);
                Assert.Equal(subViewId, subview.SubViewId);
                Assert.Equal(ReportType.Dynamic, subview.ReportType);
                // Column display names are looked up by regular column and sub view id, which
                // returns the "Request" set in DesignView.
                Assert.Equal("Request", profile.GetRegularColumnDisplayName(ReportRegularColumnName.BP_INSTANCE_ID, subViewId));
                var chart = Assert.Single(subview.Charts);
                Assert.Equal(subViewId, chart.SubViewId);
                Assert.Equal("Requests", chart.ChartOptions.ChartTitle);
                Assert.Equal("ser", chart.SeriesCol.SeriesId);
                Assert.Equal(3, chart.SeriesCol.SeriesOperation);
                Assert.Equal("#336699", chart.ChartLayoutInfo.ChartColorCode);

                // 019 StaticReportServices keeps the chart as JSON and reads it back
                var copy = JsonConvert.DeserializeObject<ChartConfig>(JsonConvert.SerializeObject(chart));
                // The copy must keep the chart id and the nested category and option values
                // through serialization and deserialization.
                Assert.Equal(chart.ChartId, copy.ChartId);
                Assert.Equal("Category", copy.CategoryCol.CategoryTitle);
                Assert.Equal(true, copy.ChartOptions.ShowDataMarker);
            }

            // 009 SummarizeReportExportSpecifications.HasVisibleChart
            var charts = ChartConfig.GetChartDataFromDb(subViewId, c => c.subview_id == subViewId);
            // The static lookup takes no context; it filters chart rows by the predicate and must
            // return the single chart with chart_type 2.
            Assert.Equal(2, Assert.Single(charts).ChartType);
        }

        [Fact]
        public void AViewThatIsDeletedIsNotFound()
        {
            var (viewId, _) = DesignView("deleted view");
            using (var context = TestDatabase.NewContext())
            {
                // The row stays in the table with is_deleted set and is committed, so the later
                // load finds it deleted rather than absent.
                context.GetPersistenceContext().cf_view_profile_by_bp.Single(v => v.view_id == viewId).is_deleted = true;
                context.Commit();
                var error = Assert.Throws<CymeTixException>(() => new ViewProfile().GetDataFromDbIncludeDefault(context, "S-1-5-none", null, viewId));
                // Here the code is on the thrown exception itself, not on an inner exception.
                Assert.Equal(FormsErrorCode.VIEW_NOT_FOUND, error.ErrorCode);
            }
        }

        [Fact]
        public void ASubViewThatTheViewDoesNotHoldIsNotFound()
        {
            var (viewId, subViewId) = DesignView("view " + Guid.NewGuid().ToString("N").Substring(0, 8));
            using (var context = TestDatabase.NewContext())
            {
                // Adding 1000 to the real sub view id gives an id this view does not hold, so 57
                // would become 1057; the result is OBJECT_NOT_FOUND rather than the missing-view
                // code.
                var error = Assert.Throws<CymeTixException>(() => new ViewProfile().GetDataFromDbIncludeDefault(context, "S-1-5-none", null, viewId, subViewId + 1000));
                Assert.Equal(FormsErrorCode.OBJECT_NOT_FOUND, error.ErrorCode);
            }
        }
    }
}
