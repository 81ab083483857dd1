namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class worker_instance_data
    {
        public virtual ICollection<cf_bp_worker_instnc_to_resume> cf_bp_worker_instnc_to_resume { get; set; }
        public string form_name { get; set; }
        public string get_approvers { get; set; }
        public string milestone_name { get; set; }
        public string resume_id { get; set; }
        public DateTime? start_date { get; set; }
        public int status { get; set; }
        public string step_deleted { get; set; }
        public string step_name { get; set; }
        public int step_sub_type { get; set; }
        public int step_type { get; set; }
        public string task_owner_displayname { get; set; }
        public int task_owner_user_id { get; set; }
        public string task_owner_username { get; set; }
        public int worker_id { get; set; }
    }
}
