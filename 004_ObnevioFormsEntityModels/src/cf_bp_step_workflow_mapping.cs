/*
 * Entity row binding a process step to an optional workflow server; a null workflow_server_id
 * leaves the step unbound.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    
    public class cf_bp_step_workflow_mapping
    {
        public int process_id { get; set; }
        public int step_id { get; set; }
        public Nullable<int> workflow_server_id { get; set; }
    
        public virtual cf_bp_steps cf_bp_steps { get; set; }
        public virtual workflow_server workflow_server { get; set; }
    }
}
