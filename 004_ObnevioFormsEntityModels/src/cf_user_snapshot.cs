namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_user_snapshot
    {
        public virtual ICollection<cf_bp_instance_approvers> cf_bp_instance_approvers { get; set; }
        public virtual ICollection<cf_bp_instance_approvers_archive> cf_bp_instance_approvers_archive { get; set; }
        public virtual ICollection<cf_bp_main_instances> cf_bp_main_instances { get; set; }
        public virtual ICollection<cf_bp_worker_instances> cf_bp_worker_instances { get; set; }
        public virtual ICollection<cf_bp_worker_instnc_to_resume_archive> cf_bp_worker_instnc_to_resume_archive { get; set; }
        public virtual cf_users cf_users { get; set; }
        public virtual ICollection<cf_users_in_role> cf_users_in_role { get; set; }
        public string displayname { get; set; }
        public string email { get; set; }
        public virtual ICollection<file_table> file_table { get; set; }
        public int id { get; set; }
        public UserType user_type { get; set; }
        public virtual ICollection<prediction_engines> prediction_engines { get; set; }
        public virtual ICollection<report_email_scheduling> report_email_scheduling { get; set; }
        public string sid { get; set; }
        public virtual ICollection<task_metrics_mapping> task_metrics_mapping { get; set; }
        public int? user_id { get; set; }
        public string username { get; set; }
    }
}
