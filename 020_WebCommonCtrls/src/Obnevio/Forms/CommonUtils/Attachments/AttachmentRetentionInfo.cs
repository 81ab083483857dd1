using System;

namespace Obnevio.Forms.CommonUtils.Attachments
{
    /// <summary>
    /// A row of the data retention queries on cf_bp_attachment_data.
    /// </summary>
    public class AttachmentRetentionInfo
    {
        public int attachment_id { get; set; }
        public string file_name { get; set; }
        public int storage_type { get; set; }
        public Guid? file_unique_id { get; set; }
        public int volume_id { get; set; }
    }
}
