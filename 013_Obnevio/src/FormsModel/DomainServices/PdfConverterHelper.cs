/*
 * Builds the attachment list for a routing email item. It can include a PDF of the form, its
 * action history, or both, plus stored attachments chosen by a condition over the dataset XML. For
 * the PDFs it creates tokens, commits them, and builds Puppeteer options whose URLs carry those
 * tokens before running a multi-form HTML-to-PDF converter. The output files are read into memory
 * streams and deleted, and the tokens are deleted and committed whether conversion succeeds or
 * fails.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Attachments;
using Obnevio.Forms.CommonUtils.Exceptions;
using static Obnevio.Forms.CommonUtils.LFHelper;
using Obnevio.Forms.EntityModels;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.Routing;
using FormsModel.RoutingModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using LFResource = FormsResource.Properties.Resources;

namespace FormsModel.DomainServices
{
    public class PdfConverterHelper : IPdfConverterHelper
    {
        private IEntityContext _AppContext;

        public PdfConverterHelper(IEntityContext appContext)
        {
            _AppContext = appContext;
        }

        public List<AttachmentData> AddAttachments(EmailSendItem emailItem, string userSID)
        {
            EmailServiceModel e = emailItem.EmailService;
            List<AttachmentData> attachments = new List<AttachmentData>();
            // PDF work happens only when the form or the action history is requested. Explicit
            // attachments below are added either way.
            if (e.AttachForm || e.IncludeActionHistory)
            {
                Guid formIdToken = Guid.Empty;
                Guid actionHistoryIdToken = Guid.Empty;
                STLTokenRepository stlTokenRepo = new STLTokenRepository(_AppContext);
                try
                {
                    int repositoryId = e.MainInstanceId, bpId = e.BpId;
                    // The tokens stay Guid.Empty if this call throws, which lets the finally block
                    // skip deletion. The commit that follows stores the new tokens before they are
                    // built into URLs.
                    stlTokenRepo.GeneratePdfTokens(repositoryId.ToString(), out formIdToken, out actionHistoryIdToken);
                    ((IUnitOfWork)_AppContext).Commit();
                    OptionRepository optionRepo = new OptionRepository(_AppContext);
                    string configurationPageUrl = optionRepo.GetFormsOptions(OptionKeys.FORMS_CONFIGURATION_PAGE);
                    int actionHistoryLimit = optionRepo.GetActionHistoryLimitInEmail();
                    bool withExistingForm = e.Form != null;

                    // Max-timeout settings apply only when a form exists and its save mode is
                    // MAX_TIMEOUT. With no form, formId is -1 and the width is null.
                    bool maxTimeOut = e.Form != null && e.Form.saveMode == SaveMode.MAX_TIMEOUT;
                    int formId = e.Form != null ? e.Form.form_id : -1;
                    int? formSubmissionWidth = e.Form?.form_width;

                    // The form title has each of * ? / \ < > | : " replaced by an underscore, so
                    // "Q1: Plan/Final" becomes "Q1_ Plan_Final". A blank title gives the generic
                    // form name, and no form at all gives the action history name.
                    string actionHistoryFileName = withExistingForm ? string.IsNullOrWhiteSpace(e.Form.title) ? LFResource.STR_FORM :
                        Regex.Replace(e.Form.title, "[*?/\\\\<>|:\"]", "_") : LFResource.STR_ACTION_HISTORY_FILE;

                    string ahTitle = null;
                    // Tokens in the action history title are resolved against the dataset XML in
                    // the item's time zone.
                    if (e.ActionHistoryTitle != null)
                    {
                        ahTitle = AttributeToken.Current.ParseTokensDecoded(emailItem.DatasetXml, e.ActionHistoryTitle,
                            null, false, emailItem.Timezone);
                    }

                    // The import type, used to build the output path, depends only on whether a
                    // form exists.
                    TypeImport actionType = withExistingForm ? TypeImport.EMAIL_INLINE_COMBINED : TypeImport.EMAIL_INLINE_ACTION_HISTORY;

                    PuppeteerOptionsBuilder builder = new PuppeteerOptionsBuilder()
                        .SetActionHistoryUrl(actionHistoryIdToken, repositoryId, configurationPageUrl, emailItem.Timezone, e.IncludeActionHistory, false, ahTitle, actionHistoryLimit)
                        .SetMaxTimeout()
                        .SetOutputFilePath(repositoryId, formId, actionType)
                        .SetOutputActionHistoryFilePath(emailItem.EmailService.ActionHistorySavedPlace, repositoryId, formId)
                        .SetPrintingLanguage(Thread.CurrentThread.CurrentCulture.Name)
                        .SetFormSettings(maxTimeOut, formSubmissionWidth)
                        .SetLetterSize();

                    // Submission id 0 builds the form URL with the user's SID and the step id. For
                    // an existing submission, the step id is passed only when the assigned type is
                    // GetLatest; otherwise 0 is used.
                    if (e.SubmissionId == 0)
                    {
                        builder = builder.SetFormUrlWithUserSid(formIdToken, repositoryId, formId, e.ProcessId, bpId, e.SubmissionId,
                            configurationPageUrl, e.RoutingResumeId, userSID, e.StepId);
                    }
                    else if (e.AssignedType != AssignedTypes.GetLatest)
                    {
                        builder = builder.SetFormUrl(formIdToken, repositoryId, formId, e.ProcessId, bpId, e.SubmissionId,
                            configurationPageUrl, 0);
                    }
                    else
                    {
                        builder = builder.SetFormUrl(formIdToken, repositoryId, formId, e.ProcessId, bpId, e.SubmissionId, configurationPageUrl, e.StepId);
                    }

                    HtmlToPdfConverter converter = new MultiFormHtmlToPdfConverter(repositoryId, bpId, builder.GetOptions(), emailItem.FromAspNet);
                    List<string> pdfPaths = converter.Convert();
                    // A single output file is named after the form, or after the action history
                    // when the form was not requested. With two files, the first is taken as the
                    // action history and the second as the form. Any other count adds no PDF.
                    if (pdfPaths.Count == 1)
                    {
                        if (!e.AttachForm)
                        {
                            actionHistoryFileName = LFResource.STR_ACTION_HISTORY_FILE;
                        }
                        // Names are cut to at most 50 characters before ".pdf", so a 70-character
                        // title keeps only its first 50.
                        attachments.Add(new AttachmentData()
                        {
                            Data = RecyclableMemoryStreamHelper.Current.GetStream(File.ReadAllBytes(pdfPaths[0])),
                            Name = $"{actionHistoryFileName.Substring(0, Math.Min(actionHistoryFileName.Length, 50))}.pdf"
                        });
                        // The temporary PDF is deleted only after its bytes have been copied into
                        // the stream.
                        IOUtil.Current.SafeDeleteFile(pdfPaths[0]);
                    }
                    else if (pdfPaths.Count == 2)
                    {
                        attachments.Add(new AttachmentData()
                        {
                            Data = RecyclableMemoryStreamHelper.Current.GetStream(File.ReadAllBytes(pdfPaths[0])),
                            Name = $"{LFResource.STR_ACTION_HISTORY_FILE}.pdf"
                        });
                        attachments.Add(new AttachmentData()
                        {
                            Data = RecyclableMemoryStreamHelper.Current.GetStream(File.ReadAllBytes(pdfPaths[1])),
                            Name = $"{actionHistoryFileName.Substring(0, Math.Min(actionHistoryFileName.Length, 50))}.pdf"
                        });
                        IOUtil.Current.SafeDeleteFile(pdfPaths[0]);
                        IOUtil.Current.SafeDeleteFile(pdfPaths[1]);
                    }
                }
                catch (Exception ex)
                {
                    // ReportIfError decides whether the failure is logged as an error or as info.
                    // Either way it is rethrown to the caller.
                    if (emailItem.ReportIfError)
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
                    // Runs on success and failure alike, deleting only the tokens that were
                    // generated and then committing.
                    if (formIdToken != Guid.Empty)
                    {
                        stlTokenRepo.Delete(formIdToken);
                    }
                    if (actionHistoryIdToken != Guid.Empty)
                    {
                        stlTokenRepo.Delete(actionHistoryIdToken);
                    }
                    ((IUnitOfWork)_AppContext).Commit();
                }
            }
            // Stored attachments are picked by evaluating the Attachment expression against the
            // dataset XML. This yields attachment ids, which are then loaded by id and added under
            // their file names.
            if (!string.IsNullOrEmpty(e.Attachment))
            {
                IConditionParser conditionParser = new ConditionParser();
                List<int> attachmentIdsToSend = conditionParser.GetListAttachments(emailItem.DatasetXml, e.Attachment);
                IEnumerable<cf_bp_attachment_data> attachmentsToAttach = cf_bp_attachment_data.GetAttachmentsByIdList(_AppContext, attachmentIdsToSend.ToArray());
                foreach (cf_bp_attachment_data attachmentToAttach in attachmentsToAttach)
                {
                    attachments.Add(new AttachmentData()
                    {
                        Data = AttachmentHelper.Instance.GetAttachment(attachmentToAttach),
                        Name = attachmentToAttach.file_name
                    });
                }
            }
            return attachments;
        }
    }
}
