namespace WebCommonCtrls
{
    /// <summary>
    /// Log levels, ordered so that a lower value is more severe. A threshold logs every level at or
    /// below it; None logs nothing.
    /// </summary>
    public enum LogPolicy
    {
        None = -1,
        GeneralError = 0,
        Warning = 1,
        Information = 2,
        Debug = 3,
        Trace = 4
    }
}
