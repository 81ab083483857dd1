/*
 * Values of ReminderTriggeredBy, as the callers name them; where two spellings stand for one state, both are listed.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public enum ReminderTriggeredBy
    {
        DueDate = 0,
        DurationOfWaiting = 1,
        TaskDueDateChanged = 2,
        Timer = 3,
        UserTask = 4,
        WorkerInstanceCreation = 5
    }
}
