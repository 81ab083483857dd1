/*
 * Holds one row of per-step task figures: occurrence, total and overdue counts, a double cycle
 * time and names; step_deleted is a short, not a bool, so it is compared as a number.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_v_performance_tasks
    {
        public int overdue { get; set; }
        public short step_deleted { get; set; }
        public int step_id { get; set; }
        public int occurrenceCount { get; set; }
        public string subprocess_name { get; set; }
        public string task_name { get; set; }
        public int total { get; set; }
        public double total_cycle_time { get; set; }
    }
}
