/*
 * Logs a Windows account on through the LogonUser API and returns a token handle. CloseHandle is
 * exposed so the caller can release that handle. The public overload always uses the
 * network-cleartext logon type and the default provider.
 */
namespace WebCommonCtrls
{
    using System;
    using System.Runtime.InteropServices;

    public class WindowsImpersonation
    {
        /// <summary>
        /// Numeric logon type codes passed unchanged to LogonUser.
        /// </summary>
        private enum LOGON_TYPE : int
        {
            LOGON32_LOGON_INTERACTIVE = 2,
            LOGON32_LOGON_NETWORK = 3,
            LOGON32_LOGON_NETWORK_CLEARTEXT = 8,
            LOGON32_LOGON_SERVICE = 5,
        }

        private enum LOGON_PROVIDER : int
        {
            LOGON32_PROVIDER_DEFAULT = 0,
            LOGON32_PROVIDER_WINNT35 = 1,
            LOGON32_PROVIDER_WINNT40 = 2,
            LOGON32_PROVIDER_WINNT50 = 3,
        }
        /// <summary>
        ///Run the LogonUser Windows API, which logs a user on. 
        /// </summary>
        /// <param name="lpszUsername"></param>
        /// <param name="lpszDomain"></param>
        /// <param name="lpszPassword"></param>
        /// <param name="dwLogonType"></param>
        /// <param name="dwLogonProvider"></param>
        /// <param name="phToken"></param>
        /// <returns></returns>
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword,
        int dwLogonType, int dwLogonProvider, out IntPtr phToken);

        /// <summary>
        /// Convenience Method.
        /// </summary>
        /// <param name="domainUserName"></param>
        /// <param name="domainName"></param>
        /// <param name="password"></param>
        /// <param name="phToken"></param>
        /// <returns></returns>
        public static bool LogonUser(string domainUserName, string domainName, string password, out IntPtr phToken)
        {
            // The network-cleartext type keeps the credentials with the logon session, so the
            // token can reach further network resources. False means failure, and because
            // SetLastError is set, Marshal.GetLastWin32Error gives the reason. The caller owns
            // phToken and must pass it to CloseHandle when done.
            return LogonUser(domainUserName, domainName, password,
            (int)LOGON_TYPE.LOGON32_LOGON_NETWORK_CLEARTEXT, (int)LOGON_PROVIDER.LOGON32_PROVIDER_DEFAULT, out phToken);
        }

        /// <summary>
        /// This wrapper for CloseHandle will close the token once open as part of impersonation.
        /// </summary>
        /// <param name="handle"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern bool CloseHandle(IntPtr handle);
    }
}
