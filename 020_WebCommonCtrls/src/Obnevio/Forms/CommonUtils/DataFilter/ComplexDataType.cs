namespace Obnevio.Forms.CommonUtils.DataFilter
{
    /// <summary>
    /// The data type of a report grouping: the int stored in report_grouping_modifiers.modifier. No code
    /// names a type, so the enum carries the stored value only.
    /// </summary>
    public enum ComplexDataType
    {
    }
}
