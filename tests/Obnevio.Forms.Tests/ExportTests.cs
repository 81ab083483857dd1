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
    /// 009's exports through ExportSpecifications.DoExport, as FormExportService calls it: the file type picks the
    /// exporter, which writes the specification's pages of rows (or its chart) to a file in the temp folder.
    /// The specification here hands over rows the test made (the query services' own specifications read them from
    /// the database; a page here is read inside the same transaction too).
    /// </summary>
    public class ExportTests
    {
        private sealed class RowsSpecification : ExportSpecifications<string[]>
        {
            private readonly List<string[]> _Rows;
            private readonly byte[] _Chart;

            public RowsSpecification(ExportFileType fileType, List<string[]> rows, byte[] chart = null)
                : base(null, new ReportingExportParameters { FileType = fileType, DateFormat = "yyyy-MM-dd", DateTimeFormat = "yyyy-MM-dd HH:mm" }, null)
            {
                _Rows = rows;
                _Chart = chart;
            }

            protected override ReadOnlyDictionary<string, string[]> GetColumnValues(string[] item, DataFormat format) =>
                new ReadOnlyDictionary<string, string[]>(new Dictionary<string, string[]> { { "name", new[] { item[0] } }, { "approvers", item.Skip(1).ToArray() } });
            protected override byte[] GetChartSsByteArray() => _Chart;
            protected override DataWithCount<string[]> GetRowData(int pageIndex, int pageSize)
            {
                // A page read from the database, as the query services read theirs (XLSX: inside the export's transaction).
                using (var context = TestDatabase.NewContext())
                {
                    context.GetPersistenceContext().cf_options.Count();
                }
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

        private static string SavedFile(FileExportResultMessage result)
        {
            result.FileStream.Dispose();
            var path = Path.Combine(InstallProperty.TempFileFolderPath, result.FileName);
            Assert.True(File.Exists(path));
            return path;
        }

        [Fact]
        public void RowsExportToAnXlsxWorkbookWhoseSheetHoldsTheHeaderAndEveryRowAcrossPages()
        {
            var rows = Enumerable.Range(1, 150).Select(i => new[] { "task " + i, "ann" }).ToList();
            rows[0] = new[] { "review", "ann", "bob" };
            var path = SavedFile(new RowsSpecification(ExportFileType.Xlsx, rows).DoExport(InstallProperty.TempFileFolderPath));

            Assert.EndsWith(".xlsx", path);
            using (var zip = ZipFile.OpenRead(path))
            {
                XNamespace ns = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
                var strings = XDocument.Load(zip.GetEntry("xl/sharedStrings.xml").Open()).Root.Elements(ns + "si").Select(si => si.Element(ns + "t").Value).ToList();
                var sheet = XDocument.Load(zip.GetEntry("xl/worksheets/sheet1.xml").Open());
                var cells = sheet.Descendants(ns + "c").ToDictionary(c => c.Attribute("r").Value, c => strings[int.Parse(c.Element(ns + "v").Value)]);
                Assert.Equal("Task name", cells["A1"]);
                Assert.Equal("Approvers", cells["B1"]);
                Assert.Equal("review", cells["A2"]);
                Assert.Equal("ann", cells["B2"]);
                Assert.Equal("bob", cells["B3"]);        // the second value of a row goes on a hidden line below it
                Assert.Equal("1", sheet.Descendants(ns + "row").Single(r => r.Attribute("r").Value == "3").Attribute("hidden").Value);
                Assert.Equal("task 150", cells["A152"]); // the second page follows the first
            }
        }

        [Fact]
        public void RowsExportToCsvWithAHeaderAndQuotedValues()
        {
            var rows = new List<string[]> { new[] { "review, final", "ann", "bob" }, new[] { "sign \"now\"" } };
            var path = SavedFile(new RowsSpecification(ExportFileType.Csv, rows).DoExport(InstallProperty.TempFileFolderPath));

            Assert.Equal(new[] { "Task name,Approvers", "\"review, final\",\"ann, bob\"", "\"sign \"\"now\"\"\"," }, File.ReadAllLines(path));
        }

        [Fact]
        public void AChartExportsToAOnePagePdfThroughChromium()
        {
            byte[] png;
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
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(text, @"/Type\s*/Page[^s]").Cast<object>());
        }

        [Fact]
        public void ASummaryReportExportIsRefusedWhileTheServerHoldsNoLicence()
        {
            ObnevioIdentity admin;
            int bpId, viewId, subviewId;
            using (var context = TestDatabase.NewContext())
            {
                var db = context.GetPersistenceContext();
                var user = new EntityModels.cf_users { username = "reporter", displayname = "reporter", sid = "S-1-5-" + Guid.NewGuid().ToString("N"), user_type = EntityModels.UserType.Forms };
                db.cf_users.Add(user);
                var bp = new EntityModels.cf_business_processes { name = "orders" };
                db.cf_bp_main_instances.Add(new EntityModels.cf_bp_main_instances { title = "order 7", status = 1, cf_bp_processes = new EntityModels.cf_bp_processes { process_name = "orders", cf_business_processes = bp },
                    cf_user_snapshot = new EntityModels.cf_user_snapshot { username = "ann", displayname = "Ann" } });
                var subview = new EntityModels.report_subview { type = EntityModels.ReportType.REPORT, style_json = "{}" };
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

            var error = Assert.Throws<Obnevio.Forms.CommonUtils.Exceptions.CymeTixException>(() => new FormExportService().ExportProcessData_Sync(new ReportingExportParameters
            {
                DataType = ExportDataType.AnalyzedReport, FileType = ExportFileType.Csv, BpId = bpId, ViewId = viewId, SubViewId = subviewId, SID = admin.SID, CurrentUser = admin,
                TimeZone = "UTC", DateFormat = "yyyy-MM-dd", DateTimeFormat = "yyyy-MM-dd HH:mm", Culture = "en-US"
            }));
            Assert.Equal(Obnevio.Forms.CommonUtils.Exceptions.FormsErrorCode.NoAccess, error.ErrorCode);
        }

        [Fact]
        public void DeleteExportTempFileDeletesOnlyInsideTheTempFolder()
        {
            Directory.CreateDirectory(InstallProperty.TempFileFolderPath);
            string inside = Guid.NewGuid().ToString("N") + ".csv";
            File.WriteAllText(Path.Combine(InstallProperty.TempFileFolderPath, inside), "export");
            string outside = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(outside, "keep");
            var service = new FormExportService();

            service.DeleteExportTempFile(outside);
            service.DeleteExportTempFile(Path.Combine("..", "..", "..", "..", "..", "..", "..", "..", outside.TrimStart('/')));
            service.DeleteExportTempFile(inside);

            Assert.True(File.Exists(outside));
            Assert.False(File.Exists(Path.Combine(InstallProperty.TempFileFolderPath, inside)));
            File.Delete(outside);
        }
    }
}
