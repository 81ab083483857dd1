/*
 * Exports a stored static report by giving the base export pipeline four things: the report's
 * column list, paged row data, an optional totals footer row and a chart image. Column definitions
 * are read as JSON from the report instance found by _Parameter.SrId. GetColumnValues pairs each
 * row cell with the column at the same index and turns each cell into a string array through
 * ParseValue. GetRowData opens a persistence context around each page query and disposes it
 * afterwards. The chart image is a screenshot of a chart page loaded in a headless PhantomJS
 * browser, which gets in with a temporary download key stored before the page opens and removed
 * after the capture.
 */
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Service;
using Obnevio.Forms.SharedServices.QueryServices;
using Newtonsoft.Json;
using OpenQA.Selenium;
using OpenQA.Selenium.PhantomJS;
using OpenQA.Selenium.Support.UI;
using SharedServices.DataContracts;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace Obnevio.Forms.Export
{
    /// <summary>
    /// Generate the result in the form of XML, CSV or RTF format.
    /// </summary>
    public sealed class StaticReportExportSpecifications : ExportSpecifications<StaticReportRowDC>
    {
        public StaticReportExportSpecifications(ServiceContext appContext, ReportingExportParameters para, ObnevioIdentity currentUser) : base(appContext, para, currentUser)
        {
        }

        /// <summary>
        /// Get the column name/value pairs
        /// </summary>
        /// <param name="item"></param>
        /// <param name="format">the format desired when data/time related info are included</param>
        /// <returns></returns>
        protected override ReadOnlyDictionary<string, string[]> GetColumnValues(StaticReportRowDC item, DataFormat format)
        {
            // The report and its column JSON are fetched again on every call, so once per exported
            // row; the method returns null when no report matches the id.
            var report = _AppContext.StaticReportRepository.GetStaticReportInstance(_Parameter.SrId);
            if (report != null)
            {
                var data = new Dictionary<string, string[]>();
                // Columns are matched to cells by position only: cols[i] describes
                // item.rowData[i], so each row needs at least as many cells as there are columns.
                var cols = JsonConvert.DeserializeObject<StaticReportColumnsDC>(report.cols);
                var isSimple = report.type == ReportType.Simple;
                for (var i = 0; i < cols.Count; i++)
                {
                    // Example: three columns all named "Status" get the keys "Status", "Status "
                    // and "Status  ", so no column overwrites another in the dictionary.
                    var colName = cols[i].name;
                    // handle duplicated column name with one extra space(s) by appending space(s) to the column name with the quantity of duplicated counts
                    while (data.ContainsKey(colName))
                        colName += " ";
                    if (item.rowData[i] == null)
                    {
                        // A null cell becomes an empty string in simple reports and the localized
                        // not-available text in other report types.
                        data[colName] = new string[] { isSimple ? "" : FormsResource.Properties.Resources.STR_NOT_AVAILABLE };
                    }
                    else if (item.rowData[i] is List<object>)
                    {
                        // Only the first element is checked: if it is null or itself a list, the
                        // cell is treated as a list of lists and each inner list becomes one entry
                        // of the string array.
                        if (((List<object>)item.rowData[i]).Count > 0 && (((List<object>)item.rowData[i])[0] == null || ((List<object>)item.rowData[i])[0] is List<object>))
                        {
                            if (cols[i].rCol == ReportRegularColumnName.Tags)
                            {
                                // Tags are joined with a bare comma, while string-array attributes
                                // below use a comma and a space; null inner lists become empty
                                // strings.
                                data[colName] = ((List<object>)item.rowData[i]).Select(v => v == null ? "" : string.Join(",", (List<object>)v)).ToArray();
                            }
                            else if (cols[i].attrType == AttributeType.StringArray)
                            {
                                data[colName] = ((List<object>)item.rowData[i]).Select(v => v == null ? "" : string.Join(", ", (List<object>)v)).ToArray();
                            }
                            else
                            {
                                // Inner lists are joined as text, and any other element is
                                // formatted on its own through ParseValue for this column.
                                data[colName] = ((List<object>)item.rowData[i]).Select(v => v is List<object> ? string.Join(", ", (List<object>)v) : ParseValue(v, cols, i, format, isSimple)).ToArray();
                            }
                        }
                        else
                        {
                            if (cols[i].rCol == ReportRegularColumnName.Tags)
                            {
                                // For a flat list, tags and string arrays collapse into a
                                // single-element array, while other columns keep one formatted
                                // string per element.
                                data[colName] = new string[] { string.Join(",", (List<object>)item.rowData[i]) };
                            }
                            else if (cols[i].attrType == AttributeType.StringArray)
                            {
                                data[colName] = new string[] { string.Join(", ", (List<object>)item.rowData[i]) };
                            }
                            else
                            {
                                data[colName] = ((List<object>)item.rowData[i]).Select(v => ParseValue(v, cols, i, format, isSimple)).ToArray();
                            }
                        }
                    }
                    else if (item.isFooter && i == 0)
                    {
                        // set footer column 0 as string because Total shouldn't show up during filter persistence
                        data[colName] = new string[] { item.rowData[i].ToString() };
                    }
                    else if (item.rowData[i] is DateTime)
                    {
                        // The DateTime is first turned into a fixed culture-independent text with
                        // milliseconds, so FormatDateTimeValues always receives the same pattern
                        // whatever the thread culture is.
                        data[colName] = new string[] { ParseValue(((DateTime)item.rowData[i]).ToString("yyyy-MM-ddTHH:mm:ss.fff"), cols, i, format, isSimple) };
                    }
                    else
                    {
                        data[colName] = new string[] { ParseValue(item.rowData[i], cols, i, format, isSimple) };
                    }
                }
                // The dictionary is wrapped read-only, so the base pipeline cannot change the
                // column values it receives.
                return new ReadOnlyDictionary<string, string[]>(data);
            }
            return null;
        }

        /// <summary>
        /// The branches are checked in order and the first match wins, so a column typed as
        /// DateTime is formatted as a date even if its rCol is Duration or EntryId.
        /// </summary>
        private string ParseValue(object value, StaticReportColumnsDC cols, int i, DataFormat format, bool isSimple)
        {
            if (value == null)
                return "";

            // Column types are compared by type name string, for example "DateTime" or "TimeSpan".
            if (cols[i].type == typeof(DateTime).Name)
            {
                // Regular columns set the flag passed to FormatDateTimeValues from _UseShortTime;
                // in non-simple reports, column 0 always passes true.
                if (cols[i].rCol.HasValue)
                    return ExportFormattingHelper.FormatDateTimeValues(new string[] { value.ToString() }, format, _UseShortTime || (!isSimple && i == 0))[0];
                else
                    return ExportFormattingHelper.FormatDateTimeValues(new string[] { value.ToString() }, format, (!isSimple && i == 0))[0];
            }
            else if (cols[i].type == typeof(TimeSpan).Name)
            {
                // TimeSpan columns always pass true for the same flag.
                return ExportFormattingHelper.FormatDateTimeValues(new string[] { value.ToString() }, format, true)[0];
            }
            else if (cols[i].rCol == ReportRegularColumnName.Duration)
            {
                //duration in ticks from string to double
                return ExportFormattingHelper.FormatDurationValue(double.Parse(value.ToString(), CultureInfo.InvariantCulture));
            }
            else if (isSimple && cols[i].attrType == AttributeType.Signature && cols[i].type == typeof(string).Name)
            {
                // Any non-blank signature value is exported as the localized signed text; the
                // stored value itself is not written out.
                return string.IsNullOrWhiteSpace(value.ToString()) ? "" : FormsResource.Properties.Resources.STR_SIGNATURE_SIGNED;
            }
            else if (cols[i].rCol == ReportRegularColumnName.EntryId)
            {
                // Leading digits are stripped: "123-A" becomes "-A", "123" becomes "", and a value
                // that does not start with a digit is left unchanged.
                return Regex.Replace(value.ToString(), @"^(\d+)(.*)$", "$2");
            }

            return value.ToString();
        }

        /// <summary>
        /// Get a byte array of the chart's image
        /// </summary>
        /// <returns></returns>
        protected override byte[] GetChartSsByteArray()
        {
            // A separate repository is created here and disposed at the end of the block, unlike
            // the other methods, which use _AppContext.StaticReportRepository.
            using (var srR = new StaticReportRepository(_AppContext))
            {
                var report = srR.GetStaticReportInstance(_Parameter.SrId);
                // An image is produced only when the report has a chart configuration and stored
                // report data; otherwise the method returns null.
                if (report != null && report.chart_config != null && report.cf_static_report_data.Any())
                {
                    using (var oR = new OptionRepository(_AppContext))
                    {
                        //create auth key
                        var downloadKey = Guid.NewGuid().ToString();
                        // The key is saved and committed before navigation, so the chart page
                        // request made by the browser can find it.
                        cf_download_authkey.Add(_AppContext, downloadKey);
                        _AppContext.Commit();
                        PhantomJSDriverService driverService = PhantomJSDriverService.CreateDefaultService();
                        PhantomJSOptions options = new PhantomJSOptions();

                        // Web security is turned off for the PhantomJS page through its
                        // command-line arguments.
                        options.AddAdditionalCapability("phantomjs.cli.args", new string[] { "--web-security=false" });
                        // Accept language for web client's report chart requests.
                        options.AddAdditionalCapability("phantomjs.page.customHeaders.Accept-Language", Thread.CurrentThread.CurrentCulture.Name);
                        using (var phantom = new PhantomJSDriver(driverService, options))
                        {
                            // The fixed 1280x768 window sets the size of the captured image.
                            phantom.Manage().Window.Size = new Size(1280, 768);
                            // The host option has its trailing slash trimmed so the path joins
                            // with a single slash; the sdm query value carries
                            // _Parameter.ShowDataMarker.
                            phantom.Navigate().GoToUrl(string.Format("{0}/Download/Chart/StR/{1}?authkey={2}&sdm={3}", oR.GetFormsOptions(OptionKeys.FormsHost).TrimEnd('/'), _Parameter.SrId, downloadKey, _Parameter.ShowDataMarker));

                            // wait until chart try to get generated
                            new WebDriverWait(phantom, TimeSpan.FromSeconds(10.00)).Until(ExpectedConditions.ElementExists(By.ClassName("report-chart-svg")));
                            // workaround: wait for a while to make sure the chart get generated
                            Thread.Sleep(1000);

                            // The screenshot is taken only after the wait and the one-second pause
                            // above; if the chart element does not appear within 10 seconds, Until
                            // throws and the method leaves before reaching this line.
                            var capture = phantom.GetScreenshot();

                            // delete the auth key
                            cf_download_authkey.Remove(_AppContext, downloadKey);
                            // The key removal is committed before the bytes are returned, and the
                            // using block then disposes the driver.
                            _AppContext.Commit();

                            return capture.AsByteArray;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Query the data based on the static report id passed as an input parameter and specified paging settings
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        protected override DataWithCount<StaticReportRowDC> GetRowData(int pageIndex, int pageSize)
        {
            // Pages are numbered from 1: with pageIndex 3 and pageSize 50 the offset is 100, and a
            // pageIndex of 0 or 1 gives offset 0.
            var offSet = pageIndex > 1 ? pageSize * (pageIndex - 1) : 0;
            // The context is initialized for this query and disposed in the finally block even if
            // Get throws.
            _AppContext.InitializePersistenceContext();
            StaticReportInstanceDC report;
            try
            {
                report = new StaticReportServices(_AppContext, _CurrentUser).Get(_Parameter.SrId, "", pageSize, offSet, _Parameter.SortBy, _Parameter.SortType);
            }
            finally
            {
                _AppContext.Dispose();
            }
            // report.details.count must have a value, because reading Value on an empty nullable
            // throws InvalidOperationException.
            return new DataWithCount<StaticReportRowDC>(report.details.data, report.details.count.Value);
        }

        protected override StaticReportRowDC GetFooterRow()
        {
            var report = _AppContext.StaticReportRepository.GetStaticReportInstance(_Parameter.SrId);
            if (report != null && report.total != null)
            {
                // The footer's first cell holds the localized total label, and GetColumnValues
                // writes it as plain text without ParseValue.
                var footer = new StaticReportRowDC(true) { rowData = { FormsResource.Properties.Resources.STR_TOTAL } };
                // The stored totals are appended after the label, so the first total lines up with
                // column index 1.
                footer.rowData.AddRange(JsonConvert.DeserializeObject<List<object>>(report.total));
                return footer;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Get the list of available export column
        /// </summary>
        /// <returns></returns>
        protected override ReadOnlyCollection<ExportColumn> GetExportColumnList()
        {
            var report = _AppContext.StaticReportRepository.GetStaticReportInstance(_Parameter.SrId);
            if (report != null)
                return new ReadOnlyCollection<ExportColumn>(JsonConvert.DeserializeObject<StaticReportColumnsDC>(report.cols).Select(c => new ExportColumn { Name = c.name, DisplayName = c.name }).ToList());
            // Returns null when no report matches the id.
            return null;
        }
    }
}
