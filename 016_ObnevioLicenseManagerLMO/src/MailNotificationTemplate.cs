/*
 * Wraps a service-side mail notification template so callers can edit its name, subject and text
 * locally, then register, update or unregister it, or manage its access control entries. Setters
 * record each changed field in a bit set. Register and RegisterWithACEs store the server-assigned
 * ID and clear that set, and Update sends only the flagged fields. Each remote call opens its own
 * service client in a using block, passes the database's session token and license database, and
 * rethrows any exception through Utils.ConvertLMException.
 */
using System;
using System.Collections.Generic;
using Obnevio.LicenseManager.LMO.LicenseManagerService;

namespace Obnevio.LicenseManager.LMO
{
  /// <summary>
  /// The MailNotificationTemplate object is contains the information necessary to build an HTML email message
  /// that can be sent via a MailServer object.
  /// </summary>
  public class MailNotificationTemplate
  {
      /// <summary>
      /// Bits combined in m_Dirty, one per field. Each value is a distinct power of two, so several
      /// can be set at once: changing Name and then Text gives 0x0001 | 0x0004 = 0x0005.
      /// </summary>
      private enum ChangeFlags
      {
          Name = 0x0001,
          Subject = 0x0002,
          Text = 0x0004,
          Sender = 0x0008
      }

      private Database m_Database;
      private Obnevio.LicenseManager.LMO.LicenseManagerService.MailNotificationTemplate m_Template;
      /// <summary>
      /// Fields changed since the object was loaded or last registered; zero means none.
      /// </summary>
      private ChangeFlags m_Dirty;

      /// <summary>
      /// Gets a reference to the Database object containing this object.
      /// </summary>
      public Database Database
      {
          get { return m_Database; }
      }

      /// <summary>
      /// Gets the database-assigned ID for this object instance.
      /// </summary>
      public int ID
      {
          get { return m_Template.ID; }
      }

      /// <summary>
      /// Gets or sets the "friendly" name for this template.
      /// </summary>
      public string Name
      {
          get { return m_Template.Name; }
          // Marks only Name as changed, so Update sends this field alongside any others already
          // flagged.
          set { m_Template.Name = value; m_Dirty |= ChangeFlags.Name; }
      }

      /// <summary>
      /// Gets or sets the subject line of the outgoing mail message.
      /// </summary>
      public string Subject
      {
          get { return m_Template.Subject; }
          set { m_Template.Subject = value; m_Dirty |= ChangeFlags.Subject; }
      }

      /// <summary>
      /// Gets or sets the body of the outgoing mail message.
      /// </summary>
      public string Text
      {
          get { return m_Template.Text; }
          set { m_Template.Text = value; m_Dirty |= ChangeFlags.Text; }
      }

      /// <summary>
      /// Used by Create for a template not yet in the database; its ID comes from Register.
      /// </summary>
      internal MailNotificationTemplate(Database database)
      {
          m_Database = database;
          m_Template = new Obnevio.LicenseManager.LMO.LicenseManagerService.MailNotificationTemplate();
      }

      /// <summary>
      /// Wraps a template already read from the database, so ID is known and no field starts
      /// flagged.
      /// </summary>
      internal MailNotificationTemplate(Database database, Obnevio.LicenseManager.LMO.LicenseManagerService.MailNotificationTemplate template)
      {
          m_Database = database;
          m_Template = template;
      }

      public static MailNotificationTemplate Create(Database database)
      {
          return new MailNotificationTemplate(database);
      }

      public int Register()
      {
          try
          {
              using (LicenseManagerClientWrapper wrapper = m_Database.Server.GetServiceInterface())
              {
                  m_Template.ID = wrapper.Client.RegisterMailNotificationTemplate(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_Template);
                  // Clears the flags because the whole template was just written, so a following
                  // Update sends only later edits.
                  m_Dirty = 0;
                  return LMConstants.S_OK;
              }
          }
          catch (Exception ex)
          {
              throw Utils.ConvertLMException(ex);
          }
      }

      public int RegisterWithACEs(List<AccessControlEntry> aces)
      {
          try
          {
              // Unwraps each AccessControlEntry into the service's type in list order; an empty
              // list sends an empty array.
              Obnevio.LicenseManager.LMO.LicenseManagerService.AccessControlEntry[] acesArray = new Obnevio.LicenseManager.LMO.LicenseManagerService.AccessControlEntry[aces.Count];
              for (int i = 0; i < aces.Count; i++)
              {
                  acesArray[i] = aces[i].ACE;
              }
              // This call and the ACE calls use the second service interface, unlike Register,
              // Unregister and Update.
              using (LicenseManager2ClientWrapper wrapper = m_Database.Server.GetServiceInterface2())
              {
                  m_Template.ID = wrapper.Client.RegisterMailNotificationTemplateWithACEs(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_Template, acesArray);
                  m_Dirty = 0;
                  return LMConstants.S_OK;
              }
          }
          catch (Exception ex)
          {
              throw Utils.ConvertLMException(ex);
          }
      }

      public int Unregister()
      {
          try
          {
              using (LicenseManagerClientWrapper wrapper = m_Database.Server.GetServiceInterface())
              {
                  // Returns the service's result code as is; the local ID and fields are left
                  // unchanged.
                  return wrapper.Client.UnregisterMailNotificationTemplate(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_Template.ID);
              }
          }
          catch (Exception ex)
          {
              throw Utils.ConvertLMException(ex);
          }
      }

      public int Update()
      {
          try
          {
              // Only ID and the flagged fields are filled in. For example, after setting only
              // Subject, m_Dirty is 0x0002 and just helper.Subject is assigned.
              Obnevio.LicenseManager.LMO.LicenseManagerService.MailNotificationTemplateUpdateHelper helper = new Obnevio.LicenseManager.LMO.LicenseManagerService.MailNotificationTemplateUpdateHelper();
              helper.ID = m_Template.ID;
              if ((m_Dirty & ChangeFlags.Name) != 0)
              {
                  // A name set to null is sent as an empty string, so every flagged field carries
                  // a non-null value.
                  helper.Name = m_Template.Name ?? "";
              }
              if ((m_Dirty & ChangeFlags.Subject) != 0)
              {
                  helper.Subject = m_Template.Subject ?? "";
              }
              if ((m_Dirty & ChangeFlags.Text) != 0)
              {
                  helper.Text = m_Template.Text ?? "";
              }

              using (LicenseManagerClientWrapper wrapper = m_Database.Server.GetServiceInterface())
              {
                  return wrapper.Client.UpdateMailNotificationTemplate(m_Database.GetSessionToken(), m_Database.LicenseDatabase, helper);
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
                  Obnevio.LicenseManager.LMO.LicenseManagerService.AccessControlEntry[] results = wrapper.Client.GetMailNotificationTemplateACEs(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_Template.ID);
                  // Wraps each returned service entry in a new AccessControlEntry, keeping the
                  // service's order.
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
              // Builds the same array as RegisterWithACEs and sends it with the template's current
              // ID, which Register or the loading constructor supplies.
              Obnevio.LicenseManager.LMO.LicenseManagerService.AccessControlEntry[] acesArray = new Obnevio.LicenseManager.LMO.LicenseManagerService.AccessControlEntry[aces.Count];
              for (int i = 0; i < aces.Count; i++)
              {
                  acesArray[i] = aces[i].ACE;
              }
              using (LicenseManager2ClientWrapper wrapper = m_Database.Server.GetServiceInterface2())
              {
                  return wrapper.Client.SetMailNotificationTemplateACEs(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_Template.ID, acesArray);
              }
          }
          catch (Exception ex)
          {
              throw Utils.ConvertLMException(ex);
          }
      }
  }
}
