/*
 * Gathers the settings of one routing email, such as sender, recipient lists, subject, body,
 * approval buttons, form, step and instance ids, and answers two questions from them.
 * AppendEmailApprovalViaLink combines four settings into one flag.
 * ShouldSeparateEmailForAttachment depends on the recipient count, the recipient customization
 * flag and a scan of the form. That scan looks for logon-user tokens in the form's description and
 * field texts, and it may query lookup rules through _AppContext. ParseTokenOptions is a separate
 * set of token-parsing options.
 */
using System.Collections.Generic;
using System.Linq;
using FormsModel.RoutingModels;
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.Routing
{
    public class EmailServiceModel
    {
        /// <summary>
        /// Handed to the lookup rule repository; read only when the form scan reaches its
        /// lookup-rule step.
        /// </summary>
        public IEntityContext _AppContext { get; set; }
        public RoutingParticipant From { get; set; }
        /// <summary>
        /// When true, ShouldSeparateEmailForAttachment returns false whatever the recipient count
        /// or form tokens.
        /// </summary>
        public bool TaskCustomizedRecipient { get; set; }
        /// <summary>
        /// Must be non-null before ShouldSeparateEmailForAttachment runs, because that method reads
        /// its Count.
        /// </summary>
        public List<RoutingParticipant> RecipientList { get; set; }
        public List<RoutingParticipant> CCRecipientList { get; set; }
        public List<RoutingParticipant> BCCRecipientList { get; set; }
        public string Sender { get; set; }
        public string EmailSubject { get; set; }
        public string EmailBody { get; set; }
        public string Attachment { get; set; }
        public AssignedTypes AssignedType { get; set; }
        public string AssignedStepId { get; set; }
        public bool AttachForm { get; set; }
        public string FormToAttach { get; set; }
        public bool ShowDefaultLink { get; set; }
        public bool EmailIncludeTeamAdmin { get; set; }
        public string ReplyToAddress { get; set; }
        public string ReplyToDisplayName { get; set; }
        public string RoutingResumeId { get; set; }
        /// <summary>
        /// If this is null, or AssignedType isn't CurrentStep, the form scan is skipped and reports
        /// no tokens.
        /// </summary>
        public cf_forms Form { get; set; }
        public int SubmissionId { get; set; }
        public int StepId { get; set; }
        public string CurrentStepName { get; set; }
        public int ProcessId { get; set; }
        public int BpId { get; set; }
        public string BpName { get; set; }
        public int InstanceId { get; set; }
        public int MainInstanceId { get; set; }
        public Dictionary<string, string> CustomHeaders { get; set; }
        public int EmailPriority { get; set; }
        /// <summary>
        /// When true, the form scan skips the lookup-rule query.
        /// </summary>
        public bool IsUserTaskReadOnly { get; set; }
        public List<string> EmailApprovalButtons { get; set; }
        public string TaskName { get; set; }
        public string UrlToApproval { get; set; }
        public string DirectApprovalUrlBase { get; set; }
        public bool EmailApprovalViaLinkEnabled { get; set; }
        public bool IncludeActionHistory { get; set; }
        public FormsDataObjects.SaveToObnevio.ActionHistorySavedPlace ActionHistorySavedPlace { get; set; }
        public string ActionHistoryTitle { get; set; }
        /// <summary>
        /// True only when approval via link is enabled, the default link is shown, and at least one
        /// approval button exists; a null button list counts as none.
        /// </summary>
        public bool AppendEmailApprovalViaLink()
        {
            return EmailApprovalViaLinkEnabled
                && ShowDefaultLink
                && EmailApprovalButtons != null
                && EmailApprovalButtons.Count > 0;
        }

        /// <summary>
        /// Example: with one recipient and TaskCustomizedRecipient false, the result is true and
        /// the form scan never runs, because || short-circuits. With three recipients and no user
        /// token in the form, the result is false.
        /// </summary>
        public bool ShouldSeparateEmailForAttachment()
        {
            bool shouldSeparateEmail = false;
            if (RecipientList.Count == 1 || FormHasTokenRequireSeparateEmail())
            {
                // The task is not re-customized.
                shouldSeparateEmail = !this.TaskCustomizedRecipient;
            }
            return shouldSeparateEmail;
        }

        /// <summary>
        /// Returns true at the first logon-user token it finds, checking the description first,
        /// then each field in order, then the lookup rules.
        /// </summary>
        private bool FormHasTokenRequireSeparateEmail()
        {
            if (Form != null && AssignedType == AssignedTypes.CurrentStep)
            {
                //Do not include file attachment in the approval email when
                //Form has tokens (in Description, Field Custom Label, )
                //that could resolve to multiple recipients email address
                string[] tokens = { FormsResource.Properties.NoTranslate.STR_TOKEN_LOGON_USER,
                                    FormsResource.Properties.NoTranslate.STR_TOKEN_LOGON_USER_DISPLAY,
                                    FormsResource.Properties.NoTranslate.STR_TOKEN_LOGON_EMAIL
                };
                // A null description is skipped rather than searched.
                if (Form.description != null
                    && System.Linq.Enumerable.Any(tokens, s => { return Form.description.Contains(s); }))
                {
                    return true;
                }

                foreach (var f in Form.cf_fields)
                {
                    bool hasToken = false;
                    // A custom field is checked only on its label; every other field type is
                    // checked on its sublabel, help text, tooltip and default value, and any null
                    // text is skipped.
                    if (f.type == "custom")
                    {
                        hasToken = (f.label != null && System.Linq.Enumerable.Any(tokens, s => { return f.label.Contains(s); }));
                    }
                    else
                    {
                        hasToken = (f.sublabel != null && System.Linq.Enumerable.Any(tokens, s => { return f.sublabel.Contains(s); })
                            || (f.helptext != null && System.Linq.Enumerable.Any(tokens, s => { return f.helptext.Contains(s); }))
                            || (f.tooltip != null && System.Linq.Enumerable.Any(tokens, s => { return f.tooltip.Contains(s); }))
                            || (f.default_value != null && System.Linq.Enumerable.Any(tokens, s => { return f.default_value.Contains(s); })));
                    }
                    // Stops at the first field that holds a token, so later fields are not
                    // examined.
                    if (hasToken)
                    {
                        return hasToken;
                    }
                }

                //check if any lookup rule targets a user token
                if (!IsUserTaskReadOnly)
                {
                    // The repository is disposed at the end of the block; any rule returned for
                    // this form with token type "U" counts as a token.
                    using (var lookUpRuleRepository = new global::Forms.Persistence.EntityFramework.Repositories.LookUpRuleRepository(_AppContext))
                    {
                        if (lookUpRuleRepository.GetLookUpRulesByFormIdAndTokenType(Form.form_id, "U", false).Count() > 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
    /// <summary>
    /// Options for token parsing: a step name, an optional step id and two flags.
    /// </summary>
    public class ParseTokenOptions
    {
        public string StepName;
        public int? StepId;
        public bool FixUserNameBackspace;
        public bool RemoveNewlines;
    }
}
