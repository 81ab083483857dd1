namespace Obnevio.Forms.EntityModels
{
    /// <summary>How a form's submission is saved (the form's "saveMode" setting).</summary>
    public enum SaveMode
    {
        AutoSave,
        EntireForm,
        MetadataOnly,
        MAX_TIMEOUT
    }
}
