/*
 * Provides read-only lookups over archived approver rows, keyed by resume_id or by user snapshot.
 * Each method fetches its own context, and none of them changes data.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.EntityModels
{
    public class cf_bp_instance_approvers_archive
    {
        public int id { get; set; }
        public int approver_id { get; set; }
        public short is_group { get; set; }
        public Nullable<int> user_snapshot_id { get; set; }
        public string resume_id { get; set; }
        public Nullable<int> team_id { get; set; }

        public virtual cf_user_snapshot cf_user_snapshot { get; set; }
        public virtual team team { get; set; }

        /// <summary>
        /// Returns null when no archive row has this resume_id. The query has no OrderBy, so when
        /// several rows match, the query does not decide which row's snapshot is returned.
        /// </summary>
        public static cf_user_snapshot GetArchivedApproverByResumeId(IEntityContext appContext, string resumeId)
        {
            var db = EntityModelHelper.GetEntityContext(appContext);
            cf_bp_instance_approvers_archive item = db.cf_bp_instance_approvers_archive.Where(a => a.resume_id == resumeId).FirstOrDefault();
            if (item == null)
            {
                return null;
            }
            return item.cf_user_snapshot;
        }

        /// <summary>
        /// The list is built immediately, and an unknown resume_id gives an empty list rather than
        /// null.
        /// </summary>
        public static ICollection<cf_bp_instance_approvers_archive> GetArchivedApproverListByResumeId(IEntityContext appContext, string resumeId)
        {
            var db = EntityModelHelper.GetEntityContext(appContext);
            return db.cf_bp_instance_approvers_archive.
                Where(a => a.resume_id == resumeId).ToList();
        }

        /// <summary>
        /// This is the same query as the one on the live approver table, run against the archive.
        /// It returns a deferred, de-duplicated set of resume_ids.
        /// </summary>
        public static IQueryable<string> GetResumeIdsBySnapshotIds( IEntityContext appContext, IQueryable<int> snapshotIds )
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext( appContext );
            return db.cf_bp_instance_approvers_archive
                .Where( aa => aa.user_snapshot_id != null && snapshotIds.Contains(( int )aa.user_snapshot_id) )
                .Select( aa => aa.resume_id ).Distinct();
        }
    }
}
