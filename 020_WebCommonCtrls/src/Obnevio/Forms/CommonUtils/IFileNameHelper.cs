/*
 * Declares one operation that maps a file name, under a flag, to a string.
 */
namespace Obnevio.Forms.CommonUtils
{
    public interface IFileNameHelper
    {
        string MakeValidFileName(string fileName, bool replaceInvalidCharacters);
    }
}
