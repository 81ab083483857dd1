using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// A machine's fingerprint: one byte of format version followed by a SHA-1 digest of the
    /// machine's name and, for the local machine, the MAC addresses of its network interfaces.
    /// </summary>
    internal class Fingerprint
    {
        private const int CurrentVersion = 2;
        private const int DigestLength = 20;

        private Fingerprint(byte[] data)
        {
            Data = data;
        }

        internal byte[] Data { get; private set; }

        internal string HexData
        {
            get { return string.Concat(Data.Select(b => b.ToString("X2"))); }
        }

        /// <summary>
        /// The host ID: the first four digest bytes in hex.
        /// </summary>
        internal string HostID
        {
            get { return string.Concat(Data.Skip(1).Take(4).Select(b => b.ToString("X2"))); }
        }

        internal static Fingerprint GetFingerprint(string computerName, int version)
        {
            if (version < 1 || version > CurrentVersion)
                throw new ArgumentOutOfRangeException("version");
            var source = new StringBuilder((computerName ?? Environment.MachineName).ToUpperInvariant());
            if (computerName == null)
            {
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces().Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback).OrderBy(n => n.Id))
                    source.Append('|').Append(nic.GetPhysicalAddress());
            }
            using (SHA1 sha = SHA1.Create())
            {
                byte[] digest = sha.ComputeHash(Encoding.UTF8.GetBytes(source.ToString()));
                return new Fingerprint(new[] { (byte)version }.Concat(digest).ToArray());
            }
        }

        /// <summary>
        /// Every product and version uses the current fingerprint format.
        /// </summary>
        internal static int GetFingerprintVersion(ObnevioProduct product, Version version)
        {
            return CurrentVersion;
        }

        internal static int GetFingerprintVersion(int productID, Version version)
        {
            return CurrentVersion;
        }

        internal static bool IsValidFingerprint(byte[] data)
        {
            return data != null && data.Length == DigestLength + 1 && data[0] >= 1 && data[0] <= CurrentVersion;
        }

        internal static bool IsValidFingerprint(string hex)
        {
            if (hex == null || hex.Length != 2 * (DigestLength + 1) || !hex.All(Uri.IsHexDigit))
                return false;
            return IsValidFingerprint(Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray());
        }
    }
}
