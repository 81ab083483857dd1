/*
 * Turns routing requests into calls on the routing dispatcher. Route first copies the requester
 * onto the app context, then chooses a new run, a restart or a resume from the request's ids and
 * action. Synchronous calls route on the calling thread and return the dispatcher's answer.
 * Asynchronous calls check the throttler, count the submission and queue Route on the thread pool.
 * There, RunInBackground logs errors, reports recovered submissions and keeps the throttler's
 * working count balanced. The other methods cancel instances, resume tasks waiting under resume
 * ids, and report which submissions already belong to an instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Starts and resumes process instances for the web application, the timers and the submission recovery, through
    /// the routing dispatcher. A request without a worker instance starts a new instance of its process; one with a
    /// worker instance resumes it (RestartStep restarts it at the step). Synchronous requests run before the answer;
    /// the others run in the background, unless the throttler holds the engine back: then the answer asks the caller
    /// to wait (WaitForLater) and nothing runs.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class InstanceProcessingService : IInstanceProcessing
    {
        /// <summary>
        /// UseRequester sets the requester on this context; a zero user or an empty host leaves the
        /// value already there in place.
        /// </summary>
        private readonly RoutingEngineAppContext appContext;
        private readonly IRoutingDispatcher routingDispatcher;
        private readonly IMainInstanceRepository mainInstanceRepository;

        public InstanceProcessingService(RoutingEngineAppContext appContext, IRoutingDispatcher routingDispatcher, IMainInstanceRepository mainInstanceRepository)
        {
            this.appContext = appContext;
            this.routingDispatcher = routingDispatcher;
            this.mainInstanceRepository = mainInstanceRepository;
        }

        /// <summary>
        /// Unlike StartRouting_Async, this does not consult IsRoutingEngineDisabled, so a
        /// synchronous request is routed at once.
        /// </summary>
        public RoutingResponseParameters StartRouting_Sync(RoutingRequestParameters routingData, RoutingMode mode)
        {
            RoutingEngineThrottler.StartNewSubmission();
            // The steps answer the waiting caller through the routing context (a task's resume id); a run that ends answers success.
            appContext.IsSyncTrigger = true;
            Route(routingData);
            // When no step left an answer, the caller gets plain success.
            return routingDispatcher.RoutingResponse ?? new RoutingResponseParameters { ActionSuccess = true };
        }

        public void StartRouting_OneWay(RoutingRequestParameters routingData, RoutingMode mode)
        {
            // A one-way caller receives no answer, so it cannot see a WaitForLater from the
            // throttler.
            StartRouting_Async(routingData, mode);
        }

        public RoutingResponseParameters StartRouting_Async(RoutingRequestParameters routingData, RoutingMode mode)
        {
            if (RoutingEngineThrottler.IsRoutingEngineDisabled)
            {
                // Nothing is counted or queued; the caller is expected to send the request again
                // later.
                return new RoutingResponseParameters { WaitForLater = true };
            }
            RoutingEngineThrottler.StartNewSubmission();
            // Only a submission-recovery request passes its submission unique id, so only those
            // runs are reported back to the recovery. A missing header gives null, and then
            // nothing is reported.
            RunInBackground(() => Route(routingData), mode == RoutingMode.SubmissionRecovery ? routingData.ProcessDataSet?.HeaderData?.SubmissionUniqueId : null);
            // Success here means only that the run was queued; errors in the run are logged by
            // RunInBackground.
            return new RoutingResponseParameters { ActionSuccess = true };
        }

        public RoutingResponseParameters ProcessNotification(RoutingCallbackNotification notification)
        {
            // A notification carries no host, so the context keeps whatever FormsHost it already
            // had.
            UseRequester(notification.CurrentLogonUser, notification.ExternalSubmitter, null);
            // Resumes the worker instance at the notified step with the notification's event,
            // without auto-retrying, and is cancelled by the engine's stopping token.
            routingDispatcher.RunProcess(notification.StepId, notification.ProcessWorkerInstanceId, 0, notification.ProcessDataSet, notification.MainProcessInstanceId,
                notification.LastSubmissionId, false, null, notification.Event, ActionType.None, null, RoutingEngineRuntime.Current.RoutingStopping);
            return new RoutingResponseParameters { ActionSuccess = true };
        }

        public void CancelProcessInstance(ObnevioIdentity currentUser, int[] bpInstanceIdList, string userComment, string userAgent)
        {
            // The user is looked up once and used to cancel every id in the list.
            var user = cf_users.GetSingleUserById(appContext, currentUser.UserId);
            // A null list cancels nothing; each id gets its own RoutingMainProcessInstance
            // cancelled as ByUser.
            foreach (int mainInstanceId in bpInstanceIdList ?? new int[0])
            {
                new RoutingMainProcessInstance { _AppContext = appContext, MainProcessInstanceId = mainInstanceId }
                    .CancelProcessInstance(user, BPInstanceCancelMode.ByUser, 0, null, userComment);
            }
        }

        public void ResumeRouting_Asyc(List<PendingRoutingInstanceParameters> pendingInstanceParameterList)
        {
            foreach (var pending in pendingInstanceParameterList ?? new List<PendingRoutingInstanceParameters>())
            {
                // An unknown resume id is logged and skipped, so the remaining ids are still
                // resumed.
                var resume = appContext.GetPersistenceContext().cf_bp_worker_instnc_to_resume.FirstOrDefault(r => r.resume_id == pending.ResumeId);
                if (resume == null)
                {
                    FormsLoggingService.Current.LogWarning($"No task waits under resume id {pending.ResumeId}.", nameof(ResumeRouting_Asyc));
                    continue;
                }
                // Only the step, worker instance, main instance and last submission are carried
                // over; a null last submission becomes 0.
                var request = new RoutingRequestParameters
                {
                    CurrentStepId = resume.step_id,
                    ProcessWorkerInstanceId = resume.cf_bp_worker_instances.instance_id,
                    MainProcessInstanceId = resume.cf_bp_worker_instances.bp_instance_id,
                    LastSubmissionId = resume.last_submission_id ?? 0,
                };
                // Each resume goes through StartRouting_Async and is throttled and queued on its
                // own. When the engine is disabled, the WaitForLater answer is not passed on and
                // that task is not resumed by this call.
                StartRouting_Async(request, RoutingMode.Normal);
            }
        }

        public bool IsInGoodCondition()
        {
            return !RoutingEngineThrottler.IsRoutingEngineDisabled;
        }

        /// <summary>Overflow submissions are no longer queued apart (RoutingMode.OverflowSubmissions is obsolete): none wait.</summary>
        public int GetGlobalSubmissionCount()
        {
            return 0;
        }

        public HashSet<string> CheckProcessedSubmissions(HashSet<string> SubmissionUniqIds)
        {
            // Strings that are not GUIDs are dropped before the query: for {"abc", a valid GUID},
            // only the GUID is looked up.
            var ids = (SubmissionUniqIds ?? new HashSet<string>()).Select(id => Guid.TryParse(id, out Guid guid) ? guid : Guid.Empty).Where(g => g != Guid.Empty).ToList();
            // A submission counts as processed once it has a main instance id.
            var processed = appContext.GetPersistenceContext().cf_submissions
                .Where(s => ids.Contains(s.unique_id) && s.bp_instance_id != null).Select(s => s.unique_id).ToList();
            // The result holds the caller's own strings, so each id comes back in exactly the form
            // it was sent.
            return new HashSet<string>(SubmissionUniqIds.Where(id => Guid.TryParse(id, out Guid guid) && processed.Contains(guid)));
        }

        private void Route(RoutingRequestParameters request)
        {
            UseRequester(request.CurrentLogonUser, request.ExternalSubmitter, request.FormsHost);
            var stopping = RoutingEngineRuntime.Current.RoutingStopping;
            // With neither a worker instance nor a main instance, a new instance of
            // request.ProcessId starts at the given step.
            if (request.ProcessWorkerInstanceId == 0 && request.MainProcessInstanceId == 0)
            {
                routingDispatcher.RunProcess(request.CurrentStepId, request.ProcessId, request.BoundaryEventId, request.ProcessDataSet, request.RefMainProcessInstanceId,
                    request.LastSubmissionId, request.paymentParams, stopping, request.AuditEventInfo);
            }
            else if (request.ActionType == ActionType.RestartStep)
            {
                // RestartStep on an existing instance restarts it at the step; the request's data
                // set is not passed.
                routingDispatcher.RestartProcess(request.CurrentStepId, request.ProcessId, request.ProcessWorkerInstanceId, request.MainProcessInstanceId, request.ActionComment,
                    stopping, request.AuditEventInfo);
            }
            else
            {
                // Any other action resumes the existing instance, without auto-retrying and
                // without a continuation event.
                routingDispatcher.RunProcess(request.CurrentStepId, request.ProcessWorkerInstanceId, request.BoundaryEventId, request.ProcessDataSet, request.MainProcessInstanceId,
                    request.LastSubmissionId, false, request.paymentParams, null, request.ActionType, request.ActionComment, stopping, request.AuditEventInfo);
            }
        }

        private void UseRequester(int currentLogonUser, ExternalSubmitter externalSubmitter, string formsHost)
        {
            if (currentLogonUser != 0)
            {
                appContext.CurrentLogonFormUser = currentLogonUser;
            }
            appContext.ExternalSubmitter = externalSubmitter;
            if (!string.IsNullOrEmpty(formsHost))
            {
                appContext.FormsHost = formsHost;
            }
        }

        /// <summary>Runs the work in the background; a recovered submission's run, whatever its end, is reported processed to the
        /// submission recovery, which then deletes its row (and keeps the request as a file when no submission was stored).</summary>
        private void RunInBackground(Action work, string recoveredSubmissionId = null)
        {
            // The count goes up before the task is queued and down in finally, so it stays
            // balanced whether the work succeeds or throws.
            RoutingEngineThrottler.AddAsyncWorkingOnCount();
            Task.Run(() =>
            {
                try
                {
                    work();
                }
                catch (Exception ex)
                {
                    // Errors are logged and not rethrown; nothing waits on this task.
                    FormsLoggingService.Current.HandleError(appContext, ex);
                }
                finally
                {
                    // A null or non-GUID id reports nothing; a recovered submission is reported
                    // whether its run succeeded or failed.
                    if (Guid.TryParse(recoveredSubmissionId, out Guid uniqueId))
                    {
                        SubmissionRecovery.Current.AddToRoutingProcessedSubmissions(uniqueId.ToString(), false);
                    }
                    RoutingEngineThrottler.DecrementAsyncWorkingOnCount();
                }
            });
        }
    }
}
