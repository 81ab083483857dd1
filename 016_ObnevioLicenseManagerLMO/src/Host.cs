namespace Obnevio.LicenseManager.LMO
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Management;

   /// <summary>
   /// The Host class represents a managed computer.
   /// </summary>
   public class Host
   {
      private enum ChangeFlags
      {
         Name = 0x00000001,
         MACAddress = 0x00000002,
         Fingerprint1 = 0x00000004,
         Fingerprint2 = 0x00000008,
         Comments = 0x00000010,
      }

      private Database m_Database;
      private LicenseManagerService.Host m_Host;
      private ChangeFlags m_Dirty;

      /// <summary>
      /// Gets the Database object that owns the host.
      /// </summary>
      public Database Database
      {
         get
         {
            return m_Database;
         }
      }

      /// <summary>
      /// Gets the ID of the host.
      /// </summary>
      public int ID
      {
         get
         {
            return m_Host.ID;
         }
      }

      /// <summary>
      /// Gets or sets the host name.
      /// </summary>
      public string Name
      {
         get
         {
            return m_Host.Name;
         }

         set
         {
            m_Host.Name = value;
            m_Dirty |= ChangeFlags.Name;
         }
      }

      /// <summary>
      /// Gets or sets the MAC address of the host.  MAC addresses of the host should be unique amongst a host.  This value is used to help identify a host and quotas for license usage.
      /// </summary>
      public string MACAddress
      {
         get
         {
            return m_Host.MACAddress;
         }

         set
         {
            m_Host.MACAddress = value;
            m_Dirty |= ChangeFlags.MACAddress;
         }
      }

      /// <summary>
      /// Gets or sets the found a secondary fingerprint of the host.  This values must also match for a fingerprint match.  It can be versioned, but is usually the MAC address, or is created from general system information.
      /// </summary>
      public string Fingerprint1
      {
         get
         {
            return m_Host.Fingerprint1;
         }

         set
         {
            m_Host.Fingerprint1 = value;
            m_Dirty |= ChangeFlags.Fingerprint1;
         }
      }

      /// <summary>
      /// Gets or sets the secondary fingerprint of the host.  This value must also match for a fingerprint match.  It can be versioned, but is generally machine ID or motherboard ID.
      /// </summary>
      public string Fingerprint2
      {
         get
         {
            return m_Host.Fingerprint2;
         }

         set
         {
            m_Host.Fingerprint2 = value;
            m_Dirty |= ChangeFlags.Fingerprint2;
         }
      }

      /// <summary>
      /// Gets or sets the comment tet of the host.
      /// </summary>
      public string Comments
      {
         get
         {
            return m_Host.Comments;
         }

         set
         {
            m_Host.Comments = value;
            m_Dirty |= ChangeFlags.Comments;
         }
      }

      /// <summary>
      /// Gets or sets the container that the host belongs to.
      /// </summary>
      public int ContainerID
      {
         get
         {
            return m_Host.ContainerID;
         }

         set
         {
            if (m_Host.ID > 0)
            {
               // Cannot change identifying information of an existing host.
               throw new System.InvalidOperationException();
            }

            m_Host.ContainerID = value;
         }
      }

      internal Host(Database database)
      {
         m_Database = database;
         m_Host = new LicenseManagerService.Host();
         m_Host.ContainerID = 1;
      }

      internal Host(Database database, LicenseManagerService.Host host)
      {
         m_Database = database;
         m_Host = host;
      }

      /// <summary>
      /// Constructs an empty instance of a Host object.
      /// </summary>
      static public Host Create(Database database)
      {
         return new Host(database);
      }

      /// <summary>
      /// Registers this host object on the server.  Throws an exception on failure.
      /// </summary>
      public int Register()
      {
         try
         {
            using (LicenseManagerClientWrapper wrapper = m_Database.Server.GetServiceInterface())
            {
               m_Host.ID = wrapper.Client.RegisterHost(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_Host);
               m_Dirty = 0;
               return 0;
            }
         }
         catch (System.Exception ex)
         {
            throw Utils.ConvertLMException(ex);
         }
      }

      /// <summary>
      /// Unregisters this host object from the server.  Throws an exception on failure.  Throws an exception if there are any devices that rely on this host to work.
      /// </summary>
      public int Unregister()
      {
         try
         {
            using (LicenseManagerClientWrapper wrapper = m_Database.Server.GetServiceInterface())
            {
               return wrapper.Client.UnregisterHost(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_Host.ID);
            }
         }
         catch (System.Exception ex)
         {
            throw Utils.ConvertLMException(ex);
         }
      }

      /// <summary>
      /// Updates this host object on the server to have any properties in it changed.
      /// </summary>
      public int Update()
      {
         try
         {
            LicenseManagerService.HostUpdateHelper update = new LicenseManagerService.HostUpdateHelper();
            update.ID = m_Host.ID;

            if ((m_Dirty & ChangeFlags.Comments) != 0) { update.Comments = m_Host.Comments; }
            if ((m_Dirty & ChangeFlags.Fingerprint1) != 0) { update.Fingerprint1 = m_Host.Fingerprint1; }
            if ((m_Dirty & ChangeFlags.Fingerprint2) != 0) { update.Fingerprint2 = m_Host.Fingerprint2; }
            if ((m_Dirty & ChangeFlags.MACAddress) != 0) { update.MACAddress = m_Host.MACAddress; }
            if ((m_Dirty & ChangeFlags.Name) != 0) { update.Name = m_Host.Name; }

            using (LicenseManagerClientWrapper wrapper = m_Database.Server.GetServiceInterface())
            {
               int ret = wrapper.Client.UpdateHost(m_Database.GetSessionToken(), m_Database.LicenseDatabase, update);
               m_Dirty = 0;
               return ret;
            }
         }
         catch (System.Exception ex)
         {
            throw Utils.ConvertLMException(ex);
         }
      }

      /// <summary>
      /// Gets the container that this host belongs to.
      /// </summary>
      public Container GetContainer()
      {
         try
         {
            return m_Database.GetContainer(m_Host.ContainerID);
         }
         catch (System.Exception ex)
         {
            throw Utils.ConvertLMException(ex);
         }
      }

      /// <summary>
      /// Gets and returns an array of AccessControlEntry objects based on the receiving object's access control list.
      /// </summary>
      public List<AccessControlEntry> GetACEs()
      {
         try
         {
            using (LicenseManagerClientWrapper wrapper = m_Database.Server.GetServiceInterface())
            {
               LicenseManagerService.AccessControlEntry[] ServiceACEs = wrapper.Client.GetHostACEs(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_Host.ID);

               List<AccessControlEntry> newACEs = new List<AccessControlEntry>();
               foreach (LicenseManagerService.AccessControlEntry ServiceACE in ServiceACEs)
               {
                  newACEs.Add(new AccessControlEntry(ServiceACE));
               }

               return newACEs;
            }
         }
         catch (System.Exception ex)
         {
            throw Utils.ConvertLMException(ex);
         }
      }

      // Sets the object's access control list to match the array of AccessControlEntry objects returned by GetACEs().
      /// <summary>
      /// Sets the object's access control list to the specified list of access control entries.
      /// </summary>
      /// <param name="aces">An array of AccessControlEntry objects to set permissions to.</param>
      public int SetACEs(List<AccessControlEntry> aces)
      {
         try
         {
            LicenseManagerService.AccessControlEntry[] ServiceACEs = new LicenseManagerService.AccessControlEntry[aces.Count];
            for (int i = 0; i < aces.Count; i++)
            {
               ServiceACEs[i] = aces[i].ACE;
            }

            using (LicenseManagerClientWrapper wrapper = m_Database.Server.GetServiceInterface())
            {
               return wrapper.Client.SetHostACEs(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_Host.ID, ServiceACEs);
            }
         }
         catch (System.Exception ex)
         {
            throw Utils.ConvertLMException(ex);
         }
      }

   }

}
