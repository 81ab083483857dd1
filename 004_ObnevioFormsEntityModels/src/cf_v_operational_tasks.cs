/*
 * A per-step task summary row: step id, task name and stage, with total, on-time, due-in-24-hours,
 * overdue and likely-overdue counts.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_v_operational_tasks
    {
        public int stepId { get; set; }
        public string taskName { get; set; }
        public string stage { get; set; }
        public int total { get; set; }
        public int onTime { get; set; }
        public int dueIn24Hrs { get; set; }
        public int overdue { get; set; }
        public int likelyOverdue { get; set; }
    }
}
