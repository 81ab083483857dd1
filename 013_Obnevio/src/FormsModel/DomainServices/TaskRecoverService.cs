/*
 * Sends an action for a worker instance step to routing, first claiming the instance's resume
 * record when one exists. The worker-instance overload loads the instance and its resume record,
 * then passes the resume id to the other overload. That overload tries the claim and returns false
 * when a resume id exists but cannot be claimed. Otherwise it builds routing parameters and
 * triggers routing, then returns true. If anything throws, a held claim is released and the
 * exception is rethrown. The private fields hold per-call state and each call overwrites them.
 */
using System;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;
using FormsModel.SharedContracts;

namespace FormsModel.DomainServices
{
    public class TaskRecoverService : BaseModel
    {
        public TaskRecoverService()
        {
        }

        /// <summary>
        /// The logon user and form host are copied into every routing request built by
        /// PerformInstance.
        /// </summary>
        public TaskRecoverService(int currentLogonUser, string formHost)
            :this()
        {
            _CurrentLogonUser = currentLogonUser;
            _FormHost = formHost;
        }

        private string _ResumeId { get; set; }
        private int _CurrentLogonUser { get; set; }
        private string _FormHost { get; set; }
        cf_bp_worker_instnc_to_resume _WorkerInstanceToResume { get; set; }
        cf_bp_worker_instances _WorkerInstance { get; set; }
        int _StepId { get; set; }
        /// <summary>
        /// True only while a claim made by TryLockInstanceToResume is held; the catch block uses it
        /// to decide whether to release the claim.
        /// </summary>
        private bool _ResumeIdIsLocked;

        public bool CheckAndPerform(int workerInstanceId, int stepId, ActionType action, string actionComment, AuditEventInfo auditEventInfo = null)
        {
            _StepId = stepId;
            _WorkerInstance = cf_bp_worker_instances.GetProcessWorkerInstanceById(_AppContext, workerInstanceId);
            var res = cf_bp_worker_instnc_to_resume.GetInstanceResumedByWorkerIntanceId(_AppContext, workerInstanceId);
            // With no resume record the resume id is null, so locking is skipped and routing uses
            // the loaded worker instance.
            return CheckAndPerform(res?.resume_id, action, actionComment, auditEventInfo);
        }

        public bool CheckAndPerform(string resumeId, ActionType action, string actionComment, AuditEventInfo auditEventInfo = null)
        {
            try
            {
                _ResumeId = resumeId;
                TryLockInstanceToResume();
                // A null resume id continues without a claim, but a non-null id that could not be
                // claimed returns false and routing is not called.
                if (_ResumeId != null && !_ResumeIdIsLocked)
                {
                    return false;
                }
                PerformInstance(action, actionComment, auditEventInfo);
                return true;
            }
            catch(Exception)
            {
                // The claim is released only if this call acquired it, and the flag is cleared so
                // it cannot be released twice.
                if (_ResumeIdIsLocked)
                {
                    TryReleaseInstanceToResume();
                    _ResumeIdIsLocked = false;
                }
                throw;
            }
        }


        protected void TryLockInstanceToResume()
        {
            if (_ResumeId != null)
            {
                // Along with the claim result, this fills _WorkerInstanceToResume, which decides
                // which branch PerformInstance takes.
                _ResumeIdIsLocked = cf_bp_worker_instnc_to_resume.TryClaimWorkerInstanceToResume(_AppContext, _ResumeId, null, out cf_bp_worker_instnc_to_resume workerInstanceToResume);
                _WorkerInstanceToResume = workerInstanceToResume;
            }
        }

        protected void TryReleaseInstanceToResume()
        {
            cf_bp_worker_instnc_to_resume.TryUnlockWorkerInstanceToResume(_AppContext, _ResumeId);
        }

        protected void PerformInstance(ActionType action, string actionComment, AuditEventInfo auditEventInfo = null)
        {
            try
            {
                RoutingRequestParameters routingParameters;
                // With a claimed resume record, the ids come from it, and a missing
                // last_submission_id becomes 0.
                if (_WorkerInstanceToResume != null)
                {
                    routingParameters = new RoutingRequestParameters()
                    {
                        ProcessWorkerInstanceId = _WorkerInstanceToResume.worker_instance_id,
                        ProcessDataSet = null,
                        MainProcessInstanceId = _WorkerInstanceToResume.cf_bp_worker_instances.bp_instance_id,
                        FormsHost = _FormHost,
                        LastSubmissionId = _WorkerInstanceToResume.last_submission_id ?? 0,
                        CurrentLogonUser = _CurrentLogonUser,
                        CurrentStepId = _StepId,
                        ActionType = action,
                        ActionComment = actionComment,
                        AuditEventInfo = auditEventInfo
                    };

                }
                else
                {
                    routingParameters = new RoutingRequestParameters()
                    {
                        ProcessWorkerInstanceId = _WorkerInstance.instance_id,
                        ProcessDataSet = null,
                        MainProcessInstanceId = _WorkerInstance.bp_instance_id,
                        FormsHost = _FormHost,
                        CurrentLogonUser = _CurrentLogonUser,
                        CurrentStepId = _StepId,
                        ActionType = action,
                        ActionComment = actionComment,
                        AuditEventInfo = auditEventInfo
                    };

                    // LastSubmissionId is looked up only for reject, accept and delegate actions
                    // on an active task; other actions leave it at its default.
                    if (action == ActionType.RejectActiveTask
                        || action == ActionType.AcceptActiveTask
                        || action == ActionType.DelegateActiveTask)
                    {
                        routingParameters.LastSubmissionId = _WorkerInstance.GetLastSubmimissionId();
                    }
                }


                IInstanceProcessingProxy instanceProcessingProxy = new InstanceProcessingProxy();
                instanceProcessingProxy.TriggerRouting(routingParameters);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
