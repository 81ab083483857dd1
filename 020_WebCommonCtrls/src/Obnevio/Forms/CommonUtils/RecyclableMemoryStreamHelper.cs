using System.IO;
using Microsoft.IO;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// Memory streams from one pool, so that large buffers are reused instead of reallocated.
    /// </summary>
    public class RecyclableMemoryStreamHelper
    {
        public static RecyclableMemoryStreamHelper Current { get; } = new RecyclableMemoryStreamHelper();

        private readonly RecyclableMemoryStreamManager _Manager = new RecyclableMemoryStreamManager();

        public MemoryStream GetStream()
        {
            return _Manager.GetStream();
        }

        /// <summary>
        /// A stream holding a copy of the bytes, positioned at its start.
        /// </summary>
        public MemoryStream GetStream(byte[] buffer)
        {
            return _Manager.GetStream(buffer);
        }
    }
}
