using System.IO;
using System.Threading;
using System.Xml;

namespace Obnevio.Forms.CommonUtils
{
    public static class XmlDocumentExtensions
    {
        /// <summary>
        /// Saves the document, trying again after a pause while another program holds the file, up to limit attempts.
        /// </summary>
        public static void SaveWithRetries(this XmlDocument doc, string fileName, int limit, int millisToWait = 1000)
        {
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    doc.Save(fileName);
                    return;
                }
                catch (IOException) when (attempt < limit)
                {
                    Thread.Sleep(millisToWait);
                }
            }
        }
    }
}
