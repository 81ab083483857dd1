/*
 * Holds the worker instance history listing mode and fields, step and submission child parameters,
 * and a latest-only flag. Initialize builds the children only when history is requested. The
 * submission child in turn builds payment history parameters from the last mode and field
 * arguments.
 */
using System;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public class WorkerInstanceHistoryQueryParameters : DCFieldsSelectorBase, IWorkerInstanceHistoryQueryParameters
    {
        public IStepQueryParameters StepQueryParameters { get; set; }

        public ISubmissionQueryParameters SubmissionQueryParameters { get; set; }

        public bool WorkerInstanceLatestOnly { get; set; }

        private WorkerInstanceHistoryListingMode _WorkerInstanceHistoryMode;
        public WorkerInstanceHistoryListingMode WorkerInstanceHistoryListingMode
        {
            get { return _WorkerInstanceHistoryMode; }
        }

        public WorkerInstanceHistoryQueryParameters(string workerHistoryMode, string workerhistory_fields, string stepMode, string step_fields, string submissionMode, string submission_fields, string paymentHistoryMode, string paymentHistory_fields, bool workerHistoryOnlyGetLatest)
        {
            Initialize(workerHistoryMode, workerhistory_fields, stepMode, step_fields, submissionMode, submission_fields, paymentHistoryMode, paymentHistory_fields, workerHistoryOnlyGetLatest);
        }

        public void Initialize(string workerHistoryMode, string workerhistory_fields, string stepMode, string step_fields, string submissionMode, string submission_fields, string paymentHistoryMode, string paymentHistory_fields, bool workerHistoryOnlyGetLatest)
        {
            Enum.TryParse<WorkerInstanceHistoryListingMode>(workerHistoryMode, true, out _WorkerInstanceHistoryMode);
            // With NONE, the history fields and the step and submission children are left
            // untouched (null on a fresh instance), and the step, submission and payment arguments
            // are ignored.
            if(_WorkerInstanceHistoryMode != WorkerInstanceHistoryListingMode.NONE)
            {
                _FieldArrayStr = workerhistory_fields;
                StepQueryParameters = new StepQueryParameters(stepMode, step_fields);
                SubmissionQueryParameters = new SubmissionQueryParameters(submissionMode, submission_fields, paymentHistoryMode, paymentHistory_fields);
            }
            // Set outside the mode check, so the latest-only flag is recorded even when history is
            // not requested.
            WorkerInstanceLatestOnly = workerHistoryOnlyGetLatest;
        }

    }
}
