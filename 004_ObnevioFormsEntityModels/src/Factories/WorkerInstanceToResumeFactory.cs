/*
 * Creates the task row (worker instance to resume) that a user task opens: the resume id given or a new one, status New, the step,
 * its name and form, the instance's last submission, and the creation time (UTC). The caller attaches it to its
 * worker instance and commits.
 */
using System;

namespace Obnevio.Forms.EntityModels.Factories
{
    public class WorkerInstanceToResumeFactory
    {
        private static WorkerInstanceToResumeFactory _current;

        public static WorkerInstanceToResumeFactory Current
        {
            get { return _current ?? (_current = new WorkerInstanceToResumeFactory()); }
        }

        public cf_bp_worker_instnc_to_resume CreateWorkerInstanceToResume(int? formId, Guid? formUniqueId, string formName, int stepId, string stepName, int lastSubmissionId, string resumeId = null)
        {
            return new cf_bp_worker_instnc_to_resume
            {
                resume_id = resumeId ?? Guid.NewGuid().ToString(),
                status = WorkerInstanceToResumeStatus.New,
                form_id = formId != 0 ? formId : null,
                step_id = stepId,
                step_name = stepName,
                last_submission_id = lastSubmissionId != 0 ? lastSubmissionId : (int?)null,
                date_created = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified)
            };
        }
    }
}
