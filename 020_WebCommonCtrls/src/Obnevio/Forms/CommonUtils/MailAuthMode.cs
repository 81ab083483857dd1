namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// How the server signs in to the mailbox that takes e-mail approvals (EmailParam.ApprovalAuthMode). An older
    /// setting that names none (0) signs in with the mailbox's user name and password.
    /// </summary>
    public enum MailAuthMode
    {
        SMTP = 0,
        Google = 1,
        OAuth = 2
    }
}
