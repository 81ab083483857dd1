namespace Obnevio.Forms.CommonUtils.SaveToObnevio
{
    /// <summary>
    /// What an import does with the credentials of the repository profiles it brings in.
    /// </summary>
    public enum ProfileCredentialHandling
    {
        Default,
        Overwrite,
        OverwriteIfNameOnly,
        Clear
    }
}
