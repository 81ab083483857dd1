/*
 * Client wrapper over the form export service. Each call gets a proxy through GetProxy, which
 * turns any failure into a logged ClientNotAvailable exception, and closes the client channel in
 * finally even when the call throws.
 */
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.CommonUtils.SharedDataContract;

namespace FormsModel.SharedContracts
{
    public class FormExportServiceProxy : ServiceProxyBase<IFormExportService>, IFormExportServiceProxy
    {
        protected override IFormExportService GetProxy()
        {
            try
            {
                IFormExportService proxy = base.GetProxy();
                if (proxy == null)
                {
                    // This is thrown inside the try, so the catch below wraps it again as
                    // ClientNotAvailable.
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ServiceProxyNotAvailable, "form export service");
                }

                return proxy;
            }
            catch (System.Exception ex)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.ClientNotAvailable);
            }
        }

        public Obnevio.Forms.FileExportResultMessage ExportProcessData(ReportingExportParameters para)
        {
            try
            {
                Proxy = GetProxy();
                // When SendEmail is set, the parameters go to ExportProcessData_Async and the
                // method returns null whatever happens there, so callers must accept a null
                // result. Otherwise the result of the sync operation is returned.
                if (para.SendEmail)
                {
                    Proxy.ExportProcessData_Async(para);
                    return null;
                }
                else
                {
                    return Proxy.ExportProcessData_Sync(para);
                }
            }
            finally
            {
                CloseClientChannel();
            }
        }

        public void DeleteExportTempFile(string fileName)
        {
            try
            {
                Proxy = GetProxy();
                Proxy.DeleteExportTempFile(fileName);
            }
            finally
            {
                CloseClientChannel();
            }
        }
    }
}
