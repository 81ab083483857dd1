/*
 * Runs a background service that reads replies in a configured mailbox and turns each reply into
 * approval items for the routing engine. ServiceStart wakes a controller thread, which starts a
 * polling thread and a processing thread that share one BlockingCollection. The poller reloads the
 * settings from the database and waits the configured interval, then reads unseen mail through the
 * Google API or IMAP and queues one item per tagged message in the reply's thread. The processor
 * takes each item and completes the approval, mailing errors back to the submitter. ServiceStop
 * signals the controller, which stops the poller and completes the queue so the processor drains
 * and exits. TestEmailApproval checks a set of settings by connecting and opening the inbox,
 * without starting the service.
 */
using FormsModel.SharedContracts.Base;
using FormsModel.DomainServices;
using FormsModel.SharedContracts;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.CommonUtils.GoogleOAuth2;
using Obnevio.Forms.CommonUtils.Microsoft365OAuth2;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;
using Limilabs.Client;
using Limilabs.Client.IMAP;
using Limilabs.Mail;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Security;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using static WebCommonCtrls.CommonUtility;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// One instance serves the whole process through Current, and the private constructor keeps it
    /// that way. ServiceStart and ServiceStop drive its lifetime. All mutable state below is shared
    /// by the controller, polling and processing threads.
    /// </summary>
    public sealed class EmailApproval : ISelfManagedService
    {
        /// <summary>
        /// Lazy builds the instance on first access, and its default mode makes that creation
        /// thread-safe.
        /// </summary>
        public static EmailApproval Current => Instance.Value;

        public string EmailAddressForEmailApproval
        {
            get
            {
                approvalParamLock.EnterReadLock();
                try
                {
                    // Returns an empty string, not null, both before the poller has loaded
                    // settings and after a failed load has reset approvalParam to null.
                    return approvalParam != null ? approvalParam.ApprovalEmailUserName : string.Empty;
                }
                finally
                {
                    approvalParamLock.ExitReadLock();
                }
            }
        }

        public string EmailAddressForEmailApprovalNotification
        {
            get
            {
                approvalParamLock.EnterReadLock();
                try
                {
                    // Settings loading maps this value from the EmailSender field of the saved
                    // settings, not from an approval-specific field.
                    return approvalParam != null ? approvalParam.ApprovalEmailNotification : string.Empty;
                }
                finally
                {
                    approvalParamLock.ExitReadLock();
                }
            }
        }

        public bool EmailApprovalEnabled
        {
            get
            {
                approvalParamLock.EnterReadLock();
                try
                {
                    // Reflects only whether loaded settings pass IsValid. It does not check
                    // approvalServerEnabled, the database switch that decides whether mail is
                    // actually read.
                    return approvalParam != null && approvalParam.IsValid;
                }
                finally
                {
                    approvalParamLock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Auto-reset, so each Set wakes the controller thread exactly once. ServiceStart and
        /// ServiceStop set it after changing approvalStart.
        /// </summary>
        private AutoResetEvent approvalEvent = new AutoResetEvent(false);
        /// <summary>
        /// Cuts the poller's interval wait short. The controller sets it to stop polling, and
        /// SetEmailApproval sets it to force an early settings reload.
        /// </summary>
        private AutoResetEvent pollingEvent = new AutoResetEvent(false);
        private Thread approvalThread;
        private Thread processThread;
        private Thread pollingThread;

        /// <summary>
        /// Read by the controller after each wake-up: true means start the worker threads, false
        /// means shut them down and exit.
        /// </summary>
        private bool approvalStart;
        /// <summary>
        /// Loop condition of the polling thread. It must be true before that thread starts, or the
        /// loop ends at once.
        /// </summary>
        private bool pollingStart;
        /// <summary>
        /// Holds the last raw settings string that was applied. Comparing against it avoids
        /// deserializing and decrypting unchanged settings every cycle. Resetting it to empty
        /// forces a reload on the next successful read.
        /// </summary>
        private string SettingsValue = string.Empty;
        private EmailApprovalParam approvalParam;
        /// <summary>
        /// Recomputed on every poll cycle from two database options, and checked again before any
        /// mail is read.
        /// </summary>
        private bool approvalServerEnabled;
        /// <summary>
        /// Readers are the three public properties. The only writer is the poller, which holds the
        /// write lock while it replaces approvalParam after a settings change.
        /// </summary>
        private ReaderWriterLockSlim approvalParamLock = new ReaderWriterLockSlim();

        /// <summary>
        /// The poller adds to this queue and the processor takes from it in FIFO order, because it
        /// is backed by a ConcurrentQueue. A new one is created on every start, since a queue
        /// completed by a previous stop cannot accept items again.
        /// </summary>
        private BlockingCollection<EmailApprovalItem> approvalItems;

        private static Lazy<EmailApproval> Instance = new Lazy<EmailApproval>(() => { return new EmailApproval(); });

        /// <summary>
        /// Snapshot of the approval mailbox settings with the password and client secret already
        /// decrypted. It is replaced as a whole on change, never edited in place.
        /// </summary>
        private class EmailApprovalParam
        {
            public string ApprovalSMTPServer { get; set; }
            public int ApprovalEmailPort { get; set; }
            public string ApprovalEmailNotification { get; set; }
            public string ApprovalEmailUserName { get; set; }
            public string ApprovalDomainUsername { get; set; }
            public string ApprovalEmailPassword { get; set; }
            public string ApprovalEmailInbox { get; set; }
            public int ApprovalEmailInterval { get; set; }
            public bool ApprovalEmailUseSSL { get; set; }
            public bool ApprovalEmailUsedAsSharedMail { get; set; }

            /// <summary>
            /// Stores a MailAuthMode value as an int, so every comparison casts the enum.
            /// </summary>
            public int ApprovalAuthMode { get; set; }
            public string ApprovalClientId { get; set; }
            public string ApprovalClientSecret { get; set; }
            public string ApprovalTenantId { get; set; }
            public string ApprovalTokenCache { get; set; }

            public bool IsValid
            {
                get
                {
                    //when approval auth mode is google, no longer valid to check approvalEmailPort > 0 (google approval doesn't have email port field)
                    return !string.IsNullOrEmpty(ApprovalSMTPServer) && !string.IsNullOrEmpty(ApprovalEmailInbox) && ApprovalEmailInterval > 0 && (ApprovalAuthMode == (int)MailAuthMode.Google || ApprovalEmailPort > 0);
                }
            }

            public EmailApprovalParam()
            {
            }
        }

        /// <summary>
        /// A one-character string holding U+00A0. ReadMailbox uses it to skip lines made only of
        /// that character and to turn it into a normal space in the action text.
        /// </summary>
        private static string NonBreakingSpace = System.Convert.ToChar(160).ToString();
        /// <summary>
        /// None means no policy error is ignored, so ValidateSSL accepts only certificates that
        /// report no errors at all.
        /// </summary>
        private static SslPolicyErrors SSLValidateIgnoredErrors = SslPolicyErrors.None;
        /// <summary>
        /// Matches whole lines made only of underscores, spaces and hyphens, such as "-----" or
        /// "___ ___". These lines separate quoted replies, and the comment scan skips them.
        /// </summary>
        private static readonly Regex ReplyChainSplitterRegex = new Regex("^[_ -]+$", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        private EmailApproval()
        {
        }

        /// <summary>
        /// Each thread entry point takes object to fit ParameterizedThreadStart. The argument is
        /// always this instance, passed through Thread.Start(this).
        /// </summary>
        private static void ApprovalEmail(object parameter)
        {
            (parameter as EmailApproval).ApprovalEmailInternal();
        }

        private static void ProcessEmail(object parameter)
        {
            // The context exists so that an exception escaping the processing loop can be logged.
            // After that the thread ends, and no further items are processed until the next start.
            using (var db = new CymeTixEntities())
            {
                using (var routingContext = new RoutingEngineAppContext(db))
                {
                    try
                    {
                        (parameter as EmailApproval).ProcessEmailInternal();
                    }
                    catch (Exception e)
                    {
                        FormsLoggingService.Current.HandleError(routingContext, e);
                    }
                }
            }
        }

        private static void PollingEmail(object parameter)
        {
            (parameter as EmailApproval).PollingEmailInternal();
        }

        private void ApprovalEmailInternal()
        {
            // Marks the service as running in the registry as soon as the controller thread
            // begins.
            WCFServiceRegistry.EmailApproval = WCFServiceStatus.Running;
            while (true)
            {
                try
                {
                    // ServiceStart sets the event before starting this thread, and an auto-reset
                    // event stays signalled until a waiter consumes it. So the first wait returns
                    // at once.
                    approvalEvent.WaitOne();
                    using (var db = new CymeTixEntities())
                    {
                        using (var routingContext = new RoutingEngineAppContext(db))
                        {
                            if (approvalStart)
                            {
                                approvalItems = new BlockingCollection<EmailApprovalItem>(new ConcurrentQueue<EmailApprovalItem>());

                                try
                                {
                                    // Set before the thread starts so the poller's while condition
                                    // holds on its first check.
                                    pollingStart = true;
                                    pollingThread = new Thread(PollingEmail) { IsBackground = true, Name = "EmailApprovalPollingEmail" };
                                    pollingThread.Start(this);
                                }
                                catch (Exception e)
                                {
                                    FormsLoggingService.Current.HandleError(routingContext, e);
                                    pollingThread = null;
                                }
                                try
                                {
                                    // The processing thread copies this thread's current culture
                                    // into both its culture and its UI culture.
                                    var culture = Thread.CurrentThread.CurrentCulture;
                                    processThread = new Thread(ProcessEmail) { IsBackground = true, Name = "EmailApprovalProcessEmail", CurrentUICulture = culture, CurrentCulture = culture };
                                    processThread.Start(this);
                                }
                                catch (Exception e)
                                {
                                    FormsLoggingService.Current.HandleError(routingContext, e);
                                    processThread = null;
                                }
                            }
                            else
                            {
                                try
                                {
                                    // Clearing the flag and then setting the event wakes the
                                    // poller out of its interval wait. It then skips reading mail
                                    // and leaves its loop on the next condition check.
                                    pollingStart = false;
                                    pollingEvent.Set();
                                    // Waits up to 3000 ms for the poller to finish, and aborts it
                                    // if it is still running after that.
                                    if (pollingThread != null && !pollingThread.Join(3000))
                                    {
                                        pollingThread.Abort();
                                    }
                                }
                                catch (Exception e)
                                {
                                    FormsLoggingService.Current.HandleError(routingContext, e);
                                }
                                finally
                                {
                                    pollingThread = null;
                                }

                                // Called after the poller has stopped adding items. Once the
                                // remaining items are taken, TryTake in the processor returns
                                // false and its loop ends.
                                approvalItems.CompleteAdding();
                                try
                                {
                                    if (processThread != null && !processThread.Join(3000))
                                    {
                                        processThread.Abort();
                                    }
                                }
                                catch (Exception e)
                                {
                                    FormsLoggingService.Current.HandleError(routingContext, e);
                                }
                                finally
                                {
                                    processThread = null;
                                }

                                // Shutdown ends the controller thread. A later ServiceStart
                                // creates a new controller thread.
                                break;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // An exception in one wake-up cycle is logged, and the loop goes back to
                    // waiting for the next signal.
                    using (var db = new CymeTixEntities())
                    {
                        using (var routingContext = new RoutingEngineAppContext(db))
                        {
                            FormsLoggingService.Current.HandleError(routingContext, e);
                        }
                    }
                }
            }
        }

        private void ProcessEmailInternal()
        {
            EmailApprovalItem item;
            // A timeout of -1 blocks until an item arrives. TryTake returns false only when the
            // queue is both completed and empty.
            while (approvalItems.TryTake(out item, -1))
            {
                using (var db = new CymeTixEntities())
                {
                    using (var routingContext = new RoutingEngineAppContext(db))
                    {
                        // Each item gets its own database context and pre-check service.
                        var approvalPreCheckService = new ApprovalPreCheckService(routingContext, item);
                        FormsLoggingService.Current.LogInfo($"Process email approval. Resume ID: {item.ResumeId}");
                        try
                        {
                            approvalPreCheckService.CompleteEmailApprovalViaReply();
                            FormsLoggingService.Current.LogInfo($"Process email approval succeed");
                        }
                        catch (Exception e)
                        {
                            // re-add item to list to reprocess
                            if (e.InnerException != null && e.InnerException is SqlException)
                            {
                                // Only a database error wrapped as the inner exception sends the
                                // item back to the end of the queue. The 30000 ms sleep then
                                // spaces out retries to about one every 30 seconds while the
                                // database is unavailable.
                                approvalItems.Add(item);
                                Thread.Sleep(30000);
                            }
                            else
                            {
                                try
                                {
                                    // Reading approvalParam once into a local gives both addresses
                                    // from the same snapshot, even if the poller replaces it
                                    // meanwhile. Null-conditional access yields null addresses
                                    // when no settings are loaded.
                                    var param = approvalParam;
                                    // Any other failure is mailed back to the reply's sender
                                    // before it is logged. A failure to send that mail is logged
                                    // separately, so the original error is still recorded.
                                    approvalPreCheckService.EmailErrorBack(item.SubmitterEmail, param?.ApprovalEmailUserName, param?.ApprovalEmailNotification, e);
                                }
                                catch (Exception mailError)
                                {
                                    FormsLoggingService.Current.HandleError(routingContext, mailError);
                                }
                                FormsLoggingService.Current.HandleError(routingContext, e);
                            }
                        }
                    }
                }
            }
        }

        private void PollingEmailInternal()
        {
            while (pollingStart)
            {
                try
                {
                    // -1 makes the later WaitOne block with no timeout. The poller then idles
                    // until pollingEvent is set whenever the server is disabled or no interval was
                    // loaded.
                    int interval = -1;
                    using (var db = new CymeTixEntities())
                    {
                        using (var routingContext = new RoutingEngineAppContext(db))
                        {
                            try
                            {
                                bool emailApprovalEnabled = routingContext.OptionRepository.GetEmailApprovalEnabled();
                                EmailApprovalSetting emailAppSetting = routingContext.OptionRepository.GetEmailApprovalSetting();
                                // Mail is read only when approval is enabled and the approval
                                // setting selects the approval server; both conditions are
                                // required.
                                approvalServerEnabled = emailApprovalEnabled && emailAppSetting == EmailApprovalSetting.EnableEmailApprovalServer;
                                if (approvalServerEnabled)
                                {
                                    var emailSetting = cf_settings.GetSettingsConfig(routingContext);
                                    // Settings are rebuilt only when the raw string differs from
                                    // the last one applied, so an unchanged string keeps the
                                    // existing approvalParam.
                                    if (emailSetting != null && !this.SettingsValue.Equals(emailSetting.setting))
                                    {
                                        approvalParamLock.EnterWriteLock();
                                        try
                                        {
                                            SettingsValue = emailSetting.setting;
                                            EmailParam emailParam = EmailParam.Deserialize(emailSetting.setting);
                                            approvalParam = new EmailApprovalParam
                                            {
                                                ApprovalSMTPServer = emailParam.ApprovalSMTPServer,
                                                ApprovalEmailPort = emailParam.ApprovalEmailPort,
                                                ApprovalEmailNotification = emailParam.EmailSender,
                                                ApprovalEmailUserName = emailParam.ApprovalEmailUserName,
                                                ApprovalDomainUsername = emailParam.ApprovalDomainUsername,
                                                ApprovalEmailPassword = LFEncryptionProvider.Decrypt(emailParam.ApprovalEmailPassword),
                                                ApprovalEmailInbox = emailParam.ApprovalEmailInbox,
                                                ApprovalEmailInterval = emailParam.ApprovalEmailInterval,
                                                ApprovalEmailUseSSL = emailParam.ApprovalEmailUseSSL,
                                                ApprovalEmailUsedAsSharedMail = emailParam.ApprovalEmailUsedAsSharedMail,
                                                ApprovalAuthMode = emailParam.ApprovalAuthMode,
                                                ApprovalClientId = emailParam.ApprovalClientId,
                                                ApprovalClientSecret = LFEncryptionProvider.Decrypt(emailParam.ApprovalClientSecret),
                                                ApprovalTenantId = emailParam.ApprovalTenantId,
                                                ApprovalTokenCache = emailParam.ApprovalTokenCache,
                                            };
                                        }
                                        finally
                                        {
                                            approvalParamLock.ExitWriteLock();
                                        }
                                    }

                                    if (approvalParam != null && approvalParam.ApprovalEmailInterval > 0)
                                    {
                                        // Converts minutes to milliseconds: an interval of 5 gives
                                        // 300000 ms between mailbox reads.
                                        interval = approvalParam.ApprovalEmailInterval * 60000;
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // database first tables may also not be created yet
                                if (e.InnerException is SqlException)
                                {
                                    // A database error, for example when the tables do not exist
                                    // yet, is retried after 10000 ms and not logged. Other errors
                                    // are logged and keep whatever interval was set before the
                                    // failure.
                                    interval = 10000;
                                    SettingsValue = string.Empty;
                                }
                                else
                                {
                                    FormsLoggingService.Current.HandleError(routingContext, e);
                                }
                                // Both paths clear the cached string and the settings. The next
                                // successful cycle then reloads everything, and no mail is read in
                                // this cycle.
                                SettingsValue = string.Empty;
                                approvalParam = null;
                            }
                        }
                    }

                    // WaitOne returns true when the event was set, for a stop or for
                    // SetEmailApproval, and false when the interval ran out. Only a timeout leads
                    // to a mailbox read. A signal sends the loop straight back to re-check
                    // pollingStart and reload settings.
                    bool stop = pollingEvent.WaitOne(interval);
                    using (var db = new CymeTixEntities())
                    {
                        using (var routingContext = new RoutingEngineAppContext(db))
                        {
                            // Reading also requires the latest database check to have enabled the
                            // server and the current settings to pass IsValid.
                            if (approvalServerEnabled && !stop && routingContext != null && approvalParam != null && approvalParam.IsValid)
                            {
                                // In Google mode the mailbox is read through the API client with
                                // the stored token cache, not through IMAP.
                                if (approvalParam.ApprovalAuthMode == (int)MailAuthMode.Google)
                                {
                                    var scopes = GoogleOAuth2Client.GetOAuth2GoogleModifyScopes(routingContext);
                                    var googleMailClient = new GoogleOAuth2Client(approvalParam.ApprovalClientId, approvalParam.ApprovalClientSecret, null, scopes, approvalParam.ApprovalEmailUserName, approvalParam.ApprovalTokenCache);
                                    var reader = new GoogleApiReadMailHelper(googleMailClient);
                                    ReadMailbox(reader);
                                }
                                else
                                {
                                    using (var miClient = new Imap())
                                    {
                                        if (approvalParam.ApprovalEmailUseSSL)
                                        {
                                            // The certificate check is attached only when SSL is
                                            // requested.
                                            miClient.ServerCertificateValidate += ValidateSSL;
                                        }

                                        try
                                        {
                                            // This mode logs in with host, port and password. A
                                            // shared mailbox passes both the mailbox address and
                                            // the domain username to PLAIN login. Otherwise the
                                            // domain username is used when it is set, and the
                                            // mailbox address when it is not.
                                            if (approvalParam.ApprovalAuthMode == (int)MailAuthMode.SMTP)
                                            {
                                                // login into the email account
                                                miClient.Connect(approvalParam.ApprovalSMTPServer, approvalParam.ApprovalEmailPort, approvalParam.ApprovalEmailUseSSL);
                                                if (approvalParam.ApprovalEmailUsedAsSharedMail)
                                                {
                                                    miClient.LoginPLAIN(approvalParam.ApprovalEmailUserName, approvalParam.ApprovalDomainUsername, approvalParam.ApprovalEmailPassword);
                                                }
                                                else
                                                {
                                                    miClient.UseBestLogin(!string.IsNullOrEmpty(approvalParam.ApprovalDomainUsername) ? approvalParam.ApprovalDomainUsername : approvalParam.ApprovalEmailUserName, approvalParam.ApprovalEmailPassword);
                                                }
                                            }
                                            else
                                            {
                                                // Every mode other than Google and SMTP reaches this
                                                // branch. It connects over SSL on the library's
                                                // default port, gets an access token from the
                                                // Microsoft 365 OAuth2 client, and logs in with the
                                                // token taken from Item2.
                                                miClient.ConnectSSL(approvalParam.ApprovalSMTPServer);
                                                var ms365Client = new OAuth2Client(approvalParam.ApprovalClientId, approvalParam.ApprovalClientSecret, approvalParam.ApprovalTenantId, null, approvalParam.ApprovalTokenCache);
                                                var result = UnwrapAggregateException(() =>
                                                {
                                                    return ms365Client.AcquireAccessToken(OAuth2Client.GetImapOAuth2Ms365Scopes(routingContext));
                                                });

                                                miClient.LoginOAUTH2(approvalParam.ApprovalEmailUserName, result.Item2);
                                            }
                                        }
                                        catch (ServerException e)
                                        {
                                            // Connect and login server errors become a logged
                                            // error that carries the server and port. The outer
                                            // catch then records it, and the poll loop continues.
                                            throw CymeTixExceptionFactory.Current.NewExceptionToLog(e, FormsErrorCode.FailedToConnectServer, approvalParam.ApprovalSMTPServer, approvalParam.ApprovalEmailPort);
                                        }

                                        var reader = new ImapReadMailHelper(miClient);
                                        ReadMailbox(reader);
                                        // Closes with expunge and ignores any errors from the
                                        // close, so a failed close does not turn a completed read
                                        // into a failed cycle.
                                        IgnoreExceptions(() => miClient.Close(expunge: true));
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    using (var db = new CymeTixEntities())
                    {
                        using (var routingContext = new RoutingEngineAppContext(db))
                        {
                            FormsLoggingService.Current.HandleError(routingContext, e);
                        }
                    }
                }
            }
        }

        private void ReadMailbox(IReadMailHelper reader)
        {
            // Each id returned here is processed once in this pass.
            List<string> items = reader.SearchInboxUnseen();
            if (items.Count() > 0)
            {
                FormsLoggingService.Current.LogInfo("Read " + approvalParam.ApprovalEmailUserName);
            }
            foreach (var id in items)
            {
                byte[] txtContent = reader.ReadInbox(id);
                IMail email = new MailBuilder().CreateFromEml(txtContent);

                // Only messages that carry a References header, which replies do, are handled.
                // Other unseen messages are read but produce no items.
                if (email.References != null && email.References.Count > 0)
                {
                    // The first reference is treated as the start of the thread, and the
                    // configured inbox is searched for messages that match it.
                    string messageId = email.References[0];
                    List<string> results = reader.Search(messageId, approvalParam.ApprovalEmailInbox);
                    List<IMail> conversation = new List<IMail>();
                    if (results != null && results.Count > 0)
                    {
                        foreach (string itemId in results)
                        {
                            byte[] content = reader.Read(itemId);

                            IMail item = new MailBuilder().CreateFromEml(content);
                            // Only messages with the X-CYMETIX header join the conversation, with
                            // the header name matched case-insensitively. If none match, nothing
                            // is queued for this reply.
                            if (item.Headers.AllKeys != null && item.Headers.AllKeys.Contains("X-CYMETIX", StringComparer.OrdinalIgnoreCase) == true)
                            {
                                conversation.Add(item);
                            }
                        }

                        // get conversation participants' emails
                        string[] conversationParticipants = conversation.Select(item => item.From[0].Address).ToArray();

                        // process latest reply in the thread
                        string action = null;
                        // The first non-blank line of the reply becomes the action. The first
                        // non-blank line after it that is not a separator becomes the comment. For
                        // "Approve", "", "Looks good", "From: x" the result is action "Approve"
                        // and comment "Looks good".
                        string comment = null;
                        // The reply's sender is recorded for every queued item and later receives
                        // any processing error.
                        string submitterEmail = email.Sender.Address;

                        // The body is split on Environment.NewLine and each line is trimmed, so
                        // spaces around the action word are removed.
                        var lines = email.GetBodyAsText().Split(new string[] { Environment.NewLine }, StringSplitOptions.None).Select(b => b.Trim());

                        // The scan stops early at a line that contains a participant's address,
                        // which is where quoted earlier messages usually begin. In that case the
                        // comment stays null.
                        foreach (var line in lines)
                        {
                            // at this point we have read action. no need to continue
                            if (!string.IsNullOrEmpty(action))
                            {
                                // email sender address
                                if (conversationParticipants.Any(item => line.IndexOf(item, StringComparison.OrdinalIgnoreCase) >= 0))
                                {
                                    break;
                                }

                                // splitter between replies
                                if (ReplyChainSplitterRegex.IsMatch(line))
                                {
                                    continue;
                                }

                                // Comments are capped at 2000 characters. An empty line leaves the
                                // comment empty, and the scan moves to the next line.
                                comment = line.Substring(0, Math.Min(line.Length, 2000));
                                if (!string.IsNullOrEmpty(comment))
                                {
                                    break;
                                }

                                continue;
                            }

                            if (string.IsNullOrEmpty(action) && !string.IsNullOrEmpty(line) && line != NonBreakingSpace)
                            {
                                // Any U+00A0 characters inside the action are turned into normal
                                // spaces.
                                action = line.Replace(NonBreakingSpace, " ");
                            }
                        }

                        // add item to queue for processing
                        foreach (IMail item in conversation)
                        {
                            // Each tagged message in the conversation yields its own item, keyed
                            // by its X-CYMETIX value. All items from one reply share the same
                            // action, comment and submitter. The action is null if the body has no
                            // non-blank line.
                            string resumeToken = item.Headers["X-CYMETIX"];
                            EmailApprovalItem approvalItem = new EmailApprovalItem()
                            {
                                ResumeId = resumeToken,
                                Action = action,
                                Comment = comment,
                                SubmitterEmail = submitterEmail,
                            };
                            approvalItems.Add(approvalItem);
                        }
                    }
                }
            }
        }

        private void ValidateSSL(object sender, ServerCertificateValidateEventArgs e)
        {
            // Masking out the ignored errors and checking for None accepts a certificate only when
            // every remaining error bit is clear. With nothing ignored, any policy error rejects
            // it.
            if ((e.SslPolicyErrors & ~SSLValidateIgnoredErrors) == SslPolicyErrors.None)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }
        }

        /// <summary>
        /// Starts the service.
        /// </summary>
        public void ServiceStart(object[] args)
        {
            try
            {
                // The flag is set before the event, so the controller reads true when it wakes.
                approvalStart = true;
                // Setting the event before the thread exists is fine, because the auto-reset event
                // stays signalled until the new thread's first wait.
                approvalEvent.Set();

                approvalThread = new Thread(ApprovalEmail) { IsBackground = true, Name = "EmailApprovalServiceStart" };
                approvalThread.Start(this);
                FormsLoggingService.Current.LogInfo("Email approval thread started successfully.", "Routing engine onStart evt");
            }
            catch (Exception e)
            {
                using (var db = new CymeTixEntities())
                {
                    using (var routingContext = new RoutingEngineAppContext(db))
                    {
                        FormsLoggingService.Current.HandleError(routingContext, e);
                        approvalThread = null;
                    }
                }
            }
        }

        /// <summary>
        /// Stops the service.
        /// </summary>
        public void ServiceStop()
        {
            try
            {
                // Clearing the flag and then setting the event tells the controller to shut down.
                // The untimed Join then blocks until the controller has stopped the poller and the
                // processor, each with a 3000 ms limit before abort.
                approvalStart = false;
                approvalEvent.Set();
                approvalThread?.Join();
            }
            catch (Exception e)
            {
                using (var db = new CymeTixEntities())
                {
                    using (var routingContext = new RoutingEngineAppContext(db))
                    {
                        FormsLoggingService.Current.HandleError(routingContext, e);
                    }
                }
            }
            finally
            {
                approvalThread = null;
            }
        }

        public void SetEmailApproval()
        {
            // Wakes the poller early. The wake-up counts as a signal, so this cycle reads no mail
            // and the next cycle reloads the settings immediately. With no poller waiting, the
            // event stays set until the next poller's first wait.
            pollingEvent.Set();
        }

        /// <summary>
        /// Tests the settings as given, not the loaded approvalParam. A connect failure becomes
        /// FailedToConnectSMTPServer naming "server:port", for example "server:993". Login and
        /// inbox-select failures are rethrown unchanged.
        /// </summary>
        private void CheckCustomIMAPServer(EmailParam emailParam)
        {
            using (var miClient = new Imap())
            {
                if (emailParam.ApprovalEmailUseSSL)
                {
                    miClient.ServerCertificateValidate += ValidateSSL;
                }

                //connect and equal to use SSL
                try
                {
                    miClient.Connect(emailParam.ApprovalSMTPServer, emailParam.ApprovalEmailPort, emailParam.ApprovalEmailUseSSL);
                }
                catch (ServerException e)
                {
                    string server = $"{emailParam.ApprovalSMTPServer}:{emailParam.ApprovalEmailPort}";
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(e, FormsErrorCode.FailedToConnectSMTPServer, server);
                }

                // try login and access inbox
                try
                {
                    if (emailParam.ApprovalEmailUsedAsSharedMail)
                    {
                        miClient.LoginPLAIN(emailParam.ApprovalEmailUserName, emailParam.ApprovalDomainUsername, emailParam.ApprovalEmailPassword);
                    }
                    else
                    {
                        miClient.UseBestLogin(!string.IsNullOrEmpty(emailParam.ApprovalDomainUsername) ? emailParam.ApprovalDomainUsername : emailParam.ApprovalEmailUserName, emailParam.ApprovalEmailPassword);
                    }

                    //select inbox
                    miClient.Select(emailParam.ApprovalEmailInbox);
                }
                catch (ServerException)
                {
                    throw;
                }
                // Reached only when the connect, the login and the inbox select all succeed.
                IgnoreExceptions(() => miClient.Close(expunge: true));
            }
        }

        /// <summary>
        /// Connects over SSL on the default port, yet the error text still reports the configured
        /// port. The token comes from an OAuth2Client built directly from the settings being
        /// tested.
        /// </summary>
        private void CheckMs365IMAPServer(EmailParam emailParam)
        {
            using (var miClient = new Imap())
            {
                //connect and equal to use SSL
                try
                {
                    miClient.ConnectSSL(emailParam.ApprovalSMTPServer);
                }
                catch (ServerException e)
                {
                    string server = $"{emailParam.ApprovalSMTPServer}:{emailParam.ApprovalEmailPort}";
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(e, FormsErrorCode.FailedToConnectSMTPServer, server);
                }

                // try login and access inbox
                try
                {
                    using (var db = new CymeTixEntities())
                    {
                        using (var routingContext = new RoutingEngineAppContext(db))
                        {
                            var oauth2Client = new OAuth2Client(emailParam);
                            var result = UnwrapAggregateException(() =>
                            {
                                return oauth2Client.AcquireAccessToken(OAuth2Client.GetImapOAuth2Ms365Scopes(routingContext));
                            });
                            miClient.LoginOAUTH2(emailParam.ApprovalEmailUserName, result.Item2);
                            // Selecting the inbox proves that the account can open the configured
                            // folder.
                            miClient.Select(emailParam.ApprovalEmailInbox);
                        }
                    }
                }
                catch (ServerException)
                {
                    throw;
                }
                IgnoreExceptions(() => miClient.Close(expunge: true));
            }
        }

        /// <summary>
        /// In Google mode the inbox setting is checked as a label through the API client, using the
        /// same scopes as the poller.
        /// </summary>
        private async Task CheckGoogleApiServer(EmailParam emailParam)
        {
            using (var db = new CymeTixEntities())
            {
                using (var routingContext = new RoutingEngineAppContext(db))
                {
                    var scopes = GoogleOAuth2Client.GetOAuth2GoogleModifyScopes(routingContext);
                    var oauth2Client = new GoogleOAuth2Client(emailParam.ApprovalClientId, emailParam.ApprovalClientSecret, null, scopes, emailParam.ApprovalEmailUserName, emailParam.ApprovalTokenCache);
                    await oauth2Client.CheckLabel(emailParam.ApprovalEmailInbox).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Dispatches on the auth mode: Google goes to the API check, OAuth to the Microsoft 365
        /// check, and every other value to the host/port IMAP check. Failures reach the caller as
        /// exceptions.
        /// </summary>
        public async Task TestEmailApproval(EmailParam emailParam)
        {
            if (emailParam.ApprovalAuthMode == (int)MailAuthMode.Google)
            {
                await CheckGoogleApiServer(emailParam).ConfigureAwait(false);
            }
            else if (emailParam.ApprovalAuthMode == (int)MailAuthMode.OAuth)
            {
                CheckMs365IMAPServer(emailParam);
            }
            else
            {
                CheckCustomIMAPServer(emailParam);
            }
        }
    }
}
