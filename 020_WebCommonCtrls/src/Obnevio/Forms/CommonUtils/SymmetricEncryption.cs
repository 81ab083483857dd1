/*
 * Encrypt writes a fresh 16-byte IV and then the padded cipher text, and Decrypt reads that IV
 * back from the first 16 bytes. Both paths build their Aes through _Create, which demands a
 * 32-byte key. With PKCS7, 20 plain bytes pad to 32, giving 48 bytes of output; empty input still
 * yields one block, giving 32 bytes.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// AES-256 in CBC mode with a random IV that leads the cipher text.
    /// </summary>
    public static class SymmetricEncryption
    {
        private const int _KeySize = 32;
        private const int _IvSize = 16;

        public static byte[] GenerateEncryptionKey()
        {
            var key = new byte[_KeySize];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(key);
            }
            return key;
        }

        public static byte[] Encrypt(byte[] plain, byte[] key)
        {
            using (Aes aes = _Create(key))
            {
                // A new IV on each call means the same plain text under the same key gives
                // different output.
                aes.GenerateIV();
                using (var output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    // Disposing the CryptoStream flushes the final padded block. ToArray still
                    // returns every byte after that, even though the MemoryStream is closed.
                    using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        crypto.Write(plain, 0, plain.Length);
                    }
                    return output.ToArray();
                }
            }
        }

        public static byte[] Decrypt(byte[] cipher, byte[] key)
        {
            if (cipher.Length < _IvSize)
            {
                throw new CryptographicException("The cipher text is too short.");
            }
            using (Aes aes = _Create(key))
            {
                var iv = new byte[_IvSize];
                Array.Copy(cipher, iv, _IvSize);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    return decryptor.TransformFinalBlock(cipher, _IvSize, cipher.Length - _IvSize);
                }
            }
        }

        private static Aes _Create(byte[] key)
        {
            // A null key or a key of any other length is rejected before an Aes instance is
            // created.
            if (key == null || key.Length != _KeySize)
            {
                throw new CryptographicException("The encryption key must be " + _KeySize + " bytes long.");
            }
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = key;
            return aes;
        }
    }
}
