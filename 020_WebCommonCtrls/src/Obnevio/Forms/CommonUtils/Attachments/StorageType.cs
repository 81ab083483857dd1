namespace Obnevio.Forms.CommonUtils.Attachments
{
    /// <summary>
    /// The storage_type of an attachment under the name the migration uses: FileSystem is a file in a volume.
    /// </summary>
    public enum StorageType : byte
    {
        Database = AttachmentStorageType.Database,
        FileSystem = AttachmentStorageType.Volume
    }
}
