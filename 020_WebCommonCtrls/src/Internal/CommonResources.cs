/*
 * Message texts for the Active Directory helper; the group name message takes the name as format
 * argument {0}.
 */
namespace WebCommonCtrls.Internal
{
    /// <summary>
    /// The messages of the Active Directory helper.
    /// </summary>
    internal static class CommonResources
    {
        internal static string ERR_INVALID_DOMAIN_GROUP_NAME
        {
            // The doubled backslash in the literal is one character, so the message shows
            // DOMAIN\GroupName.
            get { return "The domain group name '{0}' is not valid. Use the form DOMAIN\\GroupName."; }
        }

        internal static string ERR_ACTIVE_DIRECTORY_SERVICE_NOT_ACCESSIBLE
        {
            get { return "The Active Directory service is not accessible."; }
        }
    }
}
