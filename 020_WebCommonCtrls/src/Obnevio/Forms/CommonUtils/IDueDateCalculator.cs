using System;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// Works out a user task's due date in the calendar of the process's time zone.
    /// </summary>
    public interface IDueDateCalculator
    {
        DateTime? ParseDueDate(string dueDate);

        DateTime? ComputeDueDate(int length, string duration, string direction, string variableValue, bool isBuildInVariable,
            string timeZone, string timeBy, bool excludeWeekends, bool useTimeValue);
    }
}
