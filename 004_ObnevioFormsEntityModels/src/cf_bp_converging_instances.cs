/*
 * Ties a worker instance to a step of a business process instance and process, with the optional
 * time converging started.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_bp_converging_instances
    {
        public int bp_instance_id { get; set; }
        public DateTime? converging_starttime { get; set; }
        public int process_id { get; set; }
        public int step_id { get; set; }
        public int worker_instance_id { get; set; }
    }
}
