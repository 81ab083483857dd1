using System;
using System.IO;

namespace Obnevio.Forms.CommonUtils.Util
{
    /// <summary>
    /// Checks of a folder given for the attachments' volumes.
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// Whether the path is a full path: a drive's or a network share's on Windows, from the root elsewhere.
        /// </summary>
        public static bool CheckFolderAbsolute(string path)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(path) || !Path.IsPathRooted(path))
                {
                    return false;
                }
                string root = Path.GetPathRoot(path);
                return Path.DirectorySeparatorChar == '/' || root.StartsWith(@"\\") || (root.Length >= 3 && root[1] == ':');
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        public static bool CheckFolderExist(string path)
        {
            return Directory.Exists(path);
        }

        /// <summary>
        /// Throws (IOException, UnauthorizedAccessException) unless this process may list the folder and, with
        /// checkWrite, create and delete a file in it.
        /// </summary>
        public static void CheckFolderPermission(string path, bool checkWrite)
        {
            Directory.GetFileSystemEntries(path);
            if (checkWrite)
            {
                string testFile = Path.Combine(path, Guid.NewGuid().ToString("N") + ".tmp");
                File.WriteAllText(testFile, string.Empty);
                File.Delete(testFile);
            }
        }
    }
}
