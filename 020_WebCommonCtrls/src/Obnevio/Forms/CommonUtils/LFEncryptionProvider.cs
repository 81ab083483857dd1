using System;
using System.Security.Cryptography;
using System.Text;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// Encrypts the secrets the server stores (passwords, keys of gateways and profiles) with the
    /// key kept in the EncryptionKey option, as base64 text. The key is handed in through
    /// InitEncryptionKey, or read from the option store the first time it is needed.
    /// </summary>
    public static partial class LFEncryptionProvider
    {
        private const int _SaltSize = 16;
        private const int _HashSize = 32;
        private const int _Iterations = 10000;

        private static byte[] _Key;

        public static void InitEncryptionKey(byte[] key)
        {
            _Key = key;
        }

        public static string Encrypt(string plainText)
        {
            if (plainText == null)
            {
                return null;
            }
            return Convert.ToBase64String(SymmetricEncryption.Encrypt(Encoding.UTF8.GetBytes(plainText), _GetKey()));
        }

        public static string Decrypt(string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText))
            {
                return cipherText;
            }
            return Encoding.UTF8.GetString(SymmetricEncryption.Decrypt(Convert.FromBase64String(cipherText), _GetKey()));
        }

        /// <summary>
        /// A one-way hash of the password (PBKDF2), with the random salt it was made with.
        /// </summary>
        public static string PasswordBasedEncrypt(string password, out string salt)
        {
            var saltBytes = new byte[_SaltSize];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(saltBytes);
            }
            salt = Convert.ToBase64String(saltBytes);
            using (var pbkdf2 = new Rfc2898DeriveBytes(password ?? "", saltBytes, _Iterations))
            {
                return Convert.ToBase64String(pbkdf2.GetBytes(_HashSize));
            }
        }

        static partial void _LoadStoredKey(ref byte[] key);

        private static byte[] _GetKey()
        {
            if (_Key == null)
            {
                byte[] key = null;
                _LoadStoredKey(ref key);
                _Key = key;
            }
            if (_Key == null)
            {
                throw new CryptographicException("No encryption key is set.");
            }
            return _Key;
        }
    }
}
