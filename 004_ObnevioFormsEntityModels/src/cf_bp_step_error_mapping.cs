/*
 * Entity row that ties a step of a business process to an optional custom error and an optional
 * catch-all flag. It has navigation properties to the error, the step and the business process,
 * and it holds data only, with no queries or save logic.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    
    public class cf_bp_step_error_mapping
    {
        public int mapping_id { get; set; }
        public int? bp_id { get; set; }
        public int process_id { get; set; }
        public int step_id { get; set; }
        public Nullable<int> custom_error_id { get; set; }
        public Nullable<bool> is_catch_all_errors { get; set; }
    
        public virtual cf_bp_custom_errors cf_bp_custom_errors { get; set; }
        public virtual cf_bp_steps cf_bp_steps { get; set; }
        public virtual cf_business_processes cf_business_processes { get; set; }
    }
}
