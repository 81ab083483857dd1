using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using System.Collections.Generic;

namespace FormsModel.DomainServices
{
    public interface IPdfConverterHelper
    {
        /// <summary>
        /// load attachments into XPO db and remove all exising attachments
        /// </summary>
        /// <param Name="emailItem"></param>
        /// <param Name="userSID"></param>
        /// <returns></returns>
        List<AttachmentData> AddAttachments(EmailSendItem emailItem, string userSID);
    }
}
