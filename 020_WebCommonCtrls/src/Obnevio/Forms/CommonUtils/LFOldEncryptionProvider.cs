using System;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The decryption of passwords that earlier versions stored under their two old keys, which the upgrade
    /// re-encrypts with the current key. Those keys are not held here: every decryption is refused, and the
    /// upgrade logs the row it could not convert.
    /// </summary>
    public static class LFOldEncryptionProvider
    {
        public static string DecryptByKey1(string cipherText) => throw _NoKey();

        public static string DecryptByKey2(string cipherText) => throw _NoKey();

        private static Exception _NoKey() => new NotSupportedException("The encryption keys of earlier versions are not available.");
    }
}
