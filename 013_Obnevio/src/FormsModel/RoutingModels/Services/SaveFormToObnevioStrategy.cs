/*
 * Saves a submitted form to the repository. It converts the form and its action history to files,
 * imports them as the root document, and can also store the raw dataset XML. It then imports each
 * configured attachment into the root's folder or a separate one, and relates it to the root when
 * there is one. One instance carries the ids of one submission and fills one history context.
 * SaveToObnevio runs the main-form save first so that its root document can be handed to every
 * attachment save. Database changes are committed after access tokens are created, after they are
 * removed, and after the attachments of each field are imported.
 */
namespace FormsModel.RoutingModels.Services
{
    using Forms.Persistence.EntityFramework.Repositories;
    using FormsDataObjects.SaveToObnevio;
    using Obnevio.Forms.CommonUtils;
    using Obnevio.Forms.EntityModels;
    using Obnevio.Forms.Routing;
    using Obnevio.Forms.Routing.Services;
    using Obnevio.RepositoryAccess;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Xml;

    public class SaveFormToObnevioStrategy : ISaveToObnevioStrategy
    {
        /// <summary>
        /// Passed to every Commit call in this class.
        /// </summary>
        private const int FORM_CONFIGURATION_ID = 0;
        private IEntityContext _AppContext;
        private IRoutingContext _RoutingContext;
        private int _FormId;
        private int _InstanceId;
        private int _SubmissionId;
        private int _CallingStepId;
        /// <summary>
        /// Created once in the constructor and filled by the save steps; a second SaveToObnevio
        /// call on the same instance adds to it rather than starting afresh.
        /// </summary>
        private SaveToObnevioHistoryContext _ContextData;

        public SaveFormToObnevioStrategy(IEntityContext appContext, IRoutingContext routingContext, int formId, int instanceId, int submissionId, int callingStepId)
        {
            _AppContext = appContext;
            _RoutingContext = routingContext;
            _FormId = formId;
            _InstanceId = instanceId;
            _SubmissionId = submissionId;
            _CallingStepId = callingStepId;
            _ContextData = new SaveToObnevioHistoryContext();
        }

        public SaveToObnevioHistoryContext SaveToObnevio(Session session, XmlDocument datasetXml, List<STLConfigurationObj> STLConfigList, SaveToObnevioParameters saveToObnevioParameters)
        {
            _AppContext.TraceMethodEnter<SaveFormToObnevioStrategy>(null, nameof(SaveToObnevio));
            // The main form's configuration is the entry with AttachmentId 0, and First throws if
            // there is none; its settings decide whether any attachment is saved.
            STLConfigurationObj formConfig = STLConfigList.First(c => c.AttachmentId == 0);
            var rootDoc = SaveMainFormToObnevio(session, datasetXml, formConfig, saveToObnevioParameters);
            if (!formConfig.STLConf.ExcludeAttachmentWhenSave)
            {
                // Attachment entries are handled in ascending AttachmentId order, so for ids 7, 2
                // and 5 the imports run for 2, then 5, then 7.
                foreach (STLConfigurationObj conf in STLConfigList.Where(c => c.AttachmentId != 0).OrderBy(i => i.AttachmentId))
                {
                    conf.STLConf = SaveToObnevioValidationHelper.ValidateSTLConfiguration(conf.STLConf, true);
                    // Set after validation so the main form's IgnorePageError is what each
                    // attachment finally uses, whatever its own configuration held.
                    conf.STLConf.IgnorePageError = formConfig.STLConf.IgnorePageError;
                    if (!conf.STLConf.ExcludeAttachmentWhenSave)
                    {
                        // rootDoc is null when the main form was not saved as a document, and the
                        // attachment save then finds its folder another way.
                        SaveAttachmentToObnevio(session, datasetXml, conf, rootDoc, saveToObnevioParameters.TimeZone, formConfig);
                    }
                }
            }
            _AppContext.TraceMethodExit<SaveFormToObnevioStrategy>(nameof(SaveToObnevio));
            return _ContextData;
        }

        /// <summary>
        /// Records the root document and its parent folder in the context; a null document leaves
        /// the context unchanged, and otherwise RepositoryName is overwritten from the parent
        /// folder's session.
        /// </summary>
        private void PopulateContextDataWithDocument(DocumentInfo docInfo)
        {
            if (docInfo != null)
            {
                _ContextData.DocumentId = docInfo.Id.ToString();
                _ContextData.DocumentName = docInfo.Name;
                _ContextData.DocumentPath = docInfo.Path;

                var parentFolder = docInfo.GetParentFolder();
                _ContextData.FolderId = parentFolder.Id.ToString();
                _ContextData.FolderName = parentFolder.Name;
                _ContextData.FolderPath = parentFolder.Path;
                _ContextData.RepositoryName = parentFolder.Session.Repository.Name;
            }
        }

        /// <summary>
        /// Adds one entry to each of the four parallel attachment lists, keeping their indexes
        /// aligned; folderInfo must be non-null whenever attachInfo is. RepositoryName is only
        /// filled if no earlier step set it.
        /// </summary>
        private void PopulateContextDataWithAttachment(DocumentInfo attachInfo, FolderInfo folderInfo)
        {
            if (attachInfo != null)
            {
                _ContextData.AttachmentIds.Add(attachInfo.Id.ToString());
                _ContextData.AttachmentFolderIds.Add(folderInfo.Id.ToString());
                _ContextData.AttachmentNames.Add(attachInfo.Name);
                _ContextData.AttachmentFolders.Add(folderInfo.Path);
                if (_ContextData.RepositoryName == null)
                {
                    _ContextData.RepositoryName = folderInfo.Session.Repository.Name;
                }
            }
        }

        /// <summary>
        /// When SaveAs is set, converts and imports the form and action history and returns the
        /// root document; otherwise the root stays null. In both cases SaveBPtoXML then runs if
        /// configured and receives whatever root was produced.
        /// </summary>
        private DocumentInfo SaveMainFormToObnevio(Session session, XmlDocument datasetXml, STLConfigurationObj conf, SaveToObnevioParameters saveToObnevioParameters)
        {
            _AppContext.TraceMethodEnter<SaveFormToObnevioStrategy>(null, nameof(SaveMainFormToObnevio));
            DocumentInfo rootDoc = null;
            bool documentCheckedOut;
            if (conf.STLConf.SaveAs)
            {
                // Two descriptors built from the same configuration: one receives the converted
                // form's file, the other the action history's file.
                var dataToBeConvertedConf = new SaveToObnevioDocument(conf);
                var actionHistoryConf = new SaveToObnevioDocument(conf);
                STLTokenRepository tokenRepository = new STLTokenRepository(_AppContext);
                Guid tokenGuid = Guid.Empty;
                Guid historyTokenGuid = Guid.Empty;
                FormRepository formRepository = new FormRepository(_AppContext);
                var currentForm = formRepository.Find(_FormId);
                // If the form is not found, width is null and the entire-form setting passed to
                // the builder is false.
                int? formWidth = currentForm?.form_width;
                int numberOfGeneratedPdfs = 0;
                string actionHistoryTitle = null;

                if (conf.STLConf.ActionHistoryTitle != null)
                {
                    // The title is token-parsed against the dataset only when one is configured;
                    // otherwise null goes to the action history URL.
                    actionHistoryTitle = AttributeToken.Current.ParseTokensDecoded(datasetXml, conf.STLConf.ActionHistoryTitle, null, false, saveToObnevioParameters.TimeZone, -1, ConvertToLocalDateFormat.MMDDYYYY, true, false, null, true, null, false, false, 0);
                }

                try
                {
                    // Generate tokens for resource access with current instanceId.
                    tokenRepository.GeneratePdfTokens(_RoutingContext.MainProcessInstanceId.ToString(), out tokenGuid, out historyTokenGuid);
                    // Committed at once so the new tokens are stored before the converter runs
                    // with URLs that carry them.
                    _AppContext.Commit(FORM_CONFIGURATION_ID);

                    // Build options for puppeteer
                    var optionsBuilder = new PuppeteerOptionsBuilder()
                        .SetFormUrl(tokenGuid, _RoutingContext.MainProcessInstanceId, _FormId, _RoutingContext.ProcessId, _RoutingContext.BPId, _SubmissionId, _RoutingContext.FormsHost, _CallingStepId)
                        .SetActionHistoryUrl(historyTokenGuid, _RoutingContext.MainProcessInstanceId, _RoutingContext.FormsHost, saveToObnevioParameters.TimeZone, conf.STLConf.SaveHistory, true, actionHistoryTitle)
                        .SetMaxTimeout()
                        .SetOutputFilePath(_RoutingContext.MainProcessInstanceId, _FormId, dataToBeConvertedConf.ImportType)
                        .SetOutputActionHistoryFilePath(conf.STLConf.ActionHistorySavedPlace, _RoutingContext.MainProcessInstanceId, _FormId)
                        .SetPrintingLanguage(Thread.CurrentThread.CurrentCulture.Name)
                        .SetFormSettings(currentForm != null ? currentForm.saveMode == SaveMode.EntireForm : false, formWidth)
                        .SetLetterSize();

                    var htmlConversion = new MultiFormHtmlToPdfConverter(_RoutingContext.MainProcessInstanceId, _RoutingContext.BPId, optionsBuilder.GetOptions());
                    var outputFiles = htmlConversion.Convert();

                    // Only a count of 1 or 2 leads to an import below, so with no outputs no root
                    // document is created.
                    numberOfGeneratedPdfs = outputFiles.Count;
                    if (outputFiles.Count > 1)
                    {
                        // With two outputs, the first path is the action history and the second is
                        // the form.
                        actionHistoryConf.SetFileName(outputFiles[0]);
                        dataToBeConvertedConf.SetFileName(outputFiles[1]);
                    }
                    else if (outputFiles.Count == 1)
                    {
                        // A single path goes to the form unless the format is noform and the path
                        // is non-empty, in which case it is the action history. For example, a
                        // noform save returning "h.pdf" fills actionHistoryConf, while a pdf save
                        // returning the same path fills dataToBeConvertedConf.
                        if (outputFiles[0] == string.Empty || dataToBeConvertedConf.ImportType != LFHelper.TypeImport.NO_FORM)
                        {
                            dataToBeConvertedConf.SetFileName(outputFiles[0]);
                        }
                        else
                        {
                            actionHistoryConf.SetFileName(outputFiles[0]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // AutoRetrying is nullable and null counts as not retrying, so the error is
                    // logged at full severity unless an automatic retry is known to be under way.
                    // The exception is rethrown either way.
                    if (!_RoutingContext.AutoRetrying ?? true)
                    {
                        FormsLoggingService.Current.HandleError(_AppContext, ex);
                    }
                    else
                    {
                        FormsLoggingService.Current.HandleInfoError(_AppContext, ex);
                    }

                    throw;
                }
                finally
                {
                    // Delete tokens after receiving responses from services.
                    if (tokenGuid != Guid.Empty)
                    {
                        tokenRepository.Delete(tokenGuid);
                    }
                    if (historyTokenGuid != Guid.Empty)
                    {
                        tokenRepository.Delete(historyTokenGuid);
                    }

                    // Commits the token deletions; the Guid.Empty checks above skip deletion when
                    // generation failed before the ids were assigned.
                    _AppContext.Commit(FORM_CONFIGURATION_ID);
                }

                // Save pdfs to repository
                try
                {
                    // The action history is imported first and recorded in the context, then the
                    // form is imported, so the root returned is the form.
                    if (numberOfGeneratedPdfs == 2)
                    {
                        DocumentInfo actionHistoryDoc = SaveToObnevioMetadataHelper.SetupRootDoc(session, datasetXml, conf, saveToObnevioParameters, actionHistoryConf, true, out documentCheckedOut);
                        // Keeps everything before the last backslash; for "\Forms\Hist" this gives
                        // "\Forms", and a path with no backslash is kept whole.
                        var path = actionHistoryDoc.Path.Substring(0, actionHistoryDoc.Path.LastIndexOf('\\') > -1 ? actionHistoryDoc.Path.LastIndexOf('\\') : actionHistoryDoc.Path.Count());
                        _ContextData.ActionHistory = new FormsSTRDocumentInfo();
                        _ContextData.ActionHistory.Name = actionHistoryDoc.Name;
                        _ContextData.ActionHistory.EntryId = actionHistoryDoc.Id.ToString();
                        _ContextData.ActionHistory.FolderPath = path;
                        _ContextData.ActionHistory.FolderId = actionHistoryDoc.ParentId.ToString();

                        rootDoc = SaveToObnevioMetadataHelper.SetupRootDoc(session, datasetXml, conf, saveToObnevioParameters, dataToBeConvertedConf, false, out documentCheckedOut);
                    }
                    else if (numberOfGeneratedPdfs == 1)
                    {
                        // The single file is imported from whichever descriptor received it and
                        // becomes the root even when it is the action history, which is then not
                        // recorded in ActionHistory.
                        if (actionHistoryConf.FileName != null)
                        {
                            rootDoc = SaveToObnevioMetadataHelper.SetupRootDoc(session, datasetXml, conf, saveToObnevioParameters, actionHistoryConf, true, out documentCheckedOut);
                        }
                        else
                        {
                            rootDoc = SaveToObnevioMetadataHelper.SetupRootDoc(session, datasetXml, conf, saveToObnevioParameters, dataToBeConvertedConf, false, out documentCheckedOut);
                        }
                    }

                    PopulateContextDataWithDocument(rootDoc);
                }
                finally
                {
                    // Delete temporary pdfs after save to repository
                    if (actionHistoryConf.FileName != null)
                    {
                        IOUtil.Current.SafeDeleteFile(actionHistoryConf.FileName);
                    }
                    IOUtil.Current.SafeDeleteFile(dataToBeConvertedConf.FileName);
                }
            }

            // Runs whether or not SaveAs was set; with SaveAs off the root passed here is null.
            if (conf.STLConf.SaveBPtoXML)
            {
                SaveBPtoXML(session, datasetXml, conf, saveToObnevioParameters, rootDoc, out documentCheckedOut);
            }
            _AppContext.TraceMethodExit<SaveFormToObnevioStrategy>(nameof(SaveMainFormToObnevio));
            return rootDoc;
        }

        /// <summary>
        /// Imports each uploaded file referenced by one attachment field in the dataset. Each file
        /// is named and placed using tokens, gets template and author metadata, and is related to
        /// the root document when there is one. Each import is recorded in the context, and
        /// afterwards each attachment's repository entry id is updated.
        /// </summary>
        private void SaveAttachmentToObnevio(Session session, XmlDocument datasetXml, STLConfigurationObj conf, DocumentInfo rootddoc, string timeZone, STLConfigurationObj formConf)
        {
            // Matches only a root element named dataset; the XPath below still searches the whole
            // document for elements whose a_id equals this AttachmentId.
            XmlNode ds = datasetXml.SelectSingleNode("dataset");
            List<int> attachUserFieldIds = new List<int>();
            foreach (XmlNode grid in ds.SelectNodes("//*[@a_id='" + conf.AttachmentId + "']"))
            {
                foreach (XmlNode row in grid.ChildNodes)
                {
                    var member_link = row.Attributes["attachment_id"];
                    // Rows without attachment_id are skipped, and a non-numeric value makes
                    // Convert.ToInt32 throw.
                    if (member_link != null)
                        attachUserFieldIds.Add(Convert.ToInt32(member_link.Value));
                }
            }

            // Need to pass into entity model API
            var attachments = cf_bp_attachment_data.GetAttachmentsByIdList(_AppContext, attachUserFieldIds.ToArray());
            if (attachments != null && attachments.Count() > 0)
            {
                // A separate path needs both the flag and a non-empty folder path; the folder is
                // then resolved for each attachment using that attachment's instance index.
                bool separateFolderPath = conf.STLConf.SaveInDifferentPath && !string.IsNullOrEmpty(conf.STLConf.FolderPath);
                FolderInfo parentFolder = null;
                FolderInfo folderForAttach;
                // The folder comes from the root document's folder first, then from the main
                // form's token-parsed folder path, and otherwise stays null until the lookup
                // inside the loop.
                if (rootddoc != null)
                {
                    folderForAttach = rootddoc.GetParentFolder();
                }
                else if (!separateFolderPath)
                {
                    string rootFolder = formConf.STLConf.FolderPath;
                    folderForAttach = LFHelper.Current.TryGetFolderByPath(session, null, AttributeToken.Current.ParseTokensDecoded(datasetXml, rootFolder, null, false, timeZone, -1, ConvertToLocalDateFormat.MMDDYYYY, true, false, null, true, null, false, false, 0), conf.STLConf.Volume);
                }
                else
                    folderForAttach = null;
                foreach (var attach in attachments)
                {
                    // The default attachment-name placeholder is replaced by the uploaded file's
                    // name without extension before tokens are parsed.
                    string attachDocName = conf.STLConf.DocumentName.Replace(FormsResource.Properties.NoTranslate.STR_DEFAULT_STL_ATTACHNAME, Path.GetFileNameWithoutExtension(attach.file_name));
                    var bpData = cf_bp_attachment_data.GetBPDataByAttachmentId(_AppContext, attach.attachment_id);
                    // Attachments with no stored member path are not imported, though they still
                    // receive the entry id update after the loop.
                    if (!string.IsNullOrEmpty(bpData?.member_path))
                    {
                        // Parse multi-instance index from the member_path of the attachment
                        string memberPath = bpData.member_path;
                        // For the member path "grid_3.file", "_" is at 4 and the next "." at 6, so
                        // "3" parses and ins is 3. With no "_", or no "." after it, ins stays -1;
                        // if the text is not a number, TryParse sets ins to 0.
                        int multiInstIndex = memberPath.IndexOf("_");
                        int ins = -1;
                        if (multiInstIndex != -1)
                        {
                            int slashIndex = memberPath.IndexOf(".", multiInstIndex);
                            if (slashIndex != -1)
                                int.TryParse(memberPath.Substring(multiInstIndex + 1, slashIndex - (multiInstIndex + 1)), out ins);
                        }

                        if (separateFolderPath) //// do not look up the parent folder from the root doc.
                        {
                            folderForAttach = LFHelper.Current.TryGetFolderByPath(session, parentFolder, AttributeToken.Current.ParseTokensDecoded(datasetXml, conf.STLConf.FolderPath, null, false, timeZone, -1, ConvertToLocalDateFormat.MMDDYYYY, true, false, null, true, null, false, false, ins), conf.STLConf.Volume);
                        }

                        // Tokens are parsed with ins so repeated fields resolve to this
                        // attachment's row; an empty result falls back to the blank-name resource.
                        attachDocName = AttributeToken.Current.ParseTokensDecoded(datasetXml, attachDocName, null, false, timeZone, -1, ConvertToLocalDateFormat.MMDDYYYY, true, false, null, true, null, false, false, ins);
                        if (string.IsNullOrEmpty(attachDocName))
                            attachDocName = FormsResource.Properties.Resources.STR_BLANK;

                        bool documentCheckedOut = false;
                        DocumentInfo newDoc = null;
                        try
                        {
                            // The configured volume wins; when it is empty, the target folder's
                            // volume is used.
                            newDoc = new LFHelper(_AppContext).TryImportAttachment(session, attach, folderForAttach, string.IsNullOrEmpty(conf.STLConf.Volume) ? folderForAttach.VolumeName : conf.STLConf.Volume, attachDocName, Path.GetExtension(attach.file_name), conf.STLConf.IgnorePageError, out documentCheckedOut);
                            if (newDoc != null)
                            {
                                // Assign the Template to the child documents
                                var config = conf.STLConf.UseFormFieldSettings ? formConf.STLConf : conf.STLConf;
                                // With UseFormFieldSettings the main form's template and field
                                // mapping are applied instead of the attachment's own.
                                SaveToObnevioMetadataHelper.AssignTemplateAndFields(newDoc, config.MapToTemplate, config.MTTlist, datasetXml, timeZone, config.SaveRTFAsPlainText, rootddoc, ins);
                                // Assign the Author/Assigned for each child document
                                SaveToObnevioMetadataHelper.AssignGeography(session, newDoc, datasetXml, conf.STLConf, timeZone, repeatNum: ins);

                                // Assign the relationship between this child and the root
                                if (rootddoc != null)
                                {
                                    SaveToObnevioMetadataHelper.AssignDocRelationships(rootddoc, newDoc, conf.STLConf);
                                }

                                PopulateContextDataWithAttachment(newDoc, folderForAttach);
                            }
                        }
                        catch
                        {
                            // A document that the import created but did not check out is deleted
                            // and saved so no partial entry remains; the exception is then
                            // rethrown and the finally still disposes it.
                            if (!documentCheckedOut && newDoc != null)
                            {
                                newDoc.Delete();
                                newDoc.Save();
                            }
                            throw;
                        }
                        finally
                        {
                            // A checked-out document is checked in before disposal, on success and
                            // on failure.
                            if (newDoc != null)
                            {
                                if (documentCheckedOut)
                                {
                                    newDoc.CheckIn();
                                }
                                newDoc.Dispose();
                            }
                        }
                    }
                }

                // One commit after all attachments of this field have been imported.
                _AppContext.Commit(FORM_CONFIGURATION_ID);

                // Need to call into entity model API to update cf_bp_attachment_data table
                foreach (var attach in attachments)
                {
                    Obnevio.Forms.CommonUtils.Attachments.AttachmentHelper.Instance.UpdateAttachmentLfEntryId(_AppContext, attach);
                }
            }
        }

        /// <summary>
        /// Stores the raw dataset XML as its own document in the parameters' folder and applies the
        /// main form's template and fields with repeat index 0. It also records the document as
        /// BpDataXML. documentCheckedOut is cleared first so it is defined even if creation throws.
        /// </summary>
        private void SaveBPtoXML(Session session, XmlDocument datasetXml, STLConfigurationObj conf, SaveToObnevioParameters saveToObnevioParameters, DocumentInfo rootDocument, out bool documentCheckedOut)
        {
            _AppContext.TraceMethodEnter<SaveFormToObnevioStrategy>(null, nameof(SaveBPtoXML));
            DocumentInfo docInfo = null;
            documentCheckedOut = false;
            try
            {
                // When the repository lists xml among its image conversion extensions (compared
                // case-insensitively), the data is imported as text; otherwise it is imported as
                // an electronic file, and only then may an extension be added to the name.
                bool importEDoc = LFHelper.Current.GetImgConvertionExtensions(session).Contains("xml", StringComparer.OrdinalIgnoreCase);
                // The name is the parameters' document name with "- XML" appended, e.g. "Order 12-
                // XML", created with overwriteDoc set to false.
                docInfo = LFHelper.Current.CreateNewLFDocument(session, saveToObnevioParameters.DocumentName + "- XML", saveToObnevioParameters.Folder, overwriteDoc: false, saveToObnevioParameters.Volume, ".xml", (!importEDoc && saveToObnevioParameters.AddExtension), out documentCheckedOut);
                SaveToObnevioMetadataHelper.AssignTemplateAndFields(docInfo, conf.STLConf.MapToTemplate, conf.STLConf.MTTlist, datasetXml, saveToObnevioParameters.TimeZone, conf.STLConf.SaveRTFAsPlainText, rootDocument, 0);

                //Write the xml data to the repository
                byte[] xmlData = System.Text.Encoding.UTF8.GetBytes(datasetXml.InnerXml);

                _ContextData.BpDataXML = new FormsSTRDocumentInfo();
                _ContextData.BpDataXML.Name = docInfo.Name;
                _ContextData.BpDataXML.EntryId = docInfo.Id.ToString();
                _ContextData.BpDataXML.FolderPath = saveToObnevioParameters.Folder.Path;
                _ContextData.BpDataXML.FolderId = saveToObnevioParameters.Folder.Id.ToString();
                // Only filled if saving the root document did not set it already.
                if (_ContextData.RepositoryName == null)
                {
                    _ContextData.RepositoryName = session.Repository.Name;
                }

                if (importEDoc)
                {
                    using (MemoryStream fs = RecyclableMemoryStreamHelper.Current.GetStream(xmlData))
                    {
                        LFHelper.Current.ImportTxt(docInfo, fs);
                    }
                }
                else
                {
                    using (MemoryStream fs = RecyclableMemoryStreamHelper.Current.GetStream(xmlData))
                    {
                        LFHelper.Current.ImportEFile(docInfo, fs, ".xml");
                    }
                }
            }
            finally
            {
                // Checks in and disposes the document whether or not the import succeeded.
                if (docInfo != null)
                {
                    if (documentCheckedOut)
                    {
                        docInfo.CheckIn();
                    }
                    docInfo.Dispose();
                }
            }
            _AppContext.TraceMethodExit<SaveFormToObnevioStrategy>(nameof(SaveBPtoXML));
        }
    }
}
