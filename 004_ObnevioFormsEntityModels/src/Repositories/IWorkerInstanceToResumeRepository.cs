/*
 * The contract of WorkerInstanceToResumeRepository (008), as its callers use it.
 */
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Services;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using WebCommonCtrls;

namespace Obnevio.Forms.EntityModels.Repositories
{
    /// <summary>
    /// Extends only IDisposable, like the archive repository, and takes object keys in Find and
    /// Delete.
    /// </summary>
    public interface IWorkerInstanceToResumeRepository : IDisposable
    {
        cf_bp_worker_instnc_to_resume Find(object resumeId);

        cf_bp_worker_instnc_to_resume FindIncluding(object resumeId, params System.Linq.Expressions.Expression<Func<cf_bp_worker_instnc_to_resume, object>>[] includeProperties);

        cf_bp_worker_instnc_to_resume FindIncludingOptimized(object resumeId, params System.Linq.Expressions.Expression<Func<cf_bp_worker_instnc_to_resume, object>>[] includeProperties);

        void InsertOrUpdate(cf_bp_worker_instnc_to_resume instncToResume);

        void InsertGraph(cf_bp_worker_instnc_to_resume instncToResume);

        void Delete(object resumeId);

        /// <summary>
        /// Include properties are string names passed through params, after a boolean filter
        /// expression.
        /// </summary>
        IEnumerable<cf_bp_worker_instnc_to_resume> FilterWorkerResumes(System.Linq.Expressions.Expression<Func<cf_bp_worker_instnc_to_resume, bool>> filter, params string[] includeProperties);

        cf_bp_worker_instnc_to_resume GetByInstanceIdAndStep(int instncId, int step);

        /// <summary>
        /// Returns the archive row. user and submission default to null, retryCount to 0 and
        /// commitChanges to true, so a call that omits commitChanges gets true.
        /// </summary>
        cf_bp_worker_instnc_to_resume_archive ArchiveAndDeleteWorkerResume( cf_bp_worker_instnc_to_resume resume, WorkerResumeArchiveReason archiveReason, cf_user_snapshot user = null, cf_submissions submission = null, int retryCount = 0, bool commitChanges = true);

        /// <summary>
        /// Takes the same first four parameters as ArchiveAndDeleteWorkerResume but has no
        /// retryCount or commitChanges.
        /// </summary>
        cf_bp_worker_instnc_to_resume_archive ArchiveWorkerResume( cf_bp_worker_instnc_to_resume resume, WorkerResumeArchiveReason archiveReason, cf_user_snapshot user = null, cf_submissions submission = null);

        /// <summary>
        /// Returns the resume and passes a CymeTixException out; C# requires the out value to be
        /// assigned whenever the method returns, so callers can always read it afterwards.
        /// </summary>
        cf_bp_worker_instnc_to_resume GetandVerifyWorkerInstanceToResume(string resumeId, int userId, out CymeTixException exception);

        /// <summary>
        /// Takes an already loaded resume and a user id and answers with a bool.
        /// </summary>
        bool CheckAuthority(cf_bp_worker_instnc_to_resume wr, int userId);
    }
}
