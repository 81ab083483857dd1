/*
 * Declares metric display kinds, percentage or count, and opened or closed statuses.
 */
namespace Obnevio.Forms.EntityModels
{
    public enum NumberMetric
    {
        Percentage,
        Count
    }

    public enum MetricStatus
    {
        Opened,
        Closed,
        ALL,
        Completed,
        Canceled,
        Discarded,
        Suspended,
        StageFilter
    }
}
