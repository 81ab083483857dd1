namespace Obnevio.Forms.EntityModels
{
    /// <summary>
    /// Defines the metric by which the top result is evaluated.
    /// </summary>
    public enum CountMetric
    {
        /// <summary>
        /// Top results are the ones with the most formation completed.
        /// </summary>
        Most,
        
        /// <summary>
        /// Top results are the ones with the least amount of formation completed.
        /// </summary>
        Least,

        TotalCount,

        OnTimeCount,
    }
}
