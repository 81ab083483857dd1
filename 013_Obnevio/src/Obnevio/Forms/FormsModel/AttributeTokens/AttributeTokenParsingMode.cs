/*
 * Contexts in which attribute tokens are parsed, from form fields to email and thank-you pages.
 */
namespace Obnevio.Forms.FormsModel.AttributeTokens
{
    public enum AttributeTokenParsingMode
    {
        FormsField,
        ProcessNotification,
        EmailTask,
        UserTask,
        ThankYouPage,
        Email
    }
}
