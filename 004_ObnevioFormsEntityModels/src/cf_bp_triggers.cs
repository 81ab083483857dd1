/*
 * Data-only entity for a trigger on a process step, with a type, an optional due date, a
 * condition, a listened signal and a short soft-delete flag. Its dated history is kept as
 * cf_bp_trigger_history rows.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;
    
    public class cf_bp_triggers
    {
        /// <summary>
        /// An empty history set lets entries be added without a null check.
        /// </summary>
        public cf_bp_triggers()
        {
            this.cf_bp_trigger_history = new HashSet<cf_bp_trigger_history>();
        }

        public int trigger_id { get; set; }
        public int trigger_type { get; set; }
        public int process_id { get; set; }
        public int step_id { get; set; }
        public string resume_id { get; set; }
        public Nullable<System.DateTime> due_date { get; set; }
        public byte current_priority { get; set; }
        public string condition_expression { get; set; }
        public Nullable<int> signal_id_listened { get; set; }
        public short is_deleted { get; set; }
    
        public virtual ICollection<cf_bp_trigger_history> cf_bp_trigger_history { get; set; }
        public virtual cf_bp_worker_instnc_to_resume cf_bp_worker_instnc_to_resume { get; set; }
    }
}
