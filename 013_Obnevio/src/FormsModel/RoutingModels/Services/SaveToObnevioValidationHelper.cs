/*
 * Prepares and checks save-to-repository settings for routing. ValidateSTLConfiguration fills
 * missing settings with defaults and returns the same object, which is then used to build save
 * parameters. ValidateSTLConf collects problems as routing errors rather than throwing. When no
 * connection is given, it skips every check that needs repository lists (volumes, links, templates
 * and fields), so an offline process validates only names and paths. AddNewRoutingError formats a
 * localized message and appends the error the parent task creates.
 */
using Obnevio.Forms.Routing;
using Obnevio.RepositoryAccess;
using System.Collections.Generic;
using FormsDataObjects.SaveToObnevio;
using System.Linq;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;

namespace FormsModel.RoutingModels.Services
{
    /// <summary>
    /// Helper for validating Save to Obnevio
    /// </summary>
    public class SaveToObnevioValidationHelper
    {
        /// <summary>
        /// Validate and get values for folder path, document name, and volume name
        /// </summary>
        /// <param name="conf">Script to validate</param>
        /// <param name="isAttachment"></param>
        public static STLConf ValidateSTLConfiguration(STLConf conf, bool isAttachment)
        {
            // The folder path is defaulted for both documents and attachments. The document name
            // and action history name are defaulted only for non-attachments.
            if (string.IsNullOrEmpty(conf.FolderPath))
            {
                conf.FolderPath = FormsResource.Properties.Resources.STR_DEFAULT_STL_FOLDER;
            }
            if (string.IsNullOrEmpty(conf.DocumentName) && !isAttachment)
            {
                conf.DocumentName = FormsResource.Properties.NoTranslate.STR_DEFAULT_STL_DOCNAME;
            }

            // The document name is defaulted first because, when action history is saved with the
            // AsersionHistoryFile option, the action history name copies it. Otherwise the name is
            // the action-history resource, an underscore and the default document name.
            if (string.IsNullOrEmpty(conf.ActionHistoryName) && !isAttachment)
            {
                if (conf.ActionHistorySavedPlace == ActionHistorySavedPlace.AsersionHistoryFile)
                {
                    conf.ActionHistoryName = conf.DocumentName;
                }
                else
                {
                    conf.ActionHistoryName = FormsResource.Properties.Resources.STR_ACTION_HISTORY_FILE + "_" + FormsResource.Properties.NoTranslate.STR_DEFAULT_STL_DOCNAME;
                }
            }
            // Null mapping lists become empty lists, so loops over FTlist and MTTlist run zero
            // times instead of failing.
            if (conf.FTlist == null)
            {
                conf.FTlist = new List<FieldMapping>();
            }
            if (conf.MTTlist == null)
            {
                conf.MTTlist = new List<FieldMapping>();
            }
            return conf;
        }
        /// <summary>
        /// Add new error to errors array
        /// </summary>
        /// <param name="routingErrors">Array of routing errors</param>
        /// <param name="localizedErrorMessage"></param>
        /// <param name="parentTask"></param>
        /// <param name="process"></param>
        /// <param name="rawErrorMessage"></param>
        /// <param name="errorMessageArguments"></param>
        public static void AddNewRoutingError(List<RoutingValidationError> routingErrors, string localizedErrorMessage, ServiceTask parentTask, RoutingProcess process, string rawErrorMessage, params string[] errorMessageArguments)
        {
            // The localized text is filled in with the arguments. The raw message key is also
            // passed to CreateRoutingError.
            var error = parentTask.CreateRoutingError(process, string.Format(localizedErrorMessage, errorMessageArguments), rawErrorMessage);
            routingErrors.Add(error);
        }

        public static void ValidateSTLConf(STLConf conf, List<RoutingValidationError> routingErrors, RoutingProcess process, ServiceTask parentTask, Session conn, bool isAttachment, List<string> volumeList, List<STLConfDocLink> linkList, List<string> templateList, List<FieldInfo> fieldList, bool ExcludeAllAttachmentsWhenSave)
        {

            // An attachment is skipped when all attachments are excluded or when this attachment's
            // own exclude flag is set, and then no errors are added for it.
            if (isAttachment && (ExcludeAllAttachmentsWhenSave || (!ExcludeAllAttachmentsWhenSave && conf.ExcludeAttachmentWhenSave)))
            {
                return;
            }
            if (string.IsNullOrEmpty(conf.DocumentName)) // folder path and volume name only available in STL
            {
                AddNewRoutingError(routingErrors, FormsResource.Properties.Resources.STR_VALIDATE_STL_NO_DOC_NAME, parentTask, process, "STR_VALIDATE_STL_NO_DOC_NAME", parentTask.Name, process.Name);
            }

            // The action-history name is required only for a non-attachment that is saved with
            // history kept in separate files.
            if (!isAttachment && conf.SaveAs && conf.SaveHistory && conf.ActionHistorySavedPlace == ActionHistorySavedPlace.AsSeparatedFiles && string.IsNullOrEmpty(conf.ActionHistoryName))
            {
                AddNewRoutingError(routingErrors, FormsResource.Properties.Resources.STR_VALIDATE_STL_NO_ACTION_HISTORY_NAME, parentTask, process, "STR_VALIDATE_STL_NO_ACTION_HISTORY_NAME", parentTask.Name, process.Name);
            }
            // Because && binds before ||, an empty folder path is an error for any non-attachment,
            // and for an attachment only when it saves to a different path.
            if (conf.SaveInDifferentPath && string.IsNullOrEmpty(conf.FolderPath) || (!isAttachment && string.IsNullOrEmpty(conf.FolderPath))) // doc path is mandatoy in STL, but not in attachment
            {
                AddNewRoutingError(routingErrors, FormsResource.Properties.Resources.STL_VALIDATE_STL_NO_FOLDER_PATH, parentTask, process, "STL_VALIDATE_STL_NO_FOLDER_PATH", parentTask.Name, process.Name);
            }
            if (conn != null) //search for volume name, offline process skips this part
            {
                // Only the empty string means no volume. Any other value, including null, must
                // match an entry in volumeList.
                bool found = (conf.Volume == "") || volumeList.Exists((v) => v == conf.Volume);
                if (!found)
                {
                    AddNewRoutingError(routingErrors, FormsResource.Properties.Resources.STL_VALIDATE_STL_INVALID_VOLUME, parentTask, process, "STL_VALIDATE_STL_INVALID_VOLUME", parentTask.Name, process.Name);
                }
            }
            if (isAttachment && conn != null) //search for document relationship, offline process skips this part
            {
                STLConfDocLink docRel = conf.DocumentRelationship;
                // A relationship counts as configured when either its id is nonzero or its right
                // link is set, and then it must match a list entry on both id and right link.
                if (docRel != null && (docRel.Id != 0 || docRel.RightLink != null))
                {
                    if (!linkList.Exists((l) => l.Id == docRel.Id && l.RightLink == docRel.RightLink))
                    {
                        AddNewRoutingError(routingErrors, FormsResource.Properties.Resources.STL_VALIDATE_STL_INVALID_DOCRELATION, parentTask, process, "STL_VALIDATE_STL_INVALID_DOCRELATION", parentTask.Name, process.Name);
                    }
                }
            }

            if (conn != null) //search for template and fields, offline process skips this part
            {
                // An attachment that uses form field settings skips template and field checks.
                if (!isAttachment || !conf.UseFormFieldSettings) //check rules only for non-attachment or for attachment without USEFF
                {
                    // An empty template or the no-template marker needs no lookup; any other name
                    // must be in templateList.
                    if (conf.MapToTemplate != "" && conf.MapToTemplate != STLConf.STR_NO_TEMPLATE && !templateList.Contains(conf.MapToTemplate))
                    {
                        AddNewRoutingError(routingErrors, FormsResource.Properties.Resources.STL_VALIDATE_STL_MTT, parentTask, process, "STL_VALIDATE_STL_MTT", parentTask.Name, process.Name);
                    }

                    foreach (FieldMapping fieldMapping in conf.MTTlist)
                    {
                        // Each mapped field must exist by name. Because HasFlag is given Read |
                        // Write, a field lacking either right is reported as read-only.
                        if (!fieldList.Exists((a) => a.Name == fieldMapping.Field))
                        {
                            AddNewRoutingError(routingErrors, FormsResource.Properties.Resources.STR_VALIDATE_STL_NON_EXIST_FIELD, parentTask, process, "STR_VALIDATE_STL_NON_EXIST_FIELD", fieldMapping.Field, parentTask.Name, process.Name);
                        }
                        else if (!fieldList.First((fl) => fl.Name == fieldMapping.Field).GetEffectiveRights().HasFlag(FieldRights.Read | FieldRights.Write))
                        {
                            AddNewRoutingError(routingErrors, FormsResource.Properties.Resources.STR_VALIDATE_STL_READ_ONLY_FIELD, parentTask, process, "STR_VALIDATE_STL_READ_ONLY_FIELD", fieldMapping.Field, parentTask.Name, process.Name);
                        }
                    }

                }
            }
            if (conn != null && !isAttachment) //search for folder template and folder fields, no validation for attachments, offline process skips this part
            {
                // The folder template is not looked up when it is empty, the leave or no-template
                // marker, or the same-form marker with no document template. Example: same-form
                // with MapToTemplate "Invoice" checks "Invoice".
                if (conf.FolderTemplate != "" && !(conf.FolderTemplate == STLConf.STR_SAME_FORM_TEMPLATE && conf.MapToTemplate == "") && conf.FolderTemplate != STLConf.STR_LEAVE_TEMPLATE && conf.FolderTemplate != STLConf.STR_NO_TEMPLATE)
                {
                    string folderTemplate = conf.FolderTemplate == STLConf.STR_SAME_FORM_TEMPLATE ? conf.MapToTemplate : conf.FolderTemplate;
                    // The no-template test here covers the same-form marker resolving to a
                    // MapToTemplate that is itself the no-template marker.
                    if (!templateList.Contains(folderTemplate) && folderTemplate != STLConf.STR_NO_TEMPLATE)
                    {
                        AddNewRoutingError(routingErrors, FormsResource.Properties.Resources.STL_VALIDATE_STL_FT, parentTask, process, "STL_VALIDATE_STK_FT", parentTask.Name, process.Name);
                    }
                }
                // Folder field mappings are checked against the same field list and rights rule as
                // document mappings, but with the folder-specific missing-field message.
                foreach (FieldMapping fieldMapping in conf.FTlist)
                {
                    if (!fieldList.Exists((a) => a.Name == fieldMapping.Field))
                    {
                        AddNewRoutingError(routingErrors, FormsResource.Properties.Resources.STR_VALIDATE_STL_NON_EXIST_FOLDER_FIELD, parentTask, process, "STR_VALIDATE_STL_NON_EXIST_FOLDER_FIELD", fieldMapping.Field, parentTask.Name, process.Name);
                    }
                    else if (!fieldList.First((fl) => fl.Name == fieldMapping.Field).GetEffectiveRights().HasFlag(FieldRights.Read | FieldRights.Write))
                    {
                        AddNewRoutingError(routingErrors, FormsResource.Properties.Resources.STR_VALIDATE_STL_READ_ONLY_FIELD, parentTask, process, "STR_VALIDATE_STL_READ_ONLY_FIELD", fieldMapping.Field, parentTask.Name, process.Name);
                    }
                }

            }
        }

    }
}
