namespace Obnevio.Forms.CommonUtils.DataFilter
{
    /// <summary>
    /// How a report aggregates a column: the int stored in report_aggregations.aggregate_type. No code names
    /// an operation, so the type carries the stored value only.
    /// </summary>
    public enum AggregationType
    {
    }
}
