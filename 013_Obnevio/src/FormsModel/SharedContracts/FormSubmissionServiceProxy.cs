/*
 * Forwards an integer to the form submission service's SubmitForm and returns its string result. A
 * proxy is obtained for the call, a failure to get it is rethrown as a logged ClientNotAvailable
 * exception, and the channel is closed in finally.
 */
using Obnevio.Forms.CommonUtils.Exceptions;

namespace FormsModel.SharedContracts
{
    public class FormSubmissionServiceProxy : ServiceProxyBase<IFormSubmissionService>, Base.IFormSubmissionServiceProxy
    {
        protected override IFormSubmissionService GetProxy()
        {
            try
            {
                IFormSubmissionService proxy = base.GetProxy();
                if (proxy == null)
                {
                    // This is thrown inside the try, so the catch below wraps it again as
                    // ClientNotAvailable.
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ServiceProxyNotAvailable, "form submission service");
                }

                return proxy;
            }
            catch (System.Exception ex)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.ClientNotAvailable);
            }
        }

        public string SubmitForm(int value)
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.SubmitForm(value);
            }
            finally
            {
                CloseClientChannel();
            }
        }
    }
}
