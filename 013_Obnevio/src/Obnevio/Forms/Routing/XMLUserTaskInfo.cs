using Obnevio.Forms.EntityModels;
using System;
namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// This is a wrapper class for cf_bp_worker_instnc_to_resume and cf_bp_worker_instnc_to_resume_archive
    /// We are mapping the fields in both table into one class definition since the only fields we will ever
    /// use from these 2 tables are identical one of create_date/date_created.
    /// With this wrapper class we are taking away its identification by table names and normalizing the pair
    /// of properties used by us, that is switch from date_created to create_date.
    /// </summary>
    public class XMLUserTaskInfo
    {
        public string ResumeId { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? DueDate { get; set; }
        public int Priority { get; set; }
        public int WorkerInstanceId { get; set; }
        public int StepId { get; set; }

        public cf_bp_worker_instnc_to_resume StepToResume { get; set; }

        public cf_bp_worker_instnc_to_resume_archive StepToResumeArchive { get; set; }

        public XMLUserTaskInfo()
        {
        }

        public XMLUserTaskInfo(cf_bp_worker_instnc_to_resume activeTask)
        {
            ResumeId = activeTask.resume_id;
            CreateDate = activeTask.date_created;
            DueDate = activeTask.due_date;
            Priority = activeTask.current_priority;
            WorkerInstanceId = activeTask.worker_instance_id;
            StepId = activeTask.step_id;

            StepToResume = activeTask;
        }
        public XMLUserTaskInfo(cf_bp_worker_instnc_to_resume_archive archivedTask, cf_bp_worker_instance_history history)
        {
            ResumeId = archivedTask.resume_id;
            CreateDate = history.task_first_assigned_date;
            DueDate = archivedTask.due_date;
            Priority = archivedTask.current_priority;
            WorkerInstanceId = archivedTask.worker_instance_id;
            StepId = archivedTask.step_id;

            StepToResumeArchive = archivedTask;
        }
    }
}
