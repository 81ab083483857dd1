namespace Obnevio.Forms.CommonUtils.DataFilter
{
    /// <summary>
    /// How a report aggregates a column: the int stored in report_aggregations.aggregate_type (SubViewProfile writes and
    /// reads it with a cast). No stored report names an operation here, so the numbers are these.
    /// </summary>
    public enum AggregationType
    {
        Count = 0,
        Sum = 1,
        Average = 2,
        Min = 3,
        Max = 4
    }
}
