/*
 * Defines a workflow routing step that writes incoming submission data when it runs, then records
 * its own completion. Execute acts only on a worker instance in STARTED status. It records the
 * start, then writes any header data into a submission and removes attachments that are no longer
 * listed. It then marks the instance SIGNALED and deleted and records the end status. On any
 * exception it reloads the instance, marks it ERROR, commits and logs. CurrentSubmission is shared
 * state: Execute and CreateNewSubmission set it, and TryUpdateWorkerInstance reads it to link the
 * step history to the submission.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Expression.Custom;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using FormsResource.Properties;
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Transactions;
using WebCommonCtrls;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Serialized under the element name updateVariableValue with an empty namespace.
    /// </summary>
    [DataContract(Name = "updateVariableValue", Namespace = "")]
    public class UpdateVariableValue : Activity
    {
        public override string ObjectName => Resources.STR_UPDATE_VARIABLE_VALUE;

        protected override string GetDetailedRoutingObjectType() => "updateValue";

        public override void Skip(int instanceId, IRoutingContext routingContext, string comment)
        {
            SkipAsCompleted(instanceId, routingContext, comment);
        }

        public override void Interrupt(int instanceId, IRoutingContext routingContext, string comment)
        {
            InterruptWithHistory(instanceId, routingContext, comment);
        }

        public override void Execute(int instanceId, IRoutingContext routingContext)
        {
            // Set before any check, so it is true whatever the outcome below.
            routingContext.ReturnValueForManualTrigger = true;

            cf_bp_worker_instances currProcessInstance = routingContext.RoutingProcessInstanceList[instanceId];
            // The response starts as a failure and only becomes a success after every step in the
            // try block completes, so an early return or an exception leaves ActionSuccess false.
            routingContext.RoutingResponse = new RoutingResponseParameters
            {
                ActionSuccess = false,
            };

            // An instance in any other status is left untouched, and the response stays a failure.
            if (currProcessInstance.status == RoutingInstanceStatus.STARTED)
            {
                int[] attachmentIdArray;

                try
                {
                    // If the start status cannot be recorded, routing is terminated and no
                    // submission data is written.
                    routingContext.IsTerminated = !this.UpdateStartStatus(currProcessInstance, routingContext);

                    if (routingContext.IsTerminated)
                    {
                        return;
                    }

                    // Update data in Submission. Clean up unused att.
                    if (routingContext.InputData.HeaderData != null)
                    {
                        // The attachment ids returned here go to the cleanup call together with
                        // this submission. Without header data, CurrentSubmission keeps whatever
                        // value it already had.
                        this.CurrentSubmission = this.UpdateDataForMainProcessInstance(currProcessInstance, routingContext, out attachmentIdArray);
                        this.CleanUpAttachmentToRemove(attachmentIdArray, this.CurrentSubmission);
                    }

                    // These changes are made before UpdateEndStatus, which receives this same
                    // instance.
                    currProcessInstance.status = RoutingInstanceStatus.SIGNALED;
                    currProcessInstance.MarkAsDeleted();

                    // Update the worker instance.
                    routingContext.IsTerminated = !this.UpdateEndStatus(currProcessInstance, routingContext, "complete");
                    // Clears any earlier error, because this run reached the end without throwing.
                    routingContext.LastException = null;

                    routingContext.RoutingResponse.ActionSuccess = true;
                }
                catch (Exception ex)
                {
                    CymeTixException routingException = CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.ROUTING_EXECUTION);
                    if (currProcessInstance is not null)
                    {
                        // Rolling back the DbContext flushes out all uncommitted changes.
                        // Fetch the current process worker instance again.
                        cf_bp_worker_instances? returnTo = cf_bp_worker_instances.GetProcessWorkerInstanceById(this._AppContext, currProcessInstance.instance_id);
                        if (returnTo is not null)
                        {
                            routingException.SetInstanceId(returnTo.bp_instance_id);
                            // Falls back to 0 when the step or its process is not loaded.
                            routingException.SetBpId(returnTo.cf_bp_steps?.cf_bp_processes?.bp_id ?? 0);
                            returnTo.status = RoutingInstanceStatus.ERROR;
                            // Records the ERROR history status. A failure to record it also
                            // terminates routing.
                            routingContext.IsTerminated = !this.UpdateEndStatus(returnTo, routingContext, RoutingHistoryStatus.ERROR.StatusString());
                            returnTo.MarkAsDeleted();
                        }

                        // The commit runs even when the instance could not be found again.
                        this._AppContext.Commit();
                    }

                    // The error is logged in every case, whether or not the instance was reloaded.
                    FormsLoggingService.Current.HandleError(this._AppContext, routingException);
                }
            }
        }

        /// <summary>
        /// This step stores no step-specific data on create, so the override is empty.
        /// </summary>
        protected override void CustomCreateDataInDb(cf_bp_steps newStep)
        {
        }

        /// <summary>
        /// Likewise, nothing step-specific is stored on update.
        /// </summary>
        protected override void CustomUpdateDataInDb(cf_bp_steps bpStepToUpdate)
        {
        }

        internal override void GetAllSubsequentSteps(int instanceId, int processId, int sourceStepId, IRoutingContext routingContext)
        {
            //No subsequent step can be obtained from this object
        }

        internal override bool TryUpdateWorkerInstance(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            bool success = true;

            // we assume HistoryOfStep is not null
            // we need to update the submission_id
            // because the assignment to HistoryOfStep happened before we create the submission
            // (this is because we tend to create the submission at the very end of each public method)
            if (this.HistoryOfStep.IsStatus(RoutingHistoryStatus.STARTED.StatusString()))
            {
                // A history still in STARTED status makes the method return false, and nothing is
                // committed.
                success = false;
            }
            else
            {
                // The history is linked only to a submission that has a non-zero id.
                if (this.CurrentSubmission != null && this.CurrentSubmission.submission_id != 0)
                {
                    this.HistoryOfStep.submission_id = this.CurrentSubmission.submission_id;
                    this.CurrentSubmission.submission_worker_instance_history = this.HistoryOfStep;
                }

                // The outcome of the commit becomes the method's result.
                success = this._AppContext.TryCommit(processInstance);
            }

            return success;
        }

        protected override cf_submissions CreateNewSubmission(SubmissionHeaderData submissionHeaderData, int mainInstanceId, byte priority)
        {
            // A previous id of 0 means there is none and is stored as null; for example, 0 becomes
            // null and 57 stays 57.
            int? prevSubmissionId = submissionHeaderData.PrevSubmissionId != 0 ? submissionHeaderData.PrevSubmissionId : null;
            string? comment = submissionHeaderData.Comment;
            string? action = submissionHeaderData.Action;
            int userId = submissionHeaderData.UserId;
            string? ipAddress = submissionHeaderData.IpAddress;

            // Assign the user variable with the last snapshot
            cf_user_snapshot spLatest = cf_users.GetSingleUserById(this._AppContext, userId).GetLatestSnapshot();

            cf_data_submissions formSubmission = new()
            {
                bp_instance_id = mainInstanceId,

                process_id = this.ProcessId,
                step_id = this.StepId,
                date_created = submissionHeaderData.CreationDate ?? DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified),

                // Assign user variable
                user_snapshot_id = userId,
                cf_user_snapshot = spLatest,

                comment = comment,
                action = action,
                status = SubmissionStatus.HOLD,
                priority = priority,
                prev_submission_id = prevSubmissionId,
                ip_address = ipAddress,
            };

            // A null or empty id leaves unique_id at its default value. A malformed id makes
            // Guid.Parse throw a FormatException.
            if (!string.IsNullOrEmpty(submissionHeaderData.SubmissionUniqueId))
            {
                formSubmission.unique_id = Guid.Parse(submissionHeaderData.SubmissionUniqueId);
            }

            // The submission is only added to the context here; the caller's commit persists it.
            formSubmission.Add(this._AppContext);

            // Kept so that TryUpdateWorkerInstance can link the step history to this submission.
            this.CurrentSubmission = formSubmission;

            return formSubmission;
        }

        /// <summary>
        /// Places the new step in the process's first milestone and first swimming lane. First
        /// throws if the process has none of either. The routing object is created before the
        /// context is committed.
        /// </summary>
        public static void CreateNewStep(IEntityContext appContext, int processId, int currentStepId)
        {
            UpdateVariableValue newUpdateVariableValue = new()
            {
                ProcessId = processId,
                StepId = currentStepId,
                Name = Resources.STR_UPDATE_VARIABLE_VALUE,
                MilestoneId = cf_bp_milestones.GetMilestonesByProcessId(appContext, processId).First().milestone_id,
                SwimmingLaneId = cf_bp_swimming_lanes.GetSwimmingLanesByProcessId(appContext, processId).First().swimming_lane_id,
                _AppContext = appContext
            };

            newUpdateVariableValue.CreateRoutingObjectInDb();

            appContext.Commit();
        }
    }
}
