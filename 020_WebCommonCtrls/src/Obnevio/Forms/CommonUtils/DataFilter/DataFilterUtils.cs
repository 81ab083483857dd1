namespace Obnevio.Forms.CommonUtils.DataFilter
{
    /// <summary>
    /// Helpers of the report data filters.
    /// </summary>
    public static class DataFilterUtils
    {
        /// <summary>
        /// The time unit that analytics charts group their dates by.
        /// </summary>
        public enum AnalyticsDateGroupByType
        {
            HOUR_GROUP_BY,
            DATE_GROUP_BY,
            WEEK_GROUP_BY,
            MONTH_GROUP_BY,
            QUARTER_GROUP_BY
        }
    }
}
