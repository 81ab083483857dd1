/*
 * Collects every option for a worker instance listing from request strings. When the worker mode
 * is not None, it also builds nested parameter objects for steps, worker history, worker resumes
 * and completed worker resumes from the same strings. With mode None, _FieldArrayStr and all four
 * nested properties are left unset, so they stay null on a new instance.
 */
using System;
using System.Web;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public class WorkerInstanceQueryParameters : DCFieldsSelectorBase, IWorkerInstanceQueryParameters
    {
        WorkerInstanceListingMode _WorkerInstanceMode;

        public IStepQueryParameters StepQueryParameters { get; set; }
        public IWorkerInstanceHistoryQueryParameters WorkerInstanceHistoryQueryParameters { get; set; }
        public IWorkerResumeQueryParameters WorkerResumeQueryParameters { get; set; }
        public IWorkerInstanceHistoryResumeParameters WorkerInstanceHistoryResumeParameters { get; set; }
        public WorkerInstanceListingMode WorkerInstancePopulationMode { get { return _WorkerInstanceMode; } }
        /// <summary>
        /// Both this and WorkerInstancePopulationMode return the same parsed mode.
        /// </summary>
        public WorkerInstanceListingMode WorkerInstanceListingMode { get { return _WorkerInstanceMode; } }

        public WorkerInstanceQueryParameters(string workerInstanceMode, string worker_fields, string workerHistoryMode, string worker_history_fields, string stepMode, string step_fields, string submissionMode, string submission_fields, string workerResumeMode, string workerResume_fields, string filterByAssignedUsers, string completedWorkerResumeMode, string completedWorkerResume_fields, string workerResumeStatus, string paymentHistoryMode, string paymentHistory_fields, string wokerHistoryStepMode, string worker_history_step_fields, bool workerHistoryOnlyGetLatest)
        {
            Initialize(workerInstanceMode, worker_fields, workerHistoryMode, worker_history_fields, stepMode, step_fields, submissionMode, submission_fields, workerResumeMode, workerResume_fields, filterByAssignedUsers, completedWorkerResumeMode, completedWorkerResume_fields, workerResumeStatus, paymentHistoryMode, paymentHistory_fields, wokerHistoryStepMode, worker_history_step_fields, workerHistoryOnlyGetLatest);
        }
        public void Initialize(string workerMode, string worker_fields, string workerHistoryMode, string worker_history_fields, string stepMode, string step_fields, string submissionMode, string submission_fields, string workerResumeMode, string workerResume_fields, string filterByAssignedUsers, string completedWorkerResumeMode, string completedWorkerResume_fields, string workerResumeStatus, string paymentHistoryMode, string paymentHistory_fields, string wokerHistoryStepMode, string worker_history_step_fields, bool workerHistoryOnlyGetLatest)
        {
            System.Enum.TryParse(workerMode, true, out _WorkerInstanceMode);
            if (_WorkerInstanceMode != WorkerInstanceListingMode.None)
            {
                _FieldArrayStr = worker_fields;
                this.StepQueryParameters = new StepQueryParameters(stepMode, step_fields);
                // History steps fall back to the plain step options only when their own options
                // are null; an empty string is used as given. Example: wokerHistoryStepMode null
                // and stepMode "x" give history steps "x".
                this.WorkerInstanceHistoryQueryParameters = new WorkerInstanceHistoryQueryParameters(
                    workerHistoryMode, worker_history_fields,
                    wokerHistoryStepMode ?? stepMode, worker_history_step_fields ?? step_fields,
                    submissionMode, submission_fields,
                    paymentHistoryMode, paymentHistory_fields,
                    workerHistoryOnlyGetLatest
                    );
                // Only the resume mode, fields, assigned-user filter and status are passed
                // through; the rest is fixed. Worker and instance modes are "none", so their field
                // strings stay unset, instance status is "" rather than "all", offline is "all",
                // and the empty team fields select the default team field list when the resume
                // mode is set.
                this.WorkerResumeQueryParameters = new WorkerResumeQueryParameters(workerResumeMode,
                    workerResume_fields,
                    filterByAssignedUsers, OnlySelfNoneFilter.none.ToString(), String.Empty,
                    OnlySelfNoneFilter.none.ToString(), String.Empty, String.Empty, workerResumeStatus, String.Empty, "all", String.Empty
                    );
                // The two-argument constructor sets only the completed-resume mode and fields; its
                // owner filter and status list stay empty and its instance status stays null.
                this.WorkerInstanceHistoryResumeParameters = new WorkerInstanceHistoryResumeQueryParameters(
                    completedWorkerResumeMode, completedWorkerResume_fields
                    );


            }
        }
    }
}
