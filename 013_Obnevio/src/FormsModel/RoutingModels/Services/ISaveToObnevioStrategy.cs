using Obnevio.RepositoryAccess;
using Obnevio.Forms.Api.DataContract.Repository;
using FormsDataObjects.SaveToObnevio;
using System.Collections.Generic;
using System.Xml;


namespace FormsModel.RoutingModels.Services
{   
    /// <summary>
    /// Interface for Obnevio Save To methods
    /// </summary>
    public interface ISaveToObnevioStrategy
    {        
        /// <summary>
        /// Save to Obnevio
        /// </summary>
        SaveToObnevioHistoryContext SaveToObnevio(Session session, XmlDocument datasetXml, List<STLConfigurationObj> STLConfigList, SaveToObnevioParameters saveToObnevioParameters);
    }
}
