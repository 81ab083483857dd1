/*
 * Terminates tasks whose resume record points to a worker on a step flagged as deleted. For each
 * task, the worker is marked for termination, the resume record is copied into the archive tables
 * and removed, and the worker's last history entry is completed with that archive. A failure on
 * one task is logged and the loop moves on. The archive and delete helpers add and remove entities
 * on the shared _dbContext, and one Commit at the end saves the changes for all tasks.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Linq;
using FormsMigration.Helpers;

namespace FormsMigration.Forms93_100
{
    public class DeadTaskMigrator
    {
        private IEntityContext _appContext;
        private FormsEntities _dbContext;
        MigrationLogger _logWriter;

        public DeadTaskMigrator(IEntityContext context, MigrationLogger logWriter)
        {
            _appContext = context;
            _dbContext = _appContext.GetPersistenceContext() as FormsEntities;
            _logWriter = logWriter;
        }

        public void RemoveInvalidTasks()
        {
            // The query runs when the foreach enumerates it.
            var invalidInstanceToResumeList = _dbContext.cf_bp_worker_instnc_to_resume
                .Where(wr => wr.cf_bp_worker_instances.cf_bp_steps.is_deleted == 1);

            foreach (var instanceToResume in invalidInstanceToResumeList)
            {
                // These values are read before the try so the catch block can still name the task.
                var workerRunTimeID = instanceToResume.resume_id;
                var workerName = instanceToResume.step_name;

                try
                {
                    var worker = instanceToResume.cf_bp_worker_instances;
					// The worker gets both the termination flag and the Terminated status.
					worker.is_tobeterminated = 1;
                    worker.status = RoutingInstanceStatus.Terminated;
                    worker.update_date = DateTime.UtcNow;
                    // The update is attributed to the latest snapshot of the built-in SYSTEM user.
                    worker.updated_by_snapshot = cf_users.GetSingleUserById(_appContext, BuiltInUsers.SYSTEM).GetLatestSnapshot();               

                    var instance = worker.cf_bp_main_instances;
                    // The archive must exist before the history is completed, because
                    // CompleteLastHistory receives it.
                    var archiveWorkerResume = ArchiveAndDeleteWorkerResume(instanceToResume, WorkerResumeArchiveReason.Terminated);
					var lastHistory = worker.CompleteLastHistory(RoutingHistoryStatus.Terminated, archiveWorkerResume);

                    // Task metrics are updated only when a history entry came back and its step is
                    // a userTask.
                    if (lastHistory != null && lastHistory.cf_bp_steps.step_type == "userTask")
                    {
                        worker.UpdateTaskMetricsMappingLastHistory(lastHistory);
                    }

                    _logWriter.WriteLine($"Instance #{instance.bp_instance_id} '{instance.title}': Task '{workerName}' ({workerRunTimeID}) was terminated on worker {worker.instance_id}.");
                }
                catch (Exception ex)
                {
                    _logWriter.WriteLine($"Error occurred when terminated task {workerRunTimeID}: {ex.Message}");
                }
            }

            // Changes a failed task made to its entities before the exception are not undone in
            // the catch, so this commit saves them with the rest.
            _appContext.Commit();
        }

        /// <summary>
        /// Archives the resume record and then marks the record, and any draft submission it refers
        /// to, for deletion on the shared context. Nothing is saved until the caller commits.
        /// </summary>
        private cf_bp_worker_instnc_to_resume_archive ArchiveAndDeleteWorkerResume(cf_bp_worker_instnc_to_resume resume, WorkerResumeArchiveReason archiveReason, cf_user_snapshot user = null, cf_submissions submission = null)
        {
            var resumeArchive = ArchiveWorkerResume(resume, archiveReason, user, submission);
            if (resume.draft_id != null)
            {
                // Note: it seems _dbContext.cf_submissions.Remove(resume.cf_submissions); does not work so we need to initiate an instance to remove.
                _dbContext.cf_submissions.Remove(new cf_submissions() { submission_id = (int)resume.draft_id });
            }
            // The resume is removed only after ArchiveWorkerResume has copied its fields and
            // approvers.
            _dbContext.cf_bp_worker_instnc_to_resume.Remove(resume);

            return resumeArchive;
        }

        /// <summary>
        /// Builds an archive row from the resume's fields and adds it to the context with one
        /// archive row per approver. When called from RemoveInvalidTasks, user and submission are
        /// null, so the archive has no user snapshot and the submission block is skipped.
        /// </summary>
        private cf_bp_worker_instnc_to_resume_archive ArchiveWorkerResume(cf_bp_worker_instnc_to_resume resume, WorkerResumeArchiveReason archiveReason, cf_user_snapshot user = null, cf_submissions submission = null)
        {
            var resumeArchive = new cf_bp_worker_instnc_to_resume_archive()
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
                archive_reason = archiveReason
            };

            if (submission != null)
            {
                resumeArchive.cf_submissions = submission;

                // Only the first history entry of the submission is linked to the archive.
                var lastInstanceHistory = submission.worker_instance_history.FirstOrDefault();
                if (lastInstanceHistory != null)
                {
                    resumeArchive.cf_bp_worker_instance_history.Add(lastInstanceHistory);
                }
            }

            // copy approvers into the archive
            foreach (var approver in resume.cf_bp_instance_approvers)
            {
                // Approver archive rows keep the original resume_id, which ties them to the
                // archived resume. The live approver rows are not removed here.
                var approverArchive = new cf_bp_instance_approvers_archive()
                {
                    approver_id = approver.approver_id,
                    resume_id = approver.resume_id,
                    is_group = approver.is_group,
                    user_snapshot_id = approver.user_snapshot_id
                };
                _dbContext.cf_bp_instance_approvers_archive.Add(approverArchive);
            }

            _dbContext.cf_bp_worker_instnc_to_resume_archive.Add(resumeArchive);

            return resumeArchive;
        }
    }
}
