/*
 * Timer definition for step reminders that validates its wait settings and turns them into a
 * ReminderTimerContext trigger. Validate adds routing errors, tied to the reminder, for a missing
 * wait-until time, a missing blank-day count, or a missing or deleted timer variable.
 * RegisterEventTrigger looks up the process time zone, normalises the repeat settings and caps the
 * repeat count through GetRepeatLimit. Serialize writes the definition as JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Globalization;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using FormsModel.AutoTriggerModels;
using FormsModel.AutoTriggerModels.TimerAutoTrigger;
using FormsModel.RoutingModels;
using FormsModel.SharedContracts;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// timer for step reminder (anniversary or task reminder)
    /// </summary>
    [DataContract(Name = "reminderTimerDefinition", Namespace = "")]
    public class ReminderTimerDefinition : TimerEventDefinition
    {
        // max number of reminder that allowed to repeat
        public int GetRepeatLimit()
        {
            // With no limit set the cap of 100 applies, otherwise the smaller value wins: 5 stays
            // 5 and 250 becomes 100.
            if (!RepeatLimit.HasValue)
            {
                return 100;
            }

            return Math.Min(RepeatLimit.Value, 100);
        }

        /// <summary>
        /// This is a separate overload, not an override, and takes the reminder so that each error
        /// names both the step and the reminder.
        /// </summary>
        public void Validate(List<RoutingValidationError> routingErrors, string name, RoutingProcess process, FlowObject userTask, TaskReminder reminder)
        {
            string errMsg = null;
            RoutingValidationError error = null;

            // With waitUntil and no time, one error is added and no other check runs.
            if (TimerOpt == "waitUntil" && string.IsNullOrEmpty(WaitUntilTime))
            {
                errMsg = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_NO_WAIT_UNTIL_TIME_REMINDER, name, reminder.Name);
                error = reminder.CreateRoutingError(process, userTask, errMsg, "STR_VALIDATE_NO_WAIT_UNTIL_TIME");
                routingErrors.Add(error);

                return;
            }
            else if (TimerOpt == "waitBlank")
            {
                // In waitBlank mode a missing day count is reported, but the variable is still
                // checked.
                if (!WaitBlankDays.HasValue)
                {
                    errMsg = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_NO_WAIT_BLANK_DAY_REMINDER, name, reminder.Name);
                    error = reminder.CreateRoutingError(process, userTask, errMsg, "STR_VALIDATE_NO_WAIT_BLANK_DAY");
                    routingErrors.Add(error);
                }

                // validate the specified timer variable
                if (WaitBlankVariable == 0)
                {
                    // A variable id of 0 means none was chosen, so the dataset lookup is skipped.
                    errMsg = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_NO_VARIABLE_REMINDER, name, process.Name, reminder.Name);
                    error = reminder.CreateRoutingError(process, userTask, errMsg, "STR_VALIDATE_NO_VARIABLE");
                    routingErrors.Add(error);
                    return;
                }
                else
                {
                    // The variable must resolve to a dataset whose is_deleted is not 1. Other
                    // TimerOpt values get no checks here.
                    var varDateset = cf_bp_dataset.GetDatasetById(_AppContext, WaitBlankVariable);
                    if (varDateset == null || varDateset.is_deleted == 1)
                    {
                        errMsg = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_INVALID_TIMER_VAR_REMINDER, name, process.Name, reminder.Name);
                        error = reminder.CreateRoutingError(process, userTask, errMsg, "STR_VALIDATE_INVALID_TIMER_VAR");
                        routingErrors.Add(error);
                    }
                }
            }
        }

        public override TriggerContextBase RegisterEventTrigger(AutoTriggerParameter triggerPara, IEntityContext appContext)
        {
            TriggerContextBase trigger = null;

            // This follows the rule in Validate: a waitUntil timer without a time registers no
            // trigger and returns null.
            if (TimerOpt =="waitUntil" && string.IsNullOrEmpty(WaitUntilTime))
            {
                // do not set cancel trigger because wait until should be not empty
            }
            else
            {
                IBusinessProcessRepository bpRepo = new global::Forms.Persistence.EntityFramework.Repositories.BusinessProcessRepository(appContext);
                string timeZone = bpRepo.GetTimeZoneByProcessId(triggerPara.ProcessId);
                // A null Repeatable is written back as false, so registering changes the property.
                Repeatable = Repeatable ?? false;
                // CancelActivity overrides repetition: with CancelActivity true and Repeatable
                // true, IsRepeatable is false, RepeatOpt is "none" and RepeatLength is 0.
                // WaitUntilTime is parsed with the invariant culture as a 12-hour time with an AM
                // or PM marker. An empty WaitUntilTime gives the default DateTime, and a missing
                // day count gives 0.
                trigger = new ReminderTimerContext()
                {
                    WaitOpt = TimerOpt,
                    WaitUntilTime = string.IsNullOrEmpty(WaitUntilTime) ? new DateTime() : DateTime.ParseExact(WaitUntilTime, "yyyy-MM-ddThh:mm tt", CultureInfo.InvariantCulture), 
                    WaitForSeconds = this.WaitSeconds,
                    WaitDays = (WaitBlankDays == null) ? 0 : WaitBlankDays.Value,
                    NoWeekends = ExcludeWeekends,
                    WaitRangeOpt = WaitBlankRangeOpt,
                    WaitVariable = WaitBlankVariable,
                    IsRepeatable = (CancelActivity || ((Repeatable) == false)) ? false : Repeatable.Value,
                    RepeatOpt = (CancelActivity || (Repeatable == false)) ? "none" : RepeatOption,
                    RepeatLength = CancelActivity ? 0 : RepeatInterval,
                    NoWeekendsRepeat = ExcludeWeekendsRepeat,
                    RepeatLimit = GetRepeatLimit(),
                    TimeZone = timeZone,
                    TriggerPara = triggerPara
                };
            }
            return trigger;
        }

        internal override string GetEventDefinitionType()
        {
            return "reminderTimer";
        }

        public string Serialize()
        {
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(ReminderTimerDefinition));
            MemoryStream stream = new MemoryStream();
            ser.WriteObject(stream, this);
            // The stream is rewound so the reader starts at the written JSON. Otherwise it would
            // read from the end and return an empty string.
            stream.Position = 0;
            StreamReader sr = new StreamReader(stream);
            string d = sr.ReadToEnd();
            return d;
        }
    }
}
