using System;
using Obnevio.LicenseManager.LMO.LicenseManagerService;
using System.Collections.Generic;

namespace Obnevio.LicenseManager.LMO
{
  /// <summary>
  /// The MailServer object is a container object that contains all the information necessary to send an
  /// outgoing SMTP message, as well as an optional MailNotificationTemplate object if notification emails
  /// need to be sent.
  /// </summary>
  public class MailServer
  {
      private enum ChangeFlags
      {
          Name = 0x0001,
          Host = 0x0002,
          Port = 0x0004,
          Flags = 0x0008,
          Username = 0x0010,
          Password = 0x0020,
          Sender = 0x0040
      }

      private Database m_Database;
      private string m_Password;
      private Obnevio.LicenseManager.LMO.LicenseManagerService.MailServer m_MailServer;
      private ChangeFlags m_Dirty;

      /// <summary>
      /// The database that contains the mail server object.
      /// </summary>
      public Database Database
      {
          get { return m_Database; }
      }

      /// <summary>
      /// The database ID of the mail server object.
      /// </summary>
      public int ID
      {
          get { return m_MailServer.ID; }
      }
      
      /// <summary>
      /// The name of the mail server object.
      /// </summary>
      public string Name
      {
          get { return m_MailServer.Name; }
          set { m_MailServer.Name = value; m_Dirty |= ChangeFlags.Name; }
      }

      /// <summary>
      /// The host of the mail server. May be a DNS name or an IP address.
      /// </summary>
      public string Host
      {
          get { return m_MailServer.Host; }
          set { m_MailServer.Host = value; m_Dirty |= ChangeFlags.Host; }
      }

      /// <summary>
      /// The sender address of the mail server. Some mail servers require the sender address to be in
      /// a particular format.
      /// </summary>
      public string Sender
      {
          get { return m_MailServer.Sender; }
          set { m_MailServer.Sender = value; m_Dirty |= ChangeFlags.Sender; }
      }

      /// <summary>
      /// The port of the mail server. Usually is 25, unless there is a router in front of the mail server.
      /// </summary>
      public int Port
      {
          get { return m_MailServer.Port; }
          set { m_MailServer.Port = value; m_Dirty |= ChangeFlags.Port; }
      }

      /// <summary>
      /// The flags of the mail server. Controls whether or not to use DefaultCredentials and SSL.
      /// </summary>
      public int Flags
      {
          get { return m_MailServer.Flags; }
          set { m_MailServer.Flags = value; m_Dirty |= ChangeFlags.Flags; }
      }

      /// <summary>
      /// Decides whether to use default credentials.
      /// </summary>
      public bool UseDefaultCredentials
      {
          get { return GetFlag(MailServerFlags.kUseDefaultCredentials); }
          set { SetFlag(value, MailServerFlags.kUseDefaultCredentials); }
      }

      /// <summary>
      /// Decides whether to use SSL.
      /// </summary>
      public bool UseSsl
      {
          get { return GetFlag(MailServerFlags.kUseSsl); }
          set { SetFlag(value, MailServerFlags.kUseSsl); }
      }

      /// <summary>
      /// The username of the mail server. Ignored if UseDefaultCredentials is set to true.
      /// </summary>
      public string Username
      {
          get { return m_MailServer.Username; }
          set { m_MailServer.Username = value; m_Dirty |= ChangeFlags.Username; }
      }

      /// <summary>
      /// The password of the mail server. Unfortunately, password cannot be retrieved after the object is instantiated
      /// because the password field is designed to be write-only.
      /// </summary>
      public string Password
      {
          set { m_Password = value; m_Dirty |= ChangeFlags.Password; }
      }

      internal MailServer(Database database)
      {
          m_Database = database;
          m_MailServer = new Obnevio.LicenseManager.LMO.LicenseManagerService.MailServer();
      }

      internal MailServer(Database database, Obnevio.LicenseManager.LMO.LicenseManagerService.MailServer mailServer)
      {
          m_Database = database;
          m_MailServer = mailServer;
      }

      /// <summary>
      /// Creates a new instance of the MailServer object.
      /// </summary>
      /// <param name="database">The database to create the mail server inside.</param>
      /// <returns>A new instance of the MailServer object.</returns>
      public static MailServer Create(Database database)
      {
          return new MailServer(database);
      }

      /// <summary>
      /// Gets the value of a particular flag.
      /// </summary>
      /// <param name="flag">The flag to retrieve.</param>
      /// <returns>True if the flag is set; otherwise false.</returns>
      protected bool GetFlag(MailServerFlags flag)
      {
          return (Flags & (int)flag) != 0;
      }

      /// <summary>
      /// Sets the value of a particular flag.
      /// </summary>
      /// <param name="bSet">True to set the flag; False to clear the flag.</param>
      /// <param name="flag">The flag to set/clear.</param>
      protected void SetFlag(bool bSet, MailServerFlags flag)
      {
          if (bSet)
              Flags |= (int)flag;
          else
              Flags &= ~(int)flag;
      }


      /// <summary>
      /// Writes the contents of this mail server object, including the password, into the database. Assigns
      /// an unique ID to the mail server object.
      /// </summary>
      /// <returns>Zero, if successful; otherwise, the HRESULT of the error.</returns>
      public int Register()
      {
          try
          {
              using (LicenseManagerClientWrapper wrapper = m_Database.Server.GetServiceInterface())
              {
                  m_MailServer.ID = wrapper.Client.RegisterMailServer(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_MailServer, m_Password);
                  m_Dirty = 0;
                  return LMConstants.S_OK;
              }
          }
          catch (Exception ex)
          {
              throw Utils.ConvertLMException(ex);
          }
      }

      /// <summary>
      /// Writes the contents of this mail server object, including the password, into the database. Assigns
      /// an unique ID to the mail server object.
      /// </summary>
      /// <param name="aces">The access control entries to assign to the mail server object.</param>
      /// <returns>Zero, if successful; otherwise, the HRESULT of the error.</returns>
      public int RegisterWithACEs(List<AccessControlEntry> aces)
      {
          try
          {
              Obnevio.LicenseManager.LMO.LicenseManagerService.AccessControlEntry[] acesArray = new Obnevio.LicenseManager.LMO.LicenseManagerService.AccessControlEntry[aces.Count];
              for (int i = 0; i < aces.Count; i++)
              {
                  acesArray[i] = aces[i].ACE;
              }
              using (LicenseManager2ClientWrapper wrapper = m_Database.Server.GetServiceInterface2())
              {
                  m_MailServer.ID = wrapper.Client.RegisterMailServerWithACEs(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_MailServer, m_Password, acesArray);
                  m_Dirty = 0;
                  return LMConstants.S_OK;
              }
          }
          catch (Exception ex)
          {
              throw Utils.ConvertLMException(ex);
          }
      }

      /// <summary>
      /// Removes the mail server object entirely from the database.
      /// </summary>
      /// <returns>Zero, if successful; otherwise, the HRESULT of the error.</returns>
      public int Unregister()
      {
          try
          {
              using (LicenseManagerClientWrapper wrapper = m_Database.Server.GetServiceInterface())
              {
                  return wrapper.Client.UnregisterMailServer(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_MailServer.ID);
              }
          }
          catch (Exception ex)
          {
              throw Utils.ConvertLMException(ex);
          }
      }

      /// <summary>
      /// Commits changes to this mail server to the database. If the password is not set in this instance of the
      /// mail server object, the old password, if any, will be preserved.
      /// </summary>
      /// <returns>Zero, if successful; otherwise, the HRESULT of the error.</returns>
      public int Update()
      {
          try
          {
              Obnevio.LicenseManager.LMO.LicenseManagerService.MailServerUpdateHelper helper = new Obnevio.LicenseManager.LMO.LicenseManagerService.MailServerUpdateHelper();
              helper.ID = m_MailServer.ID;
              if ((m_Dirty & ChangeFlags.Name) != 0)
              {
                  helper.Name = m_MailServer.Name;
              }
              if ((m_Dirty & ChangeFlags.Host) != 0)
              {
                  helper.Host = m_MailServer.Host;
              }
              if ((m_Dirty & ChangeFlags.Port) != 0)
              {
                  helper.Port = m_MailServer.Port;
              }
              if ((m_Dirty & ChangeFlags.Flags) != 0)
              {
                  helper.Flags = m_MailServer.Flags;
              }
              if ((m_Dirty & ChangeFlags.Username) != 0)
              {
                  helper.Username = m_MailServer.Username;
              }
              if ((m_Dirty & ChangeFlags.Password) != 0)
              {
                  helper.Password = m_Password;
              }
              if ((m_Dirty & ChangeFlags.Sender) != 0)
              {
                  helper.Sender = m_MailServer.Sender;
              }
              using (LicenseManagerClientWrapper wrapper = m_Database.Server.GetServiceInterface())
              {
                  return wrapper.Client.UpdateMailServer(m_Database.GetSessionToken(), m_Database.LicenseDatabase, helper);
              }
          }
          catch (Exception ex)
          {
              throw Utils.ConvertLMException(ex);
          }
      }

      /// <summary>
      /// Tests the mail server object by performing a one-time initialization of the mail notification object.
      /// </summary>
      /// <param name="recipient">A semicolon-delimited list of recipients. NULL is allowed if an alternate recipient
      /// is provided by the template.</param>
      /// <param name="subject">The subject of the message. NULL is allowed if the template contains a
      /// subject line.</param>
      /// <param name="text">The text of the message. NULL is allowed if the template contains the body
      /// of the message.</param>
      /// <returns>Zero, if successful; otherwise, the HRESULT of the error.</returns>
      public int Test(string sender, string recipient, string subject, string text)
      {
          try
          {
              using (LicenseManagerClientWrapper wrapper = m_Database.Server.GetServiceInterface())
              {
                  return wrapper.Client.TestMailServer(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_MailServer.ID, sender, recipient, subject, text);
              }
          }
          catch (Exception ex)
          {
              throw Utils.ConvertLMException(ex);
          }
      }

      /// <summary>
      /// Tests the mail server object by performing a one-time initialization of the mail notification object.
      /// </summary>
        /// <param name="recipient">A semicolon-delimited list of recipients. NULL is allowed if an alternate recipient
      /// is provided by the template.</param>
      /// <param name="subject">The subject of the message. NULL is allowed if the template contains a
      /// subject line.</param>
      /// <param name="text">The text of the message. NULL is allowed if the template contains the body
      /// of the message.</param>
      /// <returns>Zero, if successful; otherwise, the HRESULT of the error.</returns>
      public int TestExisting(string recipient, string subject, string text)
      {
          try
          {
              using (LicenseManager2ClientWrapper wrapper = m_Database.Server.GetServiceInterface2())
              {
                  return wrapper.Client.TestExistingMailServer(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_MailServer.ID, recipient, subject, text);
              }
          }
          catch (Exception ex)
          {
              throw Utils.ConvertLMException(ex);
          }
      }

      /// <summary>
      /// Tests the mail server object by performing a one-time initialization of the mail notification object.
      /// </summary>
      /// <param name="password">The password of the mail server object. Ignored if useDefaultCredentials is TRUE.</param>
      /// <param name="recipient">A semicolon-delimited list of recipients. NULL is allowed if an alternate recipient
      /// is provided by the template.</param>
      /// <param name="subject">The subject of the message. NULL is allowed if the template contains a
      /// subject line.</param>
      /// <param name="text">The text of the message. NULL is allowed if the template contains the body
      /// of the message.</param>
      /// <returns>Zero, if successful; otherwise, the HRESULT of the error.</returns>
      public int TestEx(string password, string sender, string recipient, string subject, string text)
      {
          try
          {
              using (LicenseManagerClientWrapper wrapper = m_Database.Server.GetServiceInterface())
              {
                  return wrapper.Client.TestMailServerEx(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_MailServer, password, sender, recipient, subject, text);
              }
          }
          catch (Exception ex)
          {
              throw Utils.ConvertLMException(ex);
          }
      }

      public int TestForthcoming(string password, string recipient, string subject, string text)
      {
          try
          {
              using (LicenseManager2ClientWrapper wrapper = m_Database.Server.GetServiceInterface2())
              {
                  return wrapper.Client.TestForthcomingMailServer(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_MailServer, password, recipient, subject, text);
              }
          }
          catch (Exception ex)
          {
              throw Utils.ConvertLMException(ex);
          }
      }

      public List<AccessControlEntry> GetACEs()
      {
          try
          {
              using (LicenseManager2ClientWrapper wrapper = m_Database.Server.GetServiceInterface2())
              {
                  Obnevio.LicenseManager.LMO.LicenseManagerService.AccessControlEntry[] results = wrapper.Client.GetMailServerACEs(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_MailServer.ID);
                  List<AccessControlEntry> aces = new List<AccessControlEntry>();
                  foreach (Obnevio.LicenseManager.LMO.LicenseManagerService.AccessControlEntry ace in results)
                  {
                      aces.Add(new AccessControlEntry(ace));
                  }
                  return aces;
              }
          }
          catch (Exception ex)
          {
              throw Utils.ConvertLMException(ex);
          }
      }

      public int SetACEs(List<AccessControlEntry> aces)
      {
          try
          {
              Obnevio.LicenseManager.LMO.LicenseManagerService.AccessControlEntry[] acesArray = new Obnevio.LicenseManager.LMO.LicenseManagerService.AccessControlEntry[aces.Count];
              for (int i = 0; i < aces.Count; i++)
              {
                  acesArray[i] = aces[i].ACE;
              }
              using (LicenseManager2ClientWrapper wrapper = m_Database.Server.GetServiceInterface2())
              {
                  return wrapper.Client.SetMailServerACEs(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_MailServer.ID, acesArray);
              }
          }
          catch (Exception ex)
          {
              throw Utils.ConvertLMException(ex);
          }
      }
  }
}
