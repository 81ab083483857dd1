namespace Obnevio.Forms.EntityModels
{
    /// <summary>An end event's kind, as cf_bp_steps.step_sub_type holds it ("error": an error end event).</summary>
    public enum EndEventSubType
    {
        error
    }
}
