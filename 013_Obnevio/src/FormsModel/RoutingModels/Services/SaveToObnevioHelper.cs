/*
 * Opens a repository session for the configured profile, builds save parameters from the main
 * form's configuration and hands the work to a pluggable strategy. Three access and connection
 * exception types become logged exceptions carrying form error codes; any other exception passes
 * through unchanged. The temporary folder is cleaned up whether or not the strategy succeeds, and
 * the session is disposed when the using block ends.
 */
namespace FormsModel.RoutingModels.Services
{
    using FormsDataObjects.SaveToObnevio;
    using Obnevio.Forms.Api.DataContract.Repository;
    using Obnevio.Forms.CommonUtils;
    using Obnevio.Forms.CommonUtils.Exceptions;
    using Obnevio.Forms.EntityModels;
    using Obnevio.Forms.Routing.Services;
    using Obnevio.HttpClient;
    using Obnevio.RepositoryAccess;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;

    public class SaveToObnevioHelper: ISaveToObnevioHelper
    {
        private const int PRIMARY_CONFIGURATION_ID = 0;
        public SaveToObnevioHistoryContext SaveToObnevio(IEntityContext _AppContext, int STLRepositoryId, LfProfileType profileType, List<STLConfigurationObj> STLConfigList, XmlDocument datasetXml, ISaveToObnevioStrategy saveToObnevioStrategy, String timeZone)
        {
            try
            {
                return OpenSessionAndSave(_AppContext, STLRepositoryId, profileType, STLConfigList, datasetXml, saveToObnevioStrategy, timeZone);
            }
            catch (AccessDeniedException ex)
            {
                // Access denial maps to the incorrect-information code with no extra message; both
                // connection failures map to the no-server-connection code, and the HTTP case
                // keeps its own message.
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.E_STL_OBNEVIO_INFORMATION_INCORRECT);
            }
            catch (NoConnectionException ex)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.E_NO_LF_SERVER_CONNECTION, FormsResource.Properties.Resources.STR_NO_LF_SERVER_CONNECTION);
            }
            catch (HttpException ex)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.E_NO_LF_SERVER_CONNECTION, ex.Message);
            }
        }

        private SaveToObnevioHistoryContext OpenSessionAndSave(IEntityContext _AppContext, int STLRepositoryId, LfProfileType profileType, List<STLConfigurationObj> STLConfigList, XmlDocument datasetXml, ISaveToObnevioStrategy saveToObnevioStrategy, String timeZone)
        {
            using (var disposableSession = new DisposableObnevioSession(STLRepositoryId, (int)profileType, _AppContext))
            {
                var session = disposableSession.CreateOrGetConnectionToProfile();
                // Declared outside the try so the finally can reach it; it stays null if building
                // the parameters throws, and null is then passed to the cleanup.
                SaveToObnevioParameters lfParams = null;
                try
                {
                    // The main form's configuration is the entry with AttachmentId 0; First throws
                    // if none exists, and that exception is not one of the mapped types.
                    STLConfigurationObj formConfig = STLConfigList.First(c => c.AttachmentId == 0);
                    lfParams = new SaveToObnevioParameters(session, datasetXml, formConfig, timeZone);
                    var context = saveToObnevioStrategy.SaveToObnevio(session, datasetXml, STLConfigList, lfParams);

                    return context;
                }
                finally
                {
                    // Cleanup the repository connection temp folder
                    SaveToObnevioMetadataHelper.CleanUpFolder(lfParams?.Folder);
                }
            }
        }
    }
}
