namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_v_performance_tasks
    {
        public string overdue { get; set; }
        public string step_deleted { get; set; }
        public int step_id { get; set; }
        public string subprocess_name { get; set; }
        public string task_name { get; set; }
        public double total { get; set; }
        public DateTime? total_cycle_time { get; set; }
    }
}
