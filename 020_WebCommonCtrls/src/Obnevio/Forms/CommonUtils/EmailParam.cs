using System;
using System.IO;
using System.Xml.Serialization;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The e-mail settings of the server: the SMTP server that sends and the mailbox that takes
    /// e-mail approvals. They are stored as XML in the e-mail row of cf_settings; the passwords
    /// and the client secret are stored encrypted (LFEncryptionProvider).
    /// </summary>
    [Serializable]
    public class EmailParam
    {
        public string SMTPServer { get; set; }
        public int EmailPort { get; set; }
        public string EmailUserName { get; set; }
        public string EmailPassword { get; set; }
        public string EmailSender { get; set; }
        public bool EmailUseSSL { get; set; }
        public string DomainPrefix { get; set; }

        public string ApprovalSMTPServer { get; set; }
        public int ApprovalEmailPort { get; set; }
        public string ApprovalEmailUserName { get; set; }
        public string ApprovalDomainUsername { get; set; }
        public string ApprovalEmailPassword { get; set; }
        public string ApprovalEmailInbox { get; set; }
        public int ApprovalEmailInterval { get; set; }
        public bool ApprovalEmailUseSSL { get; set; }
        public bool ApprovalEmailUsedAsSharedMail { get; set; }
        public int ApprovalAuthMode { get; set; }
        public string ApprovalClientId { get; set; }
        public string ApprovalClientSecret { get; set; }
        public string ApprovalTenantId { get; set; }
        public string ApprovalTokenCache { get; set; }

        public static string Serialize(EmailParam param)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(EmailParam)).Serialize(writer, param);
                return writer.ToString();
            }
        }

        /// <summary>
        /// The settings stored in the text; empty settings when there is no text.
        /// </summary>
        public static EmailParam Deserialize(string setting)
        {
            return _Read<EmailParam>(setting);
        }

        /// <summary>
        /// A message to be sent with the stored settings: sender and SMTP server filled in.
        /// </summary>
        public static EmailMessage GetEmailMessage(string setting)
        {
            return _Read<EmailMessage>(setting);
        }

        private static T _Read<T>(string setting) where T : EmailParam, new()
        {
            if (string.IsNullOrWhiteSpace(setting))
            {
                return new T();
            }
            // The stored element is EmailParam; a message reads the same elements.
            var serializer = new XmlSerializer(typeof(T), new XmlRootAttribute(nameof(EmailParam)));
            using (var reader = new StringReader(setting))
            {
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
