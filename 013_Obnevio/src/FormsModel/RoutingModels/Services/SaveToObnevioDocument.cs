/*
 * Turns a configured save format into the import type and file extension used when a generated
 * file is imported, and carries that file's path.
 */
namespace FormsModel.RoutingModels.Services
{
    using Forms.Persistence.EntityFramework.Repositories;
    using Obnevio.Forms.CommonUtils;
    using Obnevio.Forms.EntityModels;
    using Obnevio.RepositoryAccess;
    using FormsDataObjects.SaveToObnevio;
    using Obnevio.Forms.Routing.Services;
    using Obnevio.Forms.Api.DataContract.Repository;

    public class SaveToObnevioDocument
    {
        private const string NOFORM = "noform";
        private const string TIFF = "tiff";
        private const string PDF = "pdf";
        private const string XLSX = "xlsx";
        private const string CSV = "csv";
        private const string PDF_EXTENSION = ".pdf";
        private const string XLSX_EXTENSION = ".xlsx";
        private const string CSV_EXTENSION = ".csv";

        /// <summary>
        /// Path of the generated file; it stays null until set, and callers test it to tell whether
        /// a file was produced.
        /// </summary>
        public string FileName { get; set; }

        public LFHelper.TypeImport ImportType { get; private set; }

        public string Ext { get; private set; }

        public SaveToObnevioDocument(STLConfigurationObj conf)
        {
            // Stays empty for the noform and tiff formats, which set no extension.
            Ext = string.Empty;
            // Matching is exact and case-sensitive, and a null or unknown format falls to the
            // default and is treated as PDF; for example "Pdf" and "docx" both give PDF with
            // ".pdf".
            switch (conf.STLConf.SaveFormat)
            {
                case NOFORM:
                    ImportType = LFHelper.TypeImport.NO_FORM;
                    break;

                case TIFF:
                    ImportType = LFHelper.TypeImport.TIFF;
                    break;

                case XLSX:
                    ImportType = LFHelper.TypeImport.EXCEL;
                    Ext = XLSX_EXTENSION;
                    break;

                case CSV:
                    ImportType = LFHelper.TypeImport.CSV;
                    Ext = CSV_EXTENSION;
                    break;

                case PDF:
                default:
                    ImportType = LFHelper.TypeImport.PDF;
                    Ext = PDF_EXTENSION;
                    break;
            }
        }

        public void SetFileName(string fileName)
        {
            FileName = fileName;
        }

        /// <summary>
        /// Prefers the PDF path; the TIFF path is used only when the PDF path is null, empty or
        /// whitespace, and may itself be null.
        /// </summary>
        public void SetFileName(string pdfFile, string tifFile)
        {
            if (!string.IsNullOrWhiteSpace(pdfFile))
            {
                FileName = pdfFile;
            }
            else
            {
                FileName = tifFile;
            }
        }
    }
}
