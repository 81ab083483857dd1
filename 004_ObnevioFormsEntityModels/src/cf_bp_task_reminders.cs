/*
 * Timed reminders attached to steps of a process, each with timer and email definitions and child
 * timer rows. Reminders are soft-deleted with a boolean flag. Only GetNotDeletedByStep filters on
 * that flag; Get, GetByProcessId and both GetMaxReminderIdOfProcess overloads also see deleted
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.EntityModels
{
    public class cf_bp_task_reminders : IAggregateRoot
    {
        public cf_bp_task_reminders()
        {
            this.task_reminder_timers = new HashSet<task_reminder_timers>();
        }

        public int process_id { get; set; }
        public int reminder_id { get; set; }
        public int step_id { get; set; }
        public string name { get; set; }
        public string timer_definition { get; set; }
        public string email_definition { get; set; }
        public Nullable<Guid> unique_id { get; set; }
        public bool is_deleted { get; set; }
        
        public virtual cf_bp_processes cf_bp_processes { get; set; }
        public virtual cf_bp_steps cf_bp_steps { get; set; }
        public virtual ICollection<task_reminder_timers> task_reminder_timers { get; set; }

        public static cf_bp_task_reminders Get(IEntityContext appContext, int processId, int reminderId)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            // SingleOrDefault returns null when nothing matches and throws if two reminders share
            // the same process and reminder id.
            return db.cf_bp_task_reminders.SingleOrDefault(s => s.process_id == processId && s.reminder_id == reminderId);
        }

        public static IEnumerable<cf_bp_task_reminders> GetByProcessId(IEntityContext appContext, int processId)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            // Deferred query that includes deleted reminders.
            return db.cf_bp_task_reminders.Where(s => s.process_id == processId);
        }
        public static IEnumerable<cf_bp_task_reminders> GetNotDeletedByStep(IEntityContext appContext, int processId, int stepId)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            return db.cf_bp_task_reminders.Where(s => s.process_id == processId && s.step_id == stepId && !s.is_deleted);
        }

        public void Add(IEntityContext appContext)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            db.cf_bp_task_reminders.Add(this);
        }

        public void Delete()
        {
            this.is_deleted = true;
        }

        public static int GetMaxReminderIdOfProcess(IEntityContext appContext, int processId)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            // The maximum is taken over every process id yielded by _GetProcessIdListById, not
            // only over processId itself.
            System.Linq.IQueryable<int> queryForProcessIdList = cf_bp_processes._GetProcessIdListById(db, processId);
            return (
                 from r in db.cf_bp_task_reminders
                 where queryForProcessIdList.Contains(r.process_id)
                 select r.reminder_id)
                .DefaultIfEmpty(0)
                .Max();
        }

        /// <summary>
        /// In-memory variant over the reminders reachable from the given process object; it looks
        /// at that one process only and includes deleted reminders.
        /// </summary>
        public static int GetMaxReminderIdOfProcess(cf_bp_processes process)
        {
            return
                (
                    from r in process.cf_bp_task_reminders
                    select r.reminder_id
                )
                .DefaultIfEmpty(0)
                .Max();
        }
    }
}
