using Obnevio.Forms.CommonUtils.Exceptions;
using System;

namespace FormsModel.SharedContracts
{
    /// <summary>
    /// Represents the save to obnevio service proxy.
    /// Note: These proxy methods are not called directly in the Publisher.
    /// Instead, OP/SR/SP classes are stored to the queue for the STL process and the STL process calls these methods asynchronously from the queue.
    /// </summary>
    public class SaveToObnevioServiceProxy : ServiceProxyBase<ISaveToObnevioService>, ISaveToObnevioServiceProxy
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SaveToObnevioServiceProxy() { }

        /// <summary>
        /// Returns <see cref="ISaveToObnevioService"/> proxy
        /// </summary>
        /// <returns>an implementation of <see cref="ISaveToObnevioService"/></returns>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        protected override ISaveToObnevioService GetProxy()
        {
            try
            {
                ISaveToObnevioService proxy = base.GetProxy();

                if (proxy == null)
                {
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.FailedToGetProxy, "save to obnevio service");
                }

                return proxy;
            }
            catch (Exception ex)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.CommWithRoutingEngineFailed);
            }
        }

        /// <summary>
        /// Save serialized RDG, FormFile or OriginalPdf to Obnevio. RDG and FormFile only works for submission with attachments.
        /// </summary>
        /// <param name="repositoryConfiguration"></param>
        /// <param name="fileName"></param>
        public void SaveFileToObnevio(FormsDataObjects.SaveToObnevio.STLConf repositoryConfiguration, string fileName)
        {
            try
            {
                Proxy = GetProxy();
                Proxy.SaveFileToObnevio(repositoryConfiguration, fileName);
            }
            finally
            {
                CloseClientChannel();
            }
        }
    }
}
