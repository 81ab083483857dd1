/*
 * Service contract for exporting process data, either one-way or synchronously with a result
 * message, and for deleting an export temporary file by name.
 */
using Obnevio.Forms;
using Obnevio.Forms.CommonUtils.Contracts;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using System.ServiceModel;


namespace FormsModel.SharedContracts
{
    [ServiceContract]
    public interface IFormExportService : IServiceContract
    {
        /// <summary>
        /// Marked one-way, so the caller receives no reply or fault from this operation.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ExportProcessData_Async(ReportingExportParameters para);

        [OperationContract]
        FileExportResultMessage ExportProcessData_Sync(ReportingExportParameters para);

        [OperationContract(IsOneWay = true)]
        void DeleteExportTempFile(string fileName);
    }
}
