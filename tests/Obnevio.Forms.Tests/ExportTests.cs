/*
 * Checks that exports land in the temp folder in the right format, and that the export service
 * refuses requests it must refuse. RowsSpecification serves rows built by the test, page by page,
 * through the base export: DoExport calls its overrides for columns, values, rows, footer and
 * chart, then writes the file. SheetCells and SavedFile read that file back. The service-level
 * facts first seed real data, through RoutedProcess or direct entity rows. They then build
 * ReportingExportParameters with Parameters and call ExportProcessData_Sync.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.Export;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// 009's exports: FormExportService.ExportProcessData_Sync picks the data's specification (instances, tasks, static
    /// report), whose DoExport picks the file type's exporter, which writes the pages of rows (or the chart) to a file in
    /// the temp folder. RowsSpecification hands over rows the test made, for the exporters' own rules (hidden second
    /// values, quoting, the chart's PDF); a page here is read inside the export's transaction too.
    /// </summary>
    public class ExportTests
    {
        /// <summary>
        /// Each item is one row: element 0 is the task name, and every later element is one of its
        /// approvers.
        /// </summary>
        private sealed class RowsSpecification : ExportSpecifications<string[]>
        {
            private readonly List<string[]> _Rows;
            /// <summary>
            /// Null when no chart is given, as in every fact except the PDF one.
            /// </summary>
            private readonly byte[] _Chart;

            /// <summary>
            /// The base receives null for its other two arguments; only the file type and the two
            /// date formats are set.
            /// </summary>
            public RowsSpecification(ExportFileType fileType, List<string[]> rows, byte[] chart = null)
                : base(null, new ReportingExportParameters { FileType = fileType, DateFormat = "yyyy-MM-dd", DateTimeFormat = "yyyy-MM-dd HH:mm" }, null)
            {
                _Rows = rows;
                _Chart = chart;
            }

            /// <summary>
            /// A three-element row maps name to one value and approvers to two. The XLSX export
            /// puts the second approver on a hidden line, and the CSV export joins both into one
            /// field.
            /// </summary>
            protected override ReadOnlyDictionary<string, string[]> GetColumnValues(string[] item, DataFormat format) =>
                new ReadOnlyDictionary<string, string[]>(new Dictionary<string, string[]> { { "name", new[] { item[0] } }, { "approvers", item.Skip(1).ToArray() } });
            protected override byte[] GetChartSsByteArray() => _Chart;
            protected override DataWithCount<string[]> GetRowData(int pageIndex, int pageSize)
            {
                // A page read from the database, as the query services read theirs (XLSX: inside the export's transaction).
                using (var context = TestDatabase.NewContext())
                {
                    // The count is discarded; it is run only so that each page hits the database.
                    context.GetPersistenceContext().cf_options.Count();
                }
                // pageIndex counts from 1, so pageIndex 2 with pageSize 100 skips 100 rows and
                // takes at most 100. The second argument is the total row count, not the size of
                // the page.
                return new DataWithCount<string[]>(_Rows.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList(), _Rows.Count);
            }
            protected override string[] GetFooterRow() => null;
            protected override ReadOnlyCollection<ExportColumn> GetExportColumnList() => new ReadOnlyCollection<ExportColumn>(new List<ExportColumn>
            {
                new ExportColumn { Name = "name", DisplayName = "Task name" },
                new ExportColumn { Name = "approvers", DisplayName = "Approvers" },
            });
        }

        public ExportTests()
        {
            // The routing service runs in its program's folder: the template is at ../Template from there.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>
        /// Fixes the time zone to UTC, the date formats and the en-US culture, so dates in the
        /// files come out in one form whatever the machine's settings.
        /// </summary>
        private static ReportingExportParameters Parameters(ExportDataType data, ExportFileType file, ObnevioIdentity user, int bpId) => new ReportingExportParameters
        {
            DataType = data, FileType = file, BpId = bpId, SID = user.SID, CurrentUser = user,
            TimeZone = "UTC", DateFormat = "yyyy-MM-dd", DateTimeFormat = "yyyy-MM-dd HH:mm", Culture = "en-US"
        };

        /// <summary>A data admin of every process, and a process whose instance the routing dispatcher ran to that user's task
        /// "approve"; answers the user, the business process, the instance's title, its initiator's name and the process.</summary>
        private static (ObnevioIdentity user, int bpId, string title, string initiator, RoutedProcess process) AnInstanceWaitingOnTheTaskOfADataAdmin()
        {
            var user = RoutedProcess.AddUser();
            // Lays out start, approve and end joined by two flows. The approve task names the new
            // user, by SID, as its only approver.
            var process = RoutedProcess.Design(p => new Dictionary<string, Routing.FlowObject>
            {
                ["start"] = new Routing.StartEvent { Name = "start", SubType = "none" },
                ["approve"] = new Routing.UserTask { Name = "approve", SubmitButtonSelected = true, SubmitButtonText = "Submit",
                    ApproverList = new List<Api.DataContract.RoutingParticipant> { new Api.DataContract.RoutingParticipant { Type = "u", Value = user.sid } } },
                ["end"] = new Routing.EndEvent { Name = "end", SubType = "none" },
            }, ("start", "approve"), ("approve", "end"));
            int instanceId = process.Start("5");
            using (var context = TestDatabase.NewContext())
            {
                var db = context.GetPersistenceContext();
                db.cf_users_in_role.Add(new EntityModels.cf_users_in_role { user_id = user.user_id, role_id = 7, bizprocess_applied = -1 });
                // The stage is committed first so that it has a milestone_id for the step to point
                // to; the step change then needs a second commit.
                var stage = new EntityModels.cf_bp_milestones { process_id = process.ProcessId, name = "Review", m_order = 1 };
                db.cf_bp_milestones.Add(stage);
                context.Commit();
                db.cf_bp_steps.Find(process.ProcessId, process.Steps["approve"]).milestone = stage.milestone_id; // the task list shows the step's stage
                context.Commit();
                // The identity is built from the stored user's name, SID and id, with an empty
                // Guid.
                return (new ObnevioIdentity(user.username, Guid.Empty, user.sid, 0, user.user_id), db.cf_bp_processes.Find(process.ProcessId).bp_id.Value,
                    db.cf_bp_main_instances.Find(instanceId).title, db.cf_users.Find(process.InitiatorId).displayname, process);
            }
        }

        /// <summary>The first sheet's cells (shared strings) by reference, and the sheet.</summary>
        private static (Dictionary<string, string> cells, XDocument sheet) SheetCells(string path)
        {
            XNamespace ns = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
            using (var zip = ZipFile.OpenRead(path))
            {
                // The shared strings are listed in order, so a cell's value indexes into the list:
                // a v of 0 picks the text of the first si.
                var strings = XDocument.Load(zip.GetEntry("xl/sharedStrings.xml").Open()).Root.Elements(ns + "si").Select(si => si.Element(ns + "t").Value).ToList();
                var sheet = XDocument.Load(zip.GetEntry("xl/worksheets/sheet1.xml").Open());
                // Assumes every cell in the sheet holds a shared-string index in its v element,
                // and takes the cell reference, such as "B3", as the key.
                return (sheet.Descendants(ns + "c").ToDictionary(c => c.Attribute("r").Value, c => strings[int.Parse(c.Element(ns + "v").Value)]), sheet);
            }
        }

        private static string SavedFile(FileExportResultMessage result)
        {
            // Closes the returned stream before checking that the file exists under the temp
            // folder with the name the result reports.
            result.FileStream.Dispose();
            var path = Path.Combine(InstallProperty.TempFileFolderPath, result.FileName);
            Assert.True(File.Exists(path));
            return path;
        }

        [Fact]
        public void RowsExportToAnXlsxWorkbookWhoseSheetHoldsTheHeaderAndEveryRowAcrossPages()
        {
            // 150 rows with one approver each; the first row is then replaced by one with two
            // approvers.
            var rows = Enumerable.Range(1, 150).Select(i => new[] { "task " + i, "ann" }).ToList();
            rows[0] = new[] { "review", "ann", "bob" };
            var path = SavedFile(new RowsSpecification(ExportFileType.Xlsx, rows).DoExport(InstallProperty.TempFileFolderPath));

            Assert.EndsWith(".xlsx", path);
            var (cells, sheet) = SheetCells(path);
            Assert.Equal("Task name", cells["A1"]);
            Assert.Equal("Approvers", cells["B1"]);
            Assert.Equal("review", cells["A2"]);
            Assert.Equal("ann", cells["B2"]);
            Assert.Equal("bob", cells["B3"]);        // the second value of a row goes on a hidden line below it
            Assert.Equal("1", sheet.Descendants().Single(r => r.Name.LocalName == "row" && r.Attribute("r").Value == "3").Attribute("hidden").Value);
            // Row 1 is the header and the 150 data rows would fill rows 2 to 151. The hidden line
            // under the first row shifts the last data row to 152.
            Assert.Equal("task 150", cells["A152"]); // the second page follows the first
        }

        [Fact]
        public void RowsExportToCsvWithAHeaderAndQuotedValues()
        {
            var rows = new List<string[]> { new[] { "review, final", "ann", "bob" }, new[] { "sign \"now\"" } };
            var path = SavedFile(new RowsSpecification(ExportFileType.Csv, rows).DoExport(InstallProperty.TempFileFolderPath));

            // Fields containing a comma are quoted, and the approvers are joined with ", " into
            // one field. Inner quotes are doubled. A row without approvers ends in an empty field
            // after the comma.
            Assert.Equal(new[] { "Task name,Approvers", "\"review, final\",\"ann, bob\"", "\"sign \"\"now\"\"\"," }, File.ReadAllLines(path));
        }

        [Fact]
        public void AChartExportsToAOnePagePdfThroughChromium()
        {
            byte[] png;
            // A plain 320x200 PNG is drawn in memory and passed as the chart image, with an empty
            // row list.
            using (var image = new Bitmap(320, 200))
            using (var graphics = Graphics.FromImage(image))
            using (var stream = new MemoryStream())
            {
                graphics.Clear(Color.SteelBlue);
                image.Save(stream, ImageFormat.Png);
                png = stream.ToArray();
            }
            var path = SavedFile(new RowsSpecification(ExportFileType.Pdf, new List<string[]>(), png).DoExport(InstallProperty.TempFileFolderPath));

            var text = System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(path));
            Assert.StartsWith("%PDF-", text);
            // [^s] stops "/Type /Pages", the page tree, from matching, so the matches count page
            // objects, and there must be exactly one.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(text, @"/Type\s*/Page[^s]").Cast<object>());
        }

        [Fact]
        public void TheInstancesExportToAnXlsxWorkbookAndTheInProgressTasksToCsv()
        {
            var (user, bpId, title, initiator, process) = AnInstanceWaitingOnTheTaskOfADataAdmin();
            // a second instance, whose task the user submitted: the routing completed it
            process.Start("6");
            var completed = RoutingInstanceTests.Read(process.ProcessId);
            // Read returns the second instance with its single task; submitting that task as the
            // user completes the instance.
            process.SubmitTask(completed.tasks.Single().worker_instance_id, user.UserId, "6");

            // the columns the instance list shows, as its export sends them
            var instances = Parameters(ExportDataType.InProcessForms, ExportFileType.Xlsx, user, bpId);
            instances.Columns = "TITLE,STATUS,STEP_NAME,INITIATOR"; // the title and status under the names of either list
            var (cells, _) = SheetCells(SavedFile(new FormExportService().ExportProcessData_Sync(instances)));
            // For rows 2 and 3, cells A to D are joined with "|", and a missing cell gives an
            // empty part; the completed instance, for example, has no step name. Both sides are
            // sorted because row order is not fixed.
            var rows = new[] { 2, 3 }.Select(r => string.Join("|", "ABCD".Select(c => cells.TryGetValue(c + r.ToString(), out string v) ? v : ""))).OrderBy(r => r);
            Assert.Equal(new[] { $"{title}|Running instance|approve|{initiator}", $"{completed.main.title}|Process status completed||{initiator}" }.OrderBy(r => r), rows);
            // There is no third data row, since the fresh process has just these two instances.
            Assert.False(cells.ContainsKey("A4"));

            // the task's status is its step's running history row, as the task list's filter of the user's tasks finds it
            var para = Parameters(ExportDataType.MyTasks, ExportFileType.Csv, user, bpId);
            // The filter is JSON that names the user's SID under Users.
            para.Filter = "{\"Users\":\"" + user.SID + "\"}";
            var lines = File.ReadAllLines(SavedFile(new FormExportService().ExportProcessData_Sync(para)));
            Assert.Equal("Task Name,Instance name,Task Status,Task Assigned To,Creation date,Due Date,Priority", lines[0]);
            // Only the running instance's task is listed after the header; the completed
            // instance's task does not appear.
            Assert.StartsWith("approve," + title + ",Currently running,", Assert.Single(lines.Skip(1)));
        }

        [Fact]
        public void AStaticReportWithoutAChartIsRefusedAPdf()
        {
            int srId;
            using (var context = TestDatabase.NewContext())
            {
                // The report has one column but no chart, so a PDF export has no image to print.
                var report = new EntityModels.cf_bp_static_reports { name = "snapshot", sr_def_name = "by initiator", type = EntityModels.ReportType.Simple,
                    cols = "[{\"name\":\"Initiator\"}]", created_at = DateTime.UtcNow, created_by = "reporter", created_by_sid = "S-1-5-reporter" };
                context.GetPersistenceContext().cf_bp_static_reports.Add(report);
                context.Commit();
                srId = report.sr_id;
            }
            var admin = new ObnevioIdentity("reporter", Guid.Empty, "S-1-5-reporter", 0, 0);
            var para = Parameters(ExportDataType.StaticReport, ExportFileType.Pdf, admin, 0);
            para.SrId = srId;

            // The service throws ER_ChartImageNotAvailable rather than returning a file.
            var error = Assert.Throws<Obnevio.Forms.CommonUtils.Exceptions.CymeTixException>(() => new FormExportService().ExportProcessData_Sync(para));
            Assert.Equal(Obnevio.Forms.CommonUtils.Exceptions.FormsErrorCode.ER_ChartImageNotAvailable, error.ErrorCode);
        }

        [Fact]
        public void ASummaryReportExportIsRefusedWhileTheServerHoldsNoLicence()
        {
            ObnevioIdentity admin;
            int bpId, viewId, subviewId;
            using (var context = TestDatabase.NewContext())
            {
                var db = context.GetPersistenceContext();
                // The random SID keeps this user apart from users of other runs, even though the
                // username repeats.
                var user = new EntityModels.cf_users { username = "reporter", displayname = "reporter", sid = "S-1-5-" + Guid.NewGuid().ToString("N"), user_type = EntityModels.UserType.Forms };
                db.cf_users.Add(user);
                var bp = new EntityModels.cf_business_processes { name = "orders" };
                db.cf_bp_main_instances.Add(new EntityModels.cf_bp_main_instances { title = "order 7", status = 1, cf_bp_processes = new EntityModels.cf_bp_processes { process_name = "orders", cf_business_processes = bp },
                    cf_user_snapshot = new EntityModels.cf_user_snapshot { username = "ann", displayname = "Ann" } });
                var subview = new EntityModels.report_subview { type = EntityModels.ReportType.REPORT, style_json = "{}" };
                // One grouping key, by initiator, with a single modifier gives the subview a
                // grouping to summarise.
                subview.report_grouping_keys.Add(new EntityModels.report_grouping_keys { groupby_column_id = (int)EntityModels.ReportRegularColumnName.INITIATOR,
                    report_grouping_modifiers = new List<EntityModels.report_grouping_modifiers> { new EntityModels.report_grouping_modifiers { modifier = 0 } } });
                var view = new EntityModels.cf_view_profile_by_bp { view_name = "by initiator", unique_id = Guid.NewGuid(), report_subview = new List<EntityModels.report_subview> { subview },
                    cf_business_processes = new List<EntityModels.cf_business_processes> { bp } };
                db.cf_view_profile_by_bp.Add(view);
                context.Commit();
                // a data admin of every process: the report still needs the licence's reporting feature
                db.cf_users_in_role.Add(new EntityModels.cf_users_in_role { user_id = user.user_id, role_id = 7, bizprocess_applied = -1 });
                context.Commit();
                admin = new ObnevioIdentity(user.username, Guid.Empty, user.sid, 0, user.user_id);
                (bpId, viewId, subviewId) = (bp.bp_id, view.view_id, subview.subview_id);
            }

            var para = Parameters(ExportDataType.AnalyzedReport, ExportFileType.Csv, admin, bpId);
            (para.ViewId, para.SubViewId) = (viewId, subviewId);
            // The admin rights granted above are not enough: the call fails with NoAccess.
            var error = Assert.Throws<Obnevio.Forms.CommonUtils.Exceptions.CymeTixException>(() => new FormExportService().ExportProcessData_Sync(para));
            Assert.Equal(Obnevio.Forms.CommonUtils.Exceptions.FormsErrorCode.NoAccess, error.ErrorCode);
        }

        [Fact]
        public void DeleteExportTempFileDeletesOnlyInsideTheTempFolder()
        {
            // Creates the temp folder if it is missing, since the inside file is written straight
            // into it.
            Directory.CreateDirectory(InstallProperty.TempFileFolderPath);
            string inside = Guid.NewGuid().ToString("N") + ".csv";
            File.WriteAllText(Path.Combine(InstallProperty.TempFileFolderPath, inside), "export");
            // The outside file lies in the system temp folder, not in the export temp folder.
            string outside = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(outside, "keep");
            var service = new FormExportService();

            // An absolute path outside the folder must leave the file in place.
            service.DeleteExportTempFile(outside);
            // TrimStart drops the leading slash so that Path.Combine keeps the ".." prefix instead
            // of returning the rooted path. The resulting path climbs out of the folder and must
            // also leave the file in place.
            service.DeleteExportTempFile(Path.Combine("..", "..", "..", "..", "..", "..", "..", "..", outside.TrimStart('/')));
            // A bare file name is taken relative to the temp folder, and that file is deleted.
            service.DeleteExportTempFile(inside);

            Assert.True(File.Exists(outside));
            Assert.False(File.Exists(Path.Combine(InstallProperty.TempFileFolderPath, inside)));
            // Removes the outside file, which the service left in place.
            File.Delete(outside);
        }
    }
}
