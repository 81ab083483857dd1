/*
 * Builds and sends workflow notification emails: task notifications on resend, reassign and
 * reminder, runtime emails for user-task and email-service steps, and save-as-draft emails. The
 * task paths share one pipeline. It deserializes the step or reminder JSON into a definition,
 * copies that into an EmailServiceModel, and adds task data such as recipients, links and direct
 * approval. It then resolves any attached form and wraps the model in an EmailSendItem that
 * carries the dataset XML and time zone. GenerateEmailServiceModel must run first, because the
 * later steps edit its result, and UpdateCurrentTaskXml must run after preparation, because it
 * rewrites the item's DatasetXml. Draft emails skip the model and build an EmailMessage directly;
 * the host read once in the constructor feeds every task link.
 */
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.EntityViewModel;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.EntityModels.Services;
using Obnevio.Forms.FormsModel.AttributeTokens;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.Routing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Xml;
using System.Xml.Linq;
using WebCommonCtrls;
using WebCommonCtrls.XML_Extensions;

namespace FormsModel.DomainServices
{
    public class EmailSendService
    {
        #region constructors & helper functions assigning dependencies
        /// <summary>
        /// Shared context, handed on to each repository and generator built here and copied into
        /// every EmailServiceModel.
        /// </summary>
        public IEntityContext _AppContext { get; set; }
        private IEmailDeliverFactory _EmailDeliverFactory;
        private IOptionRepository _OptionRepository;
        private IPdfConverterHelper _PdfHelper;
        private XMLGeneratorBase _XmlGenerator;
        /// <summary>
        /// Read once at construction and used for the approval, direct-approval, detail and mobile
        /// links, and for the existing-draft resume link. SendEmailForNewDraft has a parameter with
        /// the same name that shadows this field.
        /// </summary>
        private string formsHost;
        /// <summary>
        /// When ApprovalAuthMode equals this value, IsEmailApprovalServerEnabled no longer needs a
        /// positive port.
        /// </summary>
        private const int OAuthAuthMode = 2;

        /// <summary>
        /// The option repository is queried for the forms host inside the constructor, so it must
        /// already work when the service is built.
        /// </summary>
        public EmailSendService(IEntityContext appContext, IOptionRepository optionRepository, IEmailDeliverFactory emailDeliverFactory, IPdfConverterHelper pdfHelper, XMLGeneratorBase xmlGenerator)
        {
            _AppContext = appContext;
            _OptionRepository = optionRepository;
            _EmailDeliverFactory = emailDeliverFactory;
            _PdfHelper = pdfHelper;
            _XmlGenerator = xmlGenerator;
            formsHost = _OptionRepository.GetFormsServerForEmail();
        }

        /// <summary>
        /// Builds the default implementation of every dependency from the one context and passes
        /// them all to the main constructor.
        /// </summary>
        public EmailSendService(IEntityContext appContext)
            : this(appContext, new OptionRepository(appContext), EmailDeliverFactory.Current, new PdfConverterHelper(appContext), new RoutingXMLGenerator(appContext))
            { }
        #endregion

        #region public functions

        /// <summary>
        /// Sends only when the step's user task has an EmailNotification and NotifyApprover is set;
        /// otherwise only the trace calls run. The item is marked as coming from ASP.NET.
        /// </summary>
        public void SendEmailForResendNotification(cf_bp_worker_instances wi, cf_bp_worker_instnc_to_resume wr) {           
            _AppContext.TraceMethodEnter<EmailSendService>();
            UserTask userTask = GetUserTaskFromInstance(wi);
            if (userTask != null && userTask.EmailNotification != null && userTask.NotifyApprover)
            {
                EmailServiceModel emailServiceModel = GenerateEmailServiceModel(userTask.EmailNotification, wi);
                UpdateEmailServiceModelForUserTask(emailServiceModel, userTask, wr, wi);
                // The attached form is resolved as if the instance is still in progress.
                UpdateEmailServiceModelForAttachForm(emailServiceModel, wi, wr, RoutingInstanceStatus.InProgress);
                EmailSendItem email = PrepareEmailWithoutRoutingContext(emailServiceModel, wi, true);
                // This runs after preparation because it edits the dataset XML that the item
                // already holds.
                UpdateCurrentTaskXml(email, wr);
                email.SendEmailForTaskApprover(_EmailDeliverFactory, _PdfHelper);
                _AppContext.DebugLog($"Sending email for bp instance: {wi.bp_instance_id}, worker instance: {wi.instance_id}, step: {wi.current_step_id}, task: {wr.resume_id}.");
            }
            _AppContext.TraceMethodExit<EmailSendService>();
        }

        /// <summary>
        /// Gated by AllowEmailOnReassign rather than NotifyApprover; otherwise it follows the same
        /// steps as the resend path.
        /// </summary>
        public void SendEmailForReassign(cf_bp_worker_instances wi, cf_bp_worker_instnc_to_resume wr, string reassignUserName, string comment)
        {
            _AppContext.TraceMethodEnter<EmailSendService>();
            UserTask userTask = GetUserTaskFromInstance(wi);
            if (userTask != null && userTask.EmailNotification != null && userTask.AllowEmailOnReassign())
            {
                EmailServiceModel emailServiceModel = GenerateEmailServiceModel(userTask.EmailNotification, wi);
                UpdateEmailServiceModelForUserTask(emailServiceModel, userTask, wr, wi);
                UpdateEmailServiceModelForAttachForm(emailServiceModel, wi, wr, RoutingInstanceStatus.InProgress);
                // This runs after the user-task update, so the reassign text is put in front of
                // the subject and body after the default link and any approval instruction are
                // already in place, and ends up first in the email.
                UpdateEmailServiceModelForReassign(emailServiceModel, reassignUserName, comment);
                EmailSendItem email = PrepareEmailWithoutRoutingContext(emailServiceModel, wi, true);
                UpdateCurrentTaskXml(email, wr);
                email.SendEmailForTaskApprover(_EmailDeliverFactory, _PdfHelper);
                _AppContext.DebugLog($"Sending email for main instance: {wi.bp_instance_id}, worker instance: {wi.instance_id}, step: {wi.current_step_id}, task: {wr.resume_id}.");            
            }
            _AppContext.TraceMethodExit<EmailSendService>();
        }

        /// <summary>
        /// The email definition comes from the reminder record, not from the step, but the step's
        /// UserTask is still loaded for lock state, history hiding and direct approval. The item is
        /// not marked as coming from ASP.NET.
        /// </summary>
        public void SendEmailForReminder(cf_bp_worker_instances wi, cf_bp_worker_instnc_to_resume wr, cf_bp_task_reminders reminder, int historyId)
        {
            _AppContext.TraceMethodEnter<EmailSendService>();
            UserTask userTask = GetUserTaskFromInstance(wi);
            EmailService emailService = GetEmailServiceFromReminder(reminder);
            if (emailService != null)
            {
                EmailServiceModel emailServiceModel = GenerateEmailServiceModel(emailService, wi);
                UpdateEmailServiceModelForUserTask(emailServiceModel, userTask, wr, wi);
                UpdateEmailServiceModelForAttachForm(emailServiceModel, wi, wr, RoutingInstanceStatus.InProgress);
                EmailSendItem email = PrepareEmailWithoutRoutingContext(emailServiceModel, wi, false);
                UpdateCurrentTaskXml(email, wr);
                // Links this send to the reminder history row given by the caller.
                email.SetExtraInfoForReminderHistory(historyId);
                // With customized recipients the RecipientList copied from the reminder definition
                // is kept; otherwise recipients are the resolved task approvers.
                if (emailService.TaskCustomizedRecipient)
                {
                    email.SendEmailForCustomRecipient(false, _EmailDeliverFactory, _PdfHelper, false);
                }
                else
                {
                    email.SendEmailForTaskApprover(_EmailDeliverFactory, _PdfHelper);
                }
                _AppContext.DebugLog($"Sending email for bp instance {wi.bp_instance_id}, worker instance {wi.instance_id}, step {wi.current_step_id}, task {wr.resume_id}.");
            }
            _AppContext.TraceMethodExit<EmailSendService>();
        }

        /// <summary>
        /// Unlike the resend and reassign paths, nothing here checks EmailNotification or
        /// NotifyApprover; the model is built directly from userTask.EmailNotification.
        /// </summary>
        public void SendEmailForUserTaskRuntime(UserTask userTask, cf_bp_worker_instnc_to_resume wr, cf_bp_worker_instances wi, IRoutingContext routingContext)
        {
            _AppContext.TraceMethodEnter<EmailSendService>();
            EmailServiceModel emailServiceModel = GenerateEmailServiceModel(userTask.EmailNotification, wi);
            UpdateEmailServiceModelForUserTask(emailServiceModel, userTask, wr, wi);
            UpdateEmailServiceModelForAttachForm(emailServiceModel, wi, wr, RoutingInstanceStatus.InProgress);
            // Takes the dataset and step name from the live routing context rather than
            // regenerating them from the database.
            EmailSendItem email = PrepareEmailWithRoutingContext(emailServiceModel, routingContext, false);
            UpdateCurrentTaskXml(email, wr);
            email.SendEmailForTaskApprover(_EmailDeliverFactory, _PdfHelper);
            _AppContext.DebugLog($"Sending email for bp instance {wi.bp_instance_id}, worker instance {wi.instance_id}, step {wi.current_step_id}, task {wr.resume_id}.");
            _AppContext.TraceMethodExit<EmailSendService>();
        }

        /// <summary>
        /// Email-service steps have no task record, so the user-task update and task XML steps are
        /// skipped and a null resume goes to the attach-form step. There, AttachForm with
        /// CurrentStep throws RESUME_RECORD_NOT_FOUND.
        /// </summary>
        public void SendEmailForEmailServiceRuntime(EmailService emailService, cf_bp_worker_instances wi, IRoutingContext routingContext, RoutingInstanceStatus originalStatus)
        {
            _AppContext.TraceMethodEnter<EmailSendService>();
            EmailServiceModel emailServiceModel = GenerateEmailServiceModel(emailService, wi);
            UpdateEmailServiceModelForAttachForm(emailServiceModel, wi, null, originalStatus);
            EmailSendItem email = PrepareEmailWithRoutingContext(emailServiceModel, routingContext, false);
            // AutoRetrying is a nullable comparison, so null counts as not automated.
            var automatedTask = routingContext.AutoRetrying == true;
            email.SendEmailForCustomRecipient(true, _EmailDeliverFactory, _PdfHelper, automatedTask);
            _AppContext.TraceMethodExit<EmailSendService>();
        }

        /// <summary>
        /// Links in this email use the caller's formsHost and timeZone, not the service's values.
        /// </summary>
        public void SendEmailForNewDraft(cf_bp_steps steps, int FormId, int SubmissionId, string emailAddress, string formsHost, string timeZone, cf_user_snapshot userSnapshot)
        {
            _AppContext.TraceMethodEnter<EmailSendService>();
            StartEvent startEvent = GetStartEventFromDraft(steps);
            cf_forms form = new FormRepository(_AppContext).Find(FormId);
            // A missing step or process gives a bpId of 0 and an empty process name; these only
            // feed the token context.
            int bpId = steps?.cf_bp_processes?.bp_id ?? default;
            string bpName = steps?.cf_bp_processes?.cf_business_processes?.name ?? string.Empty;
            SendEmailForDraft(startEvent, emailAddress, bpId, bpName, SubmissionId, FormId, form.cf_fields, formsHost, timeZone, userSnapshot);
            _AppContext.TraceMethodExit<EmailSendService>();
        }

        /// <summary>
        /// Sending standard task-assignment email for an existing draft. 
        /// No retry is upon failure.
        /// </summary>
        public void SendEmailForExistingDraft(cf_form_submissions submission)
        {
            _AppContext.TraceMethodEnter<EmailSendService>();

            // Either navigation may be null. The email is sent only when both the step and the
            // form exist and the step is not deleted.
            cf_bp_steps steps = submission.cf_bp_step_form_mapping?.cf_bp_steps;
            cf_forms form = submission.cf_bp_step_form_mapping?.cf_forms;
            int bpId = steps?.cf_bp_processes?.bp_id ?? default;
            string bpName = steps?.cf_bp_processes?.cf_business_processes?.name ?? string.Empty;
            if (steps != null && !steps.IsDeleted && form != null)
            {
                StartEvent startEvent = GetStartEventFromDraft(submission.cf_bp_step_form_mapping.cf_bp_steps);
                // The time zone is looked up by the step's process id, and the host is the one
                // read at construction.
                string timeZone = new BusinessProcessRepository(_AppContext).GetTimeZoneByProcessId(steps.process_id);
                SendEmailForDraft(startEvent, submission.draft_email, bpId, bpName, submission.submission_id, form.form_id, form.cf_fields, formsHost, timeZone, submission.cf_user_snapshot);
            }
            else
            {
                // Throwing skips the exit trace. The error carries the bpId, which is 0 when no
                // step was found, the draft address and the process name.
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(bpId, FormsErrorCode.SAVE_AS_DRAFT_EMAIL_ERROR_2011, submission.draft_email, bpName); ;
            }

            _AppContext.TraceMethodExit<EmailSendService>();
        }
        #endregion

        #region private helper methods
        /// <summary>
        /// Treats the worker's current step definition_json as a UserTask. Unlike the draft path,
        /// it does not rewrite "type" keys before deserializing.
        /// </summary>
        private UserTask GetUserTaskFromInstance(cf_bp_worker_instances wi)
        {
            cf_bp_steps steps = wi.cf_bp_steps;
            DataContractJsonSerialization serializer = new DataContractJsonSerialization();
            UserTask usertask = (UserTask)serializer.DeserializeObject(typeof(UserTask), steps.definition_json);
            return usertask;
        }

        /// <summary>
        /// The reminder stores its own email definition as JSON, separate from the step definition.
        /// </summary>
        private EmailService GetEmailServiceFromReminder(cf_bp_task_reminders reminder)
        {
            DataContractJsonSerialization serializer = new DataContractJsonSerialization();
            EmailService emailService = (EmailService)serializer.DeserializeObject(typeof(EmailService), reminder.email_definition);
            return emailService;
        }

        /// <summary>
        /// The step name comes from CurrentRoutingStepList, looked up by the model's InstanceId.
        /// The time zone is looked up by the model's ProcessId.
        /// </summary>
        private EmailSendItem PrepareEmailWithRoutingContext(EmailServiceModel emailServiceModel, IRoutingContext routingContext, bool fromAspNet)
        {
            XmlDocument datasetXML = routingContext.GetDataSetInXml();
            string timeZone = new BusinessProcessRepository(_AppContext).GetTimeZoneByProcessId(emailServiceModel.ProcessId);
            FlowObject stepObject = routingContext.CurrentRoutingStepList[emailServiceModel.InstanceId];
            emailServiceModel.CurrentStepName = stepObject.Name;
            emailServiceModel.BpName = routingContext.BPName;         
            // Errors are reported only when the context is not auto-retrying. With AutoRetrying
            // null, automatedTask is false and ReportIfError is true.
            var automatedTask = routingContext.AutoRetrying == true;
            var emailSendItem = new EmailSendItem(_AppContext, emailServiceModel, datasetXML, timeZone, automatedTask)
            {
                ReportIfError = routingContext.AutoRetrying != true,
                FromAspNet = fromAspNet
            };
            return emailSendItem;
        }

        /// <summary>
        /// Without a routing context, the dataset is regenerated for the main instance in ALL
        /// listing mode. automatedTask is always false and ReportIfError is always true.
        /// </summary>
        private EmailSendItem PrepareEmailWithoutRoutingContext(EmailServiceModel emailServiceModel, cf_bp_worker_instances wi, bool fromAspNet)
        {
            cf_bp_steps step = wi.cf_bp_steps;
            XmlDocument datasetXML = _XmlGenerator.PrepareRoutingXMLString(wi.bp_instance_id, XMLListingMode.ALL,
                false).ToXmlDocument();
            // A global process uses its own tz_setting; any other process uses its root process's
            // setting.
            string timeZone = step.cf_bp_processes.is_global == 1 ? step.cf_bp_processes.tz_setting : step.cf_bp_processes.cf_bp_processes_root.tz_setting;
            emailServiceModel.CurrentStepName = step.name;
            emailServiceModel.BpName = step.cf_bp_processes.cf_business_processes.name;
            var emailSendItem = new EmailSendItem(_AppContext, emailServiceModel, datasetXML, timeZone, false)
            {
                ReportIfError = true,
                FromAspNet = fromAspNet
            };
            return emailSendItem;
        }

        private void UpdateCurrentTaskXml(EmailSendItem emailSendItem, cf_bp_worker_instnc_to_resume wr)
        {
            // Both links end with the resume id.
            string detailViewLink = String.Format(FormsResource.Properties.NoTranslate.STR_USER_TASK_FORMS_FORMAT, this.formsHost, wr.resume_id);
            string mobileViewLink = String.Format(FormsResource.Properties.NoTranslate.STR_USER_TASK_MOBILE_FORMAT, this.formsHost.Replace("http://","").Replace("https://",""), wr.resume_id, "{/dataset/_instance_id}");
            // The item holds an XmlDocument, but the generator works on an XDocument, so the
            // dataset is converted, edited and converted back.
            XDocument xdocument = emailSendItem.DatasetXml.ToXDocument();
            VariableXMLGenerator varGenerator = new VariableXMLGenerator(_AppContext);
            varGenerator.UpdateEmailNotificationInfo(xdocument, detailViewLink, mobileViewLink, wr);
            emailSendItem.DatasetXml = xdocument.ToXmlDocument();
        }

        /// <summary>
        /// Resolves the task's email targets as RoutingParticipants. When team admins are excluded,
        /// team expansion asks for Viewer rights; otherwise it passes null rights.
        /// </summary>
        private List<RoutingParticipant> GetUserTaskApproverForEmail(cf_bp_worker_instnc_to_resume wr, bool includeTeamAdmin)
        {
            var approverUsers = new List<cf_users>();
            var tuService = new TeamUserService(_AppContext);
            TeamMemberRights? requiredRights = null;
            if (!includeTeamAdmin) {
                requiredRights = TeamMemberRights.Viewer;
            }
            // In this branch only the snapshot's one user is used, and the approver list is
            // ignored.
            if (wr.task_owner_snapshot != null) //Check if a task was forwarded/delegated early; if yes, send the email to person who forwards/delegates the task
            {
                cf_users user = wr.task_owner_snapshot.cf_users;
                approverUsers.Add(user);
            }
            else
            {
                // Each approver adds either its snapshot user or every matching member of its
                // team. The lists are joined without removing duplicates, so a user reached twice
                // gets two participants.
                approverUsers = wr.cf_bp_instance_approvers.SelectMany(a =>
                    {
                        if (a.cf_user_snapshot != null && a.cf_user_snapshot.cf_users != null)
                        {
                            return new List<cf_users>() { a.cf_user_snapshot.cf_users };
                        }
                        else //when it is empty, it could be either a mistake when developing a bp,
                        {         //or main bp instance got deleted but the workers continue to run (note: this one is kind of unique for email from main instance)
                            return tuService.GetAllTeamUsersWithMemberRights(a.team, requiredRights).Select(m => m.cf_users).ToList();
                        }
                    }
                ).ToList();
            }
            _AppContext.DebugLog("Approver user ids for user task: " + wr.resume_id + " are " + string.Join(",", approverUsers.Select(s => s.user_id)) + " ");
            // The display name falls back to the username when it is empty, and the participant
            // value is the user's email.
            List<RoutingParticipant> emailTargetParticipants = approverUsers.Select(x => new RoutingParticipant()
            {
                Sid = x.sid,
                DisplayName = string.IsNullOrEmpty(x.displayname) ? x.username : x.displayname,
                Value = x.email
            }).ToList();
            return emailTargetParticipants;
        }

        /// <summary>
        /// Copies the email definition and the worker's ids into a fresh model. A null subject or
        /// body becomes empty, ShowDefaultLink defaults to true, and IncludeActionHistory defaults
        /// to false. BpId becomes 0 when the process has none.
        /// </summary>
        private EmailServiceModel GenerateEmailServiceModel(EmailService emailService, cf_bp_worker_instances wi)
        {
            EmailServiceModel result = new EmailServiceModel()
            {
                _AppContext = _AppContext,
                From = emailService.From,
                Sender = emailService.Sender,
                EmailSubject = emailService.EmailSubject ?? string.Empty,
                EmailBody = emailService.EmailBody ?? string.Empty,
                RecipientList = emailService.RecipientList,
                CCRecipientList = emailService.CCRecipientList,
                BCCRecipientList = emailService.BCCRecipientList,
                EmailIncludeTeamAdmin = emailService.EmailIncludeTeamAdmin(),
                ShowDefaultLink = emailService.ShowDefaultLink ?? true,
                TaskCustomizedRecipient = emailService.TaskCustomizedRecipient,
                AttachForm = emailService.AttachForm,
                AssignedType = emailService.AssignedType,
                FormToAttach = emailService.FormToAttach,
                AssignedStepId = emailService.AssignedStepId,
                Attachment = emailService.Attachment,
                IncludeActionHistory = emailService.IncludeActionHistory ?? false,
                MainInstanceId = wi.bp_instance_id,
                InstanceId = wi.instance_id,
                StepId = wi.current_step_id,
                ProcessId = wi.current_process_id,
                BpId = wi.cf_bp_steps.cf_bp_processes.bp_id.GetValueOrDefault(),
                ActionHistorySavedPlace = emailService.ActionHistorySavedPlace,
                ActionHistoryTitle = emailService.ActionHistoryTitle
            };
            return result;
        }

        /// <summary>
        /// Adds task-specific data to the model: recipients, read-only state, history, priority,
        /// approval links and direct-approval setup. RoutingResumeId is set first because the links
        /// and approval data below depend on it.
        /// </summary>
        private void UpdateEmailServiceModelForUserTask(EmailServiceModel emailServiceModel, UserTask userTask, cf_bp_worker_instnc_to_resume wr, cf_bp_worker_instances wi)
        {
            emailServiceModel._AppContext = _AppContext;
            emailServiceModel.RoutingResumeId = wr.resume_id;
            // Customized recipients keep the definition's list; otherwise the list is replaced
            // with the resolved approvers.
            emailServiceModel.RecipientList = emailServiceModel.TaskCustomizedRecipient ? emailServiceModel.RecipientList : GetUserTaskApproverForEmail(wr, emailServiceModel.EmailIncludeTeamAdmin);
            // IsLocked must have a value, because the explicit cast from bool? throws
            // InvalidOperationException when it is null.
            emailServiceModel.IsUserTaskReadOnly = (bool)userTask.IsLocked;
            bool ifHideHistory = wi.cf_bp_steps.cf_bp_processes.cf_business_processes.hide_history_from_participant;
            // History stays on only if it was requested and neither the task nor the process hides
            // it. For example, requested true, HideHistory false and the process hiding history
            // gives false.
            emailServiceModel.IncludeActionHistory &= !userTask.HideHistory && !ifHideHistory;
            if (_OptionRepository.IsEmailPriorityFollowingUsertaskPriority())
            {
                emailServiceModel.EmailPriority = wr.current_priority;
            }
            // The direct-approval base ends in an empty "m" query parameter.
            emailServiceModel.UrlToApproval = string.Format("{0}/form/approval/{1}", this.formsHost, emailServiceModel.RoutingResumeId);
            emailServiceModel.DirectApprovalUrlBase = string.Format("{0}/home/directapproval/{1}?m=", this.formsHost, emailServiceModel.RoutingResumeId);
            // Adds the view link after the body, separated by two line breaks.
            if (emailServiceModel.ShowDefaultLink)
                emailServiceModel.EmailBody = string.Format("{0}<br><br><a href=\"{1}\">{2}</a>", emailServiceModel.EmailBody, emailServiceModel.UrlToApproval, FormsResource.Properties.Resources.STR_CLICK_HERE_TO_VIEW_THE_SUBMISSION);
            if (_OptionRepository.GetEmailApprovalEnabled() && userTask.AllowDirectApproval && !emailServiceModel.TaskCustomizedRecipient) // direct approval via link/email not supported for paymentRequest/task-forward 
            {
                // Tasks that collect payment never get direct approval; an info message is logged
                // instead.
                if (!userTask.IsPaymentCollected)
                {
                    EmailApprovalSetting setting = _OptionRepository.GetEmailApprovalSetting();
                    // Link mode makes sure an approval record exists for the resume id, then turns
                    // the link on with the task's valid button labels and step name.
                    if (setting == EmailApprovalSetting.DirectApprovalLink) // direct approval via link
                    {
                        UpdateDirectApprovalData(emailServiceModel.RoutingResumeId);
                        emailServiceModel.EmailApprovalViaLinkEnabled = true;
                        emailServiceModel.EmailApprovalButtons = userTask.GetEnabledValidButtonLabels();
                        emailServiceModel.TaskName = wr.step_name;
                    }
                    else if (setting == EmailApprovalSetting.EmailServerResponse) // direct approval via responding to email
                    {
                        EnableDirectApprovalViaEmailServer(emailServiceModel, userTask);
                    }
                }
                else
                {
                    FormsLoggingService.Current.LogInfo(FormsResource.Properties.Resources.WRN_DIRECT_APPROVAL_WITH_PAYMENT, nameof(EmailSendService));
                }
            }
        }

        /// <summary>
        /// Uses CreateIfNotFound, so repeated sends for the same resume id reuse one approval
        /// record.
        /// </summary>
        private void UpdateDirectApprovalData(string resumeId)
        {
            var emailApprovalRepo = new EmailApprovalRepository(this._AppContext);
            emailApprovalRepo.CreateIfNotFound(resumeId);
        }

        /// <summary>
        /// Needs an SMTP server, an inbox, a positive polling interval, and either the OAuth mode
        /// or a positive port. A missing value fails the check.
        /// </summary>
        private bool IsEmailApprovalServerEnabled(EmailParam emailParam)
        {
            return !string.IsNullOrEmpty(emailParam.ApprovalSMTPServer) &&
                (emailParam.ApprovalAuthMode == OAuthAuthMode || emailParam.ApprovalEmailPort > 0) &&
                !string.IsNullOrEmpty(emailParam.ApprovalEmailInbox) &&
                emailParam.ApprovalEmailInterval > 0;
        }

        /// <summary>
        /// Sets up approval by reply. It reads the email settings and returns after logging if the
        /// server check fails or no approval address is set. Otherwise it BCCs the approval
        /// mailbox, tags the email with the resume id, sets reply-to, and puts instructions in
        /// front of the body.
        /// </summary>
        private void EnableDirectApprovalViaEmailServer(EmailServiceModel emailServiceModel, UserTask userTask)
        {
            EmailParam emailParam = EmailParam.Deserialize(cf_settings.GetSettingsConfig(this._AppContext).setting);
            if (!IsEmailApprovalServerEnabled(emailParam))
            {
                FormsLoggingService.Current.LogInfo(this._AppContext, FormsResource.Properties.Resources.ERR_EMAIL_APPROVAL_DISABLED, nameof(EmailSendService));
                return;
            }
            if (string.IsNullOrEmpty(emailParam.ApprovalEmailUserName))
            {
                FormsLoggingService.Current.LogWarning(this._AppContext, FormsResource.Properties.Resources.ERR_EMAIL_ADDRESS_FOR_EMAIL_APPROVAL_NOT_CONFIGURED, nameof(EmailSendService));
                return;
            }
            // The definition may carry no BCC list, so one is created before the mailbox is added.
            if (emailServiceModel.BCCRecipientList == null)
            {
                emailServiceModel.BCCRecipientList = new List<RoutingParticipant>();
            }
            emailServiceModel.BCCRecipientList.Add(new RoutingParticipant()
            {
                Value = emailParam.ApprovalEmailUserName,
                Type = "e"
            });
            var customHeaders = new Dictionary<string, string>();
            // This header carries the resume id in the outgoing email.
            customHeaders.Add("X-CYMETIX", emailServiceModel.RoutingResumeId);
            emailServiceModel.CustomHeaders = customHeaders;
            emailServiceModel.ReplyToAddress = emailParam.ApprovalEmailUserName;
            List<string> buttonLabels = userTask.GetEnabledValidButtonLabels();
            // Lists the valid button labels, comma-separated, inside a pre block; the second
            // format argument is the line break markup.
            string approvalInstruction = "<pre>" + string.Format(FormsResource.Properties.Resources.STR_REPLY_EMAIL_TO_PREFORM_EMAIL_APPROVAL, string.Join(", ", buttonLabels), "<br>") + "</pre>";
            // The instruction is put in front, so it appears before the body text and the default
            // link.
            emailServiceModel.EmailBody = approvalInstruction + emailServiceModel.EmailBody;
        }

        /// <summary>
        /// Resolves the form to attach, and does nothing when AttachForm is false. A CurrentStep
        /// assignment needs a resume record. With customized recipients, it switches to GetLatest
        /// using the resume's form id and calls itself once, taking the else branch on the second
        /// pass.
        /// </summary>
        private void UpdateEmailServiceModelForAttachForm(EmailServiceModel emailServiceModel, 
            cf_bp_worker_instances processInstance, cf_bp_worker_instnc_to_resume resume, RoutingInstanceStatus originalStatus)
        {
            if (emailServiceModel.AttachForm)
            {
                if (emailServiceModel.AssignedType == RoutingModels.AssignedTypes.CurrentStep)
                {
                    if (resume == null)
                    {
                        throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.RESUME_RECORD_NOT_FOUND_5401, emailServiceModel.RoutingResumeId);
                    }
                    if (emailServiceModel.TaskCustomizedRecipient)
                    {
                        emailServiceModel.AssignedType = RoutingModels.AssignedTypes.GetLatest;
                        emailServiceModel.FormToAttach = resume.form_id.ToString();
                        // The type is no longer CurrentStep, so this call goes straight to the
                        // else branch and cannot recurse again.
                        UpdateEmailServiceModelForAttachForm(emailServiceModel, processInstance, resume, originalStatus); //this will make sure we get the latest form
                    }
                    else
                    {
                        // A resume without a form id starts from 0. In this branch the resolved
                        // submission id is not stored on the model.
                        int formId = resume.form_id.GetValueOrDefault();
                        int submissionId = 0;
                        RoutingModels.AssignPreviousStep.GetFormIdAndSubmissionId(processInstance, processInstance.cf_bp_main_instances,
                            emailServiceModel.AssignedType, emailServiceModel.AssignedStepId, 0, originalStatus, ref submissionId, ref formId);
                        FormRepository formRepo = new FormRepository(this._AppContext);
                        emailServiceModel.Form = formRepo.Find(formId); //load form
                    }
                }
                else
                {
                    int formId = 0;
                    int submissionId = 0;
                    // If FormToAttach does not parse, formId stays 0 before the lookup adjusts it.
                    int.TryParse(emailServiceModel.FormToAttach, out formId);
                    RoutingModels.AssignPreviousStep.GetFormIdAndSubmissionId(processInstance, processInstance.cf_bp_main_instances,
                        emailServiceModel.AssignedType, emailServiceModel.AssignedStepId, 0, originalStatus, ref submissionId, ref formId);
                    FormRepository formRepo = new FormRepository(this._AppContext);
                    emailServiceModel.Form = formRepo.Find(formId); //load form
                    emailServiceModel.SubmissionId = submissionId;
                }
            }
        }

        private void UpdateEmailServiceModelForReassign(EmailServiceModel emailServiceModel, string reassignUserName, string comment)
        {
            // The subject always gets the reassign prefix with the new user's name.
            emailServiceModel.EmailSubject = String.Format(FormsResource.Properties.Resources.STR_TASK_REASSIGN_EMAIL_SUBJECT_PREFIX, reassignUserName) + " " + emailServiceModel.EmailSubject;
            if (!String.IsNullOrEmpty(comment))
            {
                // The body prefix, with the comment, is added only when a comment is given,
                // followed by a newline and two breaks.
                emailServiceModel.EmailBody = String.Format(FormsResource.Properties.Resources.STR_TASK_REASSIGN_EMAIL_BODY_PREFIX, reassignUserName, comment) + "\n<br/>\n<br/>" + emailServiceModel.EmailBody;
            }
        }

        /// <summary>
        /// Any failure, including empty JSON, the template fallback or a null result, is logged and
        /// rethrown as a DeserializeException that keeps only the message. A null step fails before
        /// the try block and is not wrapped.
        /// </summary>
        private StartEvent GetStartEventFromDraft(cf_bp_steps currentStep)
        {
            string json = currentStep.definition_json;
            try
            {
                if (string.IsNullOrEmpty(json))
                {
                    throw new ArgumentNullException("flow");
                }
                // Renames every "type" property name, nested ones included, to "__type" before
                // deserializing.
                json = json.Replace("\"type\"", "\"__type\"");
                // Drops the backslash after "<", so an escaped closing tag such as "<\/b>" becomes
                // "</b>".
                json = json.Replace("<\\", "<"); // fix template error

                var serializer = new DataContractJsonSerialization();
                var startEvent = (StartEvent)serializer.DeserializeObject(typeof(StartEvent), json);

                // A start event without a draft email falls back to the stored save-as-draft
                // template. The template body is flattened onto one line, with each newline form
                // turned into a space.
                if (startEvent.EmailSaveAsDraft == null)
                {
                    var businessProcessRepository = new BusinessProcessRepository(_AppContext);
                    startEvent.EmailSaveAsDraft = new EmailService();
                    var saveAsDraftTemplate = businessProcessRepository.GetEmailTemplateMemoize(EmailTemplateType.SaveAsDraftEmailNotification);
                    startEvent.EmailSaveAsDraft.EmailBody = FormsResource.ResourcesEx.GetString(saveAsDraftTemplate.body).Replace("\r\n", " ").Replace("\n", " ").Replace("\r", " ");
                    startEvent.EmailSaveAsDraft.EmailSubject = FormsResource.ResourcesEx.GetString(saveAsDraftTemplate.subject);
                }
                return startEvent;

            }
            catch (Exception ex)
            {
                FormsLoggingService.Current.HandleError(_AppContext, ex);
                throw new DeserializeException("StartEventModel", ex.Message);
            }
        }

        /// <summary>
        /// Sends the save-as-draft email. SMTP server and sender must both be set or it throws
        /// EMAIL_INCOMPLETE. The body becomes the flattened text plus a resume link, and tokens in
        /// the subject and body are resolved against the submission's latest data. Delivery goes
        /// through the async call, and its result isn't used here.
        /// </summary>
        private void SendEmailForDraft(StartEvent startEvent, string emailAddress,
                                        int bpId, string bpName, int submissionId, int formId, ICollection<cf_fields> fields,
                                        string formsHost, string timeZone, cf_user_snapshot userSnapshot)
        {
            EmailService emailServiceModel = startEvent.EmailSaveAsDraft;
            EmailMessage email = EmailParam.GetEmailMessage(cf_settings.GetSettingsConfig(this._AppContext).setting);
            if (string.IsNullOrEmpty(email.SMTPServer) || string.IsNullOrEmpty(email.EmailSender))
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.EMAIL_INCOMPLETE_ERROR_3000);
            }

            // Trim('/') removes slashes at both ends of the host, so a trailing slash does not
            // double up before "/form/resume/".
            var resumeUrl = formsHost.Trim('/') + "/form/resume/" + formId.ToString() + "/" + submissionId.ToString();
            var emailBody = String.Format("{0}<br><br><a href=\"{1}\">{2}</a>", emailServiceModel.EmailBody.Replace("\r\n", " ").Replace("\n", " ").Replace("\r", " "), resumeUrl, FormsResource.Properties.Resources.STR_CLICK_HERE_TO_COMPLETE_YOUR_FORM);
            string emailSubject = emailServiceModel.EmailSubject;
          
            VariableXMLGenerator variableXMLGenerator = new VariableXMLGenerator(_AppContext);
            // Builds the token dataset from the submission's latest data, with -1 passed as the
            // first argument.
            var datasetXML = variableXMLGenerator.GetLatestDataBySubmission(-1, formId, submissionId, userSnapshot).ToXmlDocument();
            // Splits on commas without trimming, so entries written as "a, b" keep the leading
            // space on the second address.
            email.EmailRecipients = emailAddress.Split(',');
            // Tokens are resolved in user-task mode for the start event's step, with no instance
            // id.
            var tokenCtx = new AttributeTokenParsingInfo(AttributeTokenParsingMode.UserTask, stepId: startEvent.StepId, instanceId: null, bpId: bpId, bpName: bpName);
            // The body is parsed into encoded output and receives the token context.
            email.EmailContent = AttributeToken.Current.ParseTokensEncoded(datasetXML, emailBody, null, false, timeZone, -1, ConvertToLocalDateFormat.ToUTC, true, false, fields, true, null, false, false, 0, false, true, tokenCtx);
            // The subject is parsed into decoded output with newlines removed and gets no token
            // context.
            email.EmailTitle = AttributeToken.Current.ParseTokensDecoded(datasetXML, emailSubject, null, false, timeZone, -1, ConvertToLocalDateFormat.ToUTC, true, false, fields, true, new ParseTokenOptions() { RemoveNewlines = true }, false, false, 0, false, false);
            // The tracking text carries the submission id and form id.
            email.TrackingInfo = String.Format(FormsResource.Properties.Resources.STR_EMAIL_TRACKING_INFO_OF_FORM, submissionId, formId);
            (EmailDeliverFactory.Current).DeliverEmailAsync(email, null, true);
        }

        #endregion
    }
}
