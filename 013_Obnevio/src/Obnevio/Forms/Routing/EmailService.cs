/*
 * Describes an e-mail step of a routing process as a data contract, sends the mail at run time,
 * and checks its settings when the process is validated. Execute passes the whole object to
 * EmailSendService along with the current process instance. Only on failure does it use a lazily
 * built business process repository to tag the exception. Validate runs ValidateMailInfo and then
 * ValidateAttachForm, which add errors to a shared list instead of throwing. Both build their
 * messages through the pair of CreateRoutingError methods, which switch to reminder wording when a
 * TaskReminder is given. Serialize writes the same data members to JSON with
 * DataContractJsonSerializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.Api;
using FormsModel.RoutingModels;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.IO;
using System.Runtime.Serialization.Json;
using Obnevio.Forms.EntityModels;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.EntityModels.Repositories;
using FormsResource.Properties;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// The empty namespace and the Name values below set the JSON keys. Renaming a C# property
    /// keeps the JSON key, but changing a Name value changes it.
    /// </summary>
    [DataContract(Name = "emailService", Namespace = "")]
    [KnownType(typeof(Obnevio.Forms.Api.DataContract.RoutingParticipant))]
    public class EmailService : ServiceOperation
    {
        private static Regex emailRegex = new Regex("^[-a-z0-9~!$%^&*_=+}{\\'?]+(\\.[-a-z0-9~!$%^&*_=+}{\\'?]+)*@([a-z0-9_][-a-z0-9_]*(\\.[-a-z0-9_]+)*\\.(aero|arpa|biz|com|coop|edu|gov|info|int|mil|museum|name|net|org|pro|travel|mobi|[a-z][a-z])|([0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}))(:[0-9]{1,5})?$", RegexOptions.Compiled);

        /// <summary>
        /// Members marked EmitDefaultValue = false are left out of the JSON while they hold their
        /// default value: a null reference, false, or the zero value of an enum such as Type or
        /// AssignedType.
        /// </summary>
        [DataMember(Name = "from", EmitDefaultValue = false)]
        public RoutingParticipant From { get; set; }

        /// <summary>
        /// When true, ValidateMailInfo requires at least one recipient for a reminder, even when
        /// the parent is a UserTask.
        /// </summary>
        [DataMember(Name = "taskCustomizedRecipient", EmitDefaultValue = false)]
        public bool TaskCustomizedRecipient { get; set; }

        [DataMember(Name = "recipient", EmitDefaultValue = false)]
        public List<RoutingParticipant> RecipientList { get; set; }

        [DataMember(Name = "cc", EmitDefaultValue = false)]
        public List<RoutingParticipant> CCRecipientList { get; set; }

        [DataMember(Name = "bcc", EmitDefaultValue = false)]
        public List<RoutingParticipant> BCCRecipientList { get; set; }

        [DataMember(Name = "sender", EmitDefaultValue = false)]
        public string Sender { get; set; }

        [DataMember(Name = "subject", EmitDefaultValue = false)]
        public string EmailSubject { get; set; }

        [DataMember(Name = "body", EmitDefaultValue = false)]
        public string EmailBody { get; set; }

        [DataMember(Name = "emailType", EmitDefaultValue = false)]
        public EmailTemplateType Type { get; set; }

        [DataMember(Name = "attachment", EmitDefaultValue = false)]
        public string Attachment { get; set; }

        /// <summary>
        /// Chooses how ValidateAttachForm finds the attachment. GetLatest reads FormToAttach and
        /// GetByStep reads AssignedStepId; any other value skips the attachment checks.
        /// </summary>
        [DataMember(Name = "assignedType", EmitDefaultValue = false)]
        public AssignedTypes AssignedType { get; set; }

        /// <summary>
        /// Holds either an integer step id or a GUID string; ValidateAttachForm tries to parse it
        /// as an integer first.
        /// </summary>
        [DataMember(Name = "assignedStepId", EmitDefaultValue = false)]
        public string AssignedStepId { get; set; }

        [DataMember(Name = "attachForm", EmitDefaultValue = false)]
        public bool AttachForm { get; set; }

        /// <summary>
        /// Form id stored as text; an empty value or "0" counts as no form chosen.
        /// </summary>
        [DataMember(Name = "form_stl", EmitDefaultValue = false)]
        public string FormToAttach { get; set; }

        /// <summary>
        /// EmitDefaultValue = true writes this key even when the value is null, so the JSON holds
        /// an explicit null instead of leaving the key out.
        /// </summary>
        [DataMember(Name = "showDefaultLink", EmitDefaultValue = true)]
        public bool? ShowDefaultLink { get; set; }

        /// <summary>
        /// Nullable so that an unset value can be told apart from false; EmailIncludeTeamAdmin
        /// treats null as including the team admin.
        /// </summary>
        [DataMember(Name = "emailExcludeTeamAdmin", EmitDefaultValue = true)]
        public bool? EmailExcludeTeamAdmin { get; set; }
        [DataMember(Name = "includeActionHistory", EmitDefaultValue = false)]
        public bool? IncludeActionHistory { get; set; }
        [DataMember(Name = "actionHistorySavedPlace", EmitDefaultValue = false)]
        public FormsDataObjects.SaveToObnevio.ActionHistorySavedPlace ActionHistorySavedPlace { get; set; }
        [DataMember(Name = "actionHistoryTitle", EmitDefaultValue = false)]
        public string ActionHistoryTitle { get; set; }

        IBusinessProcessRepository _businessRepo;
        /// <summary>
        /// Created from _AppContext on first use and reused afterwards; within this class, only the
        /// error path of Execute reads it.
        /// </summary>
        private IBusinessProcessRepository _BusinessRepo
        {
            get
            {
                if (_businessRepo is null)
                {
                    _businessRepo = new BusinessProcessRepository(_AppContext);
                }

                return _businessRepo;
            }
        }

        /// <summary>
        /// Sends the mail through EmailSendService for the entry at instanceId in
        /// routingContext.RoutingProcessInstanceList, sets no history context, and returns false
        /// whenever the send completes. Any exception is tagged with the instance id and with the
        /// business process id looked up from the current routing step's ProcessId, then rethrown
        /// with throw; so its original stack trace is kept.
        /// </summary>
        protected internal override bool Execute(int instanceId, IRoutingContext routingContext, RoutingInstanceStatus OriginalStatus, out global::FormsModel.RoutingModels.FormsHistoryContext historyContext)
        {
            try
            {
                historyContext = null;
                global::FormsModel.DomainServices.EmailSendService emailSendService = new global::FormsModel.DomainServices.EmailSendService(_AppContext);
                emailSendService.SendEmailForEmailServiceRuntime(this, routingContext.RoutingProcessInstanceList[instanceId], routingContext, OriginalStatus);
                return false;
            }
            catch (Exception exc)
            {
                exc.SetInstanceId(instanceId);
                // This lookup runs inside the catch block; if it throws, its exception replaces
                // the one being tagged.
                exc.SetBpId(_BusinessRepo.GetBusinessProcessIdByProcessId(routingContext.CurrentRoutingStepList[instanceId].ProcessId));
                throw;
            }
        }

        /// <summary>
        /// Adds one error for each problem found and never stops early, so a single call can add
        /// several entries, one for each invalid participant.
        /// </summary>
        public void ValidateMailInfo(List<RoutingValidationError> routingErrors, RoutingProcess process, FlowObject parentTask, TaskReminder reminder = null)
        {
            RoutingValidationError routingError = null;

            // The no-recipient check applies to any parent that is not a UserTask, and to a
            // reminder only when TaskCustomizedRecipient is set. Example: a reminder on a UserTask
            // with TaskCustomizedRecipient false and all three lists null adds no error here.
            if (parentTask is not UserTask || (reminder is not null && TaskCustomizedRecipient))
            {
                // To, CC and BCC are merged only to count them, so a single BCC recipient is
                // enough to pass.
                List<Obnevio.Forms.Api.DataContract.RoutingParticipant> recipientList = new List<Obnevio.Forms.Api.DataContract.RoutingParticipant>();
                if (RecipientList != null)
                    recipientList.AddRange(RecipientList);
                if (CCRecipientList != null)
                    recipientList.AddRange(CCRecipientList);
                if (BCCRecipientList != null)
                    recipientList.AddRange(BCCRecipientList);
                if (recipientList.Count == 0)
                {
                    routingError = CreateRoutingError(process, parentTask, nameof(Resources.STR_VALIDATE_NO_RECIPIENT), reminder);
                    routingErrors.Add(routingError);
                }
            }

            // A null From is accepted; IsValidParticipant checks the sender only when one is set.
            if (this.From != null && !this.From.IsValidParticipant(_AppContext))
            {
                routingError = CreateRoutingError(process, parentTask, nameof(Resources.STR_VALIDATE_INVALID_SENDER), reminder, this.From.DisplayName);
                routingErrors.Add(routingError);
            }

            // Each list uses its own resource key, so the message says which field holds the
            // invalid participant.
            if (RecipientList != null)
            {
                foreach (Obnevio.Forms.Api.DataContract.RoutingParticipant recipient in RecipientList)
                {
                    if (!recipient.IsValidParticipant(_AppContext))
                    {
                        routingError = CreateRoutingError(process, parentTask, nameof(Resources.STR_VALIDATE_INVALID_RECIPIENT), reminder, recipient.DisplayName);
                        routingErrors.Add(routingError);
                    }
                }
            }

            if (CCRecipientList != null)
            {
                foreach (Obnevio.Forms.Api.DataContract.RoutingParticipant recipient in CCRecipientList)
                {
                    if (!recipient.IsValidParticipant(_AppContext))
                    {
                        routingError = CreateRoutingError(process, parentTask, nameof(Resources.STR_VALIDATE_INVALID_CCRECIPIENT), reminder, recipient.DisplayName);
                        routingErrors.Add(routingError);
                    }
                }
            }

            if (BCCRecipientList != null)
            {
                foreach (Obnevio.Forms.Api.DataContract.RoutingParticipant recipient in BCCRecipientList)
                {
                    if (!recipient.IsValidParticipant(_AppContext))
                    {
                        routingError = CreateRoutingError(process, parentTask, nameof(Resources.STR_VALIDATE_INVALID_BCCRECIPIENT), reminder, recipient.DisplayName);
                        routingErrors.Add(routingError);
                    }
                }
            }
        }

        /// <summary>
        /// Checks nothing unless AttachForm is true. Every error branch in the GetLatest path
        /// returns right after adding its error, so at most one attachment error is reported per
        /// call.
        /// </summary>
        public void ValidateAttachForm(List<RoutingValidationError> routingErrors, RoutingProcess process, FlowObject parentTask, List<RoutingProcess> allProcesses, TaskReminder reminder = null)
        {
            RoutingValidationError routingError = null;
            if (AttachForm)
            {
                if (AssignedType == AssignedTypes.GetLatest)
                {
                    // A missing form gives the "no form" error. A value that is set but unusable
                    // falls through to the "invalid form" error below.
                    if (string.IsNullOrEmpty(FormToAttach) || FormToAttach == "0")
                    {
                        routingError = CreateRoutingError(process, parentTask, nameof(Resources.STR_VALIDATE_NO_FORM_EMAIL), reminder);
                        routingErrors.Add(routingError);
                        return;
                    }

                    // form_id stays 0 when FormToAttach is not an integer, and is reset to 0 when
                    // no form has that id, so both cases reach the same check. Example: "abc"
                    // fails TryParse and "42" with no stored form is reset; each adds
                    // STR_VALIDATE_INVALID_FORM_EMAIL.
                    int form_id = 0;
                    if (Int32.TryParse(FormToAttach, out form_id))
                    {
                        FormRepository formRepository = new FormRepository(_AppContext);
                        var form = formRepository.Find(form_id);
                        if (form is null)
                        {
                            form_id = 0;
                        }
                    }

                    // 'Get the latest version of a form' attaches the form selected in the form properties dialog which saves the id,
                    // but in the event of an error selecting the form, we could encounter an invalid value in the attribute.
                    if (form_id == 0)
                    {
                        routingError = CreateRoutingError(process, parentTask, nameof(Resources.STR_VALIDATE_INVALID_FORM_EMAIL), reminder);
                        routingErrors.Add(routingError);
                        return;
                    }
                }

                else if (AssignedType == AssignedTypes.GetByStep)
                {
                    if (string.IsNullOrEmpty(AssignedStepId) || AssignedStepId == "0")
                    {
                        routingError = CreateRoutingError(process, parentTask, nameof(Resources.STR_VALIDATE_NO_STEP_EMAIL), reminder);
                        routingErrors.Add(routingError);
                        return;
                    }

                    // Both identifiers start out empty. Whichever one parses is kept only if a
                    // FlowObject with that id exists in one of allProcesses, not only in the
                    // process being validated.
                    int stepId = 0;
                    Guid stepGuid = Guid.Empty;
                    if (Int32.TryParse(AssignedStepId, out stepId))
                    {
                        bool result = false;
                        foreach (RoutingProcess process1 in allProcesses)
                        {
                            // Stops at the first process that contains a match, so the step may
                            // belong to a different process than the one being validated.
                            FlowObject obj = process1.RoutingElements.Where(i => i is FlowObject).Cast<FlowObject>().Where(o => o.StepId == stepId).FirstOrDefault();
                            if (obj != null)
                            {
                                result = true;
                                break;
                            }
                        }

                        if (!result)
                        {
                            stepId = 0;
                        }
                    }
                    else if (Guid.TryParse(AssignedStepId, out stepGuid))
                    {
                        // Reached only when AssignedStepId is not an integer; a GUID string is
                        // then matched against StepGuid.
                        bool result = false;
                        foreach (RoutingProcess process1 in allProcesses)
                        {
                            FlowObject obj = process1.RoutingElements.Where(i => i is FlowObject).Cast<FlowObject>().Where(o => o.StepGuid == stepGuid).FirstOrDefault();
                            if (obj != null)
                            {
                                result = true;
                                break;
                            }
                        }

                        if (!result)
                        {
                            stepGuid = Guid.Empty;
                        }
                    }

                    // Adds an error when neither form of the id parsed, or when the parsed value
                    // matched no step. Example: "7" with no step 7 leaves stepId at 0 and stepGuid
                    // empty, so STR_VALIDATE_INVALID_STEP_EMAIL is added; a string that is neither
                    // an integer nor a GUID ends the same way.
                    if (stepId == 0 && stepGuid == Guid.Empty)
                    {
                        routingError = CreateRoutingError(process, parentTask, nameof(Resources.STR_VALIDATE_INVALID_STEP_EMAIL), reminder);
                        routingErrors.Add(routingError);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the resource string by key name and formats it with the task name, then the
        /// process name. With a reminder, the key gains the suffix _REMINDER, the reminder name is
        /// passed as a third argument, and the reminder builds the error instead of the task.
        /// Example: STR_VALIDATE_NO_RECIPIENT with a reminder reads
        /// STR_VALIDATE_NO_RECIPIENT_REMINDER. The plain key is passed as rawErrorMsg in both
        /// cases.
        /// </summary>
        private RoutingValidationError CreateRoutingError(RoutingProcess process, FlowObject parentTask, string rawErrorMsg, TaskReminder reminder)
        {
            if (reminder is null)
            {
                string message = string.Format(Resources.ResourceManager.GetString(rawErrorMsg), parentTask.Name, process.Name);
                return parentTask.CreateRoutingError(process, message, rawErrorMsg);
            }
            else
            {
                string message = string.Format(Resources.ResourceManager.GetString(rawErrorMsg + "_REMINDER"), parentTask.Name, process.Name, reminder.Name);
                return reminder.CreateRoutingError(process, parentTask, message, rawErrorMsg);
            }
        }

        /// <summary>
        /// Works like the overload above, but the participant's display name comes first among the
        /// format arguments, which moves the task, process and reminder names one place later.
        /// </summary>
        private RoutingValidationError CreateRoutingError(RoutingProcess process, FlowObject parentTask, string rawErrorMsg, TaskReminder reminder, string displayName)
        {
            if (reminder is null)
            {
                string message = string.Format(Resources.ResourceManager.GetString(rawErrorMsg), displayName, parentTask.Name, process.Name);
                return parentTask.CreateRoutingError(process, message, rawErrorMsg);
            }
            else
            {
                string message = string.Format(Resources.ResourceManager.GetString(rawErrorMsg + "_REMINDER"), displayName, parentTask.Name, process.Name, reminder.Name);
                return reminder.CreateRoutingError(process, parentTask, message, rawErrorMsg);
            }
        }

        /// <summary>
        /// Validating a service task never passes a reminder, so every message uses the task
        /// wording; seqFlowList is not touched.
        /// </summary>
        internal override void Validate(List<RoutingValidationError> routingErrors, RoutingProcess process, ref List<SequenceFlow> seqFlowList, ServiceTask parentTask, List<RoutingProcess> allProcesses)
        {
            ValidateMailInfo(routingErrors, process, parentTask);
            ValidateAttachForm(routingErrors, process, parentTask, allProcesses);
        }

        /// <summary>
        /// Returns the fixed key "email" for this kind of operation.
        /// </summary>
        internal override string GetServiceType()
        {
            return "email";
        }

        /// <summary>
        /// Writes every data member to a memory stream as JSON, moves the stream back to its start,
        /// and reads it back as text. Without moving the position back, ReadToEnd would start at
        /// the end and return an empty string.
        /// </summary>
        public string Serialize()
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(EmailService));
            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, this);
            stream.Position = 0;
            StreamReader sr = new StreamReader(stream);
            return sr.ReadToEnd();
        }

        /// <summary>
        /// Inverts EmailExcludeTeamAdmin: true gives false, false gives true, and null gives true.
        /// </summary>
        public bool EmailIncludeTeamAdmin()
        {
            if (this.EmailExcludeTeamAdmin.HasValue)
            {
                return !this.EmailExcludeTeamAdmin.Value;
            }
            // default is true
            return true;
        }
    }
}
