/*
 * Groups a process's routing content: steps, transitions, non-executable items and task reminders.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContract(Name = "routingObject", Namespace = "")]
    public class RoutingObjectDC
    {
        /// <summary>
        /// Steps and transitions are plain generic lists, so their XML element names come from the
        /// serializer's default collection naming.
        /// </summary>
        [DataMember(Name = "steps")]
        public List<StepDC> StepList { get; set; }

        [DataMember(Name = "transitions")]
        public List<TransitionDC> TransitionList { get; set; }

        [DataMember(Name = "nonexecutables")]
        public NonExecutableDCList NonExecutableList { get; set; }

        [DataMember(Name = "taskReminders")]
        public TaskReminderDCList TaskReminderList { get; set; }
    }
}
