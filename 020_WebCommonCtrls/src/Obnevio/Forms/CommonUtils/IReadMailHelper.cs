using System.Collections.Generic;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// Reads the mailbox that takes e-mail approvals: messages are named by ids of the mail service and read as EML.
    /// </summary>
    public interface IReadMailHelper
    {
        /// <summary>The unread messages of the inbox.</summary>
        List<string> SearchInboxUnseen();

        /// <summary>A message of the inbox, which is then marked read.</summary>
        byte[] ReadInbox(string id);

        /// <summary>The messages of the folder whose Message-ID is the one given.</summary>
        List<string> Search(string messageId, string folder);

        /// <summary>A message found by the last Search.</summary>
        byte[] Read(string id);
    }
}
