namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The performance counters of the routing service; each counter is named after its member.
    /// </summary>
    public enum FormsPerformanceCounterType
    {
        TotalSubmissions,
        TOTAL_NUMBER_OF_SUBMISSIONS,
        TOTAL_NUMBER_OF_AUTOMATIC_WORKFLOW_STARTED,
        UserTaskCreated,
        BusinessProcessStepsProcessed,
        WFActivities,
        PausedRoutingInstances
    }
}
