/*
 * WCF message contracts for streamed file transfer. The save request and the retrieve response
 * carry attachment metadata in a header and the file bytes as a Stream body member. The save
 * response and the retrieve request carry only metadata, or a flag and an id.
 */
using Obnevio.Forms.CommonUtils.SharedDataContract;
using System;
using System.IO;
using System.ServiceModel;

namespace FormsModel.SharedContracts
{
    [MessageContract]
    public class SaveFileRequest : IDisposable
    {
        /// <summary>
        /// The metadata goes in a header because WCF streaming needs the Stream to be the only body
        /// member.
        /// </summary>
        [MessageHeader]
        public AttachmentDataDC AttachmentData { get; set; }
        [MessageBodyMember]
        public Stream DataStream { get; set; }

        /// <summary>
        /// Dispose releases only the stream, which may be null. The attachment metadata needs no
        /// cleanup.
        /// </summary>
        public void Dispose()
        {
            if (this.DataStream != null)
            {
                this.DataStream.Dispose();
            }
        }
    }

    [MessageContract]
    public class SaveFileResponse
    {
        [MessageBodyMember]
        public AttachmentDataDC Attachment { get; set; }

        public SaveFileResponse()
        {
        }

        public SaveFileResponse(AttachmentDataDC attachMent)
        {
            Attachment = attachMent;
        }
    }

    [MessageContract]
    public class RetrieveFileResponse : IDisposable
    {
        [MessageHeader]
        public AttachmentDataDC Attachment { get; set; }
        [MessageBodyMember]
        public Stream Data { get; set; }

        public void Dispose()
        {
            if (this.Data != null)
            {
                this.Data.Dispose();
            }
        }
    }

    [MessageContract]
    public class RetrieveFileRequest
    {
        [MessageHeader]
        public bool NeedData { get; set; }
        [MessageBodyMember]
        public int AttachmentId { get; set; }
    }
}
