/*
 * Resolves, once per save, the target folder, volume, document names and time zone from the form
 * dataset and the routing configuration. While doing so, it writes the folder template and folder
 * field mappings onto that folder. The constructor first fills in configuration defaults, then
 * finds the folder, then derives names and the volume from it. The folder is kept open for later
 * steps; CleanUpFolder in the metadata helper unlocks and disposes it.
 */
using FormsDataObjects.SaveToObnevio;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;
using Obnevio.RepositoryAccess;
using System;
using System.Xml;

namespace FormsModel.RoutingModels.Services
{
    /// <summary>
    /// Parameters used to save to Obnevio document or attachment
    /// </summary>
    public class SaveToObnevioParameters
    {
        public FolderInfo Folder { get; private set; }
        public string FolderTemplate { get; private set; }
        public string DocumentName { get; private set; }
        public string ActionHistoryName { get; private set; }
        public string Volume { get; private set; }
        public bool AddExtension { get; private set; }
        public string TimeZone { get; private set; }

        /// <summary>
        /// Constructs with STl configure
        /// </summary>
        /// <param name="session"></param>
        /// <param name="datasetXml"></param>
        /// <param name="conf"></param>
        /// <param name="timeZone"></param>
        public SaveToObnevioParameters(Session session, XmlDocument datasetXml, STLConfigurationObj conf, string timeZone)
        {
            // Validation runs first and writes the defaults back into conf.STLConf, so the folder
            // path, document names and mapping lists read below are never empty or null from that
            // step.
            conf.STLConf = SaveToObnevioValidationHelper.ValidateSTLConfiguration(conf.STLConf, false);

            Folder = GetFolder(session, datasetXml, conf, timeZone);
            // The same-form-template marker for the folder resolves to the document's
            // MapToTemplate value; any other value is used as it is.
            FolderTemplate = conf.STLConf.FolderTemplate == STLConf.STR_SAME_FORM_TEMPLATE ? conf.STLConf.MapToTemplate : conf.STLConf.FolderTemplate;

            // The folder's metadata is written here, so building this object already changes the
            // folder.
            SaveToObnevioMetadataHelper.AssignTemplateAndFields(Folder, FolderTemplate, conf.STLConf.FTlist, datasetXml, timeZone, conf.STLConf.FolderSaveRTFAsPlainText);

            DocumentName = GetDocumentName(datasetXml, conf, timeZone, false);
            ActionHistoryName = GetDocumentName(datasetXml, conf, timeZone, true);
            // Must follow GetFolder, because when no volume is configured the folder's own volume
            // name is used.
            Volume = GetVolume(Folder, conf);

            AddExtension = LFHelper.Current.GetRetainFileExt(session);
            TimeZone = timeZone;
        }

        private static FolderInfo GetFolder(Session session, XmlDocument datasetXml, STLConfigurationObj conf, string timeZone)
        {
            // Only the folder path is parsed with FixUserNameBackspace set. The path is then
            // looked up within the configured volume.
            var tokenOptions = new ParseTokenOptions { FixUserNameBackspace = true };
            return LFHelper.Current.TryGetFolderByPath(
                session,
                null,
                AttributeToken.Current.ParseTokensDecoded(datasetXml, conf.STLConf.FolderPath, null, false, timeZone, -1, ConvertToLocalDateFormat.ConvertToLocalDate, true, false, null, true, tokenOptions),
                conf.STLConf.Volume);
        }

        private static string GetDocumentName(XmlDocument datasetXml, STLConfigurationObj conf, string timeZone, bool isActionHistory = false)
        {
            // TrimEnd with an empty array removes trailing white space. A name that ends up empty
            // falls back to the localized blank resource string.
            string documentName = AttributeToken.Current.ParseTokensDecoded(datasetXml, isActionHistory ? conf.STLConf.ActionHistoryName : conf.STLConf.DocumentName, null, false, timeZone, -1, ConvertToLocalDateFormat.ConvertToLocalDate, true, false, null, true).TrimEnd(Array.Empty<char>());
            if (String.IsNullOrEmpty(documentName))
            {
                documentName = FormsResource.Properties.Resources.STR_BLANK;
            }
            return documentName;
        }

        private static string GetVolume(FolderInfo folder, STLConfigurationObj conf)
        {
            if (!String.IsNullOrEmpty(conf.STLConf.Volume))
            {
                return conf.STLConf.Volume;
            }
            else
            {
                return folder.VolumeName;
            }
        }
    }
}
