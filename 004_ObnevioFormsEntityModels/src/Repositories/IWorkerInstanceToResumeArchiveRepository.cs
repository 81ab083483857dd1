/*
 * The contract of WorkerInstanceToResumeArchiveRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.Repositories
{
    /// <summary>
    /// Extends only IDisposable. Find, the two Including lookups and Delete all take their key as
    /// object.
    /// </summary>
    public interface IWorkerInstanceToResumeArchiveRepository : IDisposable
    {
        cf_bp_worker_instnc_to_resume_archive Find(object resumeid);

        cf_bp_worker_instnc_to_resume_archive FindIncluding(object resumeId, params Expression<Func<cf_bp_worker_instnc_to_resume_archive, object>>[] includeProperties);

        cf_bp_worker_instnc_to_resume_archive FindIncludingOptimized(object resumeId, params Expression<Func<cf_bp_worker_instnc_to_resume_archive, object>>[] includeProperties);

        /// <summary>
        /// Returns IQueryable, so the caller can add further filters before the query runs.
        /// </summary>
        IQueryable<cf_bp_worker_instnc_to_resume_archive> GetByInstanceID(int instncID);

        void InsertOrUpdate(cf_bp_worker_instnc_to_resume_archive instncToResume);

        void InsertGraph(cf_bp_worker_instnc_to_resume_archive instncToResume);

        void Delete(object resumeId);

        /// <summary>
        /// Takes a boolean filter expression, and its include properties are names passed as
        /// strings through params, unlike the expression-based FindIncluding.
        /// </summary>
        IEnumerable<cf_bp_worker_instnc_to_resume_archive> FilterWorkerResumeArchives(Expression<Func<cf_bp_worker_instnc_to_resume_archive, bool>> filter, params string[] includeProperties);

        /// <summary>
        /// Goes from a string resumeId straight to a cf_submissions row.
        /// </summary>
        cf_submissions GetFirstCompletedSubmissionFromResumeId(string resumeId);
    }
}
