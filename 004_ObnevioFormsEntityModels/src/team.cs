/*
 * Maps a team of a tenant with its members, roles, creator and updater snapshots, and links to
 * approvers, archives, metrics and round-robin distributions. The team helpers read team_member to
 * find active members by id or SID.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class team : IAggregateRoot
    {
        /// <summary>
        /// Without these empty sets, GetActiveTeamMembers would throw on a team made with new
        /// before any member is added.
        /// </summary>
        public team()
        {
            this.team_member = new HashSet<team_member>();
            this.team_role = new HashSet<team_role>();
        }

        public int? avatar_id { get; set; }
        public virtual ICollection<cf_bp_instance_approvers> cf_bp_instance_approvers { get; set; }
        public virtual ICollection<cf_bp_instance_approvers_archive> cf_bp_instance_approvers_archive { get; set; }
        public virtual ICollection<cf_bp_worker_instnc_to_resume_archive> cf_bp_worker_instnc_to_resume_archive { get; set; }
        public virtual cf_tenants cf_tenants { get; set; }
        public virtual cf_user_snapshot cf_updated_by_usersnapshot { get; set; }
        /// <summary>
        /// Required here, while updated_by_snapshotid is nullable.
        /// </summary>
        public int created_by_snapshot_id { get; set; }
        public int? updated_by_snapshotid { get; set; }
        public virtual cf_user_snapshot creator_snapshot { get; set; }
        public DateTime? date_created { get; set; }
        public DateTime? date_updated { get; set; }
        public string description { get; set; }
        public int id { get; set; }
        public bool is_deleted { get; set; }
        public string name { get; set; }
        public virtual ICollection<round_robin_distribution> round_robin_distribution { get; set; }
        public TeamSettings settings { get; set; }
        public virtual ICollection<task_metrics_mapping> task_metrics_mapping { get; set; }
        public virtual ICollection<team_member> team_member { get; set; }
        public virtual ICollection<team_role> team_role { get; set; }
        public int tenant_id { get; set; }
    }
}
