/*
 * Saves one already-produced file, whose path is given at construction, as the root document using
 * the first configuration in the list.
 */
namespace FormsModel.RoutingModels.Services
{
    using FormsDataObjects.SaveToObnevio;
    using Obnevio.RepositoryAccess;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;

    public class SaveReportToObnevioStrategy : ISaveToObnevioStrategy
    {
        private string _FileName;
        public SaveReportToObnevioStrategy(string fileName)
        {
            _FileName = fileName;
        }

        public SaveToObnevioHistoryContext SaveToObnevio(Session session, XmlDocument datasetXml, List<STLConfigurationObj> STLConfigList, SaveToObnevioParameters saveToObnevioParameters)
        {
            // Takes the first entry whatever its AttachmentId; First throws if the list is empty.
            STLConfigurationObj conf = STLConfigList.First();
            conf.STLConf = SaveToObnevioValidationHelper.ValidateSTLConfiguration(conf.STLConf, false);
            bool documentCheckedOut;
            var fileToBeConverted = new SaveToObnevioDocument(conf);
            fileToBeConverted.FileName = _FileName;
            SaveToObnevioMetadataHelper.SetupRootDoc(session, datasetXml, conf, saveToObnevioParameters, fileToBeConverted, false, out documentCheckedOut);
            // The document returned by SetupRootDoc is not kept, so the caller receives a context
            // with no document fields set and empty attachment lists.
            return new SaveToObnevioHistoryContext();
        }
    }
}
