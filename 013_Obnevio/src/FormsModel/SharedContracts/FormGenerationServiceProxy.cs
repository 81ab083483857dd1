/*
 * Sends a FormSetting to the form generation service and returns the string it produces. A proxy
 * is obtained for the call and the channel is closed afterwards, and any failure to get the proxy
 * is rethrown as a logged ClientNotAvailable exception.
 */
using Obnevio.Forms.CommonUtils.Exceptions;

namespace FormsModel.SharedContracts
{
    public class FormGenerationServiceProxy : ServiceProxyBase<IFormGenerationService>, Base.IFormGenerationServiceProxy
    {
        protected override IFormGenerationService GetProxy()
        {
            try
            {
                IFormGenerationService proxy = base.GetProxy();
                if (proxy == null)
                {
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ServiceProxyNotAvailable, "form generation service");
                }

                return proxy;
            }
            catch (System.Exception ex)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.ClientNotAvailable);
            }
        }

        /// <summary>
        /// Populates the Form and sets up the scripts to be used for the Form
        /// </summary>
        public string PopulateForm(FormSetting formSetting)
        {
            try
            {
                Proxy = GetProxy();
                // The service's string is returned unchanged. If the call throws, the finally
                // block still closes the channel before the exception reaches the caller.
                return Proxy.PopulateForm(formSetting);
            }
            finally
            {
                CloseClientChannel();
            }
        }
    }
}
