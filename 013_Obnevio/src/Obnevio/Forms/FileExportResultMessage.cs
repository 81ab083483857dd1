/*
 * Carries an exported file through WCF, with the file name sent as a message header and the file
 * content as the streamed message body.
 */
using System.ServiceModel;
using System.IO;

namespace Obnevio.Forms
{
    [MessageContract]
    public class FileExportResultMessage
    {
        [MessageHeader]
        public string FileName { get; set; }

        [MessageBodyMember(Order = 1)]
        public Stream FileStream { get; set; }
    }
}
