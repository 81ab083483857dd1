/*
 * A task occurrence summary row: step id, task and subprocess names, task type and sub-type, a
 * step_deleted string and a total count.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_v_occurrence_tasks
    {
        public string step_deleted { get; set; }
        public int step_id { get; set; }
        public string subprocess_name { get; set; }
        public string task_name { get; set; }
        public string task_sub_type { get; set; }
        public string task_type { get; set; }
        public int total { get; set; }
    }
}
