/*
 * Streams an export into a CSV file one page of rows at a time. The header of display names comes
 * first. Each page is then fetched through the row delegate and formatted through the column-value
 * delegate, and the footer row is written with the last page.
 */
using Obnevio.Forms.CommonUtils.SharedDataContract;
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using WebCommonCtrls;

namespace Obnevio.Forms.Export
{
    /// <summary>
    /// Writes the rows as comma-separated lines: a header of the columns' display names, then one line a row
    /// (a column with several values joins them with ", "), then the footer.
    /// </summary>
    public sealed class CsvExporter<T> : Exporter<T>
    {
        /// <summary>
        /// Rows fetched per call of GetRowList; it also sets the page count below.
        /// </summary>
        private const int PageSize = 100;

        public CsvExporter(IEntityContext appContext, ReportingExportParameters para, ReadOnlyCollection<ExportColumn> exportColumns, Func<byte[]> getChartSs, Func<int, int, DataWithCount<T>> getRowData, Func<T> getFooterRow, Func<T, DataFormat, ReadOnlyDictionary<string, string[]>> getColumnValues)
            : base(appContext, para, exportColumns, getChartSs, getRowData, getFooterRow, getColumnValues)
        {
        }

        protected override string FileExtension => ".csv";

        protected override void DoExportCore()
        {
            using (var writer = new CsvFileWriter(new System.IO.FileStream(ExportedFilePath, System.IO.FileMode.Create)))
            {
                var header = new CsvRow();
                header.AddRange(ExportColumns.Select(c => c.DisplayName));
                writer.WriteRow(header);
                // The first page is fetched here only to read its total count. Example: 250 rows
                // at 100 a page gives ceil(2.5) = 3 pages; a count of 0 gives 0 pages, so no data
                // lines and no footer follow the header.
                var pageCount = (int)Math.Ceiling(GetRowList(1, PageSize).TotalCount / (double)PageSize);
                for (var index = 1; index <= pageCount; index++)
                {
                    RowList = GetRowList(index, PageSize).Data.ToList();
                    // The footer is asked for on the last page only and appended after that page's
                    // rows, so it ends the file; a null footer adds nothing.
                    var footer = index == pageCount ? GetFooterRow() : default(T);
                    if (footer != null)
                    {
                        RowList.Add(footer);
                    }
                    foreach (var item in RowList)
                    {
                        var values = GetColumnValues(item, ExportDataFormat);
                        var row = new CsvRow();
                        // Each cell is looked up by the column's name, then by the trimmed name. A
                        // column missing from the values gives an empty cell, and several values
                        // become one cell, e.g. {"a","b"} gives "a, b".
                        row.AddRange(ExportColumns.Select(c => values.TryGetValue(c.Name, out var v) || values.TryGetValue(c.Name.Trim(), out v) ? string.Join(", ", v) : ""));
                        writer.WriteRow(row);
                    }
                }
            }
        }
    }
}
