/*
 * A form submission tied to a business process step and its form mapping, with the draft fields
 * that hold an unfinished submission.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_form_submissions : cf_submissions
    {
        public virtual cf_bp_step_form_mapping cf_bp_step_form_mapping { get; set; }
        public virtual cf_bp_steps cf_bp_steps { get; set; }
        public virtual ICollection<cf_bp_worker_instnc_to_resume> cf_bp_worker_instnc_to_resume { get; set; }
        public string draft_contains { get; set; }
        public string draft_email { get; set; }
        public string draft_name { get; set; }
        /// <summary>
        /// IsAnonymousDraft is true exactly when this is non-null; an authenticated draft leaves it
        /// null.
        /// </summary>
        public string draft_pwd { get; set; }
        public int? form_id { get; set; }
        public int? process_id { get; set; }
        public int step_id { get; set; }
    }
}
