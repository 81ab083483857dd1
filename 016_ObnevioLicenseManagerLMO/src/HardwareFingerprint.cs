using System;
using System.Linq;

namespace Obnevio.LicenseManager.LMO
{
   /// <summary>
   /// This class represents a fingerprint corresponding to the machine physically installed onto it.  "Fingerprinting" helps uniquely identify computers and their machine hardware configuration.
   /// Passing different parameters will result in different fingerprints.
   /// </summary>
   public class HardwareFingerprint
   {
      private Fingerprint m_fingerprint;

      private HardwareFingerprint(string computerName, int version)
      {
         m_fingerprint = Fingerprint.GetFingerprint(computerName, version);
      }

      /// <summary>
      /// Returns a fingerprint, as a HardwareFingerprint object, corresponding to the local computer.
      /// </summary>
      static public HardwareFingerprint GetFingerprint()
      {
         return new HardwareFingerprint(null, 2);
      }

      /// <summary>
      /// Returns a fingerprint, as a HardwareFingerprint object, corresponding to the local computer.
      /// </summary>
      /// <param name="version">The version of the fingerprint algorithm that should be used.  New fingerprint formats are used to avoid major differences in releases.</param>
      static public HardwareFingerprint GetFingerprint(int version)
      {
         return new HardwareFingerprint(null, version);
      }

      /// <summary>
      /// Returns a fingerprint, as a HardwareFingerprint object, corresponding to a remote computer's managed hardware configuration.
      /// </summary>
      /// <param name="computerName">The name of the remote computer to query.</param>
      static public HardwareFingerprint GetFingerprint(string computerName)
      {
         return new HardwareFingerprint(computerName, 2);
      }

      /// <summary>
      /// Returns a fingerprint, as a HardwareFingerprint object, corresponding to a remote computer's managed hardware configuration.
      /// </summary>
      /// <param name="computerName">The name of the remote computer to query.</param>
      /// <param name="version">The version of the fingerprint algorithm that should be used.  New fingerprint formats are used to avoid major differences in releases.</param>
      static public HardwareFingerprint GetFingerprint(string computerName, int version)
      {
         return new HardwareFingerprint(computerName, version);
      }

      static public int GetFingerprintVersion(ObnevioProduct product, Version version)
      {
         return Fingerprint.GetFingerprintVersion(product,version);
      }

      static public int GetFingerprintVersion(int productID, Version version)
      {
         return Fingerprint.GetFingerprintVersion(productID, version);
      }

      /// <summary>
      /// Gets the data (the underlying structure underneath the hex representation) of a fingerprint.
      /// </summary>
      public byte[] Data
      {
         get
         {
            return m_fingerprint.Data;
         }
      }

      /// <summary>
      /// Gets the hex data of a fingerprint.  This is what is shown to the user when requesting a license from the license server, or a license restriction, such as a server usage restriction (amount of hosts, devices, and users).
      /// </summary>
      public string HexData
      {
         get
         {
            return m_fingerprint.HexData;
         }
      }

      /// <summary>
      /// Gets the host ID of a fingerprint.  The host ID of a fingerprint is a slightly more human readable version of a fingerprint, and is generally derived from the piece of hardware that most represents a machine, such as the motherboard's machine ID.
      /// </summary>
      public string HostID
      {
         get
         {
            return m_fingerprint.HostID;
         }
      }

      /// <summary>
      /// Determines whether a byte array corresponds to a validly structured fingerprint.
      /// </summary>
      static public bool IsValidFingerprint(byte[] fpBytes)
      {
         return Fingerprint.IsValidFingerprint(fpBytes);
      }

      /// <summary>
      /// Determines whether a string corresponds to a validly structured fingerprint.
      /// </summary>
      static public bool IsValidFingerprint(string fpString)
      {
         return Fingerprint.IsValidFingerprint(fpString);
      }
   }
}
