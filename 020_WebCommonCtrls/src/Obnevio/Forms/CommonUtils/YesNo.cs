namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// A setting that is on or off, as a number column stores it.
    /// </summary>
    public enum YesNo
    {
        No = 0,
        Yes = 1
    }
}
