namespace Obnevio.LicenseManager.LMO
{
   using System;

   /// <summary>
   /// The TokenSigningCertificate class represents a certificate.  It is mainly used by the Licensing Counter to get and set what certificate should be used to sign tokens.
   /// </summary>
   public class TokenSigningCertificate
   {
      private enum ChangeFlags
      {
         Notes = 0x00000001,
      }

      protected Database m_Database;
      protected LicenseManagerService.TokenSigningCertificate m_TokenSigningCertificate;
      private ChangeFlags m_Dirty;

      /// <summary>
      /// Gets a reference to the Database object that owns the TokenSigningCertificate object.
      /// </summary>
      public Database Database
      {
         get
         {
            return m_Database;
         }
      }

      /// <summary>
      /// The ID of the token provider or otherwise implementor of IWWFCert2.
      /// </summary>
      public int ProviderID
      {
         get
         {
            return m_TokenSigningCertificate.ProviderID;
         }

         set
         {
            m_TokenSigningCertificate.ProviderID = value;
         }
      }

      /// <summary>
      /// SHA1 thumbprint, represented as an ASCII hex string of the certificate.
      /// </summary>
      public string Thumbprint
      {
         get
         {
            return m_TokenSigningCertificate.Thumbprint;
         }

         set
         {
            m_TokenSigningCertificate.Thumbprint = value;
         }
      }

      /// <summary>
      /// Certificate subject name.
      /// </summary>
      public string Subject
      {
         get
         {
            return m_TokenSigningCertificate.Subject;
         }

         set
         {
            m_TokenSigningCertificate.Subject = value;
         }
      }

      /// <summary>
      /// Gets or sets the certificate notes.  Certificate notes are always up-to-date, even with another object has changes them.
      /// </summary>
      public string Notes
      {
         get
         {
            return m_TokenSigningCertificate.Notes;
         }

         set
         {
            m_TokenSigningCertificate.Notes = value;
            m_Dirty |= ChangeFlags.Notes;
         }
      }

      /// <summary>
      /// Certificate expiration time, as a UTC timestamp.
      /// </summary>
      public DateTime? Expiration
      {
         get
         {
            return m_TokenSigningCertificate.Expiration;
         }

         set
         {
            m_TokenSigningCertificate.Expiration = value;
         }
      }

      internal TokenSigningCertificate(Database database)
      {
         m_Database = database;
         m_TokenSigningCertificate = new LicenseManagerService.TokenSigningCertificate();
      }

      internal TokenSigningCertificate(Database database, LicenseManagerService.TokenSigningCertificate certificate)
      {
         m_Database = database;
         m_TokenSigningCertificate = certificate;
      }

      /// <summary>
      /// Creates an empty TokenSigningCertificate object.
      /// </summary>
      static public TokenSigningCertificate Create(Database database)
      {
         return new TokenSigningCertificate(database);
      }

      /// <summary>
      /// Registers the current instance of a TokenSigningCertificate object.
      /// </summary>
      public int Register() // Method is Register instead of Create to imply the remote service is internal to License Server (tokensigning counter).
      {

         try
         {
            using (LicenseManager2ClientWrapper wrapper = m_Database.Server.GetServiceInterface2())
            {
               int ret = wrapper.Client.RegisterTokenSigningCertificate(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_TokenSigningCertificate);
               m_Dirty = 0;
               return ret;
            }
         }
         catch (System.Exception e)
         {
            throw Utils.ConvertLMException(e);
         }
      }

      /// <summary>
      /// Unregisters the current instance of a TokenSigningCertificate object.
      /// </summary>
      public int Unregister()
      {

         try
         {
            using (LicenseManager2ClientWrapper wrapper = m_Database.Server.GetServiceInterface2())
            {
               return wrapper.Client.UnregisterTokenSigningCertificate(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_TokenSigningCertificate.ProviderID, m_TokenSigningCertificate.Thumbprint);
            }
         }
         catch (System.Exception e)
         {
            throw Utils.ConvertLMException(e);
         }
      }

      /// <summary>
      /// Updates the current instance of a TokenSigningCertificate object.
      /// </summary>
      public int Update()
      {

         LicenseManagerService.TokenSigningCertificateUpdateHelper update = new LicenseManagerService.TokenSigningCertificateUpdateHelper();

         update.ProviderID = m_TokenSigningCertificate.ProviderID;
         update.Thumbprint = m_TokenSigningCertificate.Thumbprint;

         if ((m_Dirty & ChangeFlags.Notes) != 0) { update.Notes = m_TokenSigningCertificate.Notes; }
         else { return 0; }

         using (LicenseManager2ClientWrapper wrapper = m_Database.Server.GetServiceInterface2())
         {
            int ret = wrapper.Client.UpdateTokenSigningCertificate(m_Database.GetSessionToken(), m_Database.LicenseDatabase, update);
            m_Dirty = 0;
            return ret;
         }
      }
   }
}
