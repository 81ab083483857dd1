/*
 * Base for one kind of report export. A subclass supplies the columns, paged rows, a footer,
 * per-row column values and a chart image, and DoExport hands these as delegates to the exporter
 * chosen by the requested file type. The constructor also switches the calling thread's culture,
 * which later formatting on that thread picks up.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.Service;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Threading;

namespace Obnevio.Forms.Export
{
    /// <summary>
    /// What one kind of export holds (columns, pages of rows, footer, chart); DoExport writes it in the file type asked for.
    /// </summary>
    public abstract class ExportSpecifications<T>
    {
        protected ServiceContext _AppContext;
        protected ReportingExportParameters _Parameter;
        protected ObnevioIdentity _CurrentUser;
        protected ReadOnlyCollection<ExportColumn> _ExportColumns;
        protected bool _UseShortTime = true;

        protected ExportSpecifications(ServiceContext appContext, ReportingExportParameters para, ObnevioIdentity currentUser)
        {
            _AppContext = appContext;
            _Parameter = para;
            _CurrentUser = currentUser;
            // A blank culture leaves the thread's current culture in place; a name CultureInfo
            // does not know makes its constructor throw.
            if (!string.IsNullOrWhiteSpace(para.Culture))
            {
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo(para.Culture);
            }
        }

        protected abstract ReadOnlyDictionary<string, string[]> GetColumnValues(T item, DataFormat format);
        protected abstract byte[] GetChartSsByteArray();
        protected abstract DataWithCount<T> GetRowData(int pageIndex, int pageSize);
        protected abstract T GetFooterRow();
        protected abstract ReadOnlyCollection<ExportColumn> GetExportColumnList();

        /// <summary>
        /// Writes the export into the folder; the answer names the file and holds it open for reading.
        /// </summary>
        public FileExportResultMessage DoExport(string folder)
        {
            // Columns are read once, before the exporter is built, and that same collection is
            // handed to it.
            _ExportColumns = GetExportColumnList();
            Exporter<T> exporter;
            // Csv, Jpeg and Pdf get their own exporters; every other file type value falls through
            // to the XLSX exporter.
            switch (_Parameter.FileType)
            {
                case ExportFileType.Csv:
                    exporter = new CsvExporter<T>(_AppContext, _Parameter, _ExportColumns, GetChartSsByteArray, GetRowData, GetFooterRow, GetColumnValues);
                    break;
                case ExportFileType.Jpeg:
                    exporter = new JpegExporter<T>(_AppContext, _Parameter, _ExportColumns, GetChartSsByteArray, GetRowData, GetFooterRow, GetColumnValues);
                    break;
                case ExportFileType.Pdf:
                    exporter = new PdfExporter<T>(_AppContext, _Parameter, _ExportColumns, GetChartSsByteArray, GetRowData, GetFooterRow, GetColumnValues);
                    break;
                default:
                    exporter = new XlsxExporter<T>(_AppContext, _Parameter, _ExportColumns, GetChartSsByteArray, GetRowData, GetFooterRow, GetColumnValues);
                    break;
            }
            string filePath = exporter.Export(folder);
            // The stream is opened for reading and left open, so whoever receives the message must
            // dispose it; the file itself stays in the folder.
            return new FileExportResultMessage { FileName = Path.GetFileName(filePath), FileStream = File.OpenRead(filePath) };
        }
    }
}
