/*
 * Defines the serialized task reminder contract and moves its data between the contract and a
 * cf_bp_task_reminders row. GetDataFromDb uses the inherited parameter options to choose a field
 * selection, and GetAllDataFromDb copies the columns. WriteDataToDb picks the reminder id from the
 * overwrite flags and the process's existing reminders, links the step by id, and either keeps or
 * regenerates the unique id.
 */
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.Api.InternalObject;
using Obnevio.Forms.Api.Models.ParameterOptions;
using Obnevio.Forms.EntityModels;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace FormsModel.Api.DataContract
{
    [CollectionDataContract(Name = "taskReminders", ItemName = "taskReminder", Namespace = "")]
    [KnownType(typeof(TaskReminder))]
    public class TaskReminderList : System.Collections.Generic.List<TaskReminder>
    {
    }

    [DataContract(Name = "taskReminder", Namespace = "")]
    public class TaskReminder : BaseModel
    {
        /// <summary>
        /// Id auto generate based on process.
        /// </summary>
        [DataMember(Order = 0, Name = "reminderId")]
        public int ReminderId { get; set; }

        /// <summary>
        /// Linked to the task folder.
        /// </summary>
        [DataMember(Order = 1, Name = "processId")]
        public int ProcessId { get; set; }

        /// <summary>
        /// Linked to the step id in bp step table.
        /// </summary>
        [DataMember(Order = 2, Name = "stepId")]
        public int StepId { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [DataMember(Order = 3, Name = "name")]
        public String Name { get; set; }

        /// <summary>
        /// Email reminder configuration in string format
        /// </summary>
        [DataMember(Order = 4, Name = "emailDefinition")]
        public string EmailDefinition { get; set; }

        /// <summary>
        /// Timer reminder configuration string format
        /// </summary>
        [DataMember(Order = 5, Name = "timerDefinition")]
        public string TimerDefinition { get; set; }

        [DataMember(Order = 6, Name = "uniqueId")]
        public Guid? UniqueId { get; set; }

        [DataMember(Order = 7, Name = "isDeleted")]
        public bool IsDeleted { get; set; }


        public TaskReminder()
        {
        }



        public void GetDataFromDb(cf_bp_task_reminders reminder)
        {
            // A null row leaves the object unchanged.
            if (reminder == null)
            {
                return;
            }

            // Only FieldDefinitionOptions with a non-null ElementSelected restrict the copy; any
            // other options, or none at all, copy every column.
            if (this.HasParameterOptions)
            {
                if (this.parameterOptions is FieldDefinitionOptions dataOptions
                    && dataOptions.ElementSelected != null)
                {
                    GetAllDataFromDb(reminder, dataOptions.ElementSelected);
                    return;
                }
            }

            GetAllDataFromDb(reminder);
        }

        public void GetAllDataFromDb(cf_bp_task_reminders reminder, string[] elementsSelected = null)
        {
            // Unselected fields get defaults: 0 for the ids, null for the strings and UniqueId,
            // and false for IsDeleted.
            ReminderId = elementsSelected is not null ? (this.IsSelected(f => f.ReminderId, elementsSelected) ? reminder.reminder_id : 0) : reminder.reminder_id;
            ProcessId = elementsSelected is not null ? (this.IsSelected(f => f.ProcessId, elementsSelected) ? reminder.process_id : 0) : reminder.process_id;
            StepId = elementsSelected is not null ? (this.IsSelected(f => f.StepId, elementsSelected) ? reminder.step_id : 0) : reminder.step_id;
            Name = elementsSelected is not null ? (this.IsSelected(f => f.Name, elementsSelected) ? reminder.name : null) : reminder.name;
            EmailDefinition = elementsSelected is not null ? (this.IsSelected(f => f.EmailDefinition, elementsSelected) ? reminder.email_definition : null) : reminder.email_definition;
            TimerDefinition = elementsSelected is not null ? (this.IsSelected(f => f.TimerDefinition, elementsSelected) ? reminder.timer_definition : null) : reminder.timer_definition;
            UniqueId = elementsSelected is not null ? (this.IsSelected(f => f.UniqueId, elementsSelected) ? reminder.unique_id : default(Guid?)) : reminder.unique_id;
            IsDeleted = elementsSelected is not null ? (this.IsSelected(f => f.IsDeleted, elementsSelected) ? reminder.is_deleted : false) : reminder.is_deleted;
        }

        public void WriteDataToDb(cf_bp_task_reminders reminder, cf_bp_processes process, bool insertedReminder, bool overwrite, bool notInCurServer = false)
        {
            // The incoming id is kept as sent unless overwrite is set and notInCurServer is not.
            var newReminderId = this.ReminderId;
            if (overwrite && !notInCurServer)
            {
                if (insertedReminder)
                {
                    // When an inserted reminder's id clashes with a reminder already in the
                    // process, it moves to one past GetMaxReminderIdOfProcess. For example, if
                    // that returns 3, the new id is 4.
                    if (process.cf_bp_task_reminders.FirstOrDefault(p => p.reminder_id == this.ReminderId) != null)
                    {
                        newReminderId = cf_bp_task_reminders.GetMaxReminderIdOfProcess(process) + 1;
                    }
                }
                else
                {
                    // When an existing row is overwritten, the row's own id wins over the incoming
                    // ReminderId.
                    newReminderId = reminder.reminder_id;
                }

            }
            reminder.reminder_id = newReminderId;
            // The step is looked up among the process's steps by StepId; if nothing matches, the
            // step reference is set to null.
            reminder.cf_bp_steps = process.cf_bp_steps.FirstOrDefault(s => s.step_id == this.StepId);
            reminder.name = this.Name;
            reminder.email_definition = this.EmailDefinition;
            reminder.timer_definition = this.TimerDefinition;
            reminder.is_deleted = this.IsDeleted;
            // The incoming UniqueId is kept only when it has a value and overwrite or
            // notInCurServer is set. A write with both flags false gets a new Guid every time.
            reminder.unique_id = (overwrite || notInCurServer) && this.UniqueId.HasValue ? this.UniqueId : Guid.NewGuid();
        }
    }
}
