using System;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// One entry of an object's access control list: the trustee it names and the rights mask
    /// (one of the *AccessRights enums, by object kind) it grants.
    /// </summary>
    public class AccessControlEntry
    {
        private LicenseManagerService.AccessControlEntry m_ACE;

        public AccessControlEntry(string trusteeSID, int accessMask)
        {
            m_ACE = new LicenseManagerService.AccessControlEntry() { TrusteeSID = trusteeSID, AccessMask = accessMask };
        }

        internal AccessControlEntry(LicenseManagerService.AccessControlEntry ace)
        {
            m_ACE = ace;
        }

        internal LicenseManagerService.AccessControlEntry ACE
        {
            get { return m_ACE; }
        }

        public string TrusteeSID
        {
            get { return m_ACE.TrusteeSID; }
        }

        public int AccessMask
        {
            get { return m_ACE.AccessMask; }
            set { m_ACE.AccessMask = value; }
        }
    }
}
