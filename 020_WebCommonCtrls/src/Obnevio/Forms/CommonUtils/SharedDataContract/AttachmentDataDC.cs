/*
 * Copies eight columns of an attachment entity into the contract and back. The bytes and any other
 * columns stay out of both directions, so Convert returns a new entity holding only these eight
 * values, not the object the record was made from.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Runtime.Serialization;

namespace Obnevio.Forms.CommonUtils.SharedDataContract
{
    /// <summary>
    /// The record of an attachment (cf_bp_attachment_data without its bytes) as the attachment transfer service passes it.
    /// </summary>
    [DataContract]
    public class AttachmentDataDC
    {
        [DataMember]
        public int AttachmentId { get; set; }
        [DataMember]
        public string FileName { get; set; }
        [DataMember]
        public Guid? FileUniqueId { get; set; }
        [DataMember]
        public bool IsDeleted { get; set; }
        [DataMember]
        public int? DeletedOn { get; set; }
        [DataMember]
        public int StorageType { get; set; }
        [DataMember]
        public int VolumeId { get; set; }
        [DataMember]
        public long? Length { get; set; }

        /// <summary>
        /// Leaves every member at its default.
        /// </summary>
        public AttachmentDataDC()
        {
        }

        /// <summary>
        /// The attachment must not be null, since each column is read from it directly.
        /// </summary>
        public AttachmentDataDC(cf_bp_attachment_data attachment)
        {
            AttachmentId = attachment.attachment_id;
            FileName = attachment.file_name;
            FileUniqueId = attachment.file_unique_id;
            IsDeleted = attachment.is_deleted;
            DeletedOn = attachment.deleted_on;
            StorageType = attachment.storage_type;
            VolumeId = attachment.volume_id;
            Length = attachment.length;
        }

        /// <summary>
        /// The entity this record describes.
        /// </summary>
        public cf_bp_attachment_data Convert()
        {
            // Columns not listed here keep their defaults on the new entity.
            return new cf_bp_attachment_data
            {
                attachment_id = AttachmentId,
                file_name = FileName,
                file_unique_id = FileUniqueId,
                is_deleted = IsDeleted,
                deleted_on = DeletedOn,
                storage_type = StorageType,
                volume_id = VolumeId,
                length = Length
            };
        }
    }
}
