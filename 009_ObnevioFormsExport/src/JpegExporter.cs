/*
 * Writes an export as a JPEG image. It takes the chart image bytes from the supplied callback,
 * decodes them and saves them to the base exporter's file path. The other callbacks are only
 * forwarded to the base constructor.
 */
using System.IO;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.ObjectModel;

namespace Obnevio.Forms.Export
{
    public sealed class JpegExporter<T> : Exporter<T>
    {
        public JpegExporter(IEntityContext appContext, ReportingExportParameters para, ReadOnlyCollection<ExportColumn> exportColumns, Func<byte[]> getChartSs, Func<int, int, DataWithCount<T>> getRowData, Func<T> getFooterRow, Func<T, DataFormat, ReadOnlyDictionary<string, string[]>> getColumnValues) :
            base(appContext, para, exportColumns, getChartSs, getRowData, getFooterRow, getColumnValues)
        { }

        protected override string FileExtension
        {
            get { return ".jpeg"; }
        }

        protected override void DoExportCore()
        {
            // A null byte array means no chart image was produced, and the method ends in the
            // ExportGetChartImageNull exception below.
            var chartSsByteArray = this.GetChartSsByteArray.Invoke();
            if (chartSsByteArray != null)
            {
                using (var ms = new MemoryStream(chartSsByteArray))
                {
                    using (var image = System.Drawing.Image.FromStream(ms))
                    {
                        // Image.FromStream needs its stream open while the image is in use, so the
                        // save happens inside both using blocks.
                        image.Save(this.ExportedFilePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                        // Returning here skips the exception that is thrown when there is no
                        // image.
                        return;
                    }
                }
            }
            throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ExportGetChartImageNull);
        }
    }
}
