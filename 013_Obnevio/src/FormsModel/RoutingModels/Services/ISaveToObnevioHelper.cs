using Obnevio.Forms.Api.DataContract.Repository;
using Obnevio.Forms.EntityModels;
using FormsDataObjects.SaveToObnevio;
using System.Collections.Generic;
using System.Xml;


namespace FormsModel.RoutingModels.Services
{
    /// <summary>
    /// Interface for Obnevio Save To methods
    /// </summary>
    public interface ISaveToObnevioHelper
    {
        /// <summary>
        /// Save to Obnevio
        /// </summary>
        SaveToObnevioHistoryContext SaveToObnevio(IEntityContext _AppContext, int STLRepositoryId, LfProfileType profileType,
            List<STLConfigurationObj> STLConfigList, XmlDocument datasetXml, ISaveToObnevioStrategy saveToObnevioStrategy, string timeZone);
    }
}
