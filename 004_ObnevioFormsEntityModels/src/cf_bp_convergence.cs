/*
 * Records, for a business process instance and process, a step together with the previous step
 * that led into it.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_bp_convergence
    {
        public int bp_instance_id { get; set; }
        public int previous_step_id { get; set; }
        public int process_id { get; set; }
        public int step_id { get; set; }
    }
}
