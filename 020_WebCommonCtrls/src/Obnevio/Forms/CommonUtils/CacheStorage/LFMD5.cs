using System.Security.Cryptography;

namespace Obnevio.Forms.CommonUtils.CacheStorage
{
    /// <summary>
    /// The MD5 digest that cache keys are made of.
    /// </summary>
    public static class LFMD5
    {
        public static byte[] ComputeHash(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
            {
                return md5.ComputeHash(data);
            }
        }
    }
}
