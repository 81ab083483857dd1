/*
 * Builds an .xlsx export by unpacking a template workbook into a per-instance temporary folder,
 * appending XML to its shared-strings, worksheet and calc-chain parts, and then zipping the folder
 * into the exported file. The base class supplies the row pages, footer row, column values and an
 * optional chart screenshot through delegates. Write opens the string table and the worksheet,
 * then either embeds the chart image or streams the rows in pages of 100 inside a repeatable-read
 * transaction, and finally closes both parts. Running row and string counts are carried from page
 * to page so that cell and string indices continue across pages.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using WebCommonCtrls;

namespace Obnevio.Forms.Export
{
    public sealed class XlsxExporter<T> : Exporter<T>
    {
        /// <summary>
        /// The path is relative, so it resolves against the process's current directory.
        /// </summary>
        private static readonly string TempFile = Path.Combine("..", "Template", "Template.xlsx");
        private readonly string FolderPath;
        private static readonly string SharedStringsXml = Path.Combine("xl", "sharedStrings.xml");
        private static readonly string Sheet1Xml = Path.Combine("xl", "worksheets", "sheet1.xml");
        private static readonly string CalcChainXml = Path.Combine("xl", "calcChain.xml");
        private static readonly string Drawing1Xml = Path.Combine("xl", "drawings", "drawing1.xml");
        private static readonly string MediaFolder = Path.Combine("xl", "media");
        protected override string FileExtension => ".xlsx";
        /// <summary>
        /// Field initializers run before the constructor body, so this value is ready when
        /// FolderPath is built from it.
        /// </summary>
        private string TempFolder = Path.Combine(InstallProperty.TempFileFolderPath, "xlsx");
        public XlsxExporter(
            IEntityContext appContext,
            ReportingExportParameters para,
            ReadOnlyCollection<ExportColumn> exportColumns,
            Func<byte[]> getChartSs,
            Func<int, int, DataWithCount<T>> getRowData,
            Func<T> getFooterRow,
            Func<T, DataFormat, ReadOnlyDictionary<string, string[]>> getColumnValues)
            : base(appContext, para, exportColumns, getChartSs, getRowData, getFooterRow, getColumnValues)
        {
            // A random 10-character subfolder gives each exporter instance its own place to
            // extract the template.
            var uniqFolder = new RandomStringGenerator().Generate(10);
            FolderPath = Path.Combine(TempFolder, uniqFolder);
        }
        protected override void DoExportCore()
        {
            // The order matters: the folder must exist and be emptied before the template is
            // unpacked, and Write appends to the unpacked parts, so zipping must come last.
            // Cleanup errors are swallowed, so a failed delete does not fail the export.
            if (!Directory.Exists(FolderPath))
            {
                Directory.CreateDirectory(FolderPath);
            }
            XlsxRW.DeleteDirectoryContents(FolderPath);
            XlsxRW.UnzipFile(TempFile, FolderPath);
            Write();
            XlsxRW.ZipDirectory(FolderPath, ExportedFilePath);
            CommonUtility.IgnoreExceptions(() => { Directory.Delete(FolderPath, true); });
        }
        private void StringFileOperation(Action<XmlTextWriter> callback)
        {
            // Append mode adds each write to the end of the part as unpacked or as left by earlier
            // calls. Disposing the writer after the callback flushes that write.
            using (var stringsStream = new FileStream(Path.Combine(FolderPath, SharedStringsXml), FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
            using (var stringsWriter = new XmlTextWriter(stringsStream, Encoding.UTF8))
            {
                callback.Invoke(stringsWriter);
            }
        }
        private void SheetFileOperation(Action<XmlTextWriter> callback)
        {
            using (var sheetStream = new FileStream(Path.Combine(FolderPath, Sheet1Xml), FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
            using (var sheetWriter = new XmlTextWriter(sheetStream, Encoding.UTF8))
            {
                callback.Invoke(sheetWriter);
            }
        }
        private void CalChainFileOperation(Action<XmlTextWriter, XmlTextWriter> callback)
        {
            // The sheet and the calc chain are opened together so that formula cells and their
            // calc chain entries are written in one callback.
            using (var sheetStream = new FileStream(Path.Combine(FolderPath, Sheet1Xml), FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
            using (var sheetWriter = new XmlTextWriter(sheetStream, Encoding.UTF8))
            using (var calcChainsStream = new FileStream(Path.Combine(FolderPath, CalcChainXml), FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
            using (var calcChainsWriter = new XmlTextWriter(calcChainsStream, Encoding.UTF8))
            {
                callback.Invoke(sheetWriter, calcChainsWriter);
            }
        }
        private void Write()
        {
            StringFileOperation(stringsWriter => XlsxRW.Begin_WriteStringTable(stringsWriter));
            SheetFileOperation(sheetWriter => XlsxRW.Begin_WriteWorksheet(sheetWriter));
            var ssByteArray = GetChartSsByteArray();
            var hasChart = ssByteArray != null;
            // When a chart screenshot exists, no data rows are written. The workbook holds only
            // the PNG, and the drawing extent is set from the image's pixel size.
            if (hasChart)
            {
                using (var ssStream = new MemoryStream(ssByteArray))
                using (var ssImage = Image.FromStream(ssStream))
                {
                    ssImage.Save(Path.Combine(FolderPath, MediaFolder, "image1.png"), ImageFormat.Png);
                    XlsxRW.WriteDrawingExt(Path.Combine(FolderPath, Drawing1Xml), ssImage.Width, ssImage.Height);
                }
            }
            else
            {
                PerformTransaction(IsolationLevel.RepeatableRead, () =>
                {
                    // Page 1 is fetched here only for TotalCount, and the loop fetches it again.
                    // For example, 250 rows gives 2.5, which rounds up to 3 pages. With 0 rows,
                    // pageCount is 0, the loop is skipped, rowCount stays 0 and the statistics
                    // block is not written.
                    var pageCount = (int)Math.Ceiling(GetRowList(1, 100).TotalCount / 100d);
                    int rowCount = 0, strCount = 0;
                    for (var index = 1; index <= pageCount; index++)
                    {
                        Write(index, index == pageCount, ref rowCount, ref strCount);
                    }
                    if (rowCount > 0)
                    {
                        // The statistics rows go after the last data row, which is why the final
                        // rowCount is passed along.
                        var statsData = WriteStaticsFunction();
                        CalChainFileOperation((sheetWriter, calcChainsWriter) =>
                        {
                            XlsxRW.WriteStaticFunction(sheetWriter, calcChainsWriter, statsData, rowCount);
                        });
                    }
                });
            }
            // Both parts are closed on either branch. hasChart tells End_WriteWorksheet which kind
            // of sheet it is ending.
            StringFileOperation(stringsWriter => XlsxRW.End_WriteStringTable(stringsWriter));
            SheetFileOperation(sheetWriter => XlsxRW.End_WriteWorksheet(sheetWriter, hasChart));
        }
        private void Write(int index, bool lastPage, ref int rowCount, ref int strCount)
        {
            IDictionary<string, int> lookupTable;
            // Ref parameters cannot be captured by lambdas, so the counts are copied into locals
            // and written back after the callbacks. The strings file stays open while the sheet is
            // written, because the lookup table built from this page's strings is needed to write
            // its cells.
            var _rowCount = rowCount;
            var _strCount = strCount;
            var hideList = new List<int>();
            var colList = new List<int>();
            var data = GetRowData(index, lastPage, hideList, colList);
            StringFileOperation(stringsWriter =>
            {
                _strCount = XlsxRW.WriteStringTable(stringsWriter, data, out lookupTable, _strCount);
                SheetFileOperation(sheetWriter =>
                {
                    _rowCount = XlsxRW.WriteWorksheet(sheetWriter, data, lookupTable, hideList, colList, _rowCount);
                });
            });
            rowCount = _rowCount;
            strCount = _strCount;
        }
        private void GenerateColumns(DataTable data)
        {
            foreach (var column in ExportColumns)
            {
                var columnName = column.Name;
                // Duplicate names are padded with trailing spaces, so "Qty", "Qty" become "Qty"
                // and "Qty ".
                while (data.Columns.Contains(columnName))
                {
                    columnName += " ";
                }
                data.Columns.Add(columnName);
            }
        }
        private void GenerateFirstRow(DataTable data)
        {
            var firstRow = data.NewRow();
            List<string> columnName = new List<string>();
            foreach (var column in ExportColumns)
            {
                // The padding from GenerateColumns is repeated here, so each display name lands in
                // the same column that GenerateColumns created.
                var newColumnName = column.Name;
                while (columnName.Contains(newColumnName))
                {
                    newColumnName += " ";
                }
                columnName.Add(newColumnName);
                firstRow[newColumnName] = column.DisplayName;
            }
            data.Rows.Add(firstRow);
        }
        private DataTable GetRowData(int index, bool lastPage, List<int> hideList, List<int> colList)
        {
            var rowData = GetRowList(index, 100);
            // RowList is replaced on every page. On the last page the footer row, if there is one,
            // is appended.
            RowList = rowData.Data.ToList();
            if (lastPage)
            {
                var footerRow = GetFooterRow();
                if (footerRow != null)
                    RowList.Add(footerRow);
            }
            var data = new DataTable();
            GenerateColumns(data);
            // Only page 1 gets the header row of display names.
            if (index == 1)
            {
                GenerateFirstRow(data);
            }
            foreach (var row in RowList)
            {
                GetXlsxRowByRecord(row, data, hideList, colList);
            }
            return data;
        }
        private DataTable WriteStaticsFunction()
        {
            // The first row is left empty. The second row holds each column's Count where one is
            // set, keyed by the column's unpadded name.
            var data = new DataTable();
            GenerateColumns(data);
            var firstRow = data.NewRow();
            data.Rows.Add(firstRow);
            var secondRpw = data.NewRow();
            data.Rows.Add(secondRpw);
            foreach (var column in ExportColumns)
            {
                if (column.Count.HasValue)
                {
                    secondRpw[column.Name] = column.Count;
                }
            }
            return data;
        }
        private void GetXlsxRowByRecord(T item, DataTable data, List<int> hideList, List<int> colList)
        {
            // A multi-valued column spills downward: value k goes into row offset + k, and extra
            // rows are created on demand. For example, with offset 3, a column with three values
            // fills rows 3, 4 and 5, adds rows 4 and 5 to hideList and records 3 in colList. A
            // later column with two values then reuses rows 3 and 4 without adding any rows.
            var dataRow = data.NewRow();
            var offset = data.Rows.Count;
            data.Rows.Add(dataRow);
            var rowAdded = false;
            var valuePairs = GetColumnValues(item, ExportDataFormat);
            foreach (var pair in valuePairs)
            {
                // Visibility is checked on the trimmed key, but the cell is addressed by the key
                // as given.
                if (ColumnsShouldShow(pair.Key.Trim()))
                {
                    int dupNum = 0;
                    foreach (var value in pair.Value)
                    {
                        if (dupNum + offset >= data.Rows.Count)
                        {
                            dataRow = data.NewRow();
                            data.Rows.Add(dataRow);
                            hideList.Add(dupNum + offset);
                            rowAdded = true;
                        }
                        data.Rows[offset + dupNum][pair.Key] = value;
                        dupNum++;
                    }
                }
            }
            if (rowAdded)
                colList.Add(offset);
        }
    }
}
