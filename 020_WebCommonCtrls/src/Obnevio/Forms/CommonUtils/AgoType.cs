namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// How long ago a time lies, in the calendar of the viewer's time zone.
    /// </summary>
    public enum AgoType
    {
        Today,
        Yesterday,
        ThisWeek,
        LastWeek,
        Older
    }
}
