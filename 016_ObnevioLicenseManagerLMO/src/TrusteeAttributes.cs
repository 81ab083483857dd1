/*
 * Holds a trustee's attributes as AttributeValue objects keyed by name and converts them to and
 * from the service's form, where each value is a plain string. Reading from the service wraps each
 * string in an AttributeValue; writing back sends each value as its ToString text and keeps null
 * as null. GetTrusteeAttributesEx fetches one TrusteeAttributes per component through the service
 * client, using the database's session token.
 */
using System;
using System.Collections.Generic;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// The attributes of a trustee, keyed by attribute name.
    /// </summary>
    public class TrusteeAttributes
    {
        private Dictionary<string, AttributeValue> m_Attributes = new Dictionary<string, AttributeValue>();

        public TrusteeAttributes()
        {
        }

        /// <summary>
        /// A null service object, or one with a null dictionary, gives an empty set instead of
        /// failing.
        /// </summary>
        internal TrusteeAttributes(LicenseManagerService.TrusteeAttributes attributes)
        {
            if (attributes == null || attributes.Attributes == null)
                return;
            foreach (KeyValuePair<string, string> kvp in attributes.Attributes)
                m_Attributes[kvp.Key] = new AttributeValue() { Value = kvp.Value };
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so entries added or changed through it are the
        /// ones ToLMSTrusteeAttributes sends.
        /// </summary>
        public Dictionary<string, AttributeValue> Attributes
        {
            get { return m_Attributes; }
        }

        internal LicenseManagerService.TrusteeAttributes ToLMSTrusteeAttributes()
        {
            var attributes = new LicenseManagerService.TrusteeAttributes() { Attributes = new Dictionary<string, string>() };
            foreach (KeyValuePair<string, AttributeValue> kvp in m_Attributes)
                attributes.Attributes[kvp.Key] = kvp.Value.Value == null ? null : kvp.Value.Value.ToString();
            return attributes;
        }

        /// <summary>
        /// The attributes of a trustee for every component present in the database, keyed by
        /// component.
        /// </summary>
        internal static Dictionary<string, TrusteeAttributes> GetTrusteeAttributesEx(Database database, string sid)
        {
            try
            {
                using (LicenseManagerClientWrapper clientProxy = database.Server.GetServiceInterface())
                {
                    Dictionary<string, TrusteeAttributes> dictAttributes = new Dictionary<string, TrusteeAttributes>();
                    // Each entry the service returns becomes one TrusteeAttributes under the same
                    // component key, converted by the constructor above.
                    foreach (KeyValuePair<string, LicenseManagerService.TrusteeAttributes> attrPair in clientProxy.Client.GetTrusteeAttributesEx(database.GetSessionToken(), database.LicenseDatabase, sid, 3, null))
                        dictAttributes[attrPair.Key] = new TrusteeAttributes(attrPair.Value);
                    return dictAttributes;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including in the conversion, leaves as what
                // Utils.ConvertLMException returns.
                throw Utils.ConvertLMException(ex);
            }
        }
    }
}
