using System.IO;
using WebCommonCtrls;

namespace Obnevio.Forms.CommonUtils
{
    public class IOUtil
    {
        public static IOUtil Current { get; } = new IOUtil();

        /// <summary>
        /// Deletes the file when it exists; a failure to delete is logged, not thrown.
        /// </summary>
        public void SafeDeleteFile(string path)
        {
            try
            {
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            catch (System.Exception ex)
            {
                FormsLoggingService.Current.LogWarning("Unable to delete the file " + path + ": " + ex.Message, nameof(SafeDeleteFile));
            }
        }
    }
}
