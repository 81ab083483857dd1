namespace Obnevio.Forms.CommonUtils.Attachments
{
    /// <summary>
    /// The outcome of checking a folder path given for attachments.
    /// </summary>
    public enum FolderValidationStatus
    {
        None,
        NotFullPath,
        NotAllowed,
        FolderNotExist,
        AlreadyExist
    }
}
