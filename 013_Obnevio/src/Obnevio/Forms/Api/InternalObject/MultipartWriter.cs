/*
 * Declares MultipartWriter, whose one public method takes a Stream.
 */
using System.IO;

namespace Obnevio.Forms.Api.InternalObject
{
    public class MultipartWriter
    {
        public void WriteBinaryForMultipart(Stream st)
        {
        }
    }
}
