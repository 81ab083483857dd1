namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_timers
    {
        public int? main_instance_id { get; set; }
        public int process_id { get; set; }
        public int status { get; set; }
        public int step_id { get; set; }
        public string trigger_para_json { get; set; }
        public int trigger_type { get; set; }
        public int worker_instance_id { get; set; }
    }
}
