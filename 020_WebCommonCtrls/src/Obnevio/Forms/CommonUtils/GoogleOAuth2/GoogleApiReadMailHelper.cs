/*
 * Maps the mailbox operations onto GoogleOAuth2Client's Get and Post. Searches return message ids,
 * reads return the decoded raw message bytes, and folder names are resolved to Gmail label ids
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Obnevio.Forms.CommonUtils.GoogleOAuth2
{
    /// <summary>
    /// Reads the approval mailbox through the Gmail API: the messages' raw (EML) form, folders as labels.
    /// </summary>
    public class GoogleApiReadMailHelper : IReadMailHelper
    {
        private readonly GoogleOAuth2Client _Client;

        public GoogleApiReadMailHelper(GoogleOAuth2Client client)
        {
            _Client = client;
        }

        public List<string> SearchInboxUnseen()
        {
            return Ids("messages?labelIds=INBOX&q=" + Uri.EscapeDataString("is:unread"));
        }

        public byte[] ReadInbox(string id)
        {
            byte[] eml = Read(id);
            // Runs after the read, so a failed read leaves the message unread and it shows up
            // again in SearchInboxUnseen.
            _Client.Post("messages/" + id + "/modify", new JObject { ["removeLabelIds"] = new JArray("UNREAD") });
            return eml;
        }

        public List<string> Search(string messageId, string folder)
        {
            string labelId = _Client.GetLabelId(folder);
            return labelId == null ? new List<string>() : Ids("messages?labelIds=" + Uri.EscapeDataString(labelId) + "&q=" + Uri.EscapeDataString("rfc822msgid:" + messageId));
        }

        public byte[] Read(string id)
        {
            string raw = (string)_Client.Get("messages/" + id + "?format=raw")["raw"];
            string base64 = raw.Replace('-', '+').Replace('_', '/');
            // Gmail's raw form is base64url. After '-' and '_' are mapped back, the text is padded
            // with '=' to a multiple of four; for example, length 10 gets two.
            return Convert.FromBase64String(base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '='));
        }

        private List<string> Ids(string query)
        {
            // A reply without "messages", which means no matches, yields an empty list.
            return ((JArray)_Client.Get(query)["messages"] ?? new JArray()).Select(m => (string)m["id"]).ToList();
        }
    }
}
