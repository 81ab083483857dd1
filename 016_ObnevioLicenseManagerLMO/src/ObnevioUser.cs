using System;
using System.Collections.Generic;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// A user of the server's own user store, who signs in with a name and password.
    /// </summary>
    public class ObnevioUser : User
    {
        private string m_Password;

        /// <summary>
        /// A new, unregistered user of the server's own user store; set its Password, then
        /// Register.
        /// </summary>
        public ObnevioUser(Database database, string name)
            : base(database)
        {
            m_User.Flags = (int)BuiltInProvider.ObnevioUsers;
            Name = name;
        }

        internal ObnevioUser(Database database, LicenseManagerService.User user)
            : base(database, user)
        {
        }

        public override Dictionary<string, TrusteeAttributes> GetTrusteeAttributesEx()
        {
            return TrusteeAttributes.GetTrusteeAttributesEx(m_Database, m_User.SIDString);
        }

        /// <summary>
        /// The password Register sends, or Update once it has been set.
        /// </summary>
        public string Password
        {
            set
            {
                m_Password = value;
                m_Dirty |= ChangeFlags.Password;
            }
        }

        internal override string GetPassword()
        {
            return m_Password;
        }
    }
}
