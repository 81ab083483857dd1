using Obnevio.Forms.CommonUtils.SharedDataContract;
using System.ServiceModel;
using System.Net.Mime;


namespace FormsModel.SharedContracts
{
    [ServiceContract]
    public interface IAttachmentTransferService
    {
        /// <summary>
        /// Save the attachment to destination datastore.
        /// </summary>
        /// <param name="request">request contains the file and the attachmentData</param>
        [OperationContract]
        SaveFileResponse SaveAttachment(SaveFileRequest request);

        /// <summary>
        /// Retrieve an attachment giving an attachmentData, which has the location info and attachmentId.
        /// </summary>
        /// <param name="request">contains an attachmentData, which has the location info and attachmentId.</param>
        /// <returns></returns>
        [OperationContract]
        RetrieveFileResponse RetrieveAttachment(RetrieveFileRequest request);

        /// <summary>
        /// Retrieve attachments info for the given attachment ids.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        [OperationContract]
        AttachmentDataDC[] RetrieveAttachmentsInfo(int[] ids);

        /// <summary>
        /// Delete the attachments specified for a submission.
        /// </summary>
        /// <param name="submissionId"></param>
        /// <param name="attachmentsToDelete"></param>
        [OperationContract]
        void DeleteAttachmentsForSubmission(int submissionId, int[] attachmentsToDelete);

        [OperationContract]
        bool DeleteAttchmentsForInstance(int[] instanceIds);

        /// <summary>
        /// Delete attachments for business process.
        /// </summary>
        /// <param name="bpIds"></param>
        [OperationContract]
        void DeleteAttachmentsForBp(int[] bpIds);
    }
}
