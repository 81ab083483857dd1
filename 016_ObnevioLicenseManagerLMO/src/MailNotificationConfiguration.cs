/*
 * Wraps a service mail notification configuration so callers can choose a mail server and a
 * template by ID, either of which may be null. The public constructor starts from a new service
 * object, while the internal one wraps an object the service returned. InternalObject hands the
 * wrapped object back, and Container uses it to build the dictionary it sends to the server.
 */
using Obnevio.LicenseManager.LMO.LicenseManagerService;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// Configuration of mail notification events
    /// </summary>
    public class MailNotificationConfiguration
    {
        private LicenseManagerService.MailNotificationConfiguration m_Config;

        /// <summary>
        /// ID of a <see cref="Obnevio.LicenseManager.LMO.MailServer"/>, if any. Defaults to null.
        /// </summary>
        public int? MailServerID
        {
            get
            {
                // Reads and writes go straight through to the wrapped service object, which keeps
                // no separate state.
                return m_Config.MailServerID;
            }
            set
            {
                m_Config.MailServerID = value;
            }
        }

        /// <summary>
        /// ID of a <see cref="Obnevio.LicenseManager.LMO.MailNotificationTemplate"/>, if any. Defaults to null.
        /// </summary>
        public int? TemplateID
        {
            get
            {
                return m_Config.TemplateID;
            }
            set
            {
                m_Config.TemplateID = value;
            }
        }

        /// <summary>
        /// Container.SetMailNotificationConfigurations reads this for each value when it builds the
        /// dictionary it sends.
        /// </summary>
        internal LicenseManagerService.MailNotificationConfiguration InternalObject
        {
            get
            {
                return m_Config;
            }
        }

        /// <summary>
        /// Constructs a new MailNotificationConfiguration object.
        /// </summary>
        public MailNotificationConfiguration()
        {
            m_Config = new LicenseManagerService.MailNotificationConfiguration();
        }

        internal MailNotificationConfiguration(LicenseManagerService.MailNotificationConfiguration config)
        {
            m_Config = config;
        }
    }
}
