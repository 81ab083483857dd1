/*
 * Checks and completes an approval of a paused workflow task on behalf of a submitter, then hands
 * the task's instance to routing. Each public Complete method loads the worker-instance-to-resume
 * record by the item's resume id and copies the item's values into fields through Init. It then
 * runs its own set of validations, claims and locks the record, and triggers routing. The lock
 * flag `_ResumeIdIsLocked` is shared by `TryLockAndClaimResume`, `ResumeInstance` and the catch
 * blocks, which release the lock when a later step throws. Validation failures leave state
 * (`_ActionList`, `_CanReplyAgain`, `_ErrorInfo`) that `EmailErrorBack` and
 * `SetInstanceInfoToException` read afterwards, so one instance serves one approval attempt and
 * its error reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Services;
using Obnevio.Forms.CommonUtils;
using Forms.Persistence.EntityFramework.Repositories;
using FormsResource.Properties;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels.Interfaces;
using Obnevio.Forms.Routing;
using FormsModel.SharedContracts;
using System.ServiceModel;
using WebCommonCtrls;

namespace FormsModel.DomainServices
{
    public class ApprovalPreCheckService : BaseModel
    {
        /// <summary>
        /// True only between a successful claim in TryLockAndClaimResume and a release; the catch
        /// blocks and ResumeInstance read it to decide whether TryReleaseInstanceToResume must run,
        /// and reset it so the release happens once.
        /// </summary>
        private bool _ResumeIdIsLocked = false;
        /// <summary>
        /// The task's enabled button labels, stored only when the requested action matches none of
        /// them; EmailErrorBack joins them with ", " into the reply text.
        /// </summary>
        private List<string> _ActionList = null;
        /// <summary>
        /// Set together with _ActionList when the action is not a valid button, which switches
        /// EmailErrorBack to the reply-again message with Reply-To, BCC and the resume-id header.
        /// </summary>
        private bool _CanReplyAgain = false;
        /// <summary>
        /// Instance, task and process names captured before any validation, so a failure on the
        /// reply path can still attach them to the exception; stays null when neither the live nor
        /// the archived record has a worker instance.
        /// </summary>
        private EmailApprovalErrorInfo _ErrorInfo = null;

        private string _ResumeId { get; set; }

        private string _Action { get; set; }

        private string _Comment { get; set; }

        private IApprovalItem _ApprovalItem { get; set; }

        private cf_user_snapshot _Submitter { get; set; }

        private cf_bp_worker_instnc_to_resume _WorkerInstanceToResume { get; set; }

        /// <summary>
        /// When true, ValidateTaskProperty also requires the task to allow direct approval and not
        /// to collect payment.
        /// </summary>
        private bool _NeedDirectApproval { get; set; }

        /// <summary>
        /// When true, a DataConcurrencyError raised by routing is stored as a submission recovery
        /// record instead of being rethrown.
        /// </summary>
        private bool _DoSubmissionRecoveryOnFail { get; set; }

        public ApprovalPreCheckService() : base()
        {
        }

        /// <summary>
        /// Only stores the context and item; nothing is read from the item until a Complete method
        /// calls Init.
        /// </summary>
        public ApprovalPreCheckService(IEntityContext appContext, IApprovalItem approvalItem) : this()
        {
            this._AppContext = appContext;
            this._ApprovalItem = approvalItem;
        }

        /// <summary>
        /// Loads the record for the item's resume id with its worker instance included, since the
        /// validators navigate from it; the result may be null, and each validator handles that
        /// case itself.
        /// </summary>
        private cf_bp_worker_instnc_to_resume GetWorkerInstanceToResume()
        {
            var wr = new WorkerInstanceToResumeRepository(_AppContext);
            return wr.FindIncluding(
                _ApprovalItem.GetResumeId(), 
                rs => rs.cf_bp_worker_instances);
        }

        /// <summary>
        /// Prefers the live record; when it or its worker instance is missing, the archived record
        /// with the same resume id is read instead. In both branches BpId and BusinessProcessName
        /// are filled only when the main instance and its process are both loaded, so BpId stays 0
        /// otherwise.
        /// </summary>
        private void SetEmailApprovalErrorInfo(cf_bp_worker_instnc_to_resume wr)
        {
            if(wr != null && wr.cf_bp_worker_instances != null)
            {
                _ErrorInfo = new EmailApprovalErrorInfo
                {
                    InstanceId = wr.cf_bp_worker_instances.bp_instance_id,
                    MainInstanceName = wr.cf_bp_worker_instances.cf_bp_main_instances?.title,
                    TaskName = wr.step_name
                };
                if (wr.cf_bp_worker_instances.cf_bp_main_instances != null &&
                    wr.cf_bp_worker_instances.cf_bp_main_instances.cf_bp_processes != null)
                {
                    _ErrorInfo.BpId = wr.cf_bp_worker_instances.cf_bp_main_instances.cf_bp_processes.bp_id.GetValueOrDefault();
                    _ErrorInfo.BusinessProcessName = wr.cf_bp_worker_instances.cf_bp_main_instances.cf_bp_processes.cf_business_processes.name;
                }
            } else
            {
                // The live record is absent or lacks its worker instance, so the archive is tried
                // for the same resume id.
                var repo = new WorkerInstanceToResumeArchiveRepository(_AppContext);
                var wrA = repo.Find(_ApprovalItem.GetResumeId());
                if(wrA != null && wrA.cf_bp_worker_instances != null)
                {
                    _ErrorInfo = new EmailApprovalErrorInfo
                    {
                        InstanceId = wrA.cf_bp_worker_instances.bp_instance_id,
                        MainInstanceName = wrA.cf_bp_worker_instances.cf_bp_main_instances?.title,
                        TaskName = wrA.step_name
                    };
                    if (wrA.cf_bp_worker_instances.cf_bp_main_instances != null &&
                        wrA.cf_bp_worker_instances.cf_bp_main_instances.cf_bp_processes != null)
                    {
                        _ErrorInfo.BpId = wrA.cf_bp_worker_instances.cf_bp_main_instances.cf_bp_processes.bp_id.GetValueOrDefault();
                        _ErrorInfo.BusinessProcessName = wrA.cf_bp_worker_instances.cf_bp_main_instances.cf_bp_processes.cf_business_processes.name;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the item's values into fields once; every validator and ResumeInstance reads
        /// these fields, so this must run before them. GetSubmitter may query the database and
        /// throw, as EmailApprovalItem does when no user matches.
        /// </summary>
        private void Init()
        {
            _ResumeId = _ApprovalItem.GetResumeId();
            _Action = _ApprovalItem.GetAction();
            _Comment = _ApprovalItem.GetComment();
            _Submitter = _ApprovalItem.GetSubmitter(_AppContext);
            _NeedDirectApproval = _ApprovalItem.IsDirectApproval();
            _DoSubmissionRecoveryOnFail = _ApprovalItem.DoSubmissionRecoveryIfFail();
        }

        /// <summary>
        /// Reply path: error info is captured before Init, so even a failure to resolve the
        /// submitter gets instance details on the exception. This path runs all three validations,
        /// including the published-process check, and routes synchronously.
        /// </summary>
        public bool CompleteEmailApprovalViaReply()
        {
            try
            {
                var wr = GetWorkerInstanceToResume();
                SetEmailApprovalErrorInfo(wr);
                Init();

                ValidateBPStatus(wr);
                ValidateTaskVisible(wr);
                ValidateTaskProperty(wr);
                TryLockAndClaimResume(wr);
                // Routing runs synchronously with no IP address, user agent, action id or server
                // name.
                ResumeInstance(null, true);
                return true;
            }
            catch (Exception e)
            {
                // A claimed record is unlocked so the task can be acted on again; the flag is
                // cleared so the release is not repeated.
                if (_ResumeIdIsLocked)
                {
                    TryReleaseInstanceToResume();
                    _ResumeIdIsLocked = false;
                }
                // Attaches the captured instance, task and process details to the exception before
                // it is wrapped and rethrown.
                SetInstanceInfoToException(e);
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(e);
            }
        }

        /// <summary>
        /// Direct path: skips the published-process check and the error-info capture, and passes
        /// the caller's audit details and sync choice through to ResumeInstance.
        /// </summary>
        public bool CompleteDirectApproval(string ipAddr = null, bool sync = false, string userAgent = null, Guid? actionId = null, string serverName = null)
        {
            try
            {
                var wr = GetWorkerInstanceToResume();

                Init();
                ValidateTaskVisible(wr);
                ValidateTaskProperty(wr);
                TryLockAndClaimResume(wr);
                ResumeInstance(ipAddr, sync, userAgent, actionId, serverName);
                return true;
            }
            catch (Exception e)
            {
                if (_ResumeIdIsLocked)
                {
                    TryReleaseInstanceToResume();
                    _ResumeIdIsLocked = false;
                }
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(e);
            }
        }

        /// <summary>
        /// Link path: only the task properties are validated before claiming. The chosen action is
        /// recorded on the email approval record, and routing runs asynchronously with the current
        /// HTTP request's user agent. The catch rethrows the original exception unwrapped, unlike
        /// the other two paths.
        /// </summary>
        public bool CompleteEmailApprovalViaLink(string ipAddr, string serverName)
        {
            try
            {
                var wr = GetWorkerInstanceToResume();
                Init();

                ValidateTaskProperty(wr);
                TryLockAndClaimResume(wr);

                // The action update comes after the claim, so if it throws, the catch still
                // releases the lock.
                var emailRepo = new EmailApprovalRepository(_AppContext);
                emailRepo.UpdateAction(_ResumeId, (int)_Submitter.user_id, _Action);

                ResumeInstance(ipAddr, false, FormsHttpContext.Current.Request.UserAgent, null, serverName);
                return true;
            }
            catch
            {
                if (_ResumeIdIsLocked)
                {
                    TryReleaseInstanceToResume();
                    _ResumeIdIsLocked = false;
                }
                throw;
            }
        }

        /// <summary>
        /// Callers reach here only after ValidateTaskProperty, which throws when wr or its worker
        /// instance is null. An unowned task is first claimed for the submitter together with the
        /// record's team; a task owned by someone else is refused; a task already owned by the
        /// submitter goes straight to locking.
        /// </summary>
        protected void TryLockAndClaimResume(cf_bp_worker_instnc_to_resume wr)
        {
            if (wr.task_owner_snapshot == null)
            {
                var taskService = new UserTaskService(_AppContext);
                taskService.ClaimTask(wr, _Submitter.cf_users, wr.team);
            }
            else if (wr.task_owner_snapshot.sid != _Submitter.sid)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.AlreadyClaimed);
            }
            // Records whether the lock was taken, and keeps the record reloaded with
            // business-process detail; ResumeInstance reads its worker instance and ids from that
            // copy.
            _ResumeIdIsLocked = cf_bp_worker_instnc_to_resume.TryClaimWorkerInstanceToResume(_AppContext, 
                _ResumeId, 
                _Submitter.user_id, 
                out cf_bp_worker_instnc_to_resume o, 
                InstanceToResumePreLoading.BPLevelDetail, 
                true);

            _WorkerInstanceToResume = o;
        }

        /// <summary>
        /// A missing record is reported as AccessDenied. A break anywhere in the chain worker
        /// instance → main instance → process → business process is reported as
        /// MainInstanceNotFound. An unpublished process is reported with its name.
        /// </summary>
        private void ValidateBPStatus(cf_bp_worker_instnc_to_resume wr)
        {
            if (wr == null)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.AccessDenied);
            }

            if(wr.cf_bp_worker_instances?.cf_bp_main_instances?.cf_bp_processes?.cf_business_processes == null)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.MainInstanceNotFound);
            }

            var bp = wr.cf_bp_worker_instances.cf_bp_main_instances.cf_bp_processes.cf_business_processes;

            if (!bp.IsPublished)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.BPNotPublished, bp.name);
            }
        }

        private void ValidateTaskVisible(cf_bp_worker_instnc_to_resume wr)
        {
            var taskService = new TaskAssignmentService(_AppContext);
            // The HasValue check runs before the int cast, so a submitter without a user id is
            // denied instead of failing the cast.
            if (wr == null || !_Submitter.user_id.HasValue || !taskService.IsTaskVisibleToUser(wr, (int)_Submitter.user_id))
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.AccessDenied);
            }
       }

        /// <summary>
        /// Resolves the routing step of the worker instance, and its flow object must be a
        /// UserTask. The requested action is then matched case-insensitively against the enabled
        /// button labels and replaced by the exact label; for example, "approve" against
        /// ["Approve", "Reject"] becomes "Approve".
        /// </summary>
        private void ValidateTaskProperty(cf_bp_worker_instnc_to_resume wr)
        {
            var wi = wr?.cf_bp_worker_instances;
            if (wi == null)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(new Exception(
                    string.Format(Resources.ERR_WORKER_INSATNCE_NOT_FOUND_BY_RESUME_ID, _ResumeId)));
            }

            var step = RoutingStep.GetObjectFromDb(wi.cf_bp_steps);
            var task = step.FlowObject as UserTask;
            if(task == null)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.TaskNotFound);
            }

            // The direct-approval checks apply only when the item asks for direct approval.
            if (_NeedDirectApproval)
            {
                if (!task.AllowDirectApproval || task.IsPaymentCollected)
                {
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.TaskDoesNotAllowDirectApproval);
                }
            }

            var validActions = task.GetEnabledValidButtonLabels();
            var btnLabel = validActions.FirstOrDefault(b => _Action.Equals(b, StringComparison.OrdinalIgnoreCase));
            // An empty or missing label counts as no match.
            if(!string.IsNullOrEmpty(btnLabel))
            {
                _Action = btnLabel;
                return;
            }
            // The valid labels and the reply-again flag are stored before throwing, so
            // EmailErrorBack can list the allowed actions.
            _ActionList = validActions;
            _CanReplyAgain = true;
            throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.RevoveryActionNotValid, _Action);
        }

        protected void TryReleaseInstanceToResume()
        {
            cf_bp_worker_instnc_to_resume.TryUnlockWorkerInstanceToResume(_AppContext, _ResumeId);
        }

        /// <summary>
        /// Depends on _WorkerInstanceToResume having been set by TryLockAndClaimResume. The header
        /// uses submission id 0, the submitter's id (0 when absent) and an empty comment when none
        /// was given. The previous submission id is taken from the main instance's last submission,
        /// or 0 when there is none.
        /// </summary>
        protected void ResumeInstance(
            string ipAddr = null,
            bool sync = false,
            string userAgent = null,
            Guid? actionId = null,
            string serverName = null)
        {
            var wi = _WorkerInstanceToResume.cf_bp_worker_instances;
            var submissionDataSet = new SubmissionDataSet();
            submissionDataSet.HeaderData = new SubmissionHeaderData()
            {
                SubmissionId = 0,
                UserId = _Submitter.user_id.GetValueOrDefault(),
                Action = _Action,
                Comment = _Comment ?? "",
                AttachmentToRemove = null,
                CreationDate = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified),
                IpAddress = ipAddr
            };

            var lastSubmission = wi.cf_bp_main_instances.GetLastSubmission();
            // The routing parameters also carry the record's own last submission id, defaulting to
            // 0, separately from PrevSubmissionId above.
            submissionDataSet.HeaderData.PrevSubmissionId = lastSubmission != null ? lastSubmission.submission_id : 0;

            var optRepo = new OptionRepository(_AppContext);
            string formsHost = optRepo.GetFullFormsServerUrl();

            var requestParams = new RoutingRequestParameters()
            {
                ProcessWorkerInstanceId = _WorkerInstanceToResume.worker_instance_id,
                ProcessDataSet = submissionDataSet,
                MainProcessInstanceId = wi.bp_instance_id,
                FormsHost = formsHost,
                CurrentLogonUser = _Submitter.user_id.Value,
                LastSubmissionId = _WorkerInstanceToResume.last_submission_id.GetValueOrDefault(),
                AuditEventInfo = new AuditEventInfo()
                {
                    UserAgent = userAgent,
                    ActionId = actionId,
                    ServerName = serverName
                }
            };
            try
            {
                IInstanceProcessingProxy processingProxy = new InstanceProcessingProxy();
                processingProxy.TriggerRouting(requestParams, sync);
            }
            catch(CymeTixException e)
            {
                // On a recoverable concurrency error, the request is saved for later recovery, the
                // lock is released, and the method returns normally, so the calling Complete
                // method returns true.
                if (_DoSubmissionRecoveryOnFail && e.GetErrorCode() == FormsErrorCode.DataConcurrencyError)
                {
                    var submissionRecovery = new submission_recovery(requestParams);

                    // The recovery row's unique_id is overwritten only when resume_id parses as a
                    // Guid; otherwise it keeps the value set by the constructor.
                    if(Guid.TryParse(_WorkerInstanceToResume.resume_id, out var resumeId))
                    {
                        submissionRecovery.unique_id = resumeId;
                    }

                    using (var repo = new SubmissionRecoveryRepository(_AppContext))
                    {
                        repo.InsertOrUpdate(submissionRecovery);
                    }

                    if (_ResumeIdIsLocked)
                    {
                        TryReleaseInstanceToResume();
                        _ResumeIdIsLocked = false;
                    }
                }else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Builds the error reply from the configured email settings. After an invalid action
        /// (_CanReplyAgain), the message names the action and the valid labels, sets Reply-To and
        /// BCC to the approval address, and tags the message with the resume id; the sender is
        /// replaced only when a notification address is given. Otherwise a plain failure message
        /// naming the action is sent. Any failure while building or sending is logged, not thrown.
        /// </summary>
        public void EmailErrorBack(
            string recipientEmailAddress,
            string emailAddressForEmailApproval,
            string emailAddressForNotification,
            Exception error)
        {
            try
            {
                var emailMessage = EmailParam.GetEmailMessage(cf_settings.GetSettingsConfig(_AppContext).setting);
                emailMessage.EmailRecipients = new[] { recipientEmailAddress };
                emailMessage.EmailTitle = Resources.STR_INVALID_EMAIL_APPROVAL;
                var mainInstanceName = error.GetMainInstanceName();
                var bpName = error.GetBusinessProcessName();
                var taskName = error.GetTaskName();

                if (_CanReplyAgain)
                {
                    if (!string.IsNullOrEmpty(emailAddressForNotification))
                    {
                        emailMessage.EmailSender = emailAddressForNotification;
                    }
                    emailMessage.ReplyTo = emailAddressForEmailApproval;
                    emailMessage.BCCRecipients = new[] { emailAddressForEmailApproval };
                    emailMessage.EmailContent = string.Format(
                        Resources.STR_INVALID_EMAIL_APPROVAL_INVALID_ACTION, _Action, string.Join(", ", _ActionList));
                    // Instance details are appended only when both the main instance name and the
                    // process name are present.
                    if (!string.IsNullOrEmpty(mainInstanceName) && !string.IsNullOrEmpty(bpName))
                    {
                        emailMessage.EmailContent += ConstructInstanceInfoMessage(bpName, taskName, mainInstanceName);
                    }
                    emailMessage.CustomHeaders = new System.Collections.Generic.Dictionary<string, string>();
                    // Custom header carrying the resume id of the task in question.
                    emailMessage.CustomHeaders.Add("X-CYMETIX", _ResumeId);
                }
                else
                {
                    emailMessage.EmailContent = string.Format(Resources.STR_INVALID_EMAIL_APPROVAL_APPROVAL_FAILS, _Action);
                    if (!string.IsNullOrEmpty(mainInstanceName) && !string.IsNullOrEmpty(bpName))
                    {
                        emailMessage.EmailContent += ConstructInstanceInfoMessage(bpName, taskName, mainInstanceName);
                    }
                }

                EmailDeliverFactory.Current.DeliverEmailAsync(emailMessage);
            }
            catch (Exception e)
            {
                FormsLoggingService.Current.HandleError(_AppContext, e);
            }
        }

        /// <summary>
        /// Does nothing when no error info was captured. BpId is copied only together with a
        /// non-empty process name, since BpId is 0 whenever the process was not loaded.
        /// </summary>
        private void SetInstanceInfoToException(Exception e)
        {
            if (_ErrorInfo != null)
            {
                e.SetInstanceId(_ErrorInfo.InstanceId);
                e.SetMainInstanceName(_ErrorInfo.MainInstanceName);
                e.SetTaskName(_ErrorInfo.TaskName);
                if (!string.IsNullOrEmpty(_ErrorInfo.BusinessProcessName))
                {
                    e.SetBpId(_ErrorInfo.BpId);
                    e.SetBusinessProcessName(_ErrorInfo.BusinessProcessName);
                }
            }
        }

        /// <summary>
        /// Each value is cut to its first 500 characters; a 720-character process name keeps only
        /// characters 0–499. The result starts with an HTML line break so it follows the main
        /// content.
        /// </summary>
        private string ConstructInstanceInfoMessage(string processName, string taskName, string mainInstanceName)
        {
            return @"<br>" + string.Format(Resources.STR_EMAIL_APPROVAL_INSTANCE_INFO,
                    processName.Substring(0, Math.Min(processName.Length, 500)),
                    taskName.Substring(0, Math.Min(taskName.Length, 500)),
                    mainInstanceName.Substring(0, Math.Min(mainInstanceName.Length, 500)));
        }
    }

    /// <summary>
    /// Inputs for a direct approval, taken from properties the caller sets. GetSubmitter returns
    /// User and ignores the context, IsDirectApproval always returns true, and submission recovery
    /// is requested only when ViaEmailButton is set.
    /// </summary>
    public class DirectApprovalItem : IApprovalItem
    {
        public string ResumeId { get; set; }
        public string Action { get; set; }
        public string Comment { get; set; }
        public cf_user_snapshot User { get; set; }
        public bool ViaEmailButton { get; set; }

        public cf_user_snapshot GetSubmitter(IEntityContext appContext = null)
        {
            return User;
        }

        public string GetResumeId()
        {
            return ResumeId;
        }

        public string GetAction()
        {
            return Action;
        }

        public string GetComment()
        {
            return Comment;
        }

        public bool IsDirectApproval()
        {
            return true;
        }

        /// <summary>
        /// Ties storing a recovery record on DataConcurrencyError to approvals made through an
        /// email button.
        /// </summary>
        public bool DoSubmissionRecoveryIfFail()
        {
            return ViaEmailButton;
        }
    }
}
