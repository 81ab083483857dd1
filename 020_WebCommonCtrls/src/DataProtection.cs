/*
 * Encrypts and decrypts strings with Windows DPAPI through ProtectedData, using machine scope by
 * default, and reads a password attribute from an XML node in whichever of three stored forms it
 * appears. Ciphertext travels as base-64 text of the protected UTF-8 bytes. Empty input maps to an
 * empty string in both directions. ReadPassword tries the machine-encrypted attribute first, then
 * the user-encrypted one, then plain text, and returns null when none is present.
 */
namespace WebCommonCtrls
{
    using System;
    using System.Text;
    using System.Security.Cryptography;
    using System.Xml.XPath;

    public static class DataProtection
    {
        private const string UnencryptedPasswordAttribute = "Password";
        private const string UserEncryptedPasswordAttribute = "EncryptedPassword";
        private const string MachineEncryptedPasswordAttribute = "EncryptedPasswordM";

        /// <summary>
        /// Exposes the name of the machine-scope attribute; ReadPassword looks for this attribute
        /// first.
        /// </summary>
        public static string EntryptedPasswordAttribute
        {
            get { return MachineEncryptedPasswordAttribute; }
        }

        #region DataProtection members

        /// <summary>
        ///   The method uses the System.
        ///   Security.Cryptography.ProtectedData class to encrypt a string and return the results
        ///   as a base-64 string.
        ///   we will encrypt it at LocalMachine level.
        /// </summary>
        /// <param name = "plain"></param>
        /// <returns></returns>
        public static string Encrypt(string plain)
        {
            return (Encrypt(plain, DataProtectionScope.LocalMachine));
        }

        private static string Encrypt(string plain, DataProtectionScope scope)
        {
            if (string.IsNullOrEmpty(plain))
                return ("");
            //encrypt data
            var data = Encoding.UTF8.GetBytes(plain);
            // No extra entropy is passed, so decryption needs only the same scope: the same
            // machine for LocalMachine, or the same user profile for CurrentUser.
            byte[] encrypted = ProtectedData.Protect(data, null, scope);
            //return as base64 string
            return (Convert.ToBase64String(encrypted));
        }

        /// <summary>
        ///   The method uses the System.
        ///   Security.Cryptography.ProtectedData class to decrypt a string and return the results
        ///   as a string.
        ///   we will decrypt it at LocalMachine level.
        /// </summary>
        /// <param name = "cipher"></param>
        /// <returns></returns>
        public static string Decrypt(string cipher)
        {
            return (Decrypt(cipher, DataProtectionScope.LocalMachine));
        }

        private static string Decrypt(string cipher, DataProtectionScope scope)
        {
            // Null or empty cipher returns an empty string. Text that is not base-64 makes
            // FromBase64String throw FormatException, and data protected under another machine or
            // user makes Unprotect throw CryptographicException.
            if (string.IsNullOrEmpty(cipher))
                return ("");
            //parse base64 string
            var data = Convert.FromBase64String(cipher);
            var decrypted = ProtectedData.Unprotect(data, null, scope);
            //return as string
            return (Encoding.UTF8.GetString(decrypted));
        }

        /// <summary>
        /// Returns the current node's password.  This function correctly accounts for security mechanisms,
        /// returning the password in a known, comparable state regardless of how it is actually stored
        /// in the XML file.
        /// </summary>
        /// <param name="nav"></param>
        /// <returns></returns>
        public static string ReadPassword(XPathNavigator nav)
        {
            string pwd;
            // Each successful MoveToAttribute leaves the navigator on the attribute; each branch
            // moves it back to the owning element.
            if (nav.MoveToAttribute(DataProtection.EntryptedPasswordAttribute, ""))
            {
                // password is encrypted at the machine level
                pwd = DataProtection.Decrypt(nav.Value);
                nav.MoveToParent();
            }
            else
                if (nav.MoveToAttribute(DataProtection.UserEncryptedPasswordAttribute, ""))
                {
                    // password is encrypted at the user level
                    pwd = DataProtection.Decrypt(nav.Value, DataProtectionScope.CurrentUser);
                    nav.MoveToParent();
                }
                else
                    if (nav.MoveToAttribute(DataProtection.UnencryptedPasswordAttribute, ""))
                    {
                        pwd = nav.Value;
                        nav.MoveToParent();
                    }
                    else
                    {
                        // None of the three attributes exists, so null means no password is
                        // stored.
                        return null;
                    }

            return pwd;
        }
        #endregion
    }
}
