/*
 * Exports a summary report, where each row is one group with its aggregated values, and can add a
 * screenshot of the report's chart. Rows, headers, the footer and the chart check all read one
 * aggregation response, fetched once per thread culture and cached. GetRowData builds rows with
 * the group key first, then the aggregation values in header order. GetColumnValues relies on that
 * order and pairs each value with a header by index. The footer reuses the same layout, with a
 * total label in the first slot.
 */
namespace Obnevio.Forms.Export
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading;

    using Resources = FormsResource.Properties.Resources;

    using Obnevio.Forms.Api.DataContract;
    using Obnevio.Forms.CommonUtils;
    using Obnevio.Forms.CommonUtils.Exceptions;
    using Obnevio.Forms.CommonUtils.SharedDataContract;
    using Obnevio.Forms.EntityModels;
    using Obnevio.Forms.Service;
    using Obnevio.Forms.SharedServices.DataContracts;
    using Obnevio.Forms.SharedServices.QueryServices;
    using global::Forms.Persistence.EntityFramework.Repositories;

    using OpenQA.Selenium;
    using OpenQA.Selenium.Support.UI;
    using OpenQA.Selenium.PhantomJS;

    /// <summary>
    /// Provide specifaication for exporting the instance summarize report.
    /// </summary>
    public sealed class SummarizeReportExportSpecifications : ExportSpecifications<AggregationResultDC>
    {
        /// <summary>
        /// A map from the language name to the response.
        /// </summary>
        private Dictionary<string, InstancesAggregationResultDCResponse> _Responses;

        /// <summary>
        /// Initialize a new instance of <see cref="SummarizeReportExportSpecifications" />.
        /// </summary>
        /// <param name="appContext">The service context.</param>
        /// <param name="para">The export paramters.</param>
        /// <param name="currentUser">The current user.</param>
        public SummarizeReportExportSpecifications(ServiceContext appContext, ReportingExportParameters para, ObnevioIdentity currentUser) : base(appContext, para, currentUser)
        {
            // Loads the view profile, including defaults, so the first subview's report type can
            // be checked before any export work starts.
            var subviewData = new ViewProfile();
            subviewData.GetDataFromDbIncludeDefault(_AppContext, _Parameter.SID, _Parameter.BpId, _Parameter.ViewId);
            // A subview without an aggregation report type cannot produce summary rows, so
            // construction fails here instead of during paging.
            if (subviewData.SubViews.FirstOrDefault().ReportType == ReportType.None)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ReportHasNoAggregationDefined);
            }

            // Keyed by culture name. GetResponse fills it lazily, so each culture costs at most
            // one aggregation query.
            _Responses = new Dictionary<string, InstancesAggregationResultDCResponse>();
        }

        /// <summary>
        /// Get the string representation for each columns depends on current row.
        /// </summary>
        /// <param name="item">The current row.</param>
        /// <param name="format">The expected output format.</param>
        protected override ReadOnlyDictionary<string, string[]> GetColumnValues(AggregationResultDC item, DataFormat format)
        {
            // Index 0 is the grouping column, which lines up with the group key that GetRowData
            // and GetFooterRow place at Result[0]; the response's aggregation headers follow at
            // indexes 1 and up.
            var aggregationHeaderDCs = new AggregationHeaderDCList()
            {
                new AggregationHeaderDC()
                {
                    AggregationDisplayName = Resources.STR_GROUPED_BY + GetResponse().GroupKeyName,
                    AggregationKey = GetResponse().GroupByKey,
                    DataType = GetResponse().DataType
                },
            };
            aggregationHeaderDCs.AddRange(GetResponse().AggregationHeaders);

            var columnValues = new Dictionary<string, string[]>();
            for (var i = 0; i < aggregationHeaderDCs.Count; i++)
            {
                // Repeated display names get one trailing space per earlier occurrence so that no
                // dictionary key is overwritten. For example, three headers named "Count" become
                // "Count", "Count " and "Count  ".
                var columnName = aggregationHeaderDCs[i].AggregationDisplayName;
                while (columnValues.ContainsKey(columnName))
                {
                    columnName += " ";
                }

                // The branches are tried in order: a null value, then the footer label, then plain
                // values, then the status code, then dates. Anything left over is a TimeSpan
                // column.
                if (item.Result[i] == null)
                {
                    columnValues[columnName] = new string[] { Resources.STR_NOT_AVAILABLE };
                }
                else if (item.isFooter && i == 0)
                {
                    // In the footer, index 0 holds the total label and not a group key, so it is
                    // written as-is even when the group key is a date column.
                    columnValues[columnName] = new string[] { item.Result[i].ToString() };
                }
                else if (aggregationHeaderDCs[i].AggregationKey != "main_status" && 
                    aggregationHeaderDCs[i].DataType != typeof(DateTime).Name && 
                    aggregationHeaderDCs[i].DataType != typeof(TimeSpan).Name)
                {
                    columnValues[columnName] = new string[] { item.Result[i].ToString() };
                }
                else if (aggregationHeaderDCs[i].AggregationKey == "main_status")
                {
                    // The status column holds a numeric code; it is converted to int and shown as
                    // its status display text.
                    columnValues[columnName] = new string[] { Convert.ToInt32(item.Result[i]).AsRoutingMainInstanceStatus().AsDisplayString() };
                }
                else if (aggregationHeaderDCs[i].DataType == typeof(DateTime).Name)
                {
                    // A DateTime is rendered as a fixed pattern with milliseconds so the helper
                    // gets one consistent input; any other value type falls back to its own
                    // ToString.
                    var rawString = item.Result[i] is DateTime ? ((DateTime)item.Result[i]).ToString("yyyy-MM-ddTHH:mm:ss.fff") : item.Result[i].ToString();
                    // The short-time flag is always set for the grouping column (i == 0). For
                    // other columns it is set only when the header has no AttributesGroupId and
                    // _UseShortTime is on.
                    columnValues[columnName] = ExportFormattingHelper.FormatDateTimeValues(
                        new string[] { rawString },
                        format,
                        i == 0 || (!aggregationHeaderDCs[i].AttributesGroupId.HasValue && _UseShortTime));
                }
                else
                {
                    // TimeSpan values go through the date-time helper with the short-time flag
                    // fixed to true.
                    columnValues[columnName] = ExportFormattingHelper.FormatDateTimeValues(new string[] { item.Result[i].ToString() }, format, true);
                }
            }

            return new ReadOnlyDictionary<string, string[]>(columnValues);
        }

        /// <summary>
        /// Get the image representation of the report chart.
        /// </summary>
        protected override byte[] GetChartSsByteArray()
        {
            // When no chart is visible, null is returned and no browser is started.
            if (HasVisibleChart()) // Omits invisible charts from export.
            {
                using (var optionRepo = new OptionRepository(_AppContext))
                {
                    // A one-off GUID key is stored and committed before navigation, so the chart
                    // page requested by the headless browser can find it through the authkey query
                    // parameter.
                    var authKey = Guid.NewGuid().ToString();
                    cf_download_authkey.Add(_AppContext, authKey);
                    _AppContext.Commit();
                    var service = PhantomJSDriverService.CreateDefaultService();
                    var options = new PhantomJSOptions();
                    options.AddAdditionalCapability("phantomjs.cli.args", new string[] { "--web-security=false" });
                    // The browser sends the current thread culture as Accept-Language, so the
                    // chart is rendered in the same language as the exported table.
                    options.AddAdditionalCapability("phantomjs.page.customHeaders.Accept-Language", Thread.CurrentThread.CurrentCulture.Name);
                    using (var driver = new PhantomJSDriver(service, options))
                    {
                        // The fixed 1280x768 window sets the size of the screenshot.
                        driver.Manage().Window.Size = new System.Drawing.Size(1280, 768);
                        // The host comes from the forms options with any trailing slash trimmed,
                        // so the path is not doubled. View, subview, time zone and the data-marker
                        // flag are passed to the chart page.
                        driver.Navigate().GoToUrl($"{optionRepo.GetFormsOptions(OptionKeys.FormsHost).TrimEnd('/')}/Download/Chart/SuR/{_Parameter.ViewId}/{_Parameter.SubViewId}?authkey={authKey}&tz={_Parameter.TimeZone}&sdm={_Parameter.ShowDataMarker}");
                        // Waits up to 10 seconds for the chart's SVG container to exist. The extra
                        // one-second sleep that follows gives the page time to finish drawing
                        // before the screenshot.
                        new WebDriverWait(driver, TimeSpan.FromSeconds(10)).Until(ExpectedConditions.ElementExists(By.ClassName("report-chart-svg")));
                        Thread.Sleep(1000);
                        var ss = driver.GetScreenshot();
                        // The key is deleted and committed once the screenshot is taken.
                        cf_download_authkey.Remove(_AppContext, authKey);
                        _AppContext.Commit();
                        return ss.AsByteArray;
                    }
                }
            }
            else
            {
                return null;
            }
        }
        
        /// <summary>
        /// Indicate if there is at least one visble chart in the report.
        /// </summary>
        /// <returns>True if there is chart enbaled and has result.</returns>
        private bool HasVisibleChart()
        {
            // A subview without chart configuration counts as having no chart, and that is not an
            // error.
            if (ChartConfig.GetChartDataFromDb(_Parameter.SubViewId, c => c.subview_id == _Parameter.SubViewId).FirstOrDefault() == null)
            {
                return false;
            }

            // A chart is configured but the aggregation response has no report name, so the export
            // fails.
            if (GetResponse().ReportName == null)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ReportChartAggregationNotDefined);
            }

            var subview = report_subview.GetReportSubView(_AppContext, _Parameter.SubViewId);
            if (!subview.report_aggregations.Any())
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ReportChartAggregationNotDefined);
            }

            // The chart counts as visible only when the cached response actually has aggregation
            // results.
            return GetResponse().AggregationResults != null;
        }

        /// <summary>
        /// Get export data for a paging.
        /// </summary>
        /// <param name="pageIndex">The index of the page.</param>
        /// <param name="pageSize">The size of the page.</param>
        protected override DataWithCount<AggregationResultDC> GetRowData(int pageIndex, int pageSize)
        {
            // The persistence context is opened for this one query and disposed in the finally
            // block, even if the query throws.
            _AppContext.InitializePersistenceContext();
            InstancesAggregationResultDCResponse res;
            try
            {
                res = new AggregationServices(_AppContext, _CurrentUser, "all", "default").GetAggregationResults(
                    _Parameter.BpId,
                    _Parameter.ViewId,
                    _Parameter.SubViewId,
                    pageIndex,
                    pageSize,
                    null,
                    true,
                    false);
            }
            finally
            {
                _AppContext.Dispose();
            }

            if (res.ReportName == null)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ReportAggregationNameNotDefined);
            }

            // An empty result set gives zero rows with a total of zero, and no error.
            if (res.AggregationResults == null)
            {
                return new DataWithCount<AggregationResultDC>(new List<AggregationResultDC>(), 0);
            }

            var dcs = new AggregationResultDCList();
            foreach (var result in res.AggregationResults)
            {
                var dc = new AggregationResultDC();
                dc.Result = new List<object>();
                // The group key name goes first, followed by the aggregation values, matching the
                // header order built in GetColumnValues.
                dc.Result.Add(result.GroupByKeyName);
                dc.Result.AddRange(result.Result);
                dcs.Add(dc);
            }
            // The count is the number of groups, not the number of underlying instances.
            return new DataWithCount<AggregationResultDC>(dcs, res.TotalGroups);
        }

        /// <summary>
        /// Get the footer row holding the totals.
        /// </summary>
        protected override AggregationResultDC GetFooterRow()
        {
            var dc = new AggregationResultDC();
            dc.Result = new List<object>();
            // The total label takes the group-key slot so the footer has the same width and order
            // as the data rows.
            dc.Result.Add(Resources.STR_TOTAL);
            dc.Result.AddRange(GetResponse().TotalAggregationResults.Result);
            // Tells GetColumnValues to print the label in column 0 without formatting.
            dc.isFooter = true;
            return dc;
        }

        /// <summary>
        /// Get the metadata of the export table columns.
        /// </summary>
        protected override ReadOnlyCollection<ExportColumn> GetExportColumnList()
        {
            var dcs = new List<ExportColumn>();
            // Without a report name no columns are produced, and the exported table has no
            // headers.
            if (GetResponse().ReportName != null)
            {
                // Built from the same grouped-by prefix and group key name as the first header in
                // GetColumnValues, so column names match the value keys.
                dcs.Add(new ExportColumn() { Name = Resources.STR_GROUPED_BY + GetResponse().GroupKeyName, DisplayName = Resources.STR_GROUPED_BY + GetResponse().GroupKeyName });
                dcs.AddRange(GetResponse().AggregationHeaders.Select(c => new ExportColumn() { Name = c.AggregationDisplayName, DisplayName = c.AggregationDisplayName }));
            }
            return new ReadOnlyCollection<ExportColumn>(dcs);
        }

        /// <summary>
        /// Get a valid response for aggregation with caching.
        /// </summary>
        /// <returns>A valid response.</returns>
        private InstancesAggregationResultDCResponse GetResponse()
        {
            // The cache key is the thread's current culture, because the response carries
            // localized names such as GroupKeyName and the headers.
            var lang = Thread.CurrentThread.CurrentCulture.Name;
            if (!_Responses.ContainsKey(lang))
            {
                _AppContext.InitializePersistenceContext();
                try
                {
                    var service = new AggregationServices(_AppContext, _CurrentUser, "all", "default");
                    // Only page 1 with 20 groups is requested. The cached response is used for
                    // headers, totals and the chart check, not for the exported rows.
                    _Responses[lang] = service.GetAggregationResults(_Parameter.BpId,
                    _Parameter.ViewId,
                    _Parameter.SubViewId, pageIndex: 1, pageSize: 20);
                }
                finally
                {
                    _AppContext.Dispose();
                }
            }
            return _Responses[lang];
        }
    }
}
