using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.CommonUtils.Microsoft365OAuth2;
using Obnevio.Forms.EntityModels;
using System;
using System.Linq;
using System.Web;
using WebCommonCtrls;

namespace FormsConfig.Infrastructure
{
    /// <summary>
    /// A singleton class to hold the configuraitons for email servers, including notification and approval
    /// </summary>
    public class EmailInfo
    {
        internal static EmailInfo Current
        {
            get
            {
                lock (EmailInfo.CacheInitLock)
                {
                    if (EmailInfo.CachedInfo == null)
                    {
                        EmailInfo.CachedInfo = new EmailInfo
                        {
                            SMTPClientTimeout = 200,
                            EmailPort = 25,
                            ApprovalEmailPort = 143,
                            ApprovalEmailInterval = 0
                        };
                        EmailInfo.ReloadCache();
                    }
                    return EmailInfo.CachedInfo;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Specifies the name of the Simple Mail Transfer Protocol server.
        /// </summary>
        public string SMTPServer { get; set; }
        
        /// <summary>
        /// Gets or sets the timeout value after which sending an email to the SMTP server is terminated.
        /// </summary>
        public int SMTPClientTimeout { get; set; }
        
        /// <summary>
        /// Gets or sets the Specifies the port number of the Simple Mail Transfer Protocol server.
        /// </summary>
        public int EmailPort { get; set; }
        
        /// <summary>
        /// Gets or sets the Specifies the user name that the server uses to authenticate the client.
        /// </summary>
        public string EmailUserName { get; set; }
        
        /// <summary>
        /// Gets or sets the Specifies the password that the server uses to authenticate the client.
        /// </summary>
        public string EmailPassword { get; set; }
        
        /// <summary>
        /// Gets or sets the Specifies the address from which mail is sent.
        /// </summary>
        public string EmailSender { get; set; }
        
        /// <summary>
        /// Gets or sets a boolean value indicate whether SSL is used or not.
        /// </summary>
        public bool EmailUseSSL { get; set; }
        
        /// <summary>
        /// Gets or sets the Specifies the name of the Internet Mail Access Protocol server.
        /// </summary>
        public string ApprovalSMTPServer { get; set; }
        
        /// <summary>
        /// Gets or sets the Specifies the port number of the Internet Mail Access Protocol server.
        /// </summary>
        public int ApprovalEmailPort { get; set; }
        
        /// <summary>
        /// Gets or sets the Specifies the user name portion of an email address an Internet Mail Access Protocol server uses to authenticate the client.
        /// </summary>
        public string ApprovalEmailUserName { get; set; }
        
        /// <summary>
        /// Gets or sets the Specifies the domain portion of an email address an Internet Mail Access Protocol server uses to authenticate the client.
        /// </summary>
        public string ApprovalDomainUsername { get; set; }
        
        /// <summary>
        /// Gets or sets the Specifies the password that an Internet Mail Access Protocol server uses to authenticate the client.
        /// </summary>
        public string ApprovalEmailPassword { get; set; }
        
        /// <summary>
        /// Gets or sets the name of the email folder to check for approvals.
        /// </summary>
        public string ApprovalEmailInbox { get; set; }
        
        /// <summary>
        /// Gets or sets the frequency in seconds that Obnevio Forms polls the email for approval.
        /// </summary>
        public int ApprovalEmailInterval { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indicate whether SSL is used by the approval email server.
        /// </summary>
        public bool ApprovalEmailUseSSL { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indicate whether the same email mail box is shared by approval and notification.
        /// </summary>
        public bool ApprovalEmailUsedAsSharedMail { get; set; }

        /// <summary>
        /// Gets or sets approval/notification email authentication method.
        /// </summary>
        public int ApprovalAuthMode { get; set; }

        /// <summary>
        /// Gets or sets approval/notification azure AD client ID.
        /// </summary>
        public string ApprovalClientId { get; set; }

        /// <summary>
        /// Gets or sets approval/notification azure AD client secret.
        /// </summary>
        public string ApprovalClientSecret { get; set; }

        /// <summary>
        /// Gets or sets approval/notification azure AD client tenant.
        /// </summary>
        public string ApprovalTenantId { get; set; }

        /// <summary>
        /// Gets or sets approval/notification O365
        /// </summary>
        public string ApprovalTokenCache { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmailInfo"/> class.
        /// </summary>
        public EmailInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmailInfo"/> class from an existing instance
        /// </summary>
        /// <param name="other">an existing instance</param>
        public EmailInfo(EmailInfo other)
        {
            if (CachedInfo != null)
            {
                lock (CachedInfo)
                {
                    this.SMTPServer = other.SMTPServer;
                    this.SMTPClientTimeout = other.SMTPClientTimeout;
                    this.EmailPort = other.EmailPort;
                    this.EmailUserName = other.EmailUserName;
                    this.EmailPassword = string.Equals(other.EmailPassword, EmailInfo.DummyLFPassword) ? CachedInfo.EmailPassword : other.EmailPassword;
                    this.EmailSender = other.EmailSender;
                    this.EmailUseSSL = other.EmailUseSSL;
                    this.ApprovalSMTPServer = other.ApprovalSMTPServer;
                    this.ApprovalEmailPort = other.ApprovalEmailPort;
                    this.ApprovalEmailUserName = other.ApprovalEmailUserName;
                    this.ApprovalDomainUsername = other.ApprovalDomainUsername;
                    this.ApprovalEmailPassword = string.Equals(other.ApprovalEmailPassword, EmailInfo.DummyLFPassword) ? CachedInfo.ApprovalEmailPassword : other.ApprovalEmailPassword;
                    this.ApprovalEmailInbox = other.ApprovalEmailInbox;
                    this.ApprovalEmailInterval = other.ApprovalEmailInterval;
                    this.ApprovalEmailUseSSL = other.ApprovalEmailUseSSL;
                    this.ApprovalEmailUsedAsSharedMail = other.ApprovalEmailUsedAsSharedMail;
                    this.ApprovalAuthMode = other.ApprovalAuthMode;
                    this.ApprovalClientId = other.ApprovalClientId;
                    this.ApprovalClientSecret = other.ApprovalClientSecret;
                    this.ApprovalTenantId = other.ApprovalTenantId;
                    this.ApprovalTokenCache = other.ApprovalTokenCache;
                }
            }
            else
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.CannotRetrieveEmailInfo);
            }
        }

        /// <summary>
        /// A method to reload info from databaes. internal method
        /// </summary>
        private static void ReloadCache()
        {
            lock (CachedInfo)
            {
                // initial settings
                CachedInfo.SMTPServer = string.Empty;
                CachedInfo.SMTPClientTimeout = 200;
                CachedInfo.EmailPort = 25;
                CachedInfo.EmailUserName = string.Empty;
                CachedInfo.EmailPassword = string.Empty;
                CachedInfo.EmailSender = string.Empty;
                CachedInfo.EmailUseSSL = false;
                CachedInfo.ApprovalSMTPServer = string.Empty;
                CachedInfo.ApprovalEmailPort = 143;
                CachedInfo.ApprovalEmailUserName = string.Empty;
                CachedInfo.ApprovalDomainUsername = string.Empty;
                CachedInfo.ApprovalEmailPassword = string.Empty;
                CachedInfo.ApprovalEmailInbox = string.Empty;
                CachedInfo.ApprovalEmailInterval = 0;
                CachedInfo.ApprovalEmailUseSSL = false;
                CachedInfo.ApprovalEmailUsedAsSharedMail = false; // By default, use separate email boxes for approval and notification
                CachedInfo.ApprovalAuthMode = (int)AuthenticationMode.NTCredential;
                CachedInfo.ApprovalClientId = string.Empty;
                CachedInfo.ApprovalClientSecret = string.Empty;
                CachedInfo.ApprovalTenantId = string.Empty;
                CachedInfo.ApprovalTokenCache = string.Empty;

                string connectionString = DatabaseInfo.Current.EntityConnectionString;
                if (!string.IsNullOrEmpty(connectionString))
                {
                    PasswordUpgradeHelper helper = new (connectionString);
                    LFEncryptionProvider.InitEncryptionKey(helper.CheckEncryptionKey());

                    // load config
                    using FormsConfigContext context = new (connectionString);
                    cf_settings settings = cf_settings.GetEmailConfig(context);
                    if (settings != null)
                    {
                        EmailParam param = EmailParam.Deserialize(settings.setting);
                        CachedInfo.SMTPServer = param.SMTPServer;
                        CachedInfo.EmailPort = param.EmailPort;
                        CachedInfo.EmailUserName = param.EmailUserName;
                        CachedInfo.EmailPassword = LFEncryptionProvider.Decrypt(param.EmailPassword);
                        CachedInfo.EmailSender = param.EmailSender;
                        CachedInfo.EmailUseSSL = param.EmailUseSSL;
                        CachedInfo.ApprovalSMTPServer = param.ApprovalSMTPServer;
                        CachedInfo.ApprovalEmailPort = param.ApprovalEmailPort;
                        CachedInfo.ApprovalEmailUserName = param.ApprovalEmailUserName;
                        CachedInfo.ApprovalDomainUsername = param.ApprovalDomainUsername;
                        CachedInfo.ApprovalEmailPassword = LFEncryptionProvider.Decrypt(param.ApprovalEmailPassword);
                        CachedInfo.ApprovalEmailInbox = param.ApprovalEmailInbox;
                        CachedInfo.ApprovalEmailInterval = param.ApprovalEmailInterval;
                        CachedInfo.ApprovalEmailUseSSL = param.ApprovalEmailUseSSL;
                        CachedInfo.ApprovalEmailUsedAsSharedMail = param.ApprovalEmailUsedAsSharedMail;
                        CachedInfo.ApprovalAuthMode = param.ApprovalAuthMode;
                        CachedInfo.ApprovalClientId = param.ApprovalClientId;
                        CachedInfo.ApprovalClientSecret = LFEncryptionProvider.Decrypt(param.ApprovalClientSecret);
                        CachedInfo.ApprovalTenantId = param.ApprovalTenantId;
                        CachedInfo.ApprovalTokenCache = param.ApprovalTokenCache;

                        using OptionRepository optionRepo = new (context);
                        CachedInfo.SMTPClientTimeout = int.Parse(optionRepo.GetFormsOptions(OptionKeys.EMAIL_TIMEOUT_MS, true, "200"));
                    }
                }
            }
        }

        /// <summary>
        /// A method to retrieve the Exchange scopes that are required by O365 oauth login.
        ///
        /// This has nothing to do with the instance and just retrieve info from configuration file. We attach this method to EmailInfo
        /// class only to keep the cohesion.
        /// </summary>
        /// <returns>An array of string</returns>
        public string[] GetExchangeScopes()
        {
            // get info from server/service
            using FormsConfigContext context = new (DatabaseInfo.Current.EntityConnectionString);
            {
                return OAuth2Client.GetOAuth2ExchangeScopes(context);
            }
        }

        /// <summary>
        /// A method to tell if this instance has same email info with the one loaded from db
        /// </summary>
        /// <returns>True if nothing change. False otherwise.</returns>
        private bool SameWithCachedInfo()
        {
            return string.Equals(this.SMTPServer, EmailInfo.CachedInfo.SMTPServer)
                                && this.SMTPClientTimeout == EmailInfo.CachedInfo.SMTPClientTimeout
                                && this.EmailPort == EmailInfo.CachedInfo.EmailPort
                                && string.Equals(this.EmailUserName, EmailInfo.CachedInfo.EmailUserName)
                                && string.Equals(this.EmailPassword, EmailInfo.CachedInfo.EmailPassword)
                                && string.Equals(this.EmailSender, EmailInfo.CachedInfo.EmailSender)
                                && this.EmailUseSSL == EmailInfo.CachedInfo.EmailUseSSL
                                && string.Equals(this.ApprovalSMTPServer, EmailInfo.CachedInfo.ApprovalSMTPServer)
                                && this.ApprovalEmailPort == EmailInfo.CachedInfo.ApprovalEmailPort
                                && string.Equals(this.ApprovalEmailUserName, EmailInfo.CachedInfo.ApprovalEmailUserName)
                                && string.Equals(this.ApprovalDomainUsername, EmailInfo.CachedInfo.ApprovalDomainUsername)
                                && string.Equals(this.ApprovalEmailPassword, EmailInfo.CachedInfo.ApprovalEmailPassword)
                                && string.Equals(this.ApprovalEmailInbox, EmailInfo.CachedInfo.ApprovalEmailInbox)
                                && this.ApprovalEmailInterval == EmailInfo.CachedInfo.ApprovalEmailInterval
                                && this.ApprovalEmailUseSSL == EmailInfo.CachedInfo.ApprovalEmailUseSSL
                                && this.ApprovalEmailUsedAsSharedMail == EmailInfo.CachedInfo.ApprovalEmailUsedAsSharedMail
                                && this.ApprovalAuthMode == EmailInfo.CachedInfo.ApprovalAuthMode
                                && string.Equals(this.ApprovalClientId, EmailInfo.CachedInfo.ApprovalClientId)
                                && string.Equals(this.ApprovalClientSecret, EmailInfo.CachedInfo.ApprovalClientSecret)
                                && string.Equals(this.ApprovalTenantId, EmailInfo.CachedInfo.ApprovalTenantId)
                                && string.Equals(this.ApprovalTokenCache, EmailInfo.CachedInfo.ApprovalTokenCache);
        }

        /// <summary>
        /// A method to retrieve an instance with mask sensitive info
        /// </summary>
        /// <returns>An instance with masked info</returns>
        public EmailInfo GetDisplayEmailInfo()
        {
            EmailInfo displayInfo = GetEmailInfo();
            displayInfo.ApprovalClientSecret = DummyStringMaker(displayInfo.ApprovalClientSecret);
            return displayInfo;
        }

        /// <summary>
        /// A method to get the client secret from current cached email info.
        /// </summary>
        /// <param name="secret">A client secret or empty string or null</param>
        /// <returns>Current client secret if input value is masked. Same value will return otherwise.</returns>
        public string GetAccurateClientClientSecret(string secret)
        {
            if (string.IsNullOrEmpty(secret))
            {
                return secret;
            }

            if (string.Equals(DummyStringMaker(ApprovalClientSecret), secret))
            {
                return ApprovalClientSecret;
            }

            // user wants to update client secret, use the new one.
            return secret;
        }

        /// <summary>
        /// A trick here for masked client secret. This must be called from EmailConfiguration class in order to retrieve the accurate
        /// client secret from the cached info. This class currently doesn't distinguish if the passed info are retrieved from configuration
        /// tool via APIs, so we have to assume all instance from user input are masked string.
        /// </summary>
        public void RetrieveFromDisplayInfo()
        {
            lock (CachedInfo)
            {
                ReloadCache();
                if (!string.IsNullOrEmpty(ApprovalClientSecret) && this.DummyStringMaker(EmailInfo.CachedInfo.ApprovalClientSecret) == ApprovalClientSecret)
                {
                    ApprovalClientSecret = CachedInfo.ApprovalClientSecret;
                }
            }
        }

        /// <summary>
        /// A method to make a dummy string out of an input.
        /// </summary>
        /// <param name="info">an input</param>
        /// <returns>A masked string</returns>
        private string DummyStringMaker(string info)
        {
            if (string.IsNullOrEmpty(info))
            {
                return string.Empty;
            }

            if (info.Length <= 3)
            {
                return "***";
            }

            int countOfStar = info.Length - 3;
            string stars = new ('*', countOfStar);
            return info.Substring(0, 3) + stars;
        }

        /// <summary>
        /// A method to retrieve an instance with current settings from this server.
        /// </summary>
        /// <returns>an instance with current settings</returns>
        public EmailInfo GetEmailInfo()
        {
            lock (CachedInfo)
            {
                ReloadCache();
                return new EmailInfo
                {
                    SMTPServer = CachedInfo.SMTPServer,
                    SMTPClientTimeout = CachedInfo.SMTPClientTimeout,
                    EmailPort = CachedInfo.EmailPort,
                    EmailUserName = CachedInfo.EmailUserName,
                    EmailPassword = string.IsNullOrEmpty(CachedInfo.EmailPassword) ? string.Empty : EmailInfo.DummyLFPassword,
                    EmailSender = CachedInfo.EmailSender,
                    EmailUseSSL = CachedInfo.EmailUseSSL,
                    ApprovalSMTPServer = CachedInfo.ApprovalSMTPServer,
                    ApprovalEmailPort = CachedInfo.ApprovalEmailPort,
                    ApprovalEmailUserName = CachedInfo.ApprovalEmailUserName,
                    ApprovalDomainUsername = CachedInfo.ApprovalDomainUsername,
                    ApprovalEmailPassword = string.IsNullOrEmpty(CachedInfo.ApprovalEmailPassword) ? string.Empty : EmailInfo.DummyLFPassword,
                    ApprovalEmailInbox = CachedInfo.ApprovalEmailInbox,
                    ApprovalEmailInterval = CachedInfo.ApprovalEmailInterval,
                    ApprovalEmailUseSSL = CachedInfo.ApprovalEmailUseSSL,
                    ApprovalEmailUsedAsSharedMail = CachedInfo.ApprovalEmailUsedAsSharedMail,
                    ApprovalAuthMode = CachedInfo.ApprovalAuthMode,
                    ApprovalClientId = CachedInfo.ApprovalClientId,
                    ApprovalClientSecret = CachedInfo.ApprovalClientSecret,
                    ApprovalTenantId = CachedInfo.ApprovalTenantId,
                    ApprovalTokenCache = CachedInfo.ApprovalTokenCache,
                };
            }
        }

        /// <summary>
        /// A method to save email info to database
        /// </summary>
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="ArgumentException" />
        public void SaveEmailInfo()
        {
            lock (EmailInfo.Current)
            {
                // do nothing if nothing change
                if (SameWithCachedInfo())
                {
                    return;
                }

                // save if changes exist
                string connectionString = DatabaseInfo.Current.EntityConnectionString;
                if (!string.IsNullOrEmpty(connectionString))
                {
                    // set email info
                    using FormsConfigContext context = new (connectionString);
                    cf_settings.SetEmailConfig(
                        context,
                        EmailParam.Serialize(
                            new ()
                            {
                                SMTPServer = this.SMTPServer,
                                EmailPort = this.EmailPort,
                                EmailUserName = this.EmailUserName,
                                EmailPassword = LFEncryptionProvider.Encrypt(this.EmailPassword),
                                EmailSender = this.EmailSender,
                                EmailUseSSL = this.EmailUseSSL,
                                ApprovalSMTPServer = this.ApprovalSMTPServer,
                                ApprovalEmailPort = this.ApprovalEmailPort,
                                ApprovalEmailUserName = this.ApprovalEmailUserName,
                                ApprovalDomainUsername = this.ApprovalDomainUsername,
                                ApprovalEmailPassword = LFEncryptionProvider.Encrypt(this.ApprovalEmailPassword),
                                ApprovalEmailInbox = this.ApprovalEmailInbox,
                                ApprovalEmailInterval = this.ApprovalEmailInterval,
                                ApprovalEmailUseSSL = this.ApprovalEmailUseSSL,
                                ApprovalEmailUsedAsSharedMail = this.ApprovalEmailUsedAsSharedMail,
                                ApprovalAuthMode = this.ApprovalAuthMode,
                                ApprovalClientId = this.ApprovalClientId,
                                ApprovalClientSecret = LFEncryptionProvider.Encrypt(this.ApprovalClientSecret),
                                ApprovalTenantId = this.ApprovalTenantId,
                                ApprovalTokenCache = this.ApprovalTokenCache
                            }));

                    // set SMTP timeout
                    using (OptionRepository optionRepo = new (context))
                    {
                        optionRepo.SetFormsOptions(OptionKeys.EMAIL_TIMEOUT_MS, this.SMTPClientTimeout.ToString(), true);
                    }
                    context.Commit();
                }

                // save info to Cache
                EmailInfo.CachedInfo.SMTPServer = this.SMTPServer;
                EmailInfo.CachedInfo.SMTPClientTimeout = this.SMTPClientTimeout;
                EmailInfo.CachedInfo.EmailPort = this.EmailPort;
                EmailInfo.CachedInfo.EmailUserName = this.EmailUserName;
                EmailInfo.CachedInfo.EmailPassword = this.EmailPassword;
                EmailInfo.CachedInfo.EmailSender = this.EmailSender;
                EmailInfo.CachedInfo.EmailUseSSL = this.EmailUseSSL;
                EmailInfo.CachedInfo.ApprovalSMTPServer = this.ApprovalSMTPServer;
                EmailInfo.CachedInfo.ApprovalEmailPort = this.ApprovalEmailPort;
                EmailInfo.CachedInfo.ApprovalEmailUserName = this.ApprovalEmailUserName;
                EmailInfo.CachedInfo.ApprovalDomainUsername = this.ApprovalDomainUsername;
                EmailInfo.CachedInfo.ApprovalEmailPassword = this.ApprovalEmailPassword;
                EmailInfo.CachedInfo.ApprovalEmailInbox = this.ApprovalEmailInbox;
                EmailInfo.CachedInfo.ApprovalEmailInterval = this.ApprovalEmailInterval;
                EmailInfo.CachedInfo.ApprovalEmailUseSSL = this.ApprovalEmailUseSSL;
                EmailInfo.CachedInfo.ApprovalEmailUsedAsSharedMail = this.ApprovalEmailUsedAsSharedMail;
                EmailInfo.CachedInfo.ApprovalAuthMode = this.ApprovalAuthMode;
                EmailInfo.CachedInfo.ApprovalClientId = this.ApprovalClientId;
                EmailInfo.CachedInfo.ApprovalClientSecret = this.ApprovalClientSecret;
                EmailInfo.CachedInfo.ApprovalTenantId = this.ApprovalTenantId;
                EmailInfo.CachedInfo.ApprovalTokenCache = this.ApprovalTokenCache;
            }
        }

        /// <summary>
        /// A method to retrieve instance of EmailParam from this instance.
        /// </summary>
        /// <returns>instance of EmailParam</returns>
        public EmailParam GetEmailParam()
        {
            return new (){
                SMTPServer = this.SMTPServer,
                EmailPort = this.EmailPort,
                EmailUserName = this.EmailUserName,
                EmailPassword = this.EmailPassword,
                EmailSender = this.EmailSender,
                EmailUseSSL = this.EmailUseSSL,

                ApprovalSMTPServer = this.ApprovalSMTPServer,
                ApprovalEmailPort = this.ApprovalEmailPort,
                ApprovalEmailUserName = this.ApprovalEmailUserName,
                ApprovalDomainUsername = this.ApprovalDomainUsername,
                ApprovalEmailPassword = this.ApprovalEmailPassword,
                ApprovalEmailInbox = this.ApprovalEmailInbox,
                ApprovalEmailInterval = this.ApprovalEmailInterval,
                ApprovalEmailUseSSL = this.ApprovalEmailUseSSL,
                ApprovalEmailUsedAsSharedMail = this.ApprovalEmailUsedAsSharedMail,
                ApprovalAuthMode = this.ApprovalAuthMode,
                ApprovalClientId = this.ApprovalClientId,
                ApprovalClientSecret = this.ApprovalClientSecret,
                ApprovalTenantId = this.ApprovalTenantId,
                ApprovalTokenCache = this.ApprovalTokenCache
            };
        }

        /// <summary>
        /// Member
        /// </summary>
        private static EmailInfo CachedInfo = null;
        private static readonly object CacheInitLock = new ();
        private static string DummyLFPassword = DataProtection.Encrypt("{E59EDBD5-B871-43C1-A45C-DBC6BDF47BCF}").Substring(0, 8);
    }
}
