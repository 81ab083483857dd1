/*
 * Copies form data onto a repository document or folder: mapped field values, a template name, an
 * optional geography value and links between a root document and an attachment.
 * AssignTemplateAndFields and AssignGeography both resolve each configured token against the same
 * dataset XML, with the same time zone and repeat number, and write the results onto the entry.
 * SetupRootDoc runs the steps in order: create the document, assign template and fields, assign
 * geography, then import the file. If any step fails, it deletes a document that was not checked
 * out. On every path it checks the document in if needed and then disposes it.
 */
using FormsDataObjects.SaveToObnevio;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;
using Obnevio.RepositoryAccess;
using Obnevio.RepositoryAccess.Spatial;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;

namespace FormsModel.RoutingModels.Services
{
    /// <summary>
    /// Provide assigning methods for metadata operations on a new Obnevio document or folder
    /// </summary>
    public static class SaveToObnevioMetadataHelper
    {
        public static void AssignGeography(Session conn, EntryInfo entry, XmlDocument datasetXml, STLConf conf, string timeZone, int repeatNum = 0)
        {
            // Servers that report a version number below 1030 get no geography at all, and the
            // entry is left unchanged.
            if (conn.ServerVersionNumber < 1030)
            {
                return;
            }
            var currentCulture = Thread.CurrentThread.CurrentCulture;
            // The culture is switched to en-US so that double.TryParse below reads "." as the
            // decimal separator whatever the thread's own culture is; the finally block puts the
            // original back even when an invalid coordinate throws.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                // The whole geography token resolves to one string of "a,b" pairs separated by
                // ";", using the repeat number passed in.
                var coordString = AttributeToken.Current.ParseTokensDecoded(datasetXml, conf.Geography, null, false, timeZone, -1, ConvertToLocalDateFormat.ConvertToLocalDate, true, false, null, false, null, false, false, repeatNum);

                var pointCoords = new List<Point2D>();
                // Skip the last point because it consists of a comma only.
                // If there's an empty variable, the last point is left empty
                // since there's a ";" before it and a "," after it.
                if (!string.IsNullOrEmpty(coordString))
                {
                    // Example: "10.5,20.25;," splits into "10.5,20.25" and ","; the lone comma is
                    // skipped, and only the first piece is turned into a point.
                    foreach (var coord in coordString.Split(';'))
                    {
                        if (coord.Trim() != ",")
                        {
                            var longLat = coord.Split(',');
                            double latitude;
                            double longitude;
                            // Each piece must be exactly two numbers. The second number is checked
                            // against -180..180 and the first against -90..90, then they are
                            // passed to GeoPoint in the order (second, first). For "10.5,20.25"
                            // this gives GeoPoint(20.25, 10.5).
                            if (longLat.Length == 2 &&
                                double.TryParse(longLat[1], out latitude) &&
                                double.TryParse(longLat[0], out longitude) &&
                                (latitude <= 180 && latitude >= -180) &&
                                (longitude <= 90 && longitude >= -90))
                            {
                                pointCoords.Add(new Point2D(new GeoPoint(latitude, longitude)));
                            }
                            else
                            {
                                // Any malformed piece, including an empty one such as the piece
                                // left by a trailing ";", rejects the whole string; the exception
                                // carries the full coordinate string and no partial geography is
                                // saved.
                                var ex = CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ErrorInvalidGeographyCoordinates, coordString);
                                throw ex;
                            }
                        }
                    }
                }

                if (pointCoords.Count != 0)
                {
                    byte[] geographyEWKB;
                    // A single point is stored as a point, and two or more as one multipoint. Both
                    // are converted from WKT to EWKB with spatial reference id 4326 (WGS 84).
                    if (pointCoords.Count == 1)
                    {
                        geographyEWKB = GeoConverter.WktToEwkb(pointCoords[0].ToString(), 4326);
                    }
                    else
                    {
                        geographyEWKB = GeoConverter.WktToEwkb(new MultiPoint(pointCoords.ToArray()).ToString(), 4326);
                    }

                    // The geography is set only when at least one point parsed, so an empty token
                    // leaves any existing geography as it is.
                    entry.SetGeographyData(new EntryGeography { GeoObject = geographyEWKB });
                }
            }
            finally
            {
                // Make sure to restore the original culture so that date conversions (like saving a date in formsDateTime) are always formatted correctly
                Thread.CurrentThread.CurrentCulture = currentCulture;
            }
        }

        /// <summary>
        /// Assign the field mapping assignments to the document or folder
        /// </summary>
        /// <param name="entry"></param>
        /// <param name="template"></param>
        /// <param name="fields"></param>
        /// <param name="datasetXml"></param>
        /// <param name="timeZone"></param>
        /// <param name="rootdoc"></param>
        public static void AssignTemplateAndFields(
            EntryInfo entry,
            string template,
            List<FieldMapping> fields,
            XmlDocument datasetXml,
            string timeZone,
            bool saveRTFAsPlainText = false,
            DocumentInfo rootdoc = null,
            int repeatNum = 0)
        {
            // Mapped fields overwrite entries in the entry's current values, and fields that are
            // not mapped keep what they already had.
            var newValues = entry.GetFieldValues();

            // With the same-form-template marker and a root document, the root's template and all
            // of its field values are copied as they are, and the field mapping list is ignored.
            if (STLConf.STR_SAME_FORM_TEMPLATE == template && null != rootdoc)
            {
                template = rootdoc.TemplateName;
                newValues = rootdoc.GetFieldValues();
            }
            else
            {
                foreach (var field in fields)
                {
                    var fieldInfo = Field.GetInfo(field.Field, entry.Session);
                    DateTime result = DateTime.Now;
                    var token = field.Variable;
                    var vfl = new List<object>();

                    var hasRow = AttributeToken.Current.IsTokenWithRow(token);
                    // A multi-value field whose token has no row reference gets one value per
                    // repeated token occurrence, parsed by index j; every other field gets a
                    // single value parsed with index -1.
                    if (fieldInfo.IsMultiValue && !hasRow)
                    {
                        // TestMultiTokens is called again on every loop test, and if it returns
                        // zero the field gets an empty list.
                        for (int j = 0; j < AttributeToken.Current.TestMultiTokens(datasetXml, token); j++)
                        {
                            string valueAfterParse = AttributeToken.Current.ParseTokensDecoded(datasetXml, token, null, false, timeZone, j, ConvertToLocalDateFormat.ConvertToLocalDate, true, false, null, false, null, false, false, repeatNum);
                            // Remove any formatting of user name
                            valueAfterParse = valueAfterParse.Replace('\u200F'.ToString(), String.Empty);

                            // If the field type is Date or Date/Time
                            if (fieldInfo.FieldType == FieldType.Date || fieldInfo.FieldType == FieldType.DateTime)
                            {
                                // When saving to the Obnevio repository, dates have to be in dd/mm/yyyy format
                                if (DateTime.TryParse(valueAfterParse, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out result))
                                {
                                    // A value that parses as a date in the current culture is
                                    // stored as a DateTime, and continue skips the rich-text
                                    // handling for it; a date string that fails to parse falls
                                    // through and is stored as text.
                                    vfl.Add(result);
                                    continue;
                                }
                            }

                            if (saveRTFAsPlainText)
                            {
                                // Example: a variable "{/a/b[row()]}" yields "/a/b[row()]", and
                                // removing "[row()]" leaves the XPath "/a/b", which is then looked
                                // up in the dataset.
                                Regex rx = new Regex("\\{(\\/[^{]*?)\\}", RegexOptions.IgnoreCase);
                                var match = rx.Match(field.Variable);
                                if (match.Success)
                                {
                                    // Tokens are checked in order, and the first one whose node
                                    // has type="richtext" converts the value to plain text; break
                                    // stops it from being converted twice.
                                    while (match.Success)
                                    {
                                        var x = match.Groups[1].Value;
                                        x = Regex.Replace(x, @"\[row\(\)\]", "", RegexOptions.IgnoreCase);
                                        if (datasetXml.SelectSingleNode(x) != null && datasetXml.SelectSingleNode(x).Attributes["type"] != null && datasetXml.SelectSingleNode(x).Attributes["type"].Value == "richtext")
                                        {
                                            valueAfterParse = GetRTFPlainText(valueAfterParse);
                                            break;
                                        }
                                        match = match.NextMatch();
                                    }
                                }
                            }

                            vfl.Add(valueAfterParse);
                        }
                    }
                    else
                    {
                        // Same parsing as the multi-value branch but for one value. In the
                        // single-value branch only the first {/...} token in the variable is
                        // checked for rich text.
                        string valueAfterParse = AttributeToken.Current.ParseTokensDecoded(datasetXml, token, null, false, timeZone, -1, ConvertToLocalDateFormat.ConvertToLocalDate, true, false, null, false, null, false, false, repeatNum);
                        // Remove any formatting of user name
                        valueAfterParse = valueAfterParse.Replace('\u200F'.ToString(), String.Empty);

                        // If the field type is Date or Date/Time
                        // When saving to the Obnevio repository, dates have to be in dd/mm/yyyy format
                        if ((fieldInfo.FieldType == FieldType.Date || fieldInfo.FieldType == FieldType.DateTime) &&
                            DateTime.TryParse(valueAfterParse, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out result))
                        {
                            vfl.Add(result);
                        }
                        else
                        {
                            if (saveRTFAsPlainText)
                            {
                                Regex rx = new Regex("\\{(\\/[^{]*?)\\}", RegexOptions.IgnoreCase);
                                var match = rx.Match(field.Variable);
                                if (match.Success)
                                {
                                    var x = match.Groups[1].Value;
                                    x = Regex.Replace(x, @"\[row\(\)\]", "", RegexOptions.IgnoreCase);
                                    if (datasetXml.SelectSingleNode(x) != null && datasetXml.SelectSingleNode(x).Attributes["type"] != null && datasetXml.SelectSingleNode(x).Attributes["type"].Value == "richtext")
                                    {
                                        valueAfterParse = GetRTFPlainText(valueAfterParse);
                                    }
                                }
                            }

                            vfl.Add(valueAfterParse);
                        }
                    }
                    // Each mapped field's value is replaced by the new list, so a mapping whose
                    // tokens resolve to nothing clears that field on the entry.
                    newValues[field.Field] = vfl;
                }
            }

            // An existing entry with an empty template name keeps its current template. The
            // no-template marker becomes null. A new entry with an empty name is passed on with
            // that empty name.
            if ((!entry.IsNew) && string.IsNullOrEmpty(template))
            {
                template = entry.TemplateName;
            }
            else if (STLConf.STR_NO_TEMPLATE == template)
            {
                template = null;
            }

            LFHelper.Current.SetValueToTemplateField(entry, template, newValues);
        }


        /// <summary>
        /// Assign the linear version to the attachment
        /// </summary>
        /// <param name="rootddoc">root document</param>
        /// <param name="attachmentDocument">Attachment document</param>
        /// <param name="conf">STLConf</param>
        public static void AssignDocRelationships(DocumentInfo rootddoc, DocumentInfo attachmentDocument, STLConf conf)
        {
            if (conf.SaveToLinkGroup)
            {
                // When the root document has no version group yet, one is created with the root as
                // version 1, saved, and read back from the root so the later MaxVersion reflects
                // the stored group.
                var rootDocVersionGroup = rootddoc.TryGetVersionGroup();
                if (rootDocVersionGroup == null)
                {
                    rootDocVersionGroup = new VersionGroup(rootddoc.Session);
                    rootDocVersionGroup.SetDocumentVersion(rootddoc.Id, 1);
                    rootDocVersionGroup.Save();
                    rootDocVersionGroup = rootddoc.TryGetVersionGroup();
                }
                // The attachment becomes the next version. For example, if the group's highest
                // version is 3, the attachment is saved as version 4.
                rootDocVersionGroup.SetDocumentVersion(attachmentDocument.Id, rootDocVersionGroup.MaxVersion + 1);
                rootDocVersionGroup.Save();
            }

            // Add document relationship to new document
            if (conf.DocumentRelationship != null && conf.DocumentRelationship.Id != 0)
            {
                // A relationship is applied only when its id is nonzero and still exists among the
                // session's link types. An unknown id is skipped quietly, with no error.
                IEntryLinkTypeInfo foundDocumentRelationship = EntryLinkType.EnumAll(rootddoc.Session).FirstOrDefault((i) =>
                    i.Id == conf.DocumentRelationship.Id);
                if (foundDocumentRelationship != null)
                {
                    // When the configured right link equals the type's source label, the
                    // attachment links to the root; otherwise the root links to the attachment.
                    if (foundDocumentRelationship.SourceLabel == conf.DocumentRelationship.RightLink)
                    {
                        // A link is not added if the source already has any link to that target,
                        // whatever its link type, so running this twice creates no duplicate.
                        if (!attachmentDocument.GetEntryLinks().Any(l => l.TargetId == rootddoc.Id))
                        {
                            attachmentDocument.CreateLinkTo(rootddoc, foundDocumentRelationship.Id, "");
                        }
                    }
                    else
                    {
                        if (!rootddoc.GetEntryLinks().Any(l => l.TargetId == attachmentDocument.Id))
                        {
                            rootddoc.CreateLinkTo(attachmentDocument, foundDocumentRelationship.Id, "");
                        }
                    }
                }
            }
        }

        // Clean up folder if exists (Folder received undisposed from SaveToObnevioParameters)
        public static void CleanUpFolder(FolderInfo folder)
        {
            // A null folder is ignored. A locked folder is unlocked before Dispose so that
            // disposing does not leave the lock behind.
            if (folder != null)
            {
                if (folder.IsLocked)
                {
                    folder.Unlock();
                }
                folder.Dispose();
            }
        }

        public static DocumentInfo SetupRootDoc(
            Session session,
            XmlDocument datasetXml,
            STLConfigurationObj conf, 
            SaveToObnevioParameters saveToObnevioParameters, 
            SaveToObnevioDocument documentToBeSaved, 
            bool isActionHistory,
            out bool documentCheckedOut)
        {
            // The action-history name or the document name is chosen by isActionHistory;
            // documentCheckedOut reports how the new document was obtained and decides the cleanup
            // below.
            DocumentInfo document = LFHelper.Current.CreateNewLFDocument(session, isActionHistory ? saveToObnevioParameters.ActionHistoryName : saveToObnevioParameters.DocumentName , saveToObnevioParameters.Folder, false, saveToObnevioParameters.Volume, documentToBeSaved.Ext, saveToObnevioParameters.AddExtension, out documentCheckedOut);
            try
            {
                // No root document is passed here, so the MapToTemplate value and the MTTlist
                // mappings are applied directly.
                AssignTemplateAndFields(document, conf.STLConf.MapToTemplate, conf.STLConf.MTTlist, datasetXml, saveToObnevioParameters.TimeZone, conf.STLConf.SaveRTFAsPlainText);
                AssignGeography(session, document, datasetXml, conf.STLConf, saveToObnevioParameters.TimeZone);
                LFHelper.Current.TryImportDocument(document, documentToBeSaved.FileName, documentToBeSaved.ImportType, conf.STLConf.IgnorePageError);
            }
            catch
            {
                // On failure, a document that was not checked out is deleted and saved, so no
                // half-filled entry is left. The original exception is rethrown either way.
                if (!documentCheckedOut)
                {
                    document.Delete();
                    document.Save();
                }
                throw;
            }
            finally
            {
                // This runs after both success and failure: CheckIn happens before Dispose, and
                // Dispose runs before the return statement.
                if (documentCheckedOut)
                {
                    document.CheckIn();
                }
                document.Dispose();
            }
            return document;
        }

        private static String GetRTFPlainText(String RTFStr)
        {
            // Null and empty strings are returned unchanged. Anything else is parsed as HTML, and
            // only the text content of its nodes is kept, with all tags removed.
            if (RTFStr == null || String.IsNullOrEmpty(RTFStr))
            {
                return RTFStr;
            }

            HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml((RTFStr));
            return doc.DocumentNode.InnerText;
        }
    }
}
