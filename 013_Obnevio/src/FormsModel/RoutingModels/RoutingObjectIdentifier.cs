/*
 * Plain holder pairing an optional Guid with an Int32 id for each of a process, a step and a
 * reminder.
 */
namespace FormsModel.RoutingModels
{
    using System;
    public class RoutingObjectIdentifier
    {
        public Guid? ProcessGuid { get; set; }
        public Int32 ProcessId { get; set; }
        public Guid? StepGuid { get; set; }
        public Int32 StepId { get; set; }
        public Guid? ReminderGuid { get; set; }
        public Int32 ReminderId { get; set; }
    }
}
