using System.IO;
using System.Linq;
using System.Text;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// File names made of titles: the characters no file name may hold (Windows' list, so that a name stays valid
    /// wherever the file goes) become '_' when replaceInvalidCharacters, else they are dropped.
    /// </summary>
    public class FileNameHelper : IFileNameHelper
    {
        private static readonly char[] InvalidCharacters = Path.GetInvalidFileNameChars().Union("<>:\"/\\|?*").ToArray();

        public string MakeValidFileName(string fileName, bool replaceInvalidCharacters)
        {
            var name = new StringBuilder();
            foreach (char c in fileName ?? string.Empty)
            {
                if (!InvalidCharacters.Contains(c) && !char.IsControl(c))
                {
                    name.Append(c);
                }
                else if (replaceInvalidCharacters)
                {
                    name.Append('_');
                }
            }
            return name.ToString();
        }
    }
}
