using Obnevio.Forms.CommonUtils.SharedDataContract;
using System.ServiceModel;



namespace FormsModel.SharedContracts
{
    /// <summary>
    /// Interface for AttachmentTransferProxy.
    /// </summary>
    public interface IAttachmentTransferProxy
    {
        /// <summary>
        /// Save the attachment to destination data store.
        /// </summary>
        /// <param name="request">request contains the file and the attachmentData, which has attachmentId already.</param>
        SaveFileResponse SaveAttachment(SaveFileRequest request);

        /// <summary>
        /// Retrieve an attachment giving an attachmentData, which has the location info and attachmentId.
        /// </summary>
        /// <param name="request">contains an attachmentData, which has the location info and attachmentId.</param>
        /// <returns></returns>
        RetrieveFileResponse RetrieveAttachment(RetrieveFileRequest request);


        /// <summary>
        /// Retrieve attachmentData for a list of attachmentIds.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        AttachmentDataDC[] RetrieveAttachmentsInfo(int[] ids);

        /// <summary>
        /// Delete the attachments specified.
        /// </summary>
        /// <param name="submissionId"></param>
        /// <param name="attmentsToDelete">contains file info to delete.</param>
        void DeleteAttachmentsForSubmission(int submissionId, int[] attmentsToDelete);

        /// <summary>
        /// Delete attachment data given instance ids.
        /// </summary>
        /// <param name="instanceIds"></param>
        /// <returns></returns>
        bool DeleteAttchmentsForInstance(int[] instanceIds);
        /// <summary>
        /// Delete attachments for business process.
        /// </summary>
        /// <param name="bpIds"></param>
        void DeleteAttachmentsForBp(int[] bpIds);
    }
}
