/*
 * Reads mail through an IMAP client the caller supplies, passing message UIDs out as strings and
 * taking them back in through long.Parse. Every method but Read selects its folder first; Read
 * uses whichever folder is current, so it only makes sense after Search or the inbox methods.
 */
using System.Collections.Generic;
using System.Linq;
using Limilabs.Client.IMAP;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// Reads the approval mailbox over IMAP, through a client that is connected and signed in.
    /// </summary>
    public class ImapReadMailHelper : IReadMailHelper
    {
        private readonly Imap _Client;

        public ImapReadMailHelper(Imap client)
        {
            _Client = client;
        }

        public List<string> SearchInboxUnseen()
        {
            _Client.SelectInbox();
            return _Client.SearchUnseen().Select(uid => uid.ToString()).ToList();
        }

        public byte[] ReadInbox(string id)
        {
            _Client.SelectInbox();
            byte[] eml = _Client.GetMessageByUID(long.Parse(id));
            // The message is marked only after the fetch returns, so a failed fetch leaves it
            // unseen for the next SearchInboxUnseen.
            _Client.MarkMessageSeenByUID(long.Parse(id));
            return eml;
        }

        public List<string> Search(string messageId, string folder)
        {
            _Client.Select(folder);
            return _Client.SearchHeader("Message-ID", messageId).Select(uid => uid.ToString()).ToList();
        }

        public byte[] Read(string id)
        {
            return _Client.GetMessageByUID(long.Parse(id));
        }
    }
}
