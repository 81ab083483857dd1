/*
 * Declares a proxy that exports process data as a file result and deletes export temp files by
 * name.
 */
using Obnevio.Forms;
using Obnevio.Forms.CommonUtils.SharedDataContract;

namespace FormsModel.SharedContracts
{
    public interface IFormExportServiceProxy
    {
        FileExportResultMessage ExportProcessData(ReportingExportParameters para);
        void DeleteExportTempFile(string fileName);
    }
}
