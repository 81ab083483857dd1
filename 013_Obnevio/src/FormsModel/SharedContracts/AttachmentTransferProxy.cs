using Obnevio.Forms.CommonUtils.Exceptions;
using System;

namespace FormsModel.SharedContracts
{
    /// <summary>
    /// Represents the attachment transfer services proxy
    /// </summary>
    public class AttachmentTransferProxy : ServiceProxyBase<IAttachmentTransferService>, IAttachmentTransferProxy
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AttachmentTransferProxy() { }

        /// <summary>
        /// Returns <see cref="IAttachmentTransferService"/> proxy
        /// </summary>
        /// <returns>an implementation of <see cref="IAttachmentTransferService"/></returns>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        protected override IAttachmentTransferService GetProxy()
        {
            try
            {
                IAttachmentTransferService proxy = base.GetProxy();

                if (proxy == null)
                {
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.FailedToGetProxy, "attachment transfer service");
                }

                return proxy;
            }
            catch (Exception ex)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.CommWithRoutingEngineFailed);
            }
        }

        /// <summary>
        /// Retrives an uploaded attachment.
        /// </summary>
        /// <param name="request">SaveFileRequest containing the file and related information.</param>
        /// <returns>SaveFileResponse representing the file.</returns>
        public SaveFileResponse SaveAttachment(SaveFileRequest request)
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.SaveAttachment(request);
            }
            catch (Exception ex)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.AttachmentSaveFailed, true);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Gets an attachment from of the request.
        /// </summary>
        /// <param name="request">RetrieveFileRequest containing the id of the file to obtain.</param>
        /// <returns>RetrieveFileResponse representing the file.</returns>
        public RetrieveFileResponse RetrieveAttachment(RetrieveFileRequest request)
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.RetrieveAttachment(request);
            }
            catch (Exception ex)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.AttachmentSaveFailed, true);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Deletes attachments for a submission.
        /// </summary>
        /// <param name="submissionId">The id of the submission</param>
        /// <param name="attachmentsToDelete">The ids of attachments to delete.</param>
        public void DeleteAttachmentsForSubmission(int submissionId, int[] attachmentsToDelete)
        {
            try
            {
                Proxy = GetProxy();
                Proxy.DeleteAttachmentsForSubmission(submissionId, attachmentsToDelete);
                return;
            }
            catch (Exception ex)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.AttachmentSaveFailed, true);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Deletes all the attachments associated with the given ProcessInstanceIds
        /// </summary>
        /// <param name="instanceIds">ProcessInstanceIds whose attachments are to be deleted</param>
        /// <returns>true if deletion was successful else false</returns>
        public bool DeleteAttchmentsForInstance(int[] instanceIds)
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.DeleteAttchmentsForInstance(instanceIds);
            }
            catch (Exception ex)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.AttachmentSaveFailed, true);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Deletes attachments for a given bp ids.
        /// </summary>
        /// <param name="bpIds">bpIds whose attachments are to be deleted</param>
        public void DeleteAttachmentsForBp(int[] bpIds)
        {
            try
            {
                Proxy = GetProxy();
                Proxy.DeleteAttachmentsForBp(bpIds);
                return;
            }
            catch (Exception ex)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.AttachmentSaveFailed, true);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// Gets the metadata for attachments associated with given attachment ids.
        /// </summary>
        /// <param name="ids">Attachment Ids</param>
        /// <returns>Array of attachmentDataDC</returns>
        public Obnevio.Forms.CommonUtils.SharedDataContract.AttachmentDataDC[] RetrieveAttachmentsInfo(int[] ids)
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.RetrieveAttachmentsInfo(ids);
            }
            catch (Exception ex)
            {

                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.AttachmentSaveFailed, true);
            }
            finally
            {
                CloseClientChannel();
            }
        }
    }
}
