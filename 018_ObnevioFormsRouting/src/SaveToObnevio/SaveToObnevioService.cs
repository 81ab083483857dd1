using System.Collections.Generic;
using System.Xml;
using FormsDataObjects.SaveToObnevio;
using FormsModel.RoutingModels.Services;
using FormsModel.SharedContracts;
using Obnevio.Forms.Api.DataContract.Repository;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.Routing.SaveToObnevio
{
    /// <summary>
    /// Saves a finished file (a scheduled report's export) to the repository of a global repository profile, as
    /// the configuration says (folder, document name, template), through the save-to-repository helper.
    /// </summary>
    public class SaveToObnevioService : ISaveToObnevioService
    {
        public void SaveFileToObnevio(STLConf repositoryConfiguration, string fileName)
        {
            using (var entities = new CymeTixEntities())
            using (var appContext = new RoutingEngineAppContext(entities))
            {
                var configurations = new List<STLConfigurationObj> { new STLConfigurationObj { STLConf = repositoryConfiguration } };
                new SaveToObnevioHelper().SaveToObnevio(appContext, repositoryConfiguration.LfProfileId, LfProfileType.Global,
                    configurations, new XmlDocument(), new SaveReportToObnevioStrategy(fileName), "UTC");
            }
        }
    }
}
