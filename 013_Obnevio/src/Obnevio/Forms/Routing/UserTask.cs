/*
 * Runs a human task step inside a business process and also validates and saves how that step is
 * set up in the designer. Execute branches on the worker instance status. A New instance gets a
 * task record, whose approvers or team, due date, priority and form are resolved. An Assigned
 * instance is completing because a form was submitted. A ResumptionException instance retries
 * assignment and form resolution, and a NewSubmission instance retries completion after a
 * post-submission failure. Name and FormId are changed on this object while it runs, and
 * _RoutingResumeId and _SuspendedNotificationSent carry state between the creation, suspension,
 * email and rollback methods. Due date and priority are read from the step's stored
 * definition_json, not from this object.
 */
using Obnevio.AuditTrail.Models.V1.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Web.Script.Serialization;
using System.Xml;
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.EntityViewModel;
using Obnevio.Forms.EntityModels.Factories;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.EntityModels.Services;
using Obnevio.PushNotificationService.SharedContracts;
using Obnevio.PushNotificationService.SharedContracts.Forms;
using FormsModel.DomainServices;
using FormsModel.Factories;
using FormsModel.SharedContracts;
using FormsModel.SharedContracts.Base;
using Forms.Auditing.Event;
using Forms.Auditing.Model;
using Forms.Auditing.Service;
using Forms.Persistence.EntityFramework.Repositories;
using WebCommonCtrls;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// The data contract name "userTask" with an empty namespace, and the member names below, are
    /// the JSON keys of the stored step definition that _GetDueDate and _GetPriority deserialize
    /// again at runtime. KnownType lets the serializer handle the RoutingParticipant items in the
    /// approver lists.
    /// </summary>
    [KnownType(typeof(RoutingParticipant))]
    [DataContract(Name = "userTask", Namespace = "")]
    public class UserTask : Activity
    {
        /// <summary>
        /// Selects team assignment (TeamId or TeamDynamic) over the explicit ApproverList, both in
        /// Validate and in TryAssignTask. EmitDefaultValue is true, so a false value is still
        /// written.
        /// </summary>
        [DataMember(Name = "teamEnabled", EmitDefaultValue = true)]
        public bool TeamEnabled;
        /// <summary>
        /// Used only when TeamEnabled is set and TeamDynamicEnabled is not. It is looked up with
        /// TeamRepository.Find, and a missing or deleted team suspends the task at runtime.
        /// </summary>
        [DataMember(Name = "teamId", EmitDefaultValue = false)]
        public int? TeamId;
        /// <summary>
        /// Checked only for a static team and only when it is greater than zero. The rule must
        /// exist, and its team_id must be null or equal to the resolved team's id, or assignment
        /// throws and the task is suspended.
        /// </summary>
        [DataMember(Name = "filterRuleId", EmitDefaultValue = false)]
        public int? FilterRuleId;
        /// <summary>
        /// Participants whose Type is "u" carry a user SID in Value. Every other participant
        /// carries a dataset XPath that is evaluated when the task is created.
        /// </summary>
        [DataMember(Name = "approver", EmitDefaultValue = false)]
        public List<RoutingParticipant> ApproverList { get; set; }
        /// <summary>
        /// Together with NotifyApproverOption, this controls the assignment and reassignment emails
        /// through AllowEmailOnAssign and AllowEmailOnReassign. EmailNotification is validated only
        /// when this is true.
        /// </summary>
        [DataMember(Name = "notifyApprover", EmitDefaultValue = false)]
        public bool NotifyApprover { get; set; }
        /// <summary>
        /// The value "reassign" turns off assignment email and "assign" turns off reassignment
        /// email. Any other value, including null, allows both.
        /// </summary>
        [DataMember(Name = "notifyApproverOption", EmitDefaultValue = false)]
        public string NotifyApproverOption { get; set; }
        /// <summary>
        /// Its ValidateMailInfo and ValidateAttachForm run inside Validate, after that method gives
        /// it this step's _AppContext when it has none.
        /// </summary>
        [DataMember(Name = "emailNotification", EmitDefaultValue = false)]
        public EmailService EmailNotification { get; set; }
        /// <summary>
        /// A built-in button counts only when its Selected flag is set and its text is not empty.
        /// Validate reports a selected button with no text, and GetEnabledValidButtons leaves it
        /// out.
        /// </summary>
        [DataMember(Name = "saveBtn", EmitDefaultValue = false)]
        public string SaveButtonText { get; set; }
        [DataMember(Name = "approveBtn", EmitDefaultValue = false)]
        public string ApproveButtonText { get; set; }
        [DataMember(Name = "approveBool", EmitDefaultValue = false)]
        public bool ApproveButtonSelected { get; set; }
        [DataMember(Name = "rejectBtn", EmitDefaultValue = false)]
        public string RejectButtonText { get; set; }
        [DataMember(Name = "rejectBool", EmitDefaultValue = false)]
        public bool RejectButtonSelected { get; set; }
        [DataMember(Name = "submitBtn", EmitDefaultValue = false)]
        public string SubmitButtonText { get; set; }
        [DataMember(Name = "submitBool", EmitDefaultValue = false)]
        public bool SubmitButtonSelected { get; set; }
        /// <summary>
        /// Neither this member nor directApprove sets EmitDefaultValue = false, so both are always
        /// written to the stored definition, even when false.
        /// </summary>
        [DataMember(Name = "lock")]
        public bool IsLocked { get; set; }
        [DataMember(Name = "directApprove")]
        public bool AllowDirectApproval { get; set; }
        /// <summary>
        /// _GetPriority takes the highest Name among the active entries that are marked always-on
        /// or whose condition holds against the dataset XML.
        /// </summary>
        [DataMember(Name = "priority", EmitDefaultValue = false)]
        public List<UserTaskPriority> Priorities { get; set; }
        /// <summary>
        /// Order = 12 places this member and backupApprover after the members that have no Order
        /// when the contract is serialized.
        /// </summary>
        [DataMember(Order = 12, Name = "enableReassign", EmitDefaultValue = false)]
        public bool IsReassignEnabled { get; set; }
        [DataMember(Order = 12, Name = "backupApprover", EmitDefaultValue = false)]
        public List<RoutingParticipant> BackupApproverList { get; set; }
        /// <summary>
        /// Compared against NOTRANSLATE_EXACT_DATE and NOTRANSLATE_BASED_ON_VARIABLE. Any other
        /// value, including null, leaves the task with no due date.
        /// </summary>
        [DataMember(Name = "dueDateOption", EmitDefaultValue = false)]
        public string DueDateOption { get; set; }
        /// <summary>
        /// Used only for the exact-date option, where DueDateCalculator.ParseDueDate turns it into
        /// a date.
        /// </summary>
        [DataMember(Name = "dueDate", EmitDefaultValue = false)]
        public string DueDate { get; set; }
        /// <summary>
        /// The amount of time added to or taken from the base date. Validate rejects a null or
        /// negative value, while _GetDueDate reads a null as 0 through GetValueOrDefault.
        /// </summary>
        [DataMember(Name = "dueDateDayHour", EmitDefaultValue = false)]
        public int? DueDateDayHour { get; set; }
        [DataMember(Name = "dueDateDuration", EmitDefaultValue = false)]
        public string DueDateDuration { get; set; }
        [DataMember(Name = "dueDateTimeDirection", EmitDefaultValue = false)]
        public string DueDateTimeDirection { get; set; }
        /// <summary>
        /// A token such as "{/dataset/name}". Validate strips "/dataset/" and the braces to compare
        /// the bare name with the built-in names, while _GetDueDate compares the full token with
        /// "{/dataset/...}" strings.
        /// </summary>
        [DataMember(Name = "dueDateVariable", EmitDefaultValue = false)]
        public string DueDateVariable { get; set; }
        /// <summary>
        /// Validate uses this id to check that a non-built-in variable still exists and is not
        /// deleted.
        /// </summary>
        [DataMember(Name = "dueDateVariableId", EmitDefaultValue = false)]
        public int DueDateVariableId { get; set; }
        [DataMember(Name = "dueDateTimeBy", EmitDefaultValue = false)]
        public string DueDateTimeBy { get; set; }
        [DataMember(Name = "dueDateExcludeWeekends", EmitDefaultValue = false)]
        public bool DueDateExcludeWeekends { get; set; }
        [DataMember(Name = "dueDateUseTimeValue", EmitDefaultValue = false)]
        public bool DueDateUseTimeValue { get; set; }
        [DataMember(Name = "autoloadnextform", EmitDefaultValue = false)]
        public bool AutoLoadNextForm { get; set; }
        /// <summary>
        /// Only RoundRobin has its own path in team assignment. Every other value deletes any
        /// stored round-robin record for this step.
        /// </summary>
        [DataMember(Name = "distributionMethod", EmitDefaultValue = false)]
        public DistributionType DistributionMethod { get; set; }
        /// <summary>
        /// Copied into the step row's auto_offline as 1 or 0 when the designer saves, and then
        /// cleared on this object.
        /// </summary>
        [DataMember(Name = "autoOffline", EmitDefaultValue = false)]
        public bool AutoOffline { get; set; }
        /// <summary>
        /// A team name that may contain tokens. It is parsed against the dataset and the main
        /// instance's user, and the first team with the resulting name is used.
        /// </summary>
        [DataMember(Name = "teamDynamic", EmitDefaultValue = false)]
        public string TeamDynamic { get; set; }
        [DataMember(Name = "teamDynamicEnabled", EmitDefaultValue = false)]
        public bool TeamDynamicEnabled { get; set; }
        [DataMember(Name = "teamDynamicFilterEnabled", EmitDefaultValue = false)]
        public bool TeamDynamicFilterEnabled { get; set; }
        /// <summary>
        /// A rule name that may contain tokens. It is looked up only within the resolved team, and
        /// only when TeamDynamicFilterEnabled is set.
        /// </summary>
        [DataMember(Name = "teamDynamicFilter", EmitDefaultValue = false)]
        public string TeamDynamicFilter { get; set; }
        /// <summary>
        /// The backing field is a nullable bool, so a definition that lacks this member reads as
        /// true. Only an explicit false turns the draft button off.
        /// </summary>
        [DataMember(Name = "allowSaveDraftBtnForTaskReview")]
        public bool AllowSaveDraftBtnForTaskReview
        {
            get => _AllowSaveDraftBtnForTaskReview ?? true;
            set => _AllowSaveDraftBtnForTaskReview = value;
        }
        private bool? _AllowSaveDraftBtnForTaskReview;
        /// <summary>
        /// Not part of the data contract. ExecuteForNewEntry sets it to the id of the task record
        /// it creates, and ResetWorkerInstanceToResume uses it to find and cancel that task if the
        /// step must be rolled back.
        /// </summary>
        private string _RoutingResumeId { get; set; }
        /// <summary>
        /// Becomes true after the first suspension outside auto-retry or after a post-submission
        /// suspension. From then on SuspendTask is not asked to notify again,
        /// _SendEmailAfterSuspendTaskRouting sends its email, and SuspendAfterSubmission skips its
        /// own email.
        /// </summary>
        private bool _SuspendedNotificationSent = false;
        /// <summary>
        /// When this is true, Validate requires TotalAmount to be present and, if numeric,
        /// non-negative and at most 16 characters.
        /// </summary>
        [DataMember(Name = "isPaymentCollected", EmitDefaultValue = false)]
        public bool IsPaymentCollected { get; set; }
        [DataMember(Name = "paymentAccount", EmitDefaultValue = false)]
        public string PaymentAccount { get; set; }
        [DataMember(Name = "paymentAccountId", EmitDefaultValue = false)]
        public string PaymentAccountId { get; set; }
        [DataMember(Name = "paymentAccountName", EmitDefaultValue = false)]
        public string PaymentAccountName { get; set; }
        /// <summary>
        /// Kept as a string so it can hold a non-numeric value. Validate range-checks it only when
        /// it parses as a long.
        /// </summary>
        [DataMember(Name = "totalAmount", EmitDefaultValue = false)]
        public string TotalAmount { get; set; }
        /// <summary>
        /// When true, the form is chosen at runtime from DynamicForm by SetDynamicFormId instead of
        /// from the configured FormId.
        /// </summary>
        [DataMember(Name = "isDynamicForm")]
        public bool IsDynamicForm { get; set; }

        [DataMember(Name = "dynamicForm")]
        public string DynamicForm { get; set; }
        /// <summary>
        /// When true, a dynamic form name that matches no form sets FormId to 0, which
        /// CheckFormStatus turns into a suspension. When false, DynamicFormFallbackForm is used.
        /// </summary>
        [DataMember(Name = "dynamicFormFallbackTerminate")]
        public bool DynamicFormFallbackTerminate { get; set; }
        [DataMember(Name = "dynamicFormFallbackForm")]
        public int DynamicFormFallbackForm { get; set; }

        [DataMember(Name = "hideHistory", EmitDefaultValue = true)]
        public bool HideHistory { get; set; }

        /// <summary>
        /// Enabled entries that have a label become extra action buttons, using Class as the action
        /// name. Validate accepts one of them in place of the built-in buttons.
        /// </summary>
        [DataMember(Name = "customizedButtons", EmitDefaultValue = false)]
        public List<ActionButton> CustomizedButtons { get; set; }

        /// <summary>
        /// The localized display name of this step type, also written in lower case into the
        /// warning about an over-long step name.
        /// </summary>
        public override string ObjectName => FormsResource.Properties.Resources.STR_USER_TASK;

        /// <summary>
        /// A status not listed below falls through without any work. Each branch reads the worker
        /// instance that the routing context holds under instanceId.
        /// </summary>
        public override void Execute(int instanceId, IRoutingContext routingContext)
        {
            cf_bp_worker_instances processInstance = routingContext.RoutingProcessInstanceList[instanceId];
            _AppContext.TraceInfo($"User task current status {processInstance.status}", "Execute");

            switch (processInstance.status)
            {
                case RoutingInstanceStatus.New:
                    // This must run before ExecuteForNewEntry, because
                    // CreateNewRoutingInstanceToTrigger and CheckFormStatus both read FormId.
                    SetDynamicFormId(processInstance.cf_bp_main_instances, routingContext);
                    ExecuteForNewEntry(processInstance, routingContext);
                    // Counts each execution of the New branch once ExecuteForNewEntry has
                    // returned.
                    PerformanceCounterService.Current.Increment(FormsPerformanceCounterType.UserTaskCreated, 1);
                    break;
                case RoutingInstanceStatus.Assigned:
                    // Assigned means the task was already handed out, so entering the step again
                    // completes it with the submitted form.
                    ExecuteForReEntry(processInstance, routingContext);
                    break;
                case RoutingInstanceStatus.ResumptionException:
                    ExecuteForRetry(processInstance, routingContext);
                    break;
                case RoutingInstanceStatus.NewSubmission:
                    ExecuteForResume(processInstance, routingContext);
                    break;
            }
        }

        /// <summary>
        /// Does nothing for a static form. For a dynamic form, tokens in DynamicForm are replaced
        /// from the dataset using the process time zone, and the name is matched exactly against
        /// the process's forms. For example, "{/dataset/region} Intake" with region "West" selects
        /// the form named "West Intake". When nothing matches, FormId becomes 0 (terminate) or the
        /// fallback form id.
        /// </summary>
        private void SetDynamicFormId(cf_bp_main_instances mainInstance, IRoutingContext routingContext)
        {
            if (IsDynamicForm)
            {
                // Get Dataset
                XmlDocument datasetXml = routingContext.GetDataSetInXml();
                // Evaluate tokens
                // Parse tokens in the step name
                string parsedFormName = AttributeToken.Current.ParseTokensDecoded(datasetXml, DynamicForm, null, false, mainInstance.cf_bp_processes.tz_setting);
                // Find form by form name 
                cf_forms form = mainInstance.cf_bp_processes.cf_forms.FirstOrDefault(f => f.name == parsedFormName);
                // Set FormId - if form is not published or not found, apply fall back logic
                if (form != null)
                {
                    FormId = form.form_id;
                }
                else
                {
                    FormId = DynamicFormFallbackTerminate ? 0 : DynamicFormFallbackForm;
                }
            }
        }

        protected override void CustomCreateDataInDb(cf_bp_steps newStep)
        {
            // A FormId of 0 is stored as a null form_id, so an unset form leaves the mapping empty
            // rather than pointing at form 0.
            newStep.cf_bp_step_form_mapping = new cf_bp_step_form_mapping()
            {
                form_id = FormId != 0 ? FormId : (int?)null
            };
            // FormId and AutoOffline are reset to their defaults after they are copied, so code on
            // this object that reads them after the save sees 0 and false.
            FormId = 0;
            newStep.auto_offline = (short)(AutoOffline ? 1 : 0);
            AutoOffline = false;
            CheckApproverToSave();
        }

        /// <summary>
        /// Does the same as CustomCreateDataInDb for an existing step. It first creates the form
        /// mapping if the row has none. When a form is set, pending task records for this ProcessId
        /// and StepId are also moved to that form's id, unique id and name.
        /// </summary>
        protected override void CustomUpdateDataInDb(cf_bp_steps bpStepToUpdate)
        {
            if (bpStepToUpdate.cf_bp_step_form_mapping == null)
            {
                cf_bp_step_form_mapping constraint = new cf_bp_step_form_mapping();
                bpStepToUpdate.cf_bp_step_form_mapping = constraint;
            }


            bpStepToUpdate.cf_bp_step_form_mapping.form_id = FormId != 0 ? FormId : (int?)null;
            if (FormId != 0)
            {
                var form = cf_forms.GetFormById(_AppContext, FormId);
                cf_bp_worker_instnc_to_resume.UpdateForm(_AppContext, ProcessId, StepId, FormId, form.unique_id, form.name);
            }
            FormId = 0;
            bpStepToUpdate.auto_offline = (short)(AutoOffline ? 1 : 0);
            AutoOffline = false;
            CheckApproverToSave();
        }

        /// <summary>
        /// Adds one error per failed check to routingErrors and throws none of its own, so a single
        /// step can report several problems at once. The checks cover the base activity rules,
        /// payment amount, form choice, action buttons, due date variable and length, approvers or
        /// team, and the email settings.
        /// </summary>
        public override void Validate(List<global::FormsModel.RoutingModels.RoutingValidationError> routingErrors, RoutingProcess process, ref List<SequenceFlow> seqFlowList, List<RoutingProcess> allProcesses)
        {
            base.Validate(routingErrors, process, ref seqFlowList, allProcesses);
            // No form assigned
            string routingErrorMessage = null;
            global::FormsModel.RoutingModels.RoutingValidationError error;
            // If is payment collection, check total amount valid
            if (IsPaymentCollected)
            {
                // For example, "-5" and a 17-character number are both rejected, and an empty or
                // null amount is rejected. A token such as "{/dataset/amount}" passes, because
                // TryParse fails and the range test is skipped.
                if ((long.TryParse(TotalAmount, out long totalAmountValue) && (totalAmountValue < 0 || TotalAmount.Length > 16)) || string.IsNullOrEmpty(TotalAmount))
                {
                    routingErrorMessage = string.Format(FormsResource.Properties.Resources.ERR_INVALID_PAYMENT_AMOUNT, FormsResource.Properties.Resources.STR_USER_TASK, Name);
                    error = CreateRoutingError(process, routingErrorMessage, nameof(FormsResource.Properties.Resources.ERR_INVALID_PAYMENT_AMOUNT));
                    routingErrors.Add(error);
                }
            }
            // A static step needs a configured form. A dynamic step is checked below for a name
            // and a fallback instead.
            if (!IsDynamicForm && FormId == 0)
            {
                routingErrorMessage = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_NO_FORM_FOR_USER_TASK, Name, process.Name);
                error = CreateRoutingError(process, routingErrorMessage, nameof(FormsResource.Properties.Resources.STR_VALIDATE_NO_FORM_FOR_USER_TASK));
                routingErrors.Add(error);
            }
            if (IsDynamicForm)
            {
                if (string.IsNullOrEmpty(DynamicForm))
                {
                    routingErrorMessage = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_NO_DYNAMIC_FORM_FOR_USER_TASK, Name, process.Name);
                    error = CreateRoutingError(process, routingErrorMessage, nameof(FormsResource.Properties.Resources.STR_VALIDATE_NO_DYNAMIC_FORM_FOR_USER_TASK));
                    routingErrors.Add(error);
                }
                // A dynamic form needs somewhere to go when no form matches, so either the
                // terminate fallback or a non-zero fallback form id must be set.
                if (DynamicFormFallbackTerminate == false && this.DynamicFormFallbackForm == 0)
                {
                    routingErrorMessage = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_NO_DEFAULT_FORM, Name, process.Name);
                    error = CreateRoutingError(process, routingErrorMessage, nameof(FormsResource.Properties.Resources.STR_VALIDATE_NO_DEFAULT_FORM));
                    routingErrors.Add(error);
                }
            }
            // The step needs at least one way to finish: a selected built-in button or an enabled
            // custom button. A null CustomizedButtons list counts as having none enabled.
            if ((!SubmitButtonSelected) && (!RejectButtonSelected) && (!ApproveButtonSelected))
            {
                if (CustomizedButtons == null || CustomizedButtons.Any(c => c.IsEnabled) == false)
                {
                    routingErrorMessage = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_NO_ACTION_FOR_USER_TASK, Name, process.Name);
                    error = CreateRoutingError(process, routingErrorMessage, nameof(FormsResource.Properties.Resources.STR_VALIDATE_NO_ACTION_FOR_USER_TASK));
                    routingErrors.Add(error);
                }
            }
            // Each selected built-in button and each enabled custom button must have a label. All
            // such faults produce a single error.
            if ((SubmitButtonSelected && string.IsNullOrEmpty(SubmitButtonText)) ||
                (ApproveButtonSelected && string.IsNullOrEmpty(ApproveButtonText)) ||
                (RejectButtonSelected && string.IsNullOrEmpty(RejectButtonText)) ||
                (CustomizedButtons != null && CustomizedButtons.Any(c => c.IsEnabled && string.IsNullOrEmpty(c.Label))))
            {
                routingErrorMessage = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_INVALID_ACTION_BUTTON_LABEL, Name, process.Name);
                error = CreateRoutingError(process, routingErrorMessage, nameof(FormsResource.Properties.Resources.STR_VALIDATE_INVALID_ACTION_BUTTON_LABEL));
                routingErrors.Add(error);
            }
            if (DueDateOption == FormsResource.Properties.NoTranslate.NOTRANSLATE_BASED_ON_VARIABLE)
            {
                // For example, "{/dataset/name}" becomes "name". Built-in names in
                // _ProcessVariables need no lookup. Any other name is checked through
                // DueDateVariableId, and is_deleted of null counts as not deleted.
                string variableName = DueDateVariable.Replace("/dataset/", "").Replace("{", "").Replace("}", "");
                if (!_ProcessVariables.Contains(variableName))
                {
                   var variable =  cf_bp_dataset.GetDatasetById(_AppContext, DueDateVariableId);
                    if (variable == null || (variable.is_deleted ?? 0) == 1)
                    {
                        routingErrorMessage = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_INVALID_USERTASK_VAR, Name, process.Name);
                        var routingError = CreateRoutingError(process, routingErrorMessage, nameof(FormsResource.Properties.Resources.STR_VALIDATE_INVALID_USERTASK_VAR));
                        routingErrors.Add(routingError);
                    }
                }
                // A length of zero is accepted. Only a missing or a negative value is reported.
                if (DueDateDayHour == null)
                {
                    routingErrorMessage = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_NO_LENGTH_DURATION, Name, process.Name);
                    var routingError = CreateRoutingError(process, routingErrorMessage, nameof(FormsResource.Properties.Resources.STR_VALIDATE_NO_LENGTH_DURATION));
                    routingErrors.Add(routingError);
                } else if (DueDateDayHour < 0)
                {
                    routingErrorMessage = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_INVALID_LENGTH_DURATION, Name, process.Name);
                    var routingError = CreateRoutingError(process, routingErrorMessage, nameof(FormsResource.Properties.Resources.STR_VALIDATE_INVALID_LENGTH_DURATION));
                    routingErrors.Add(routingError);
                }
            }

            // Without a team, the approver list must be non-empty and every participant must pass
            // IsValidParticipant. Each invalid approver adds its own error naming that approver.
            if (TeamEnabled == false)
            {
                // No team and no approver
                if (ApproverList == null || ApproverList.Count == 0)
                {
                    routingErrorMessage = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_NO_APPROVER_FOR_USER_TASK, Name, process.Name);
                    var routingError = CreateRoutingError(process, routingErrorMessage, nameof(FormsResource.Properties.Resources.STR_VALIDATE_NO_APPROVER_FOR_USER_TASK));
                    routingErrors.Add(routingError);
                }
                else
                {
                    foreach (RoutingParticipant approver in ApproverList)
                    {
                        // Invalid or deleted approver
                        if (!approver.IsValidParticipant(_AppContext))
                        {
                            routingErrorMessage = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_INVALID_APPROVER, approver.DisplayName, Name, process.Name);
                            var routingError = CreateRoutingError(process, routingErrorMessage, nameof(FormsResource.Properties.Resources.STR_VALIDATE_INVALID_APPROVER));
                            routingErrors.Add(routingError);
                        }
                    }
                }
            }
            else
            {
                // No team or team dynamic
                if (!TeamDynamicEnabled)
                {
                    // A missing team id and a team id that finds nothing report the same message.
                    // A deleted team has its own message.
                    if (!TeamId.HasValue)
                    {
                        routingErrorMessage = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_USER_TASK_WITH_TEAM_ENABLED, Name, process.Name);
                        var routingError = CreateRoutingError(process, routingErrorMessage, nameof(FormsResource.Properties.Resources.STR_VALIDATE_USER_TASK_WITH_TEAM_ENABLED));
                        routingErrors.Add(routingError);
                    }
                    else
                    {
                        // Invalid/Deleted team
                        team team = new global::Forms.Persistence.EntityFramework.Repositories.TeamRepository(_AppContext).Find(TeamId);
                        if (team == null)
                        {
                            routingErrorMessage = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_USER_TASK_WITH_TEAM_ENABLED, Name, process.Name);
                            var routingError = CreateRoutingError(process, routingErrorMessage, nameof(FormsResource.Properties.Resources.STR_VALIDATE_USER_TASK_WITH_TEAM_ENABLED));
                            routingErrors.Add(routingError);
                        }
                        else if (team.is_deleted)
                        {
                            routingErrorMessage = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_USER_TASK_WITH_DELETED_TEAM, Name, process.Name);
                            var routingError = CreateRoutingError(process, routingErrorMessage, nameof(FormsResource.Properties.Resources.STR_VALIDATE_USER_TASK_WITH_DELETED_TEAM));
                            routingErrors.Add(routingError);
                        }
                    }

                    // If filter rule id is valid 
                    if (FilterRuleId.HasValue && FilterRuleId > 0 && new global::Forms.Persistence.EntityFramework.Repositories.BusinessRuleRepository(_AppContext).Find(FilterRuleId.Value) == null)
                    {
                        routingErrorMessage = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_TEAM_RULE_NOT_FOUND_BY_ID, Name, process.Name);
                        var routingError = CreateRoutingError(process, routingErrorMessage, nameof(FormsResource.Properties.Resources.STR_VALIDATE_TEAM_RULE_NOT_FOUND_BY_ID));
                        routingErrors.Add(routingError);
                    }
                }
                else
                {
                    // If team dynamic is empty
                    if (string.IsNullOrEmpty(TeamDynamic))
                    {
                        routingErrorMessage = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_TEAM_DYNAMIC_EMPTY, Name, process.Name);
                        var routingError = CreateRoutingError(process, routingErrorMessage, nameof(FormsResource.Properties.Resources.STR_VALIDATE_TEAM_DYNAMIC_EMPTY));
                        routingErrors.Add(routingError);
                    }
                    // If filter rule name is empty
                    else if (TeamDynamicFilterEnabled && string.IsNullOrEmpty(TeamDynamicFilter))
                    {
                        routingErrorMessage = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_TEAM_DYNAMIC_FILTER_EMPTY, Name, process.Name);
                        var routingError = CreateRoutingError(process, routingErrorMessage, nameof(FormsResource.Properties.Resources.STR_VALIDATE_TEAM_DYNAMIC_FILTER_EMPTY));
                        routingErrors.Add(routingError);
                    }
                }
            }
            // Email
            if (NotifyApprover && EmailNotification != null)
            {
                // The email service gets this step's application context when it has none, before
                // its validators run.
                if (EmailNotification._AppContext == null)
                {
                    EmailNotification._AppContext = _AppContext;
                }
                EmailNotification.ValidateMailInfo(routingErrors, process, this);
                EmailNotification.ValidateAttachForm(routingErrors, process, this, allProcesses);
            }
        }

        /// <summary>
        /// A New instance uses the base behaviour. Otherwise the submission is linked to the step
        /// history. A history already marked terminate returns false without committing. An
        /// Assigned instance goes back to running and is committed. If that commit fails, the
        /// instance is moved to Error and its pending task is cancelled, and the method returns
        /// false.
        /// </summary>
        internal override bool TryUpdateWorkerInstance(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            if (processInstance.status == RoutingInstanceStatus.New)
            {
                return base.TryUpdateWorkerInstance(processInstance, routingContext);
            }
            // Submission id 0 means the submission has not been saved yet, so no snapshot is
            // linked to it.
            if (CurrentSubmission != null && CurrentSubmission.submission_id != 0)
            {
                // Update submission snapshot
                HistoryOfStep.submission_id = CurrentSubmission.submission_id;
                CurrentSubmission.submission_worker_instance_history = HistoryOfStep;
                routingContext.UpdateSubmissionExtendedData(HistoryOfStep);
            }
            var result = true;
            if (HistoryOfStep.IsStatus("terminate"))
            {
                result = false;
            }
            else
            {
                // An Assigned task being re-entered has its history reopened as running with no
                // finish date before the commit.
                if (processInstance.status == RoutingInstanceStatus.Assigned)
                {
                    HistoryOfStep.status = "running";
                    HistoryOfStep.finish_date = null;
                }
                result = _AppContext.TryCommit(processInstance);
            }
            if (result)
            {
                return true;
            }

            if (processInstance.status == RoutingInstanceStatus.Assigned)
            {
                // After a failed commit, the step history is added to the context again, marked
                // terminate with the current UTC time, and the instance goes to Error, attributed
                // to the submitter's user snapshot.
                HistoryOfStep.Add(_AppContext);

                // UTC time is stored with Kind Unspecified, the same way CreateNewSubmission
                // stamps date_created.
                DateTime dt = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified);
                HistoryOfStep.status = "terminate";
                HistoryOfStep.finish_date = dt;
                processInstance.status = RoutingInstanceStatus.Error;
                processInstance.update_date = dt;
                processInstance.updated_by_snapshot = CurrentSubmission.cf_user_snapshot;

                // Cancels the task record created in ExecuteForNewEntry and clears any resume id
                // already handed to a manual trigger, before the final commit.
                ResetWorkerInstanceToResume(processInstance, routingContext);
                _AppContext.Commit();
            }

            return false;
        }

        /// <summary>
        /// Rolls back only when the instance is New or its step history is still running. It
        /// cancels the pending task and then runs the base terminate logic. The method always
        /// returns false.
        /// </summary>
        internal override bool UpdateWorkerInstanceTerminated(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            // As activity is not updated to Error status in UpdateWorkerInstanceWithError() when activity (user task) was in Assigned status. below processing is needed
            if (processInstance.status == RoutingInstanceStatus.New || HistoryOfStep.status == "running")
            {
                // User task is not updated to Error status at this point
                // Revert back the worker instance to resume to its status before this submission.
                ResetWorkerInstanceToResume(processInstance, routingContext);
                base.UpdateWorkerInstanceTerminated(processInstance, routingContext);
            }
            return false;
        }

        protected override string GetDetailedRoutingObjectType()
        {
            // Matches the data contract name of this class.
            return "userTask";
        }

        /// <summary>
        /// The built-in dataset names for initiator and task date and time. Validate compares
        /// stripped due date variables against this list, and these names never need a dataset
        /// lookup.
        /// </summary>
        private static List<string> _ProcessVariables = new List<string>() {
            FormsResource.Properties.NoTranslate.STR_XPATH_INITIATOR_DATE_VALUE,
            FormsResource.Properties.NoTranslate.STR_XPATH_INITIATOR_TIME_VALUE,
            FormsResource.Properties.NoTranslate.STR_XPATH_TASK_DATE_VALUE,
            FormsResource.Properties.NoTranslate.STR_XPATH_TASK_TIME_VALUE
        };
        #region Routing
        /// <summary>
        /// Moves the instance on to the next step: it marks the task skipped for the current user
        /// with the comment, sets the activity end status, and cancels boundary events and
        /// reminders. It then records the "skipped" end status, and routing counts as terminated if
        /// that update fails.
        /// </summary>
        public override void Skip(int instanceId, IRoutingContext routingContext, string comment)
        {
            cf_bp_worker_instances processInstance = routingContext.RoutingProcessInstanceList[instanceId];
            processInstance.MarkAsToGetSubsequentStep();

            MarkWorkerInstanceToResumeAsSkipped(processInstance, routingContext.CurrentLogonFormUser, comment);
            this.SetEndStatusForActivity(processInstance, routingContext);

            // Cancel boundary event
            CancelBoundaryEvents(processInstance, routingContext);
            // Cancel task reminder
            CancelTaskReminders(processInstance, routingContext);
            routingContext.IsTerminated = !UpdateEndStatus(processInstance, routingContext, "skipped", routingContext.CurrentLogonFormUser, false);
        }

        /// <summary>
        /// Unlike Skip, this stops the instance from moving to a following step. The task is marked
        /// interrupted, events and reminders are cancelled, and the instance is completed with
        /// Interrupt status.
        /// </summary>
        public override void Interrupt(int instanceId, IRoutingContext routingContext, string comment)
        {
            cf_bp_worker_instances processInstance = routingContext.RoutingProcessInstanceList[instanceId];
            processInstance.AllowedToGetSubsequentStep = false;

            MarkWorkerInstanceToResumeAsInterrupted(processInstance, routingContext.CurrentLogonFormUser, comment);
            this.SetEndStatusForActivity(processInstance, routingContext);

            // Cancel boundary event
            CancelBoundaryEvents(processInstance, routingContext);
            // Cancel task reminder
            CancelTaskReminders(processInstance, routingContext);

            // Interrupted is not an overall outcome of the business process instance. It is overwrited by its parent service task. If the activity is not wraped by a service task, then It is Complete.
            processInstance.status = RoutingInstanceStatus.Interrupt;
            TryCompleteInstance(processInstance, routingContext, "interrupte", routingContext.CurrentLogonFormUser);
        }

        #endregion

        #region Private

        /// <summary>
        /// Opens the step in a fixed order: start status, task record, assignment, routing XML,
        /// form check, suspension email, manual-trigger resume id and assignment notice. Assignment
        /// and the form check can each clear AssignmentSuccess, and either one keeps the instance
        /// from becoming Assigned. Boundary events and reminders are still registered after a
        /// suspension.
        /// </summary>
        protected virtual void ExecuteForNewEntry(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            _AppContext.TraceMethodEnter<UserTask>();

            // If the start status cannot be recorded, routing is terminated and no task record is
            // created.
            routingContext.IsTerminated = !UpdateStartStatus(processInstance, routingContext);
            if (routingContext.IsTerminated)
            {
                return;
            }
            // Create worker instance to resume
            var newRoutingInstanceToTrigger = CreateNewRoutingInstanceToTrigger(processInstance, routingContext);
            // Assign task
            TryAssignTask(routingContext, processInstance, newRoutingInstanceToTrigger);
            // Write Task info into routing context xml
            routingContext.RoutingContextService.UpdateTaskInRoutingXml(routingContext, processInstance, newRoutingInstanceToTrigger);
            // Check form Status before moving forward
            CheckFormStatus(routingContext, newRoutingInstanceToTrigger);
            // Send Email Notification to task approvers and task owner if user task is terminated in previous request with "checking assign" and is moving forward
            _SendEmailAfterSuspendTaskRouting(newRoutingInstanceToTrigger, routingContext);
            // Check Return required ResumeId if dynamic
            _RoutingResumeId = newRoutingInstanceToTrigger.resume_id;
            CheckToRenderResumeIdForManualTrigger(_RoutingResumeId, routingContext);
            // Update worker instance
            if (routingContext.AssignmentSuccess)
            {
                // Set worker component status to "assigned"
                processInstance.status = RoutingInstanceStatus.Assigned;
                // Send Email
                SendNotificationOnAssignment(routingContext, processInstance, newRoutingInstanceToTrigger);
            }

            // Named event subscription
            // Won't have error handling for each, if one of the subscription fail, programmer will have to re-design a solution
            processInstance.MarkAsDeleted();
            RegisterBoundaryEvents(processInstance, routingContext);
            RegisterTaskReminders(processInstance, routingContext);

            _AppContext.TraceMethodExit<UserTask>();
        }

        /// <summary>
        /// Builds a form submission for this process and step from the header data and adds it to
        /// the context without committing it. A missing CreationDate becomes the current UTC time,
        /// and the user's latest snapshot is attached. The status starts as New.
        /// </summary>
        protected override cf_submissions CreateNewSubmission(SubmissionHeaderData submissionHeaderData, int mainInstanceId, byte priority)
        {
            // A previous submission id of 0 means there is none. For example, 0 becomes null and
            // 57 stays 57.
            int? prevSubId = submissionHeaderData.PrevSubmissionId != 0 ? (int?)submissionHeaderData.PrevSubmissionId : null;
            string comment = submissionHeaderData.Comment;
            string action = submissionHeaderData.Action;
            int userId = submissionHeaderData.UserId;
            string ip = submissionHeaderData.IpAddress;

            var userSnapshot = cf_users.GetSingleUserById(_AppContext, userId).GetLatestSnapshot();

            cf_form_submissions newSubmission = new cf_form_submissions()
            {
                bp_instance_id = mainInstanceId,
                process_id = ProcessId,
                step_id = this.StepId,
                date_created = submissionHeaderData.CreationDate ?? DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified),
                user_snapshot_id = userId,
                cf_user_snapshot = userSnapshot,
                comment = comment,
                action = action,
                status = SubmissionStatus.New,
                priority = priority,
                prev_submission_id = prevSubId,
                ip_address = ip
            };
            // A supplied unique id must be a valid GUID string, because Guid.Parse throws on any
            // other format. Without one, unique_id is left as the entity sets it.
            if (!string.IsNullOrEmpty(submissionHeaderData.SubmissionUniqueId))
            {
                newSubmission.unique_id = Guid.Parse(submissionHeaderData.SubmissionUniqueId);
            }
            // Do nothing to form for the update submission
            newSubmission.Add(_AppContext);
            return newSubmission;
        }

        /// <summary>
        /// Parses the tokens in Name and stores the result back on this object, so later messages
        /// and the task record use the resolved name. It then creates the task record for FormId,
        /// sets its due date and priority, links it to the worker instance both ways, refreshes
        /// task metrics and commits.
        /// </summary>
        protected virtual cf_bp_worker_instnc_to_resume CreateNewRoutingInstanceToTrigger(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            var datasetXml = routingContext.GetDataSetInXml();
            // Because we only need BP tz setting, there is no need to keep Process here.
            // Here is cut BP instance result because of different loading plan in cf_bp_instance. 
            var processinstance_detached = processInstance.cf_bp_main_instances;
            Name = AttributeToken.Current.ParseTokensDecoded(datasetXml, Name, null, false, processinstance_detached.cf_bp_processes.tz_setting);
            // This case is required the warning log: its value is not equal to or recognized as the parsed name which is beyond 200 characters.
            // Apply truncation if Step Name exceeds certain length for DB
            if (Name.Length > 200)
            {
                FormsLoggingService.Current.LogWarning(string.Format(FormsResource.Properties.Resources.ERR_STEP_NAME_TOO_LONG, Name.Substring(0, 10), Name.Substring(Name.Length - 10, 10), this.ObjectName.ToLower(), StepId, processinstance_detached.cf_bp_processes.cf_business_processes.name));
                Name = Name.Substring(0, 200);
            }
            // A name that parses to nothing falls back to the localized default task name.
            if (string.IsNullOrEmpty(Name))
            {
                Name = FormsResource.Properties.Resources.STR_DEF_USER_TASK;
            }
            // FormId may be 0 or may find no form, so the form fields passed on below are
            // null-conditional.
            cf_forms form = cf_forms.GetFormById(_AppContext, FormId);
            cf_bp_worker_instnc_to_resume newRoutingInstanceToTrigger = WorkerInstanceToResumeFactory.Current.CreateWorkerInstanceToResume(FormId, form?.unique_id, form?.name, StepId, Name, routingContext.LastSubmissionId);
            // Both values come from the stored step definition, not from this object's properties.
            newRoutingInstanceToTrigger.due_date = _GetDueDate(processInstance, routingContext);
            newRoutingInstanceToTrigger.current_priority = _GetPriority(processInstance, routingContext);
            processInstance.cf_bp_worker_instnc_to_resume.Add(newRoutingInstanceToTrigger);
            newRoutingInstanceToTrigger.cf_bp_worker_instances = processInstance;

            processInstance.UpdateTaskMetricsMappingLastHistory(processInstance.GetLastHistory());

            _AppContext.Commit();
            return newRoutingInstanceToTrigger;
        }

        // It is protected virtual so it can be overriden by test project (codeflowTest)
        protected virtual void TryAssignTask(IRoutingContext routingContext, cf_bp_worker_instances processInstance, cf_bp_worker_instnc_to_resume wr)
        {
            if (TeamEnabled)
            {
                // no team and no dynamic team.  OR  With dynamic team but dynamic team name is empty or empty filter rule
                if ((TeamDynamicEnabled == false && TeamId.HasValue == false) ||
                   (TeamDynamicEnabled == true && (string.IsNullOrEmpty(TeamDynamic) || (TeamDynamicFilterEnabled && string.IsNullOrEmpty(TeamDynamicFilter)))))
                {
                    routingContext.AssignmentSuccess = false;
                    _SuspendTaskRouting(wr, routingContext, CymeTixExceptionFactory.Current.NewExceptionToLog(processInstance.bp_instance_id, processInstance.cf_bp_main_instances.cf_bp_processes.bp_id.Value, FormsErrorCode.RoutingTeamSuspended));
                }
                else
                {
                    routingContext.AssignmentSuccess = ResolveAndAssignTeamMemberToTask(wr, routingContext);
                }
            }
            else
            {
                routingContext.AssignmentSuccess = ResolveAndAssignApproversToTask(wr, routingContext);
            }
            _AppContext.Commit();
        }

        /// <summary>
        /// Resolves the team by id or by parsed name, then an optional filter rule, and makes
        /// either the filtered members or the whole team the approvers. It then sets the task
        /// statuses, applies the distribution method and adds a waiting history entry. A missing or
        /// deleted team suspends the task directly. Any thrown failure is caught, the task is
        /// suspended, and false is returned.
        /// </summary>
        protected virtual bool ResolveAndAssignTeamMemberToTask(cf_bp_worker_instnc_to_resume wr, IRoutingContext routingContext)
        {
            // Declared outside the try so the catch block can name the rule in
            // BusinessRuleExecutionFailed. It stays empty if the failure happens before a rule is
            // found.
            string filterRuleName = "";
            try
            {
                TeamRepository teamRepository = new global::Forms.Persistence.EntityFramework.Repositories.TeamRepository(_AppContext);
                var mainInstance = wr.cf_bp_worker_instances.cf_bp_main_instances;
                XmlDocument datasetXml = routingContext.GetDataSetInXml();
                business_rule rule = null;
                team team = null;
                // no team dynamic
                if (!TeamDynamicEnabled)
                {
                    team = teamRepository.Find(TeamId);
                    if (team == null)
                    {
                        _SuspendTaskRouting(wr, routingContext, CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.TeamNotFoundByName, TeamId));
                        return false;
                    }
                }
                else
                {
                    // Tokens are resolved with the main instance's user and the process time zone,
                    // and the first team with the parsed name is taken.
                    string teamDynamicName = AttributeToken.Current.ParseTokensDecoded(datasetXml, TeamDynamic, mainInstance.cf_user_snapshot.cf_users, false, mainInstance.cf_bp_processes.tz_setting);
                    team = teamRepository.GetFirstTeamByName(teamDynamicName);
                    if (team == null)
                    {
                        _SuspendTaskRouting(wr, routingContext, CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.TeamNotFoundByName, teamDynamicName));
                        return false;
                    }

                }
                if (team.is_deleted)
                {
                    _SuspendTaskRouting(wr, routingContext, CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.CannotAssignToDeletedTeam, team.id.ToString()));
                    return false;
                }
                // Only a resolved team that is not deleted is attached to the task.
                wr.team = team;

                // team dynamic
                if (TeamDynamicEnabled)
                {
                    if (TeamDynamicFilterEnabled)
                    {
                        string ruleNameParsed = AttributeToken.Current.ParseTokensDecoded(datasetXml, TeamDynamicFilter, mainInstance.cf_user_snapshot.cf_users, false, mainInstance.cf_bp_processes.tz_setting);
                        // The rule must belong to the resolved team. If it is not found, the
                        // exception below is caught and the task is suspended until the rule
                        // becomes available.
                        rule = new global::Forms.Persistence.EntityFramework.Repositories.BusinessRuleRepository(_AppContext).FindFirstRuleByNameTeamId(ruleNameParsed, team.id);
                        // Rule not found -> resume the instance to wait the rule availablility
                        if (rule == null)
                        {
                            // An empty parsed rule name is shown with the STR_BRACKET_EMPTY
                            // resource, so the message is never blank.
                            throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.BusinessRuleNotFoundByName, string.IsNullOrEmpty(ruleNameParsed) ? FormsResource.Properties.Resources.STR_BRACKET_EMPTY : ruleNameParsed);
                        }
                    }
                }
                else
                {
                    if (FilterRuleId.HasValue && FilterRuleId > 0)
                    {
                        rule = new global::Forms.Persistence.EntityFramework.Repositories.BusinessRuleRepository(_AppContext).Find(FilterRuleId.Value);
                        if (rule == null)
                        {
                            throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.BusinessRuleNotFoundWithId, FilterRuleId.Value);
                        }
                        else if (rule.team_id != null && rule.team_id != team.id)
                        {
                            throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.BusinessRuleNotFoundInTeam, team.name, rule.label);
                        }
                    }
                }

                if (rule != null)
                {
                    filterRuleName = rule.label;
                    //computing users that satisfy conditions
                    string teamScriptUserFilterDetail = "";
                    // Runs the rule's team script against the dataset to pick the team members
                    // that meet its conditions. teamScriptUserFilterDetail is passed by reference.
                    List<TeamUserDC> teamUsersList = RuleExecutionService.Current.ExecuteTeamScriptFilter(_AppContext, team, rule, mainInstance, mainInstance.cf_bp_processes, datasetXml, ref teamScriptUserFilterDetail);
                    // A rule that selects nobody throws. The catch below wraps it as GenericError
                    // unless it is one of the two rule-engine exception types.
                    if (teamUsersList.Count == 0)
                    {
                        throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.TeamMemberNotFoundByRule, filterRuleName, team.name);
                    }

                    //assigning wr to approver(users) who satisfies the filter conditions
                    List<cf_bp_instance_approvers> approversList = new List<cf_bp_instance_approvers>();
                    // Each selected member becomes its own approver row, carrying both the team
                    // and that user's latest snapshot.
                    foreach (TeamUserDC teamUserDc in teamUsersList)
                    {
                        cf_user_snapshot userSnapshot = teamUserDc.cf_users.GetLatestSnapshot();
                        approversList.Add(new cf_bp_instance_approvers()
                        {
                            team = team,
                            cf_user_snapshot = userSnapshot,
                            user_snapshot_id = userSnapshot.id
                        });
                    }
                    // CompleteLastHistory closes the current history entry as Complete.
                    // AddApproversAndHistory then attaches the approvers and returns their new
                    // history rows, which feed the task metrics.
                    var historyList = wr.AddApproversAndHistory(wr.cf_bp_worker_instances.CompleteLastHistory(RoutingHistoryStatus.Complete, null, wr), approversList);
                    wr.cf_bp_worker_instances.UpdateTaskMetricsMappingLastAssigned(historyList);
                }
                else
                {
                    // Without a rule, the whole team is assigned as a single approver row that has
                    // no user snapshot.
                    var historyList = wr.AddApproversAndHistory(wr.cf_bp_worker_instances.CompleteLastHistory(RoutingHistoryStatus.Complete, null, wr), new List<cf_bp_instance_approvers>() { new cf_bp_instance_approvers() { team = team } });
                    wr.cf_bp_worker_instances.UpdateTaskMetricsMappingLastAssigned(historyList);
                }

                // End of assigning reached, update team and worker instance status
                wr.cf_bp_worker_instances.status = RoutingInstanceStatus.AssignedToTeam;
                wr.status = WorkerInstanceToResumeStatus.New;

                //Assign todo record to user by round robin
                var roundRobinRepository = new global::Forms.Persistence.EntityFramework.Repositories.RoundRobinDistributionRepository(_AppContext);
                // At most one round-robin record per ProcessId and StepId is used here.
                var roundRobin = roundRobinRepository.FindWithProcessIdAndStepId(ProcessId, StepId);
                // For round robin, the record is created if missing and recreated if it belongs to
                // another team, then saved and used to auto-assign. For any other method, a stored
                // record is deleted and the task's own auto-assign runs.
                if (DistributionMethod == DistributionType.RoundRobin)
                {
                    if (roundRobin == null)
                    {
                        // Initial Round robin
                        roundRobin = RoundRobinDistributionFactory.Current.CreateRoundRobinDistribution(team, wr, ProcessId, StepId);
                    }
                    else if (roundRobin.team_id != team.id)
                    {
                        // Clean Round robin
                        roundRobinRepository.Delete(roundRobin.id);
                        // Initial Round robin
                        roundRobin = RoundRobinDistributionFactory.Current.CreateRoundRobinDistribution(team, wr, ProcessId,StepId);
                    }
                    roundRobinRepository.InsertOrUpdate(roundRobin);

                    TaskAssignmentService autoAssignTaskService = new TaskAssignmentService(_AppContext);
                    autoAssignTaskService.TryAutoAssignTask(wr, roundRobin);
                }
                else
                {
                    // Clean Round robin
                    if (roundRobin != null)
                    {
                        roundRobinRepository.Delete(roundRobin.id);
                    }
                    // assign
                    wr.TryAutoAssignTask();
                }

                var newHistory = wr.cf_bp_worker_instances.AddNewHistory(RoutingHistoryStatus.WaitingForTaskAction, team, null, "", wr);
                // The id is set explicitly to two above whatever GetLastHistory returns at this
                // point, for example 7 becomes 9. The approver path uses the last approver history
                // id plus one instead.
                newHistory.history_id = wr.cf_bp_worker_instances.GetLastHistory().history_id + 2;

                wr.cf_bp_worker_instances.UpdateTaskMetricsMappingLastHistory(newHistory);
            }
            catch (Exception ex)
            {
                // The rule-engine exception types are matched by full type name against constants
                // in RuleExecutionService.
                if (ex.GetType().FullName == RuleExecutionService.JintParserError || ex.GetType().FullName == RuleExecutionService.JintRuntimeJSError)
                {
                    _SuspendTaskRouting(wr, routingContext, CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.BusinessRuleExecutionFailed, filterRuleName, ex.Message));
                }
                else
                {
                    _SuspendTaskRouting(wr, routingContext, CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.GenericError));
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads this object's FormId, so a dynamic step must run SetDynamicFormId first. A 0
        /// clears AssignmentSuccess, suspends the task with NoFormSpecifiedForUserTask and commits.
        /// </summary>
        protected void CheckFormStatus(IRoutingContext routingContext, cf_bp_worker_instnc_to_resume wr)
        {
            if (FormId == 0)
            {
                routingContext.AssignmentSuccess = false;
                _SuspendTaskRouting(wr, routingContext, CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.NoFormSpecifiedForUserTask, Name));
                _AppContext.Commit();
            }
        }

        /// <summary>
        /// Email is sent only when AllowEmailOnAssign allows it, and email failures are logged, not
        /// thrown. The push notification runs either way and handles its own errors.
        /// </summary>
        protected void SendNotificationOnAssignment(IRoutingContext routingContext, cf_bp_worker_instances processInstance, cf_bp_worker_instnc_to_resume newWorkerResume)
        {
            try
            {
                // Send email
                if (AllowEmailOnAssign())
                {
                    EmailSendService emailService = new EmailSendService(_AppContext);
                    emailService.SendEmailForUserTaskRuntime(this, newWorkerResume, processInstance, routingContext);
                }
            }
            catch (Exception ex)
            {
                FormsLoggingService.Current.HandleError(_AppContext, ex);
            }

            // Push mobile notifications
            PushNotificationToApprovers(newWorkerResume, processInstance, routingContext);
        }

        /// <summary>
        /// Retries a suspended task. It reopens the end status as running, then reassigns only a
        /// task that has neither an owner nor approvers, and resolves the form again only for a
        /// task that has no form. If a valid task is found and nothing is suspended, the instance
        /// returns to Assigned. Notifications are resent only when something was redone. With no
        /// valid task record, nothing more happens.
        /// </summary>
        protected virtual void ExecuteForRetry(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            // The step history may not be loaded on a retry, so the instance's last history entry
            // is used.
            if (HistoryOfStep == null)
            {
                HistoryOfStep = processInstance.GetLastHistory();
            }
            routingContext.IsTerminated = !UpdateEndStatus(processInstance, routingContext, "running", null, false);
            if (routingContext.IsTerminated)
            {
                return;
            }

            cf_bp_worker_instnc_to_resume workerResume = cf_bp_worker_instnc_to_resume.GetFirstValidWorkerResumeInWorkerInstance(processInstance);
            if (workerResume != null)
            {
                // Starts as true so that a task needing no rework counts as successfully assigned.
                // TryAssignTask and CheckFormStatus can clear it.
                routingContext.AssignmentSuccess = true;
                // Task has neither an owner nor approvers: assign it again
                bool needsAssignment = !workerResume.owner_snapshot_id.HasValue && (workerResume.cf_bp_instance_approvers == null || workerResume.cf_bp_instance_approvers.Count == 0);
                if (needsAssignment)
                {
                    TryAssignTask(routingContext, processInstance, workerResume);
                }

                // Task has no form: resolve the form again
                bool needsForm = workerResume.form_id == null || workerResume.form_id == 0;
                if (needsForm)
                {
                    // Only a dynamic step changes FormId here. A static step keeps its configured
                    // FormId, and CheckFormStatus suspends it again if that is 0.
                    SetDynamicFormId(processInstance.cf_bp_main_instances, routingContext);
                    CheckFormStatus(routingContext, workerResume);
                    if (FormId != 0)
                    {
                        cf_forms form = cf_forms.GetFormById(_AppContext, FormId);
                        workerResume.UpdateForm(FormId, form.unique_id, form.name);
                        _AppContext.Commit();
                    }
                }

                _SendEmailAfterSuspendTaskRouting(workerResume, routingContext);
                if (routingContext.AssignmentSuccess)
                {
                    processInstance.status = RoutingInstanceStatus.Assigned;
                    // A task that already has an owner goes back to Claimed, and one without an
                    // owner goes back to New.
                    workerResume.status = workerResume.task_owner_snapshot == null ? WorkerInstanceToResumeStatus.New : WorkerInstanceToResumeStatus.Claimed;
                    workerResume.cf_bp_worker_instances.UpdateTaskMetricsMappingLastHistory(processInstance.GetLastHistory());
                    _AppContext.Commit();
                    if (needsAssignment || needsForm)
                    {
                        SendNotificationOnAssignment(routingContext, processInstance, workerResume);
                    }
                }
            }
        }

        /// <summary>
        /// Splits the approvers into SID users and XPath tokens, resolves both into user snapshots,
        /// and suspends the task with NoApproverForUserTask when the list is empty or nothing
        /// resolves. Snapshots are deduplicated by SID, keeping the first. For example, alice from
        /// a SID and alice and bob from a token give two approvers.
        /// </summary>
        protected virtual bool ResolveAndAssignApproversToTask(cf_bp_worker_instnc_to_resume newRoutingInstanceToTrigger, IRoutingContext routingContext)
        {
            if (ApproverList == null || ApproverList.Count == 0)
            {
                _SuspendTaskRouting(newRoutingInstanceToTrigger, routingContext, CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.NoApproverForUserTask, Name));
                return false;
            }

            // Users are given directly; all other participants are tokens
            List<RoutingParticipant> userApprovers = ApproverList.Where(a => a.Type == "u").ToList();
            // Except also collapses repeated entries under RoutingParticipant's equality.
            List<RoutingParticipant> tokenApprovers = ApproverList.Except(userApprovers).ToList();
            List<cf_user_snapshot> approverSnapshots = new List<cf_user_snapshot>(ApproverList.Count);
            if (userApprovers.Count > 0)
            {
                approverSnapshots.AddRange(_GetActualApproversBySID(newRoutingInstanceToTrigger, userApprovers.Select(ua => ua.Value).ToArray()));
            }
            if (tokenApprovers.Count > 0)
            {
                approverSnapshots.AddRange(_GetActualApproversByToken(newRoutingInstanceToTrigger, tokenApprovers, routingContext));
            }
            if (approverSnapshots.Count == 0)
            {
                _SuspendTaskRouting(newRoutingInstanceToTrigger, routingContext, CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.NoApproverForUserTask, Name));
                return false;
            }

            List<cf_bp_instance_approvers> approvers = new List<cf_bp_instance_approvers>();
            foreach (cf_user_snapshot userSnapshot in approverSnapshots)
            {
                if (!approvers.Any(a => a.cf_user_snapshot.sid == userSnapshot.sid))
                {
                    approvers.Add(new cf_bp_instance_approvers() { cf_user_snapshot = userSnapshot });
                }
            }
            var historyList = newRoutingInstanceToTrigger.AddApproversAndHistory(newRoutingInstanceToTrigger.cf_bp_worker_instances.CompleteLastHistory(RoutingHistoryStatus.Complete, null, newRoutingInstanceToTrigger), approvers);
            // The waiting-for-action entry gets the id one above the last approver history row, so
            // it follows the approver rows.
            var newHistory = newRoutingInstanceToTrigger.cf_bp_worker_instances.AddNewHistory(RoutingHistoryStatus.WaitingForTaskAction, null, null, "", newRoutingInstanceToTrigger, historyList.Last().history_id + 1);
            newRoutingInstanceToTrigger.cf_bp_worker_instances.UpdateTaskMetricsMappingLastAssigned(historyList);
            newRoutingInstanceToTrigger.TryAutoAssignTask();
            newRoutingInstanceToTrigger.cf_bp_worker_instances.UpdateTaskMetricsMappingLastHistory(newHistory);
            return true;
        }

        /// <summary>
        /// Only active users are returned, so an unknown or inactive SID is dropped without a log
        /// entry.
        /// </summary>
        private List<cf_user_snapshot> _GetActualApproversBySID(cf_bp_worker_instnc_to_resume newRoutingInstanceToTrigger, string[] approverSIDArray)
        {
            return cf_users.GetActiveUsersBySID(_AppContext, approverSIDArray).Select(u => u.GetLatestSnapshot()).ToList();
        }

        /// <summary>
        /// Evaluates each token XPath against the dataset. One path can yield several values, for
        /// example from a collection field. The initiator token is read through its user id, marked
        /// so that the value is looked up by id. Values that parse as negative integers are
        /// dropped. For example, "jsmith", "42" and "-1" keep the first two. A token with no value
        /// is logged and skipped.
        /// </summary>
        private List<cf_user_snapshot> _GetActualApproversByToken(cf_bp_worker_instnc_to_resume newRoutingInstanceToTrigger, List<RoutingParticipant> tokenApproverList, IRoutingContext routingContext)
        {
            IConditionParser conditionParser = new ConditionParser();
            XmlDocument datasetXml = routingContext.GetDataSetInXml();
            List<Tuple<string, bool>> approverUidOrNames = new List<Tuple<string, bool>>();
            foreach (RoutingParticipant approver in tokenApproverList)
            {
                string xpath = approver.Value;
                bool isInitiator = false;
                // The initiator is resolved by user id
                if (xpath == "/_initiator")
                {
                    xpath = "/_initiator_uid";
                    isInitiator = true;
                }
                List<string> values = new List<string>();
                conditionParser.GetCollectionValuesAsString(datasetXml, xpath, ref values);
                if (values.Count == 0)
                {
                    FormsLoggingService.Current.LogError(string.Format(FormsResource.Properties.Resources.ERR_ATTRIBUTE_VALUE_AS_APPROVER_NOT_PROVIDED, xpath, Name), "CreateNewRoutingInstanceToTrigger");
                }
                else
                {
                    foreach (string value in values)
                    {
                        if (!int.TryParse(value, out int userId) || userId >= 0)
                        {
                            approverUidOrNames.Add(new Tuple<string, bool>(value, isInitiator));
                        }
                    }
                }
            }
            if (approverUidOrNames.Count > 0)
            {
                return _GetActualApproversByUserName(newRoutingInstanceToTrigger, approverUidOrNames);
            }
            return new List<cf_user_snapshot>();
        }

        /// <summary>
        /// Initiator entries whose value parses as an integer are found by user id. Every other
        /// value is found as an active user name, so "42" from an ordinary token is looked up as a
        /// name. Users that are not found or have no snapshot are logged together in one
        /// comma-joined message.
        /// </summary>
        private List<cf_user_snapshot> _GetActualApproversByUserName(cf_bp_worker_instnc_to_resume newRoutingInstanceToTrigger, List<Tuple<string, bool>> approverUidOrNameArray)
        {
            List<string> unrecognizedApprovers = new List<string>();
            List<cf_user_snapshot> approverSnapshots = new List<cf_user_snapshot>();
            foreach (Tuple<string, bool> approver in approverUidOrNameArray)
            {
                cf_users user = null;
                if (approver.Item2 && int.TryParse(approver.Item1, out int userId))
                {
                    user = cf_users.GetSingleUserById(_AppContext, userId);
                }
                else
                {
                    user = cf_users.GetActiveUserByName(_AppContext, approver.Item1);
                }
                if (user == null)
                {
                    unrecognizedApprovers.Add(approver.Item1);
                }
                else
                {
                    cf_user_snapshot userSnapshot = user.GetLatestSnapshot();
                    if (userSnapshot == null)
                    {
                        unrecognizedApprovers.Add(approver.Item1);
                    }
                    else
                    {
                        approverSnapshots.Add(userSnapshot);
                    }
                }
            }
            if (unrecognizedApprovers.Count > 0)
            {
                FormsLoggingService.Current.LogError(string.Format(FormsResource.Properties.Resources.ERR_APPROVER_NAME_NOT_RECOGNIZED, string.Join(",", unrecognizedApprovers.ToArray())), "BindActualApproversToResumeByName");
            }
            return approverSnapshots;
        }

        /// <summary>
        /// Rebuilds the step settings from definition_json. For an exact date it parses DueDate.
        /// For a variable it resolves the variable's value and passes it with amount, unit,
        /// direction, time basis and weekend options to the calculator. A result is treated as a
        /// time in the process time zone and converted to UTC. An invalid time zone logs a warning
        /// and leaves no due date.
        /// </summary>
        private DateTime? _GetDueDate(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            DateTime? dueDate = null;
            IJsonSerialization serializer = new DataContractJsonSerialization();
            UserTask userTask = (UserTask)serializer.DeserializeObject(typeof(UserTask), processInstance.cf_bp_steps.definition_json);
            if (userTask != null)
            {
                string tzSetting = processInstance.cf_bp_main_instances.cf_bp_processes.tz_setting;
                IDueDateCalculator dueDateCalculation = new DueDateCalculator();
                if (userTask.DueDateOption == FormsResource.Properties.NoTranslate.NOTRANSLATE_EXACT_DATE)
                {
                    dueDate = dueDateCalculation.ParseDueDate(userTask.DueDate);
                }
                else if (userTask.DueDateOption == FormsResource.Properties.NoTranslate.NOTRANSLATE_BASED_ON_VARIABLE)
                {
                    cf_users user = processInstance.cf_bp_main_instances.cf_user_snapshot.cf_users;
                    XmlDocument routingXml = routingContext.RoutingContextService.GetDataSetInXmlDueDateTime(routingContext);
                    // Uses the due-date version of the dataset XML, and
                    // ConvertToLocalDateFormat.None keeps the value in its raw form for the
                    // calculator.
                    string dueDateVarValue = AttributeToken.Current.ParseTokensDecoded(routingXml, userTask.DueDateVariable, user, false, tzSetting, -1, ConvertToLocalDateFormat.None);
                    if (_IsBuildInDateVariable(userTask.DueDateVariable))
                    {
                        // The built-in date variables are reduced to a plain "yyyy-MM-dd" date.
                        // This parse is not inside the try below.
                        dueDateVarValue = DateTime.Parse(dueDateVarValue).ToString("yyyy-MM-dd");
                    }

                    bool isBuildInVariable = _IsBuildInVariable(userTask.DueDateVariable);
                    try
                    {
                        dueDate = dueDateCalculation.ComputeDueDate(userTask.DueDateDayHour.GetValueOrDefault(), userTask.DueDateDuration,
                        userTask.DueDateTimeDirection, dueDateVarValue, isBuildInVariable, tzSetting,
                        userTask.DueDateTimeBy, userTask.DueDateExcludeWeekends, userTask.DueDateUseTimeValue);
                    }
                    catch(Exception ex)
                    {
                        FormsLoggingService.Current.LogWarning(_AppContext, ex.Message, "ComputeDueDate()");                        
                        // When the calculation fails, the warning is logged and the task gets the
                        // largest DateTime value rather than no due date, before the time zone
                        // conversion below.
                        dueDate = DateTime.MaxValue;
                    }
                }

                if (dueDate != null)
                {
                    // If the parsed value is in standard format "yyyy-mm-dd", assume it is in business process time zone and 
                    // convert the due date to UTC time
                    if (DatetimeExtension.TryGetDateTimeByTimeZone(dueDate.Value, tzSetting, "UTC", out var convertedDueDate))
                    {
                        dueDate = convertedDueDate;
                    }
                    else
                    {
                        CymeTixException ex = CymeTixExceptionFactory.Current.NewExceptionToLog(processInstance.bp_instance_id, processInstance.current_process_id, FormsErrorCode.TimeZoneSettingNotValid, dueDate, tzSetting);
                        FormsLoggingService.Current.HandleWarning(_AppContext, ex);
                        dueDate = null;
                    }
                }
            }

            return dueDate;
        }

        /// <summary>
        /// Only the task date and initiator date built-ins match, compared case-sensitively against
        /// the full "{/dataset/...}" token.
        /// </summary>
        private bool _IsBuildInDateVariable(string variable)
        {
            bool isBuildInTaskDate = String.Compare(variable, "{/dataset/" + FormsResource.Properties.NoTranslate.STR_XPATH_TASK_DATE_VALUE + "}", false) == 0;
            bool isBuildInUserDate = String.Compare(variable, "{/dataset/" + FormsResource.Properties.NoTranslate.STR_XPATH_INITIATOR_DATE_VALUE + "}", false) == 0;
            return (isBuildInTaskDate || isBuildInUserDate);
        }
        /// <summary>
        /// Like _IsBuildInDateVariable, but it also matches the task time and initiator time
        /// built-ins.
        /// </summary>
        private bool _IsBuildInVariable(string variable)
        {
            bool isBuildInTaskDate = String.Compare(variable, "{/dataset/" + FormsResource.Properties.NoTranslate.STR_XPATH_TASK_DATE_VALUE + "}", false) == 0;
            bool isBuildInTaskTime = String.Compare(variable, "{/dataset/" + FormsResource.Properties.NoTranslate.STR_XPATH_TASK_TIME_VALUE + "}", false) == 0;
            bool isBuildInUserTime = String.Compare(variable, "{/dataset/" + FormsResource.Properties.NoTranslate.STR_XPATH_INITIATOR_TIME_VALUE + "}", false) == 0;
            bool isBuildInUserDate = String.Compare(variable, "{/dataset/" + FormsResource.Properties.NoTranslate.STR_XPATH_INITIATOR_DATE_VALUE + "}", false) == 0;
            return (isBuildInTaskDate || isBuildInTaskTime || isBuildInUserTime || isBuildInUserDate);
        }

        /// <summary>
        /// Starts at 0 and keeps the highest Name among the active entries. An entry counts if it
        /// is always-on, or if it is selected with a non-empty condition that holds against the
        /// dataset XML. For example, an always-on 1, a true conditional 3 and an inactive 5 give 3.
        /// </summary>
        private byte _GetPriority(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            byte priority = 0;
            IJsonSerialization serializer = new DataContractJsonSerialization();
            UserTask userTask = (UserTask)serializer.DeserializeObject(typeof(UserTask), processInstance.cf_bp_steps.definition_json);
            if (userTask != null && userTask.Priorities != null)
            {
                XmlDocument routingXml = routingContext.GetDataSetInXml();
                IConditionParser conditionParser = new ConditionParser();
                foreach (var p in userTask.Priorities)
                {
                    if (p.IsActive)
                    {
                        if (p.IsAlways)
                        {
                            priority = (byte)Math.Max(priority, p.Name);
                        }
                        else if (p.IsSelected && !string.IsNullOrEmpty(p.Condition) && routingXml != null && conditionParser.ParseCondition(routingXml, p.Condition))
                        {
                            priority = (byte)Math.Max(priority, p.Name);
                        }
                    }
                }
            }

            return priority;
        }

        /// <summary>
        /// Stamps the process id (0 when absent) and the instance id on the exception. During
        /// auto-retry the task is suspended through the retry path, the error is logged at info
        /// level, and the notification flag is left unchanged. Otherwise SuspendTask asks for
        /// notification only on this object's first suspension, and the flag is then set.
        /// </summary>
        private void _SuspendTaskRouting(cf_bp_worker_instnc_to_resume workerResume, IRoutingContext routingContext, CymeTixException e)
        {
            e.SetBpId(workerResume.cf_bp_worker_instances.cf_bp_main_instances.cf_bp_processes.bp_id.GetValueOrDefault());
            e.SetInstanceId(workerResume.cf_bp_worker_instances.bp_instance_id);

            UserTaskService utSvc = new UserTaskService(_AppContext);
            // In Auto Retry, Suspend Task with Version Error

            if (routingContext.AutoRetrying.GetValueOrDefault())
            {
                utSvc.SuspendTaskInAutoRetry(workerResume);
                FormsLoggingService.Current.HandleInfoError(_AppContext, e, RuleExecutionService.TeamFilterDetail, FilterRuleId);
            }
            else
            {
                utSvc.SuspendTask(workerResume, e.GetErrorCode(), !_SuspendedNotificationSent);
                FormsLoggingService.Current.HandleError(_AppContext, e, RuleExecutionService.TeamFilterDetail, FilterRuleId);
                _SuspendedNotificationSent = true;
            }
        }

        /// <summary>
        /// Sends the suspended-process email only when the context allows it and this object has
        /// already suspended a task outside auto-retry.
        /// </summary>
        private void _SendEmailAfterSuspendTaskRouting(cf_bp_worker_instnc_to_resume workerResume, IRoutingContext routingContext)
        {
            if (routingContext.ShouldSendSuspendedEmail && _SuspendedNotificationSent)
            {
                NotificationEmailService.Current.SendNotificationEmail(_AppContext, routingContext, workerResume.cf_bp_worker_instances.cf_bp_main_instances, routingContext.SuspendNotificationStr, NotificationEmailType.ProcessSuspendedNotification);
            }
        }

        /// <summary>
        /// Used when completing a submitted task fails. It logs the error and suspends the task
        /// together with its submission, which ExecuteForResume passes as null. It sends the
        /// suspended email only if this object has not sent one, and then sets the flag.
        /// </summary>
        private void SuspendAfterSubmission(cf_bp_worker_instances workerInstance, IRoutingContext routingContext, cf_submissions submission, CymeTixException e)
        {
            e.SetBpId(workerInstance.cf_bp_main_instances.cf_bp_processes.bp_id.GetValueOrDefault());
            e.SetInstanceId(workerInstance.bp_instance_id);

            FormsLoggingService.Current.HandleError(_AppContext, e);

            UserTaskService utSvc = new UserTaskService(_AppContext);
            utSvc.SuspendTaskAfterSubmission(workerInstance, submission);

            if (routingContext.ShouldSendSuspendedEmail && !_SuspendedNotificationSent)
            {
                NotificationEmailService.Current.SendNotificationEmail(_AppContext, routingContext, workerInstance.cf_bp_main_instances, routingContext.SuspendNotificationStr, NotificationEmailType.ProcessSuspendedNotification);
            }
            _SuspendedNotificationSent = true;
        }

        /// <summary>
        /// Treats the task as done so routing can continue after an earlier post-submission
        /// failure. The last history entry is completed. The latest history entry of this step that
        /// holds a submission hands that submission, and any archived task reference, to the
        /// completed entry.
        /// </summary>
        private void ResumeTaskDueToPostSubmissionError(cf_bp_worker_instances workerInstance, IRoutingContext routingContext)
        {
            // Act like user task is complete
            SetEndStatusForActivity(workerInstance, routingContext);
            workerInstance.MarkAsToGetSubsequentStep();

            // Resolve "last history"
            var lastHistory = workerInstance.CompleteLastHistory(RoutingHistoryStatus.Complete, null, null);
            workerInstance.UpdateTaskMetricsMappingLastHistory(lastHistory);

            var lastUserTaskHistoryHasSubmission = workerInstance.cf_bp_worker_instance_history.LastOrDefault(h => h.submission != null &&
                h.step_id == workerInstance.current_step_id);
            if (lastUserTaskHistoryHasSubmission != null)
            {
                // Delink submission from user task history, or EF will throw transaction error
                lastHistory.submission_id = lastUserTaskHistoryHasSubmission.submission_id;
                lastUserTaskHistoryHasSubmission.submission.submission_worker_instance_history = lastHistory;
                // The submission link is moved, not copied: the old history entry gives up its
                // submission_id and its routing_xml.
                lastUserTaskHistoryHasSubmission.submission_id = null;
                //submission_worker_instance_history_extended_data can't belong to two different hisotries at the same time,move the extended data from last history to the new history
                if (lastUserTaskHistoryHasSubmission.worker_instance_history_extended_data != null)
                {
                    lastUserTaskHistoryHasSubmission.worker_instance_history_extended_data.routing_xml = null;
                }

                if (lastUserTaskHistoryHasSubmission.archived_worker_instnc_to_resume != null)
                {
                    // Update the archive reference
                    lastHistory.archived_worker_instnc_to_resume = lastUserTaskHistoryHasSubmission.archived_worker_instnc_to_resume;
                    lastHistory.cf_bp_worker_instnc_to_resume_archive = lastUserTaskHistoryHasSubmission.cf_bp_worker_instnc_to_resume_archive;
                }
            }

            _AppContext.TryCommit();

        }

        /// <summary>
        /// Task Resume Id is required returned from ManualTrigger in reentry modes
        /// If this instance is the first suspended task step
        /// Only required if called by manual trigger
        /// </summary>
        protected virtual void CheckToRenderResumeIdForManualTrigger(string resumeId, IRoutingContext routingContext)
        {
            if (routingContext.IsSyncTrigger && !routingContext.ReturnValueForManualTrigger)
            {
                routingContext.RoutingResponse = new RoutingResponseParameters()
                {
                    ResumeId = resumeId
                };
                routingContext.ReturnValueForManualTrigger = true;
            }
        }

        /// <summary>
        /// Builds a NewTask event describing the task, its owner, its team and the approvers that
        /// have a user snapshot, and serializes it with JavaScriptSerializer into the notification
        /// message. The notification is then queued for the SIDs that NotificationFactory derives
        /// from the task record. Any failure is logged and not rethrown.
        /// </summary>
        protected virtual void PushNotificationToApprovers(cf_bp_worker_instnc_to_resume wr, cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            try {
                FormsTaskParameters parameters = new FormsTaskParameters()
                {
                    Event = FormsTopic.Task.NewTask
                };
                FormsTask task = new FormsTask()
                {
                    ResumeId = wr.resume_id,
                    ResumeStatus = (int)wr.status,
                    StepName = wr.step_name,
                    InstanceName = processInstance.cf_bp_main_instances.title,
                    BusinessProcessName = routingContext.BPName,
                    Priority = (int)wr.current_priority,
                    DueDate = wr.due_date,
                    TaskOwner = wr.task_owner_snapshot != null ? new FormsUser()
                    {
                        Sid = wr.task_owner_snapshot.sid,
                        DisplayName = wr.task_owner_snapshot.displayname,
                        UserName = wr.task_owner_snapshot.username
                    } : null,
                    Team = wr.team != null ? new FormsTeam()
                    {
                        Id = wr.team.id,
                        Name = wr.team.name
                    } : null,
                    Approvers = wr.cf_bp_instance_approvers.Where(a => a.cf_user_snapshot != null).Select(a => new FormsUser()
                    {
                        Sid = a.cf_user_snapshot.sid,
                        DisplayName = a.cf_user_snapshot.displayname,
                        UserName = a.cf_user_snapshot.username
                    })
                };
                parameters.Task = task;
                JavaScriptSerializer se = new JavaScriptSerializer();
                var payload = se.Serialize(parameters);
                NotificationContract notification = new NotificationContract()
                {
                    Application = RegisteredApplication.Forms.ToString(),
                    Topic = FormsTopic.Task.NewTask,
                    Message = payload
                };
                List<cf_bp_instance_approvers> approvers = new List<cf_bp_instance_approvers>(wr.cf_bp_instance_approvers);
                // Add task owner to the approvers list
                if (wr.task_owner_snapshot != null)
                {
                    approvers.Add(new cf_bp_instance_approvers()
                    {
                        cf_user_snapshot = wr.task_owner_snapshot
                    });
                }
                new global::FormsModel.DomainServices.NotificationService().QueueSendTaskNotifications(notification, global::FormsModel.Factories.NotificationFactory.Instance.GenerateSidsFromWorkerResume(_AppContext, wr));
            } catch(Exception ex)
            {
                FormsLoggingService.Current.HandleError(_AppContext, ex);
            }
        }
        

        /// <summary>
        /// Completes a task after a form submission. If UpdateDataForMainProcessInstance returns no
        /// submission, nothing else happens. Otherwise the instance is marked to advance, the task
        /// is completed, attachments are cleaned up, and the submission is passed to
        /// CallSaveToLFService. Events and reminders are cancelled, and any payment is collected.
        /// Only the final end status update and the audit are guarded. Their failure suspends the
        /// task with EndTaskFailure.
        /// </summary>
        protected virtual void ExecuteForReEntry(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            _AppContext.TraceMethodEnter<UserTask>();
            int[] newToAttachmentIdsToRemove;
            CurrentSubmission = UpdateDataForMainProcessInstance(processInstance, routingContext, out newToAttachmentIdsToRemove);

            if (CurrentSubmission != null)
            {
                // Set Worker Instance status to "Assigned_Complete_Pending"
                processInstance.MarkAsToGetSubsequentStep();

                // Log
                var firstValidWorkerResume = cf_bp_worker_instnc_to_resume.GetFirstValidWorkerResumeInWorkerInstance(processInstance);

                // Update Worker Instance Module
                MarkWorkerInstanceToResumeAsCompleted(processInstance, CurrentSubmission);

                CleanUpAttachmentToRemove(newToAttachmentIdsToRemove, CurrentSubmission);
                CallSaveToLFService(CurrentSubmission, processInstance, routingContext);

                SetEndStatusForActivity(processInstance, routingContext);

                // Cancel boundary event
                CancelBoundaryEvents(processInstance, routingContext);
                // Cancel task reminder
                CancelTaskReminders(processInstance, routingContext);

                // Collect Payment
                if(routingContext.paymentParams != null)
                {
                    // Payment runs before the final end status update, and its result is written
                    // into the routing XML and the instance title.
                    CollectPayment(CurrentSubmission, routingContext);
                    routingContext.RoutingContextService.UpdateRoutingXml(routingContext, XMLListingMode.PAYMENTDATA, CurrentSubmission);
                    routingContext.UpdateInstanceTitle(true);
                }
                // Set Worker Instance to resume status
                try
                {
                    routingContext.IsTerminated = !UpdateEndStatus(processInstance, routingContext, "complete", routingContext.CurrentLogonFormUser, false);

                    if (routingContext.IsTerminated == false && firstValidWorkerResume != null)
                    {
                        AuditTaskComplete(routingContext, firstValidWorkerResume, processInstance);
                    }
                }
                catch (Exception exp)
                {
                    CymeTixException lfExp = CymeTixExceptionFactory.Current.NewExceptionToLog(exp, FormsErrorCode.EndTaskFailure);
                    SuspendAfterSubmission(processInstance, routingContext, this.CurrentSubmission, lfExp);
                }
            }
            _AppContext.TraceMethodExit<UserTask>();
        }
        /// <summary>
        /// Records a task-complete audit event only when the audit logger is enabled. The task
        /// record's resume_id is parsed as a GUID, and the user is the current logged-on form user.
        /// The user agent, server and action id are taken from AuditEventInfo when present.
        /// </summary>
        private void AuditTaskComplete(IRoutingContext routingContext, cf_bp_worker_instnc_to_resume wiResume, cf_bp_worker_instances processInstance)
        {
            if (!FormsAuditingService.Current.AuditEventLoggerEnabled)
            {
                return;
            }

            var cf_user = cf_users.GetSingleUserById(_AppContext, routingContext.CurrentLogonFormUser);
            AuditTaskCompleteModel auditTaskComplete = new AuditTaskCompleteModel()
            {
                ResumeId = Guid.Parse(wiResume.resume_id),
                TaskName = wiResume.step_name,
                BpId = routingContext.BPId,
                BpName = routingContext.BPName,
                InstanceId = routingContext.MainProcessInstanceId,
                InstanceName = processInstance.cf_bp_main_instances.title,
                StepId = wiResume.step_id,
                StepName = wiResume.step_name,
                Action = CurrentSubmission.action,
                Comment = CurrentSubmission.comment,
                FormSubmittedTime = CurrentSubmission.date_created,
                SubmissionID = CurrentSubmission.submission_id
            };
            FormsAuditEventFactory.TaskComplete(routingContext.AuditEventInfo?.UserAgent, cf_user.sid, cf_user.username, auditTaskComplete, routingContext.AuditEventInfo?.ServerName, routingContext.AuditEventInfo?.ActionId).Record();
        }

        /// <summary>
        /// Used for a NewSubmission instance: it completes the task again and records the
        /// "complete" end status. Any exception suspends the task with EndTaskFailure and no
        /// submission.
        /// </summary>
        private void ExecuteForResume(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            try
            {
                ResumeTaskDueToPostSubmissionError(processInstance, routingContext);
                routingContext.IsTerminated = !UpdateEndStatus(processInstance, routingContext, "complete", routingContext.CurrentLogonFormUser, false);
            }
            catch (Exception exp)
            {
                //All exceptions shown up in ExecuteForResume means error when tried to process postsubmission again.
                CymeTixException lfExp = CymeTixExceptionFactory.Current.NewExceptionToLog(exp, FormsErrorCode.EndTaskFailure);
                SuspendAfterSubmission(processInstance, routingContext, null, lfExp);
            }
        }

        /// <summary>
        /// Charges the submission through the configured Braintree or Authorize.Net gateway and
        /// records a payment history row. An invalid gateway record returns without a row. An
        /// Authentication or Authorization failure from the gateway gets its own error code. A
        /// charge that throws leaves transactionID empty, so a positive amount keeps the initial
        /// status set for that gateway.
        /// </summary>
        private void CollectPayment(cf_submissions curSubmission, IRoutingContext routingContext)
        {
            //CommonUtility.IgnoreExceptions fails silently and ensures that the step still gets completed
            CommonUtility.IgnoreExceptions(() =>
            {
                int bpInstanceId = (int)curSubmission.bp_instance_id, bpId = (int)curSubmission.cf_bp_main_instances.cf_bp_processes.bp_id;

                string transactionID = "";
                short transactionStatus = 0;                
                using (IOptionRepository optionRepo = new global::Forms.Persistence.EntityFramework.Repositories.OptionRepository(_AppContext)) 
                {
                    PaymentGateway PaymentGateway = (PaymentGateway)Enum.Parse(typeof(PaymentGateway), routingContext.paymentParams.PaymentGatewayType);
                    int paymentGatewayId = routingContext.paymentParams.PaymentGatewayId;

                    var paymentGatewayRecord = optionRepo.GetPaymentGateway(paymentGatewayId);
                    if (!paymentGatewayRecord.IsValid)
                    {
                        return;
                    }

                    // The amount is normalized for the currency by FormatAmountInput, and the
                    // result is used for the charge, the zero test and the stored amount.
                    decimal amountInDollars = PayPalBraintreeStatusUtil.FormatAmountInput(routingContext.paymentParams.Amount, routingContext.paymentParams.CurrencyParam);
                    if (PaymentGateway == PaymentGateway.PayPalBraintree)
                    {
                        transactionStatus = (short)EntityModels.BraintreeStatusForTransaction.submitted_for_settlement;
                        PayPalBrainTreeGateway.SetPayPalBrainTreeGateway(routingContext.paymentParams.IsSandbox, paymentGatewayRecord.merchant_id, paymentGatewayRecord.public_key, LFEncryptionProvider.Decrypt(paymentGatewayRecord.private_key));
                    }
                    else if (PaymentGateway == PaymentGateway.AuthorizeDotNet)
                    {
                        transactionStatus = (short)EntityModels.AuthorizeNetStatusForTransaction.Approved;
                        AuthorizeNetGateWay.SetAuthorizeNetMerchantAuthentication(routingContext.paymentParams.IsSandbox, paymentGatewayRecord.merchant_id, paymentGatewayRecord.api_login_key, LFEncryptionProvider.Decrypt(paymentGatewayRecord.transaction_key));

                    }

                    try
                    {
                        transactionID = (PaymentGateway == PaymentGateway.PayPalBraintree) ? PayPalBrainTreeTransaction.ApplyTransaction(routingContext.paymentParams.Nonce,amountInDollars) : AuthorizeNetTransaction.ApplyTransaction(routingContext.paymentParams.Nonce, routingContext.paymentParams.Descriptor, amountInDollars, new AuthorizeNetTransaction.AuthorizeNetPaymentInfo() {
                            FirstName = routingContext.paymentParams.BillingInfo.FirstName,
                            LastName = routingContext.paymentParams.BillingInfo.LastName,
                            Company = routingContext.paymentParams.BillingInfo.Company,
                            Address = routingContext.paymentParams.BillingInfo.Address,
                            City = routingContext.paymentParams.BillingInfo.City,
                            State = routingContext.paymentParams.BillingInfo.State,
                            Zip = routingContext.paymentParams.BillingInfo.Zip,
                            Country = routingContext.paymentParams.BillingInfo.Country,
                            PhoneNumber = routingContext.paymentParams.BillingInfo.PhoneNumber,
                            FaxNumber = routingContext.paymentParams.BillingInfo.FaxNumber,
                            Email = routingContext.paymentParams.BillingInfo.Email,
                            CustomerId = routingContext.paymentParams.BillingInfo.CustomerId}
                            );
                    }
                    catch (Exception ex)
                    {
                        if (ex.Message.ToString().Equals("AuthenticationException") || ex.Message.ToString().Equals("AuthorizationException"))
                        {
                            FormsErrorCode errorCode = ex.Message.ToString().Equals("AuthenticationException") ? FormsErrorCode.AuthorizeDotNetFailedToAuthenticate : FormsErrorCode.AuthorizeDotNetUnAuthorized;
                            FormsLoggingService.Current.HandleError(_AppContext, CymeTixExceptionFactory.Current.NewExceptionToLog(bpInstanceId, bpId, errorCode));
                        }
                        else
                        {
                            FormsLoggingService.Current.HandleError(_AppContext, CymeTixExceptionFactory.Current.NewExceptionToLog(bpInstanceId, bpId, ex, FormsErrorCode.GenericError));
                        }
                    }
                    finally
                    {
                        // Checked first: an amount of zero or less is stored as 0 with the
                        // gateway's skipped status, whatever the transaction call returned.
                        if (amountInDollars <= 0)
                        {
                            amountInDollars = 0;
                            transactionStatus = (PaymentGateway == PaymentGateway.PayPalBraintree) ?  (short)BraintreeTransactionStatus.skipped :  (short)AuthorizeDotNetTransactionStatus.skipped;
                        }
                        else if (transactionID == "expiredNonce")
                        {
                            transactionID = "";
                            transactionStatus = (PaymentGateway == PaymentGateway.PayPalBraintree) ? (short)BraintreeTransactionStatus.expiredNonce : (short)AuthorizeDotNetTransactionStatus.expiredNonce;
                        }
                        else if (!String.IsNullOrEmpty(transactionID))
                        {
                            // For a real id, the gateway is asked for the transaction status,
                            // whose name is parsed into the gateway's status enum. A non-empty
                            // second item is an error text and is logged.
                            Tuple<string, string> paymentStatusSearchRes = new Tuple<string, string>("", "");
                            if (PaymentGateway == PaymentGateway.PayPalBraintree)
                            {
                                paymentStatusSearchRes = PayPalBraintreeStatusUtil.GetStatus(transactionID);
                                transactionStatus = (short)Enum.Parse(typeof(EntityModels.BraintreeTransactionStatus), paymentStatusSearchRes.Item1);                                
                            }
                            else
                            {
                                paymentStatusSearchRes = AuthorizeNetTransaction.GetTransactionStatus(transactionID);
                                transactionStatus = (short)Enum.Parse(typeof(EntityModels.AuthorizeDotNetTransactionStatus), paymentStatusSearchRes.Item1);
                            }

                            if (!String.IsNullOrEmpty(paymentStatusSearchRes.Item2))
                            {
                                FormsLoggingService.Current.HandleError(_AppContext, CymeTixExceptionFactory.Current.NewExceptionToLog(bpInstanceId, bpId, new Exception(paymentStatusSearchRes.Item2), FormsErrorCode.GenericError));
                            }
                        }
                    }

                    curSubmission.cf_payment_history.Add(new cf_payment_history
                    {
                        transaction_id = transactionID,
                        transaction_status = transactionStatus,
                        amount = amountInDollars,
                        merchant_id = paymentGatewayRecord.merchant_id,
                        currency = (EntityModels.PaymentCurrency)Enum.Parse(typeof(EntityModels.PaymentCurrency), routingContext.paymentParams.CurrencyParam),
                        Payment_gateway_type = (PaymentGateway)Enum.Parse(typeof(PaymentGateway), routingContext.paymentParams.PaymentGatewayType),
                        payment_gateway_id = paymentGatewayId
                    });
                    _AppContext.Commit();
                }
            });

        }

        /// <summary>
        /// Runs the base check for user-account approvers on ApproverList during both designer save
        /// paths.
        /// </summary>
        protected void CheckApproverToSave()
        {
            CheckUserAccountTypedApproverToSave(ApproverList);
        }

        /// <summary>
        /// Cancels the task this object created only if ExecuteForNewEntry recorded its resume id
        /// and it is still in New status. It is archived as Terminated. Any resume id already
        /// handed back to a synchronous manual trigger is withdrawn as well.
        /// </summary>
        private void ResetWorkerInstanceToResume(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            // Delete Pending Worker Instance to Resume
            // Worker Instance to Resume with status "new" is guaranteed to be not null here.
            // This is determined by the processsubmission flow and further flow routing.
            if (!string.IsNullOrEmpty(_RoutingResumeId))
            {
                cf_bp_worker_instnc_to_resume workerToResume = cf_bp_worker_instnc_to_resume.GetInstanceToResumeByResumeId(_AppContext, _RoutingResumeId, ir => ir.status == WorkerInstanceToResumeStatus.New);
                if (workerToResume != null)
                {
                    UserTaskService utSvc = new UserTaskService(_AppContext);
                    utSvc.CancelTask(workerToResume, EntityModels.WorkerResumeArchiveReason.Terminated, -1, null, false);
                }
                // If manual, Shall be not null, Reset its value to null
                if (routingContext.IsSyncTrigger && routingContext.ReturnValueForManualTrigger)
                {
                    routingContext.RoutingResponse = null;
                    routingContext.ReturnValueForManualTrigger = false;
                }
            }
        }

        #endregion

        #region Task Reminder

        /// <summary>  
        /// Schedule timer for reminder notification generation
        /// </summary>  
        protected void RegisterTaskReminders(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            //We need to get the reminder Id for this activity. As target id is same as the step id
            foreach (var reminder in cf_bp_task_reminders.GetNotDeletedByStep(_AppContext, processInstance.current_process_id, StepId).ToList())
            {

                var reminderTriggerPara = new AutoTriggerParameter()
                {
                    TriggerType = "ReminderTimer",
                    ProcessId = processInstance.current_process_id,
                    MainInstanceId = processInstance.bp_instance_id,
                    WorkerInstanceId = processInstance.instance_id,
                    CurrentStepId = reminder.reminder_id,
                    AttachedToStepId = processInstance.current_step_id
                };
                task_reminder_timers timerInstance = new task_reminder_timers()
                {
                    reminder_id = reminderTriggerPara.CurrentStepId,
                    main_instance_id = reminderTriggerPara.MainInstanceId,
                    worker_instance_id = reminderTriggerPara.WorkerInstanceId,
                    process_id = reminderTriggerPara.ProcessId,
                    triggered_by = ReminderTriggeredBy.WorkerInstanceCreation
                };
                timerInstance.AddOrUpdate(_AppContext);
                _AppContext.TryCommit(timerInstance);

                IAutoTriggerServiceProxy AutoTriggerServiceProxy = new AutoTriggerServiceProxy();
                try
                {
                    AutoTriggerServiceProxy.SetTrigger(reminderTriggerPara);
                }
                catch (FaultException)
                {
                    //This excetpion could happen when error configuration is UI_CALLFAIL, but loss trigger service is reasonable. Trigger service could restart automatically.
                    //Do not disturb the business process instance execution in a server side.
                }
            }
        }
        /// <summary>
        /// Unregisters the timer of every non-deleted reminder of this step for this worker
        /// instance.
        /// </summary>
        protected void CancelTaskReminders(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            //We need to get the reminder Id for this activity. As target id is same as the step id
            List<cf_bp_task_reminders> reminders = cf_bp_task_reminders.GetNotDeletedByStep(_AppContext, processInstance.current_process_id, StepId).ToList();
            foreach (var reminder in reminders)
            {
                TaskReminder.UnregisterTimer(_AppContext, reminder, processInstance);
            }
        }
        /// <summary>
        /// For example, option "assign" allows assignment email only, "reassign" allows
        /// reassignment email only, and any other value allows both. Nothing is sent unless
        /// NotifyApprover is set.
        /// </summary>
        public bool AllowEmailOnAssign()
        {
            return NotifyApprover && NotifyApproverOption != "reassign";
        }

        public bool AllowEmailOnReassign()
        {
            return NotifyApprover && NotifyApproverOption != "assign";
        }

        /// <summary>
        /// Returns the buttons in a fixed order: Submit, Approve, Reject, then the enabled custom
        /// buttons in list order. A custom button's action is its Class, or an empty string.
        /// Selected or enabled buttons with no label are left out.
        /// </summary>
        public List<ActionButton> GetEnabledValidButtons()
        {
            List<ActionButton> buttons = new List<ActionButton>();
            if (SubmitButtonSelected && !string.IsNullOrEmpty(SubmitButtonText))
            {
                buttons.Add(new ActionButton("Submit", SubmitButtonText));
            }

            if (ApproveButtonSelected && !string.IsNullOrEmpty(ApproveButtonText))
            {
                buttons.Add(new ActionButton("Approve", ApproveButtonText));
            }

            if (RejectButtonSelected && !string.IsNullOrEmpty(RejectButtonText))
            {
                buttons.Add(new ActionButton("Reject", RejectButtonText));
            }

            if (CustomizedButtons != null)
            {
                foreach (var button in CustomizedButtons.Where(c => c.IsEnabled && !string.IsNullOrEmpty(c.Label)))
                {
                    buttons.Add(new ActionButton(button.Class ?? string.Empty, button.Label));
                }
            }
            return buttons;
        }

        /// <summary>
        /// Returns only the labels, in the same order as GetEnabledValidButtons.
        /// </summary>
        public List<string> GetEnabledValidButtonLabels()
        {
            return GetEnabledValidButtons().Select(b => b.Label).ToList();
        }

        #endregion

        /// <summary>
        /// Serialized by numeric value. Team assignment gives only RoundRobin its own path, so None
        /// and Workload take the same route.
        /// </summary>
        public enum DistributionType
        {
            None = 0,
            RoundRobin = 1,
            Workload = 2
        }
    }
}
