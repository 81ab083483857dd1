using System.Collections.Generic;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The attachments a session was shown. The page refers to each by its place in this list, not by its stored id.
    /// </summary>
    public class SessionAttachments
    {
        private readonly List<string> _AttachmentIds = new List<string>();

        /// <summary>
        /// Adds the stored attachment (once) and returns its place in the list.
        /// </summary>
        public int AddAttach(string attachmentId)
        {
            lock (_AttachmentIds)
            {
                int index = _AttachmentIds.IndexOf(attachmentId);
                if (index < 0)
                {
                    _AttachmentIds.Add(attachmentId);
                    index = _AttachmentIds.Count - 1;
                }
                return index;
            }
        }
    }
}
