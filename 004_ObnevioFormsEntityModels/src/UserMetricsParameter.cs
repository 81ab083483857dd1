/*
 * Values of UserMetricsParameter, as the callers name them; where two spellings stand for one state, both are listed.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public enum UserMetricsParameter
    {
        Completed = 0,
        CountByNothing = 1,
        CountByOverdueTasks = 2,
        CountByTotalTasks = 3,
        CycleTimeAverage = 4,
        CycleTimeTotal = 5,
        CycleTimeWithoutWeekend = 6,
        CycleTimeWithWeekend = 7,
        EstimatedCompletedTaskCount = 8,
        Maximum = 9,
        Minimum = 10,
        OrderByTargetValue = 11,
        Overdue = 12,
        ReturnNumberOfCounts = 13,
        ReturnPercentage = 14,
        Skip = 15,
        TaskCompletedCount = 16
    }
}
