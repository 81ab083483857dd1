using System.IO;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// A file attached to an e-mail.
    /// </summary>
    public class AttachmentData
    {
        public string Name { get; set; }

        public Stream Data { get; set; }
    }
}
