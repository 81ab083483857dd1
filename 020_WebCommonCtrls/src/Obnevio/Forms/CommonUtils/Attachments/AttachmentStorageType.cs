namespace Obnevio.Forms.CommonUtils.Attachments
{
    /// <summary>
    /// Where an attachment's bytes are kept (the storage_type column of cf_bp_attachment_data and cf_business_process).
    /// </summary>
    public enum AttachmentStorageType
    {
        Database = 0,
        Volume = 1
    }
}
