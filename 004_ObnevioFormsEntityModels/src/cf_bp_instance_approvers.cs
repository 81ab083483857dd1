/*
 * Tracks who approves each pending task, one row per approver per resume_id, and copies those rows
 * into the archive table. Each method fetches the context from EntityModelHelper.GetEntityContext
 * and only stages changes on it; nothing here calls save. Archive only reads the approvers'
 * properties, so a caller can archive a set and then pass the same set to RemoveRange.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;

namespace Obnevio.Forms.EntityModels
{
    public class cf_bp_instance_approvers
    {
        public int approver_id { get; set; }
        public string resume_id { get; set; }
        public short is_group { get; set; }
        public Nullable<int> user_snapshot_id { get; set; }
        public Nullable<int> team_id { get; set; }

        public virtual cf_bp_worker_instnc_to_resume cf_bp_worker_instnc_to_resume { get; set; }
        public virtual cf_user_snapshot cf_user_snapshot { get; set; }
        public virtual team team { get; set; }

        public void Add(IEntityContext appContext)
        {
            var db = EntityModelHelper.GetEntityContext(appContext);
            db.cf_bp_instance_approvers.Add(this);
        }

        public void Archive(IEntityContext appContext)
        {
            var db = EntityModelHelper.GetEntityContext(appContext);
            // The archive row gets the five scalar columns but not the navigation objects, and its
            // own id is left unset.
            var ia = new cf_bp_instance_approvers_archive() {
                approver_id = this.approver_id,
                resume_id = this.resume_id,
                is_group = this.is_group,
                user_snapshot_id = this.user_snapshot_id,
                team_id = this.team_id
            };
            db.cf_bp_instance_approvers_archive.Add(ia);
        }

        /// <summary>
        /// An empty collection stages nothing, and a null collection throws when the foreach
        /// starts.
        /// </summary>
        public static void Archive(IEntityContext appContext, ICollection<cf_bp_instance_approvers> approvers)
        {
            var db = EntityModelHelper.GetEntityContext(appContext);
            foreach (var approver in approvers)
            {
                var ia = new cf_bp_instance_approvers_archive()
                {
                    approver_id = approver.approver_id,
                    resume_id = approver.resume_id,
                    is_group = approver.is_group,
                    user_snapshot_id = approver.user_snapshot_id,
                    team_id = approver.team_id
                };
                db.cf_bp_instance_approvers_archive.Add(ia);
            }
        }

        public static void RemoveRange(IEntityContext appContext, ICollection<cf_bp_instance_approvers> approvers)
        {
            var db = EntityModelHelper.GetEntityContext(appContext);
            db.cf_bp_instance_approvers.RemoveRange(approvers);
        }

        /// <summary>
        /// Returns a deferred query, so snapshotIds becomes part of the same SQL statement. The
        /// null test drops rows that have no snapshot before the cast is applied. Distinct means a
        /// resume with two matching approvers still yields its resume_id once.
        /// </summary>
        public static IQueryable<string> GetResumeIdsBySnapshotIds( IEntityContext appContext, IQueryable<int> snapshotIds )
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext( appContext );
            return db.cf_bp_instance_approvers
                .Where( a => a.user_snapshot_id != null &&  snapshotIds.Contains(( int )a.user_snapshot_id) )
                .Select( a => a.resume_id ).Distinct();
        }
    }
}
