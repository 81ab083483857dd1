/*
 * Builds and sends routing email messages: participant lists of users, teams, dataset-driven
 * collections and literal addresses are resolved into email addresses through the user and team
 * stores. EmailSendItem prepares one message in its constructor (sender, CC, BCC, tracking text)
 * and then fills subject, body, recipients and attachments in one of its send methods. The
 * approver path can send one message per recipient so each gets its own attachments and direct
 * approval links. The custom path resolves recipients itself and can deliver synchronously.
 * Recipient failures are logged rather than thrown, so callers always receive a possibly empty
 * address list.
 */
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.EntityViewModel;
using Obnevio.Forms.EntityModels.Services;
using Obnevio.Forms.FormsModel.AttributeTokens;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.Routing;
using FormsResource.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml;

namespace FormsModel.DomainServices
{
    /// <summary>
    /// Plain carrier of the identifiers and names describing an email approval task.
    /// </summary>
    public class EmailApprovalErrorInfo
    {
        public int InstanceId { get; set; }
        public int BpId { get; set; }
        public string MainInstanceName { get; set; }
        public string BusinessProcessName { get; set; }
        public string TaskName { get; set; }
    }

    /// <summary>
    /// Resolves routing participants to email addresses against the entity context and the form's
    /// dataset XML.
    /// </summary>
    public class EmailSendItemBase
    {
        /// <summary>
        /// Created in the constructor from the same context, and used to expand a team into its
        /// member users.
        /// </summary>
        TeamUserService _TeamUserService;

        public IEntityContext _AppContext { get; set; }
        /// <summary>
        /// Source of the collection values for participants of type "a" and of the token values
        /// parsed into subject and body.
        /// </summary>
        public XmlDocument DatasetXml { get; set; }

        public EmailSendItemBase(IEntityContext appContext, XmlDocument datasetXml)
        {
            _AppContext = appContext;
            DatasetXml = datasetXml;
            _TeamUserService = new TeamUserService(appContext);
        }

        /// <summary>
        /// Participants are split by Type: "t" teams are expanded into users, "a" values are read
        /// from the dataset, "e" values are literal addresses, and every other value is treated as
        /// a user name. Names are resolved to addresses by GetEmailAddressOfFormsUser, and literal
        /// addresses are appended after them. A null or empty list returns an empty list with
        /// nothing logged.
        /// </summary>
        internal List<string> GetEmailOfRecipientList(int instanceId, int bpId, List<RoutingParticipant> ParticipantList, bool returnFirst = false, bool skipEmptyError = false, bool includeTeamAdmin = true, bool logRecipientParseErrorAsInfo = false)
        {
            var participantsSidList = new List<string>();
            var participantsEmailList = new List<string>();
            var emailList = new List<string>();
            var teamRepository = new TeamRepository(_AppContext);
            if (ParticipantList != null && ParticipantList.Count > 0)
            {
                // Users starts with the "u" entries and later also collects team members, whose
                // SIDs are turned into user names further down.
                var users = ParticipantList.Where(r => r.Type == "u").ToList();
                var teams = ParticipantList.Where(r => r.Type == "t").ToList();
                // Every participant that is not a team lands here, including "u" entries, which
                // reach the final else and have their Value added as a name as it stands.
                var roles = ParticipantList.Where(r => r.Type != "t").ToList();
                if (teams.Count > 0)
                {
                    users = AddTeamUserInUserList(teamRepository, teams, users, includeTeamAdmin);
                }
                if (roles != null && roles.Count > 0)
                {
                    var conditionParser = (IConditionParser)new ConditionParser();
                    foreach (var role in roles)
                    {
                        var routingName = role.Value;

                        // The dataset collection named by the routing value yields strings that
                        // may be user names, team names or addresses.
                        if (role.Type == "a")
                        {
                            var usernames = new List<string>();
                            conditionParser.GetCollectionValuesAsString(DatasetXml, routingName, ref usernames);

                            foreach (var username in usernames)
                            {
                                var team = teamRepository.FindTeamByName(username);

                                var cf_users = Obnevio.Forms.EntityModels.cf_users.GetActivatedNormalUserByName(_AppContext, username);
                                // A value counts as a literal address only when it contains '@'
                                // and matches neither an activated normal user nor a team, so a
                                // user name that looks like an email still resolves through the
                                // user store.
                                if (username.Contains('@') && cf_users.Count() == 0 && team == null)
                                {
                                    participantsEmailList.AddRange(username.Split(new char[] { ',', ';' }));
                                }
                                else if (cf_users.Count() != 0)
                                {
                                    participantsSidList.Add(username);
                                }
                                else if (team != null)
                                {
                                    // Found team names are expanded into member users here rather
                                    // than being added as names.
                                    users = AddTeamUserInUserListByTeamName(teamRepository, username, users, includeTeamAdmin);
                                }
                                else // cf_users.Count() == 0 && team == null && !username.Contains('@')
                                {
                                    // Unknown values without '@' are still passed on, so
                                    // GetEmailAddressOfFormsUser reports them as users without an
                                    // address.
                                    participantsSidList.Add(username);
                                }
                                // ReturnFirst stops after the first value of each "a" participant
                                // only; other participants are still processed.
                                if (returnFirst)
                                {
                                   break;
                                }
                            }
                        }
                        else if (role.Type == "e")
                        {
                            participantsEmailList.Add(role.Value);
                        }
                        else
                        {
                            participantsSidList.Add(routingName);
                        }
                    }
                }
                // Team members carry their SID as Value, so they are converted to user names to
                // match the name list.
                if (users != null && users.Count > 0)
                {
                    var sidList = users.Select(ur => ur.Value).ToArray();
                    foreach (var n in cf_users.GetUserNameBySID(_AppContext, sidList))
                    {
                        participantsSidList.Add(n);
                    }
                }

                if (participantsSidList.Count > 0)
                {
                    // Duplicates are removed before lookup so each name is resolved and reported
                    // once.
                    emailList = GetEmailAddressOfFormsUser(instanceId, bpId, participantsSidList.Distinct().ToList(), false);
                }
                // Literal addresses skip the user lookup and follow the resolved ones.
                emailList.AddRange(participantsEmailList);

                try
                {
                    // The exception is thrown and caught in place only to log it with the
                    // participant display names; the empty list is still returned.
                    if (emailList.Count == 0 && !skipEmptyError)
                    {
                        throw CymeTixExceptionFactory.Current.NewExceptionToLog(instanceId, bpId, FormsErrorCode.EMAILTASKEMAILADDRESSNOTFOUND, string.Join(",", ParticipantList.Select(c => c.DisplayName).ToArray()));
                    }
                }
                catch (Exception ex)
                {
                    if (logRecipientParseErrorAsInfo)
                    {
                        FormsLoggingService.Current.HandleInfoError(_AppContext, ex);
                    }
                    else
                    {
                        FormsLoggingService.Current.HandleError(_AppContext, ex);
                    }
                }
            }
            return emailList;
        }

        internal string GetEmailOfSender(int instanceId, int bpId, RoutingParticipant from, string sender, string globalSender, bool logRecipientParseErrorAsInfo = false)
        {
            if (from != null)
            {
                // ReturnFirst and skipEmptyError keep this lookup short and quiet, because an
                // empty result simply falls through to the fallbacks.
                var fromlist = GetEmailOfRecipientList(instanceId, bpId, new List<RoutingParticipant> { from }, true, true, logRecipientParseErrorAsInfo: logRecipientParseErrorAsInfo);
                if (fromlist != null && fromlist.Count() > 0)
                {
                    // An entry can still hold several addresses joined by ',' or ';', and only the
                    // first piece is used.
                    return fromlist[0].Split(new char[] { ',', ';' })[0];
                }
            }
            if (!string.IsNullOrEmpty(sender))
            {
                return sender;
            }
            return globalSender;
        }
        /// <summary>
        /// Adds the users of each team given by numeric id to originUsers and returns a
        /// de-duplicated copy. Team values that are not integers or match no team are skipped.
        /// </summary>
        private List<RoutingParticipant> AddTeamUserInUserList(TeamRepository teamRepository, List<RoutingParticipant> teams, List<RoutingParticipant> originUsers, bool includeTeamAdmin)
        {
            // Null passes no rights filter; MEMBER is requested when team admins are excluded.
            TeamMemberRights? requiredTeamMemberRights = null;
            if (!includeTeamAdmin)
            {
                requiredTeamMemberRights = TeamMemberRights.MEMBER;
            }
            foreach (var team in teams)
            {
                int teamId;
                if (int.TryParse(team.Value, out teamId))
                {
                    var teamObj = teamRepository.Find(teamId);
                    if (teamObj != null)
                    {
                        // Members become "u" participants whose Sid and Value are both the SID,
                        // and whose display name falls back to the user name when empty.
                        var users = _TeamUserService.GetAllTeamUsersWithMemberRights(teamObj, requiredTeamMemberRights).Select(m => m.cf_users).Select(u => new RoutingParticipant() { Type = "u", DisplayName = string.IsNullOrEmpty(u.displayname) ? u.username : u.displayname, Sid = u.sid, Value = u.sid });
                        originUsers.AddRange(users);
                    }                    
                }
            }
            // The passed list is changed in place, and a new Distinct list is returned, relying on
            // RoutingParticipant equality.
            return originUsers.Distinct().ToList();
        }
        /// <summary>
        /// The team is looked up by name with no null check; its only caller reaches this after
        /// FindTeamByName has already found that name.
        /// </summary>
        private List<RoutingParticipant> AddTeamUserInUserListByTeamName(TeamRepository teamRepository, string teamName, List<RoutingParticipant> originUsers, bool includeTeamAdmin)
        {
            TeamMemberRights? requiredTeamMemberRights = null;
            if (!includeTeamAdmin)
            {
                requiredTeamMemberRights = TeamMemberRights.MEMBER;
            }
            var teamObj = teamRepository.FindTeamByName(teamName);
            var users = _TeamUserService.GetAllTeamUsersWithMemberRights(teamObj, requiredTeamMemberRights).Select(m => m.cf_users).Select(u => new RoutingParticipant() { Type = "u", DisplayName = string.IsNullOrEmpty(u.displayname) ? u.username : u.displayname, Sid = u.sid, Value = u.sid });
            originUsers.AddRange(users);
         
            return originUsers.Distinct().ToList();
        }

        /// <summary>
        /// One batch query maps SIDs to addresses, then each name is expanded to its SIDs and
        /// matched against that map. A name whose SIDs have no address is collected and reported; a
        /// name that finds no address but contains '@' is used as the address itself. The
        /// reportAsError argument is overwritten in the catch and does not affect the outcome.
        /// </summary>
        internal List<string> GetEmailAddressOfFormsUser(int instanceId, int bpId, List<string> listofFormUsers, bool reportAsError)
        {
            UserEmailDetails email = new UserEmailDetails
            {
                EmailAddressList = new List<string>(),
                UserWithNoEmailAddressFoundList = new List<string>()
            };
            try
            {
                var userNameOrSIDStr = listofFormUsers.ToArray();
                // The dictionary is keyed by SID, as the lookups below show, even though the names
                // are what is passed in.
                var nameEmailDictionary = cf_users.GetUserEmailsByFullName(_AppContext, userNameOrSIDStr);

                foreach (string nameOrEmail in listofFormUsers)
                {
                    var findUser = false;
                    var returnedSIDs = cf_users.GetSIDsFromUserName(_AppContext, nameOrEmail);
                    foreach (string sid in returnedSIDs)
                    {
                        if (nameEmailDictionary.ContainsKey(sid))
                        {
                            findUser = true;
                            email.EmailAddressList.Add(nameEmailDictionary[sid]);

                        }
                        else
                        {
                            // A name with several SIDs can add one address and also be listed here
                            // for another SID.
                            email.UserWithNoEmailAddressFoundList.Add(nameOrEmail);
                        }
                    }

                    if (!findUser && !string.IsNullOrEmpty(nameOrEmail) && nameOrEmail.Contains('@'))
                    {
                        email.EmailAddressList.Add(nameOrEmail);
                    }
                }

                // Addresses gathered so far survive the throw, because the catch below returns
                // them as well.
                if (email.UserWithNoEmailAddressFoundList != null && email.UserWithNoEmailAddressFoundList.Count > 0)
                {   
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(instanceId, bpId, FormsErrorCode.EMAILUSERNOTACTIVATED, string.Join(", ", email.UserWithNoEmailAddressFoundList.Distinct().ToArray()));
                }
            }
            catch (Exception ex)
            {
                // Only the missing-address error is logged as an error, and any other failure is
                // logged as info.
                reportAsError = ex is CymeTixException && (ex as CymeTixException).GetErrorCode() == FormsErrorCode.EMAILUSERNOTACTIVATED;
                if (reportAsError)
                {
                    FormsLoggingService.Current.HandleError(_AppContext, ex);
                }
                else
                {
                    FormsLoggingService.Current.HandleInfoError(_AppContext, ex);
                }
            }
            return email.EmailAddressList;
        }
    }

    /// <summary>
    /// One prepared routing email; the constructor resolves sender, CC and BCC at once, so
    /// construction already queries the stores and may log.
    /// </summary>
    public class EmailSendItem : EmailSendItemBase
    {
        public EmailServiceModel EmailService { get; set; }
        public EmailMessage EmailMessage { get; set; }
        public AsyncEmailObjectExtraInfor ExtraInfo { get; set; }
        public bool FromAspNet { get; set; }
        public string Timezone { get; set; }
        public bool ReportIfError { get; set; }

        /// <summary>
        /// ExtraInfo carries the process id and main instance id to asynchronous delivery.
        /// </summary>
        public EmailSendItem(IEntityContext appContext, EmailServiceModel emailServiceModel, XmlDocument datasetXml, string timezone, bool logRecipientParseErrorAsInfo = false) : base(appContext, datasetXml)
        {
            EmailService = emailServiceModel;
            Timezone = timezone;
            ExtraInfo = new AsyncEmailObjectExtraInfor()
            {
                BpId = emailServiceModel.BpId,
                InstanceId = emailServiceModel.MainInstanceId
            };

            // Must follow the assignments above, because message generation reads EmailService.
            GenerateEmailMessage(logRecipientParseErrorAsInfo);
        }

        public void SetExtraInfoForReminderHistory(int historyId)
        {
            ExtraInfo.ReminderWorkerHistoryId = historyId;
        }

        /// <summary>
        /// Subject first, then attachments and body. Per-recipient sending is used when attachments
        /// are separated or approval links are enabled, and one shared message otherwise. Recipient
        /// Values are used directly as addresses here, with no lookup.
        /// </summary>
        public void SendEmailForTaskApprover(IEmailDeliverFactory emailDeliverFactory, IPdfConverterHelper pdfHelper)
        {
            SetEmailMessageEmailTitle();

            var separateAttachment = EmailService.ShouldSeparateEmailForAttachment();

            // Shared attachments are built once with an empty SID and reused for every recipient.
            if (!separateAttachment)
            {
                EmailMessage.Attachments = pdfHelper.AddAttachments(this, "");
            }

            if (separateAttachment || EmailService.EmailApprovalViaLinkEnabled)
            {
                foreach (var recipient in EmailService.RecipientList)
                {
                    // The same message object is reused, so recipients, attachments and content
                    // are all reset for each recipient.
                    EmailMessage.EmailRecipients = new[] {recipient.Value};    
                    if (separateAttachment)
                    {
                        // Per-recipient attachments are keyed by the recipient's SID.
                        EmailMessage.Attachments = pdfHelper.AddAttachments(this, recipient.Sid);
                    }
                    // Content is rebuilt for each recipient so approval links carry that
                    // recipient's SID and name.
                    SetEmailMessageEmailContent(recipient);
                    emailDeliverFactory.DeliverEmailAsync(EmailMessage, ExtraInfo, true);
                }
            }
            else
            {
                SetEmailMessageEmailContent();
                EmailMessage.EmailRecipients = EmailService.RecipientList.Select(x => x.Value).Distinct().ToArray();
                emailDeliverFactory.DeliverEmailAsync(EmailMessage, ExtraInfo, true);
            }
        }

        public void SendEmailForCustomRecipient(bool isSync, IEmailDeliverFactory emailDeliverFactory, IPdfConverterHelper pdfHelper, bool logRecipientParseErrorAsInfo = false)
        {
            SetEmailMessageEmailTitle();
            SetEmailMessageEmailContent();

            // Unlike the approver path, custom recipients go through full participant resolution
            // with the team admin option.
            EmailMessage.EmailRecipients = GetEmailOfRecipientList(EmailService.MainInstanceId, EmailService.BpId, EmailService.RecipientList, false, false, EmailService.EmailIncludeTeamAdmin, logRecipientParseErrorAsInfo).Distinct().ToArray();
            EmailMessage.Attachments = pdfHelper.AddAttachments(this, "");
            // Synchronous delivery uses the entity context; asynchronous delivery passes ExtraInfo
            // and false where the approver path passes true.
            if (isSync)
            {
                emailDeliverFactory.DeliverEmailSync(_AppContext, EmailMessage);
            }
            else
            {
                emailDeliverFactory.DeliverEmailAsync(EmailMessage, ExtraInfo, false);
            }
        }

        #region Helper Methods
        /// <summary>
        /// Builds the base message from stored settings, then overlays headers, reply-to, priority,
        /// CC, BCC, sender and tracking text.
        /// </summary>
        private void GenerateEmailMessage(bool logRecipientParseErrorAsInfo = false)
        {
            var settings = cf_settings.GetSettingsConfig(_AppContext);

            // This runs before sender resolution, because its EmailSender becomes the last
            // fallback.
            EmailMessage = EmailParam.GetEmailMessage(settings.setting);
            EmailMessage.CustomHeaders = EmailService.CustomHeaders;
            EmailMessage.ReplyTo = EmailService.ReplyToAddress;
            EmailMessage.Priority = EmailService.EmailPriority;

            int mainInstanceId = EmailService.MainInstanceId;
            int bpId = EmailService.BpId;
            // With approval via link enabled, CC and BCC are left null and no copy of the message
            // goes to them.
            EmailMessage.CCRecipients = EmailService.EmailApprovalViaLinkEnabled ? null : GetEmailOfRecipientList(mainInstanceId, bpId, EmailService.CCRecipientList, false, false, EmailService.EmailIncludeTeamAdmin, logRecipientParseErrorAsInfo).ToList().Distinct().ToArray();
            EmailMessage.BCCRecipients = EmailService.EmailApprovalViaLinkEnabled ? null : GetEmailOfRecipientList(mainInstanceId, bpId, EmailService.BCCRecipientList, false, false, EmailService.EmailIncludeTeamAdmin, logRecipientParseErrorAsInfo).ToList().Distinct().ToArray();
            EmailMessage.EmailSender = GetEmailOfSender(mainInstanceId, bpId, EmailService.From, EmailService.Sender, EmailMessage.EmailSender, logRecipientParseErrorAsInfo);
            // Tracking text combines process name, step name, main instance id and instance id.
            EmailMessage.TrackingInfo = string.Format(Resources.STR_EMAIL_TRACKING_INFO_OF_ROUTING, EmailService.BpName, EmailService.CurrentStepName, EmailService.MainInstanceId, EmailService.InstanceId);
        }

        /// <summary>
        /// Packs resume id, action, recipient SID, display name and task name into JSON, encrypts
        /// it and appends it to the base URL.
        /// </summary>
        private string GetDirectApprovalLink(RoutingParticipant recipient, string buttonText, string taskName)
        {
            var linkData = new DirectApprovalLinkData() { ResumeId = EmailService.RoutingResumeId, Action = buttonText, UserSid = recipient.Sid, DisplayName = recipient.DisplayName, TaskName = taskName };
            var encrypted = LFEncryptionProvider.Encrypt(JsonConvert.SerializeObject(linkData));
            // URL encoding keeps any URL-reserved characters of the encrypted text intact in the
            // link.
            return EmailService.DirectApprovalUrlBase + HttpUtility.UrlEncode(encrypted);
        }

        /// <summary>
        /// Produces an intro paragraph and a one-row table with one cell per approval button. For
        /// buttons "Approve" and "Reject" the row is cell, 5% spacer, cell; with no buttons the row
        /// is empty.
        /// </summary>
        private string GetFormattedDirectApprovalButton(RoutingParticipant recipient)
        {
            var buttonHtml = new StringBuilder();
            buttonHtml.Append("<br><br><p>" + Resources.STR_CLICK_TO_PREFORM_EMAIL_APPROVAL + "</p>");
            buttonHtml.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\"><tr>");

            var links = new List<string>();
            foreach (var buttonText in EmailService.EmailApprovalButtons)
            {
                // Angle brackets are escaped only for the visible label; the link carries the raw
                // text.
                var buttonTextEncoded = buttonText.Replace("<", "&lt;").Replace(">", "&gt;");
                var buttonCell = "<td style=\"border-width:1px;border-style:solid;border-color:#404040;padding:11px 12px;background:#dddddd\">";
                var link = GetDirectApprovalLink(recipient, buttonText, EmailService.TaskName);
                buttonCell += $"<a href=\"{link}\" style=\"background:#dddddd;color:#555555;font-family:Arial,Helvetica,sans-serif;font-size:15px;font-weight:normal;line-height:100%;text-decoration:none;cursor:pointer\">{buttonTextEncoded}</a></td>";
                links.Add(buttonCell);
            }

            buttonHtml.Append(string.Join("<td width=\"5%\"></td>", links));
            buttonHtml.Append("</tr></table>");
            return buttonHtml.ToString();
        }

        /// <summary>
        /// Replaces each direct approval token in the current content with either a signed link for
        /// the named button or the general approval URL.
        /// </summary>
        private void UpdateDirectApprovalTokens(RoutingParticipant recipient)
        {
            // Without a recipient, as on the shared-message path, or with the feature off, tokens
            // fall back to UrlToApproval.
            var replaceWithDirectApprovalLink = recipient != null && EmailService.EmailApprovalViaLinkEnabled;

            // Matches "{/dataset/<link name>[@_name=X]}" case-insensitively; group 1 is the text
            // inside the braces and group 2 is the button text X, which cannot contain '{'.
            var pattern = "\\{(\\/dataset\\/" + NoTranslate.STR_XPATH_TASK_DIRECT_APPROVAL_LINK + "\\[@_name=([^{]*?)\\])\\}";
            var reg = new Regex(pattern, RegexOptions.IgnoreCase);
            Match match = reg.Match(EmailMessage.EmailContent);
            var emailContent = EmailMessage.EmailContent;

            if (match.Success)
            {
                while (match.Success)
                {
                    var xmlRegex = match.Groups[1].Value;
                    var buttonText = match.Groups[2].Value;
                    // The button text is URL-decoded before it goes into the link data.
                    var replaceWith = replaceWithDirectApprovalLink ? GetDirectApprovalLink(recipient, HttpUtility.UrlDecode(buttonText), EmailService.TaskName) : EmailService.UrlToApproval;
                    // String.Replace swaps every identical token at once, and matching keeps
                    // running over the unmodified content, so repeats cause no harm.
                    emailContent = emailContent.Replace("{" + xmlRegex + "}", replaceWith);
                    match = match.NextMatch();
                }
            }

            EmailMessage.EmailContent = emailContent;
        }

        /// <summary>
        /// Subject tokens are parsed decoded, with newlines removed so the title stays on one line.
        /// </summary>
        private void SetEmailMessageEmailTitle()
        {
            EmailMessage.EmailTitle = AttributeToken.Current.ParseTokensDecoded(DatasetXml, EmailService.EmailSubject, null, false, Timezone, -1, ConvertToLocalDateFormat.Relative, true, false, null, true, new ParseTokenOptions() { RemoveNewlines = true }, false);
        }

        /// <summary>
        /// Body is rebuilt from the template: approval tokens first, then attribute tokens, then
        /// the optional button block for a given recipient.
        /// </summary>
        private void SetEmailMessageEmailContent(RoutingParticipant recipient = null)
        {
            // Resetting from the template matters in the per-recipient loop; without it, tokens
            // already replaced for one recipient would leave that recipient's links for the next.
            EmailMessage.EmailContent = EmailService.EmailBody;

            UpdateDirectApprovalTokens(recipient);

            var attributeTokenParsingInfo = new AttributeTokenParsingInfo(
                AttributeTokenParsingMode.EmailTask,
                EmailService.StepId,
                EmailService.InstanceId,
                EmailService.BpId,
                EmailService.BpName
            );

            // Line breaks of every kind become spaces before encoded token parsing.
            EmailMessage.EmailContent = AttributeToken.Current.ParseTokensEncoded(DatasetXml, EmailMessage.EmailContent.Replace("\r\n", " ").Replace("\n", " ").Replace("\r", " "), null, false, Timezone, -1, ConvertToLocalDateFormat.Relative, true, false, null, true, null, false, false, 0, false, true, attributeTokenParsingInfo);

            // The button block is added only for a specific recipient and only when the service
            // asks for appended links.
            if (recipient != null && EmailService.AppendEmailApprovalViaLink())
            {
                EmailMessage.EmailContent += GetFormattedDirectApprovalButton(recipient);
            }
        }


        #endregion
    }
}
