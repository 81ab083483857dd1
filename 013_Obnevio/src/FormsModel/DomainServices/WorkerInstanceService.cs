/*
 * Completes, skips, interrupts or terminates routing worker instances. The three Try methods each
 * look up the first valid resume entry of an instance and pass it to a UserTaskService built on
 * the same entity context, returning false when there is none. Termination walks child instances
 * depth first, cancels pending user tasks, closes the last history entry and sets the final
 * status. It commits each instance unless bulkUpdate is set.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FormsModel.DomainServices
{
    public class WorkerInstanceService
    {
        private IEntityContext _AppContext;
        /// <summary>
        /// Built on the same entity context as this service.
        /// </summary>
        private UserTaskService _UserTaskService;

        public WorkerInstanceService(IEntityContext appContext)
        {
            _AppContext = appContext;
            _UserTaskService = new UserTaskService(_AppContext);
        }

        /// <summary>
        /// Returns true only when a valid resume entry existed and was completed with the given
        /// submission.
        /// </summary>
        public bool TryCompleteWorkerResume(cf_bp_worker_instances wi, cf_submissions submission)
        {
            cf_bp_worker_instnc_to_resume workerResume = cf_bp_worker_instnc_to_resume.GetFirstValidWorkerResumeInWorkerInstance(wi);
            if (workerResume != null)
            {
                _UserTaskService.CompleteTask(workerResume, submission);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same lookup as TryCompleteWorkerResume but cancels the entry with reason
        /// Skipped, recording the user and comment.
        /// </summary>
        public bool TrySkipWorkerResume(cf_bp_worker_instances wi, int userId, string comment)
        {
            cf_bp_worker_instnc_to_resume workerResume = cf_bp_worker_instnc_to_resume
                .GetFirstValidWorkerResumeInWorkerInstance(wi);
            if (workerResume != null)
            {
                _UserTaskService.CancelTask(workerResume, WorkerResumeArchiveReason.Skipped, userId, comment);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Like TrySkipWorkerResume, differing only in the archive reason Interrupted.
        /// </summary>
        public bool TryInterruptWorkerResume(cf_bp_worker_instances wi, int userId, string comment)
        {
            cf_bp_worker_instnc_to_resume workerResume = cf_bp_worker_instnc_to_resume
                .GetFirstValidWorkerResumeInWorkerInstance(wi);
            if (workerResume != null)
            {
                _UserTaskService.CancelTask(workerResume, WorkerResumeArchiveReason.Interrupted, userId, comment);
                return true;
            }
            return false;
        }

        public void TerminateWorkerInstance(cf_bp_worker_instances wi, cf_users user,
                RoutingHistoryStatus terminateType = RoutingHistoryStatus.TERMINATED,
                cf_bp_worker_instances selfWorkerInstance = null,
                bool bulkUpdate = false)
        {
            // Children are terminated first by recursion, so a whole subtree ends before this
            // instance's own state changes. An exception for one child is logged, and the loop
            // moves on to the next child.
            if (wi.cf_bp_worker_instances_children.Count > 0)
            {
                foreach (cf_bp_worker_instances child in wi.cf_bp_worker_instances_children)
                {
                    try
                    {
                        // The check is made on this parent instance. When the parent is suspended
                        // or active, the child's convergence and converging-instance rows are
                        // removed before the child is terminated.
                        if (wi.IsSuspendedOrActive)
                        {
                            IFormsEntities formsEntities = _AppContext.GetPersistenceContext();
                            var convergences = formsEntities.cf_bp_convergence.Where(c => c.bp_instance_id == child.bp_instance_id).AsEnumerable();
                            formsEntities.cf_bp_convergence.RemoveRange(convergences);
                            var convergingInstances = formsEntities.cf_bp_converging_instances.Where(c => c.bp_instance_id == child.bp_instance_id).AsEnumerable();
                            formsEntities.cf_bp_converging_instances.RemoveRange(convergingInstances);
                        }
                        TerminateWorkerInstance(child, user, terminateType, selfWorkerInstance, bulkUpdate);
                    }
                    catch (Exception ex)
                    {
                        CymeTixExceptionFactory.Current.NewExceptionToLog(ex);
                    }
                }
            }

            // With bulkUpdate set, this method skips the to-be-terminated flag, the date, snapshot
            // and status updates, and the commit. The flag is also passed on to CancelTask.
            if (!bulkUpdate)
            {
                wi.is_tobeterminated = (short)MBoolean.MTRUE;
            }
            if (wi.IsSuspendedOrActive)
            {
                // The last history entry is first closed as ERROR_CLOSED, then given
                // terminateType's status unless it belongs to selfWorkerInstance. For example,
                // with TERMINATED and no self instance, the entry ends as TERMINATED.
                cf_bp_worker_instance_history lastWorkerInstanceHistory = wi.CompleteLastHistory(RoutingHistoryStatus.ERROR_CLOSED);

                if (lastWorkerInstanceHistory != null
                    && (selfWorkerInstance == null || lastWorkerInstanceHistory.instance_id != selfWorkerInstance.instance_id))
                {
                    lastWorkerInstanceHistory.status = terminateType.StatusString();
                }

                // Task metrics are updated only when the closed entry was a userTask step. A null
                // entry skips this.
                if (lastWorkerInstanceHistory?.cf_bp_steps.step_type == "userTask")
                {
                    wi.UpdateTaskMetricsMappingLastHistory(lastWorkerInstanceHistory);
                }

                if (wi.status == RoutingInstanceStatus.INSTANTIATED
                    || wi.status == RoutingInstanceStatus.WAITING
                    || wi.status == RoutingInstanceStatus.SUSPENDED
                    )
                {
                    // Iterates a copy of the collection, so the loop is unaffected if the
                    // collection changes while tasks are cancelled. Archived entries are left
                    // alone; the others are cancelled with user id -1 and no comment.
                    foreach (cf_bp_worker_instnc_to_resume userTask in wi.cf_bp_worker_instnc_to_resume.ToList())
                    {
                        if (userTask.status != WorkerInstanceToResumeStatus.ARCHIVED)
                        {
                            _UserTaskService.CancelTask(
                                userTask, WorkerResumeArchiveReason.RoutingInstanceStopped, -1, null, bulkUpdate);
                        }
                    }
                }

                if (!bulkUpdate)
                {
                    // The current UTC time is stored with Kind set to Unspecified.
                    DateTime updateDate = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified);
                    wi.update_date = updateDate;
                    wi.updated_by_snapshot = user.GetLatestSnapshot();
                    // Only ERROR_CLOSED maps to CLOSED_WITH_ERROR; every other terminate type
                    // yields TERMINATED.
                    if (terminateType == RoutingHistoryStatus.ERROR_CLOSED)
                    {
                        wi.status = RoutingInstanceStatus.CLOSED_WITH_ERROR;
                    }
                    else
                    {
                        wi.status = RoutingInstanceStatus.TERMINATED;
                    }
                }
            }
            // Each non-bulk call commits its own instance, so children are committed before their
            // parent.
            if (!bulkUpdate)
            {
                ((IUnitOfWork)_AppContext).TryCommit(wi);
            }
        }
    }
}
