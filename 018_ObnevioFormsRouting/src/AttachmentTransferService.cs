/*
 * Serves the routing engine's attachment calls: deleting attachments for a submission, for
 * instances or for business processes, reading one attachment with optional content, reading
 * records for a list of ids, and saving a new attachment. Each call opens its own CymeTixEntities
 * and RoutingEngineAppContext, passes the work to AttachmentHelper or cf_bp_attachment_data, and
 * logs exceptions through FormsLoggingService. Every method except DeleteAttachmentsForBp rethrows
 * after logging.
 */
using FormsModel.SharedContracts;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Attachments;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using Obnevio.Forms.EntityModels;
using System;
using System.Linq;
using System.ServiceModel.Description;
using static WebCommonCtrls.CommonUtility;

namespace Obnevio.Forms.Routing
{
    public class AttachmentTransferService : IAttachmentTransferService
    {
        public void DeleteAttachmentsForSubmission(int submissionId, int[] attachmentsToDelete)
        {
            using (var entity = new CymeTixEntities())
            using (RoutingEngineAppContext appContext = new RoutingEngineAppContext(entity))
            {
                try
                {
                    // A submissionId of 0 means no submission, and null is passed to the helper.
                    cf_submissions submission = submissionId == 0 ? null : cf_submissions.GetFormSubmissionById(appContext, submissionId);
                    AttachmentHelper.Instance.ProcessAttachmentToBeRemovedBySubmission(appContext, attachmentsToDelete, submission);
                    appContext.Commit();
                }
                catch (Exception ex)
                {
                    FormsLoggingService.Current.HandleError(appContext, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns the helper's result as is; this method makes no Commit call.
        /// </summary>
        public bool DeleteAttchmentsForInstance(int[] instanceIds)
        {
            using (var entity = new CymeTixEntities())
            using (RoutingEngineAppContext appContext = new RoutingEngineAppContext(entity))
            {
                try
                {
                    return AttachmentHelper.Instance.DeleteAttachmentForInstances(appContext, instanceIds);
                }
                catch (Exception ex)
                {
                    FormsLoggingService.Current.HandleError(appContext, ex);
                    throw;
                }

            }
        }
        /// <summary>
        /// Each id is cleaned and committed on its own. An exception for one id is logged and not
        /// rethrown, so the loop goes on to the remaining ids and the caller sees no error.
        /// </summary>
        public void DeleteAttachmentsForBp(int[] bpIds)
        {
            using (var entity = new CymeTixEntities())
            using (RoutingEngineAppContext appContext = new RoutingEngineAppContext(entity))
            {
                foreach (var bpId in bpIds)
                {
                    try
                    {
                        AttachmentHelper.Instance.CleanUpAttachmentForProcess(appContext, bpId);
                        appContext.Commit();
                    }
                    catch (Exception ex)
                    {
                        FormsLoggingService.Current.HandleError(appContext, ex);
                    }
                }
            }
        }

        public RetrieveFileResponse RetrieveAttachment(RetrieveFileRequest request)
        {
            RetrieveFileResponse resp = new RetrieveFileResponse();
            using (var entity = new CymeTixEntities())
            using (RoutingEngineAppContext appContext = new RoutingEngineAppContext(entity))
            {
                try
                {
                    var attachment = cf_bp_attachment_data.GetAttachmentById(appContext, request.AttachmentId);
                    // The content stream is read only when NeedData is set; the Attachment record
                    // is filled either way.
                    if (request.NeedData)
                    {
                        resp.Data = AttachmentHelper.Instance.GetAttachment(attachment);
                    }
                    resp.Attachment = new AttachmentDataDC(attachment);
                    return resp;
                }
                catch (Exception ex)
                {
                    // Disposing the response releases a data stream that was already opened before
                    // the exception is rethrown.
                    resp.Dispose();
                    FormsLoggingService.Current.HandleError(appContext, ex);
                    throw;
                }
            }
        }

        public AttachmentDataDC[] RetrieveAttachmentsInfo(int[] ids)
        {
            // An empty array returns at once, without opening a database context; a null array is
            // passed on to GetAttachmentsByIdList.
            if(ids != null && ids.Length == 0)
            {
                return new AttachmentDataDC[0];
            }
            using (var entity = new CymeTixEntities())
            using (RoutingEngineAppContext appContext = new RoutingEngineAppContext(entity))
            {
                try
                {
                    return cf_bp_attachment_data.GetAttachmentsByIdList(appContext, ids).Select(item => new AttachmentDataDC(item)).ToArray();
                }
                catch (Exception ex)
                {
                    FormsLoggingService.Current.HandleError(appContext, ex);
                    throw;
                }
            }
        }

        public SaveFileResponse SaveAttachment(SaveFileRequest request)
        {
            using (var entity = new CymeTixEntities())
            using (RoutingEngineAppContext appContext = new RoutingEngineAppContext(entity))
            {
                try
                {
                    // The request's data contract is converted to an entity, and the response is
                    // built from that same entity after the helper has saved it.
                    var cf_bp_attachment_data = request.AttachmentData.Convert();
                    AttachmentHelper.Instance.SaveAttachmentAndAddInDB(appContext, cf_bp_attachment_data, request.DataStream);
                    return new SaveFileResponse(new AttachmentDataDC(cf_bp_attachment_data)); ;
                }
                catch (Exception ex)
                {
                    FormsLoggingService.Current.HandleError(appContext, ex);
                    throw;
                }
            }
        }
    }
}
