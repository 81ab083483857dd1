/*
 * Archives and removes pending task-resume records, looks them up, and checks that one can still
 * be worked on. All queries and changes go through the persistence context taken from the injected
 * entity context, which is also passed to the sibling repositories built here, so their deletions
 * are tracked alongside this repository's. ArchiveAndDeleteWorkerResume wraps the archive,
 * approver, draft, resume and email-approval deletions in one transaction unless one is already
 * open, and retries on SQL errors that SQLErrors flags for retry.
 * GetandVerifyWorkerInstanceToResume throws for missing or inactive resumes but reports failed
 * authority only through its out parameter.
 */
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.EntityModels.Services;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using WebCommonCtrls;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public class WorkerInstanceToResumeRepository : IWorkerInstanceToResumeRepository
    {
        /// <summary>
        /// Context used for every query and Add/Remove here; changes stay pending until SaveChanges
        /// is called, which in this class happens only in ArchiveAndDeleteWorkerResumeAction.
        /// </summary>
        private readonly IFormsEntities _dbContext;
        private readonly IEntityContext _appContext;

        /// <summary>
        /// A null persistence context is rejected with ArgumentException after the null entity
        /// context is rejected with ArgumentNullException; the entity context itself is kept to
        /// construct other repositories on demand.
        /// </summary>
        public WorkerInstanceToResumeRepository(IEntityContext appContext)
        {
            if (appContext == null)
            {
                throw new ArgumentNullException(nameof(appContext));
            }

            _dbContext = appContext.GetPersistenceContext();
            _appContext = appContext;

            if (_dbContext == null)
                throw new ArgumentException();
        }

        /// <summary>
        /// The key is compared through ToString, so any object whose text equals resume_id matches;
        /// FirstOrDefault returns null on no match.
        /// </summary>
        public cf_bp_worker_instnc_to_resume Find(object resumeId)
        {
            return _dbContext.cf_bp_worker_instnc_to_resume.FirstOrDefault(i => i.resume_id == resumeId.ToString());
        }

        /// <summary>
        /// Unlike Find, the key is cast to string, so a non-string key throws InvalidCastException,
        /// and SingleOrDefault throws if more than one row matches.
        /// </summary>
        public cf_bp_worker_instnc_to_resume FindIncluding(object resumeId, params System.Linq.Expressions.Expression<Func<cf_bp_worker_instnc_to_resume, object>>[] includeProperties)
        {
            return _dbContext
                .AllIncluding(includeProperties).Where(i => i.resume_id == (string)resumeId)
                .SingleOrDefault();
        }

        public cf_bp_worker_instnc_to_resume FindIncludingOptimized(object resumeId, params System.Linq.Expressions.Expression<Func<cf_bp_worker_instnc_to_resume, object>>[] includeProperties)
        {
            return _dbContext
                .AllIncludingOptimized(includeProperties).Where(i => i.resume_id == (string)resumeId)
                .SingleOrDefault();
        }

        public void InsertOrUpdate(cf_bp_worker_instnc_to_resume instncToResume)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Only marks the entity, and any new related entities reachable from it, as added; nothing
        /// is written until SaveChanges.
        /// </summary>
        public void InsertGraph(cf_bp_worker_instnc_to_resume instncToResume)
        {
            _dbContext.cf_bp_worker_instnc_to_resume.Add(instncToResume);
        }

        /// <summary>
        /// Accepts either the entity itself or its key; passing the entity skips the lookup, which
        /// is how ArchiveAndDeleteWorkerResumeAction calls it. Email approvals stored under the
        /// same resume_id are removed too.
        /// </summary>
        public void Delete(object resumeId)
        {
            cf_bp_worker_instnc_to_resume workerResumeDB = resumeId as cf_bp_worker_instnc_to_resume ?? Find(resumeId);
            _dbContext.cf_bp_worker_instnc_to_resume.Remove(workerResumeDB);
            if (workerResumeDB != null)
            {
                EmailApprovalRepository emailApprovalRepository = new EmailApprovalRepository(_appContext);
                emailApprovalRepository.Delete(workerResumeDB.resume_id);
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Include paths are added one by one before the filter; the result is an unexecuted query
        /// that runs only when enumerated, so the context must still be alive then.
        /// </summary>
        public IEnumerable<cf_bp_worker_instnc_to_resume> FilterWorkerResumes(System.Linq.Expressions.Expression<Func<cf_bp_worker_instnc_to_resume, bool>> filter, params string[] includeProperties)
        {
            IQueryable<cf_bp_worker_instnc_to_resume> query = _dbContext.cf_bp_worker_instnc_to_resume;
            foreach (var includeProperty in includeProperties)
            {
                query = query.Include(includeProperty);
            }
            return query.Where(filter);
        }

        /// <summary>
        /// Returns the first match or null; if several resumes share the instance and step, which
        /// one comes back is not defined by an ordering here.
        /// </summary>
        public cf_bp_worker_instnc_to_resume GetByInstanceIdAndStep(int instncId, int step)
        {
            return _dbContext.cf_bp_worker_instnc_to_resume.FirstOrDefault(r => r.worker_instance_id == instncId && r.step_id == step);
        }

        /// <summary>
        /// Order matters: the archive row is built from the resume's fields before the resume is
        /// removed. The retryCount parameter is not used in this body.
        /// </summary>
        private cf_bp_worker_instnc_to_resume_archive ArchiveAndDeleteWorkerResumeAction(
            cf_bp_worker_instnc_to_resume resume,
            WorkerResumeArchiveReason archiveReason,
            cf_user_snapshot user = null,
            cf_submissions submission = null,
            int retryCount = 0,
            bool commitChanges = true)
        {

            cf_bp_worker_instnc_to_resume_archive archive;

            archive = ArchiveWorkerResume(resume, archiveReason, user, submission);
            cf_bp_instance_approvers.Archive(_appContext, resume.cf_bp_instance_approvers);

            // If resume has an inprogress draft delete it (except if reason was task was completed)
            if (resume.draft_id.HasValue)
            {
                // Only these five reasons discard the draft; any other reason leaves the draft
                // submission in place.
                if ((archiveReason == WorkerResumeArchiveReason.Stopped || archiveReason == WorkerResumeArchiveReason.Disabled || archiveReason == WorkerResumeArchiveReason.Deleted || archiveReason == WorkerResumeArchiveReason.Revoked || archiveReason == WorkerResumeArchiveReason.Returned))
                {
                    SubmissionRepository submissionRepository = new SubmissionRepository(_appContext);
                    ((IEntityRepository<cf_submissions>)submissionRepository).Delete(resume.draft_id);
                }
            }

            try
            {
                // Delete is handed the entity, so its as-cast takes it directly instead of
                // querying by key.
                Delete(resume);
            }
            catch
            {
                // Ignore exception on delete, resume is not in the database
            }

            // Commit changes
            if (commitChanges)
            {
                // With commitChanges false the caller must call SaveChanges itself, otherwise the
                // archive and deletions stay pending in the context.
                _dbContext.SaveChanges();
            }

            return archive;
        }

        public cf_bp_worker_instnc_to_resume_archive ArchiveAndDeleteWorkerResume(
            cf_bp_worker_instnc_to_resume resume,
            WorkerResumeArchiveReason archiveReason,
            cf_user_snapshot user = null,
            cf_submissions submission = null,
            int retryCount = 0,
            bool commitChanges = true)
        {
            // The caller's setting is saved so the finally block can restore it; on a retry the
            // recursive call saves true, but the outermost finally still restores the original
            // value.
            bool currentSuspendStatus = EntityModelHelper.SuspendExecutionStrategy;
            // Snapshot of archives already tracked before this attempt, so a retry can remove only
            // archives added by the failed attempt and not add a second archive for the same
            // resume.
            List<cf_bp_worker_instnc_to_resume_archive> archivesBefore = _dbContext.cf_bp_worker_instnc_to_resume_archive.Local.ToList();
            try
            {
                EntityModelHelper.SuspendExecutionStrategy = true;
                // Was it called within a transaction?
                if (EntityModelHelper.InATransaction)
                {
                    // Inside an existing transaction no new one is opened; the outer owner commits
                    // or rolls back.
                    return ArchiveAndDeleteWorkerResumeAction(resume, archiveReason, user, submission, retryCount, commitChanges);
                }

                try
                {
                    // Set before the transaction opens so that nested calls made while it runs
                    // take the direct path above; reset in finally even when the action throws.
                    EntityModelHelper.InATransaction = true;
                    using (IFormsTransaction transaction = this._dbContext.BeginTransaction(false))
                    {
                        cf_bp_worker_instnc_to_resume_archive returnVal =
                            ArchiveAndDeleteWorkerResumeAction(resume, archiveReason, user, submission, retryCount,
                                commitChanges);
                        // Reached only if the action returned without throwing; otherwise the
                        // transaction is disposed without Commit.
                        transaction.Commit();
                        return returnVal;
                    }
                }
                finally
                {
                    EntityModelHelper.InATransaction = false;
                }
            }
            catch (Exception ex)
            {

                SqlException sqlex = EntityModelHelper.GetSQLException(ex);
                // Retries while retryCount is below 30: starting from 0 that allows 31 attempts in
                // total, after which the exception is rethrown. Errors that are not SQL errors, or
                // not flagged for retry, are rethrown at once.
                if (retryCount != 30 && sqlex != null && SQLErrors.RetrySqlErrors(sqlex))
                {
                    // Removes from the context the archives tracked for this resume_id that were
                    // not in the snapshot, for example one added by a failed attempt, before the
                    // next attempt adds its own.
                    foreach (var pendingArchive in _dbContext.cf_bp_worker_instnc_to_resume_archive.Local.Where(a => a.resume_id == resume.resume_id && !archivesBefore.Contains(a)).ToList())
                    {
                        _dbContext.cf_bp_worker_instnc_to_resume_archive.Remove(pendingArchive);
                    }
                    // Waits a random 100 to 299 milliseconds, since Next excludes its upper bound,
                    // before trying again.
                    Thread.Sleep(new Random().Next(100, 300));
                    return ArchiveAndDeleteWorkerResume(resume, archiveReason, user, submission, retryCount + 1, commitChanges);
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                EntityModelHelper.SuspendExecutionStrategy = currentSuspendStatus;
            }
        }

        /// <summary>
        /// A resume without a resume_id produces no archive and null is returned. The archive
        /// copies the resume's fields, records the acting user and reason, and is only added to the
        /// context, not saved.
        /// </summary>
        public cf_bp_worker_instnc_to_resume_archive ArchiveWorkerResume(
            cf_bp_worker_instnc_to_resume resume,
            WorkerResumeArchiveReason archiveReason,
            cf_user_snapshot user = null,
            cf_submissions submission = null)
        {
            if (resume.resume_id == null) return null;
            cf_bp_worker_instnc_to_resume_archive archive = new cf_bp_worker_instnc_to_resume_archive
            {
                resume_id = resume.resume_id,
                worker_instance_id = resume.worker_instance_id,
                step_id = resume.step_id,
                step_name = resume.step_name,
                form_id = resume.form_id,
                resume_count = resume.resume_count,
                status = resume.status,
                cf_user_snapshot = user,
                team_id = resume.team_id,
                task_owner_snapshot = resume.task_owner_snapshot,
                due_date = resume.due_date,
                current_priority = resume.current_priority,
                archive_reason = archiveReason
            };

            if (submission != null)
            {
                archive.cf_submissions = submission;
                // Links the first history entry of the submission's collection, if any, to the
                // archive.
                cf_bp_worker_instance_history lastHistory = submission.worker_instance_history.FirstOrDefault();
                if (lastHistory != null)
                {
                    archive.cf_bp_worker_instance_history.Add(lastHistory);
                }
            }

            _dbContext.cf_bp_worker_instnc_to_resume_archive.Add(archive);
            return archive;
        }

        /// <summary>
        /// Missing or inactive resumes throw, but a user without authority still gets the resume
        /// back, with the error returned through exception; callers must check it before using the
        /// resume.
        /// </summary>
        public cf_bp_worker_instnc_to_resume GetandVerifyWorkerInstanceToResume(string resumeId, int userId, out CymeTixException exception)
        {
            exception = null;
            cf_bp_worker_instnc_to_resume resume = _GetandVerifyWorkerInstanceToResumeWithoutAuthCheck(resumeId);

            // verify authentication
            if (!this.CheckAuthority(resume, userId))
            {
                var instance = resume.cf_bp_worker_instances;
                int instanceId = instance.bp_instance_id;
                // bp_id is read with Value, so a process without bp_id makes this throw
                // InvalidOperationException instead of building the error.
                int processId = instance.cf_bp_main_instances.cf_bp_processes.bp_id.Value;
                exception = CymeTixExceptionFactory.Current.NewExceptionToLog(instanceId,
                    processId, FormsErrorCode.UserNotAuthorizedToWorkOnTask);
            }

            return resume;
        }

        /// <summary>
        /// When the live record is gone, the archive decides the error: an archived resume throws
        /// the code it reports for itself, and a resume found in neither table throws
        /// ResumeNotFound.
        /// </summary>
        private cf_bp_worker_instnc_to_resume _GetandVerifyWorkerInstanceToResumeWithoutAuthCheck(string resumeId)
        {
            cf_bp_worker_instnc_to_resume resume = this.FindIncluding(resumeId, f => f.cf_bp_worker_instances);
            if (resume == null)
            {
                cf_bp_worker_instnc_to_resume_archive archive = ((IEntityRepository<cf_bp_worker_instnc_to_resume_archive>)new WorkerInstanceToResumeArchiveRepository(_appContext)).Find(resumeId);
                if (archive == null)
                {
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ResumeNotFound, resumeId);
                }

                int instanceId = archive.cf_bp_worker_instances.bp_instance_id;
                int processId = archive.cf_bp_worker_instances.cf_bp_main_instances.cf_bp_processes.bp_id.Value;
                FormsErrorCode invalidResumeErrorCode = archive.GetErrorCodeForInvalidResume();

                throw CymeTixExceptionFactory.Current.NewExceptionToLog(instanceId, processId, invalidResumeErrorCode);
            }

            var instanceRecord = resume.cf_bp_worker_instances;
            var instanceRecordId = instanceRecord.bp_instance_id;
            var instanceRecordProcessId = instanceRecord.cf_bp_main_instances.cf_bp_processes.bp_id.Value;

            // Only NotResumable, IgnoredByAdmin and DeletedByAdmin pass this check; every other
            // status throws below.
            if (!(resume.status == WorkerInstanceToResumeStatus.NotResumable || resume.status == WorkerInstanceToResumeStatus.IgnoredByAdmin ||
                resume.status == WorkerInstanceToResumeStatus.DeletedByAdmin))
            {
                if (resume.status == WorkerInstanceToResumeStatus.NotResumableOnDeletedInstance ||
                    resume.status == WorkerInstanceToResumeStatus.NotResumableOnStoppedInstance)
                {
                    // The instance's own Stopped or Deleted status takes precedence over what the
                    // resume status says; only when the instance is in neither state does the
                    // resume status pick between instance end and lost authority.
                    if (resume.cf_bp_worker_instances.status == RoutingInstanceStatus.Stopped)
                    {
                        throw CymeTixExceptionFactory.Current.NewExceptionToLog(instanceRecordId, instanceRecordProcessId, FormsErrorCode.InstanceStopped);
                    }

                    if (resume.cf_bp_worker_instances.status == RoutingInstanceStatus.Deleted)
                    {
                        throw CymeTixExceptionFactory.Current.NewExceptionToLog(instanceRecordId, instanceRecordProcessId, FormsErrorCode.InstanceDeleted);
                    }

                    if (resume.status == WorkerInstanceToResumeStatus.NotResumableOnDeletedInstance)
                    {
                        throw CymeTixExceptionFactory.Current.NewExceptionToLog(instanceRecordId, instanceRecordProcessId,
                         FormsErrorCode.Delete_InactiveResume_DueToInstanceEnd);
                    }

                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(instanceRecordId, instanceRecordProcessId, FormsErrorCode.Delete_InactiveResume_DueToLostAuthority);
                }
                // Any status not named above is reported as TaskLost.
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(instanceRecordId, instanceRecordProcessId, FormsErrorCode.TaskLost);
            }

            bool stepDeleted = false;

            // A step that is missing or flagged is_deleted == 1 counts as deleted and makes the
            // resume unusable even though its status passed.
            if (instanceRecord.cf_bp_steps == null || instanceRecord.cf_bp_steps.is_deleted == 1)
            {
                stepDeleted = true;
            }
            if (stepDeleted)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(instanceRecordId, instanceRecordProcessId, FormsErrorCode.Resume_InvalidStepReference);
            }
            return resume;
        }

        /// <summary>
        /// Delegates to TaskAssignmentService, built per call on the same entity context; true
        /// means the task is visible to the user.
        /// </summary>
        public bool CheckAuthority(cf_bp_worker_instnc_to_resume wr, int userId)
        {
            TaskAssignmentService authorityCheck = new TaskAssignmentService(_appContext);
            return authorityCheck.IsTaskVisibleToUser(wr, userId);
        }
    }
}
