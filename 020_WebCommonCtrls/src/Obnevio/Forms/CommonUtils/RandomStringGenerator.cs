using System.Security.Cryptography;
using System.Text;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// Random strings of lower-case letters and digits, usable in file and folder names.
    /// </summary>
    public class RandomStringGenerator
    {
        private const string _Characters = "abcdefghijklmnopqrstuvwxyz0123456789";

        public string Generate(int length)
        {
            var bytes = new byte[length];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }
            var result = new StringBuilder(length);
            foreach (byte b in bytes)
            {
                result.Append(_Characters[b % _Characters.Length]);
            }
            return result.ToString();
        }
    }
}
