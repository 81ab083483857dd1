namespace Obnevio.Forms.EntityModels
{
    /// <summary>A form's validation level (cf_forms.validation_level): hard or soft.</summary>
    public enum ValidationLevel
    {
        Hard,
        Soft
    }
}
