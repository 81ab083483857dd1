/*
 * Turns a chart screenshot into a PDF export. The constructor builds temp paths for a JPEG and an
 * HTML file from one random name. DoExportCore then saves the chart bytes as a JPEG and records
 * its pixel size. Next it writes an HTML page whose background is that image, and finally renders
 * the page to a PDF sized to those pixels. The steps must run in that order, because the PDF step
 * reads the HTML file and the dimensions stored by the first step.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using Obnevio.Forms.EntityModels;
using WebCommonCtrls;
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Obnevio.Forms.Export
{
    public sealed class PdfExporter<T> : Exporter<T>
    {
        private string TempFolderPath = Obnevio.Forms.CommonUtils.InstallProperty.TempFileFolderPath;
        private string TempFileName;
        private string TempImageFile;
        private string TempImageUrl;
        private string TempHtmlFile;
        /// <summary>
        /// Set by SaveBytesAsImage and read by GeneratePDF as the page size; they stay 0 until an
        /// image has been saved.
        /// </summary>
        private int imageHeight;
        private int imageWidth;

        protected override string FileExtension { get => ".pdf"; }

        public PdfExporter(IEntityContext appContext, ReportingExportParameters para, ReadOnlyCollection<ExportColumn> exportColumns, Func<byte[]> getChartSs, Func<int, int, DataWithCount<T>> getRowData, Func<T> getFooterRow, Func<T, DataFormat, ReadOnlyDictionary<string, string[]>> getColumnValues) : base(appContext, para, exportColumns, getChartSs, getRowData, getFooterRow, getColumnValues)
        {
            // Generate temp file names
            RandomStringGenerator rsg = new RandomStringGenerator();
            // One random name is shared by the image and the HTML file, so each exporter instance
            // works on its own pair of temp files.
            TempFileName = rsg.Generate(10);
            // The folder path is joined with no separator, so it must already end with one for the
            // files to land inside the folder.
            TempImageFile = TempFolderPath + TempFileName + ".jpeg";
            TempImageUrl = TempFolderPath.Replace("\\", "/") + TempFileName + ".jpeg";
            TempHtmlFile = TempFolderPath + TempFileName + ".html";
        }

        protected override void DoExportCore()
        {
            try
            {
                // Save the chartSs image file to the temp folder
                SaveBytesAsImage();

                // Generate a temp html file, using image file information
                GenerateTempHtmlWithImage();

                // Generate the final export file
                GeneratePDF();
            }
            finally
            {
                // File.Delete does not throw when the file is absent, so cleanup also works when
                // an earlier step failed before creating it.
                File.Delete(TempHtmlFile);
                File.Delete(TempImageFile);
            }
        }

        /// <summary>
        /// Saving the chartSs image content to a temp image file
        /// </summary>
        private void SaveBytesAsImage()
        {
            byte[] bytes = GetChartSsByteArray();
            // A missing screenshot stops the export with a logged error before any temp file is
            // written.
            if (bytes is null)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ER_ChartImageNotAvailable);
            }
            using MemoryStream ms = new MemoryStream(bytes);
            using Image image = Image.FromStream(ms);
            image.Save(TempImageFile, ImageFormat.Jpeg);
            imageHeight = image.Height;
            imageWidth = image.Width;
        }

        /// <summary>
        /// Generating the temp html using information of the temp jpeg image
        /// </summary>
        private void GenerateTempHtmlWithImage()
        {
            if (File.Exists(TempImageFile))
            {
                using StreamWriter outputFile = new StreamWriter(TempHtmlFile);
                // Cover sizing with no margin makes the image fill the page edge to edge, matching
                // the custom size set below.
                outputFile.Write("<body style=\"background: url('file:///" + TempImageUrl + "'); background-repeat:no-repeat; background-size:cover; margin:0;\"></body>");
            }
        }

        /// <summary>
        /// Using the screenshot html to pdf converter to generate PDF
        /// </summary>
        private void GeneratePDF()
        {
            try
            {
                var builder = new PuppeteerOptionsBuilder();
                builder.SetUrl(TempHtmlFile)
                    .SetOutputFilePath(Path.GetFileNameWithoutExtension(ExportedFilePath), Path.GetDirectoryName(ExportedFilePath), LFHelper.TypeImport.Disk)
                    .SetCustomSize(imageWidth, imageHeight);
                // Blocks on the async conversion so that DoExportCore stays synchronous.
                new ScreenshotHtmlToPdfConverter(builder.GetOptions()).ConvertAsync().GetAwaiter().GetResult();
            }
            catch
            {
                // Any failure while building the options or converting is reported as
                // ER_PdfFailedToGenerate.
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ER_PdfFailedToGenerate);
            }
        }
    }
}
