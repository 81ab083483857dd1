namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The approval mailbox's sign-in as the configuration site names it: NTCredential is the sign-in with the
    /// mailbox's user name and password, MailAuthMode.SMTP.
    /// </summary>
    public enum AuthenticationMode
    {
        NTCredential = MailAuthMode.SMTP
    }
}
