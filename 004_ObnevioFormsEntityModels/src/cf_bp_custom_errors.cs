/*
 * A custom error of a business process, numbered per process by error_id (GetMaxId returns the
 * highest), with an is_deleted flag and step mappings.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_bp_custom_errors : IAggregateRoot
    {
        public int bp_id { get; set; }
        public virtual ICollection<cf_bp_step_error_mapping> cf_bp_step_error_mapping { get; set; }
        public int error_id { get; set; }
        public string error_name { get; set; }
        public bool is_deleted { get; set; }
    }
}
