/*
 * Holds one row of task details: resume id, instance, step and form names, start date, status and
 * owner, plus a parent instance and its status. start_date, task_owner_user_id, parent_instance_id
 * and parent_status are nullable, so code reading them must handle missing values.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A read-only view (db/schema.sql) of a task of a main instance: its worker instance, step, form and owner.
    /// </summary>
    public partial class worker_instance_data
    {
        public virtual cf_bp_worker_instnc_to_resume cf_bp_worker_instnc_to_resume { get; set; }
        public string resume_id { get; set; }
        public int bp_instance_id { get; set; }
        public string form_name { get; set; }
        public bool get_approvers { get; set; }
        public string milestone_name { get; set; }
        public DateTime? start_date { get; set; }
        public RoutingInstanceStatus status { get; set; }
        public bool step_deleted { get; set; }
        public string step_name { get; set; }
        public string step_sub_type { get; set; }
        public string step_type { get; set; }
        public string task_owner_displayname { get; set; }
        public int? task_owner_user_id { get; set; }
        public string task_owner_username { get; set; }
        public int worker_id { get; set; }
        public int? parent_instance_id { get; set; }
        public RoutingInstanceStatus? parent_status { get; set; }
    }
}
