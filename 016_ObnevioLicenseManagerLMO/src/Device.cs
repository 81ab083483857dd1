using System;
using System.Linq;

namespace Obnevio.LicenseManager.LMO
{
   /// <summary>
   /// The Device class represents a specific MAC address.
   /// </summary>
   public class Device
   {
      private enum ChangeFlags
      {
         Name = 0x00000001,
         Licenses = 0x00000002,
         Flags = 0x00000004,
         Comments = 0x00000008,
         ContainerID = 0x00000010,
      }

      private Database m_Database;
      private LicenseManagerService.Device m_Device;
      private ChangeFlags m_Dirty;

      /// <summary>
      /// Gets the Database reference associated with the device.
      /// </summary>
      public Database Database
      {
         get
         {
            return m_Database;
         }
      }

      /// <summary>
      /// Gets the ID of the device.  This is a unique, identifying number for an existing device.  Returns 0 if the device was not queried from an existing database.
      /// </summary>
      public int ID
      {
         get
         {
            return m_Device.ID;
         }
      }

      /// <summary>
      /// Gets or sets the MAC address of the device.  License usage is limited to the number specified in the Host.
      /// </summary>
      public string MACAddress
      {
         get
         {
            return m_Device.MACAddress;
         }

         set
         {
            if (m_Device.ID > 0)
            {
               // Cannot change identifying information of an existing device.
               throw new System.InvalidOperationException();
            }

            m_Device.MACAddress = value;
         }
      }

      /// <summary>
      /// Gets or sets the name of the device.  Optional.
      /// </summary>
      public string Name
      {
         get
         {
            return m_Device.Name;
         }

         set
         {
            m_Device.Name = value;
            m_Dirty |= ChangeFlags.Name;
         }
      }

      /// <summary>
      /// Gets or sets the comments of the device.  Optional.
      /// </summary>
      public string Comments
      {
         get
         {
            return m_Device.Comments;
         }

         set
         {
            m_Device.Comments = value;
            m_Dirty |= ChangeFlags.Comments;
         }
      }

      /// <summary>
      /// Gets or sets an array of license UUID's consumed by the device.  Licenses of existing UUID's to prevent an exception being thrown on license use.
      /// </summary>
      public Guid[] Licenses
      {
         get
         {
            return m_Device.Licenses;
         }

         set
         {
            m_Device.Licenses = value;
            m_Dirty |= ChangeFlags.Licenses;
         }
      }

      /// <summary>
      /// Gets or sets the ID of the container.
      /// </summary>
      public int ContainerID
      {
         get
         {
            return m_Device.ContainerID;
         }

         set
         {
            m_Device.ContainerID = value;
            m_Dirty |= ChangeFlags.ContainerID;
         }
      }

      public int Flags
      {
         get
         {
            return m_Device.Flags;
         }

         set
         {
            m_Device.Flags = value;
            m_Dirty |= ChangeFlags.Flags;
         }
      }

      internal Device(Database database)
      {
         m_Database = database;
         m_Device = new LicenseManagerService.Device();
         m_Device.ContainerID = 1;
      }

      internal Device(Database database, LicenseManagerService.Device device)
      {
         m_Database = database;
         m_Device = device;
      }

      /// <summary>
      /// Creates an instance of the Device object.  Does not register it.
      /// </summary>
      static public Device Create(Database database)
      {
         return new Device(database);
      }

      /// <summary>
      /// Registers this device with the server.  This creates a new device on the server, based on the properties of this object.
      /// </summary>
      public int Register()
      {
         try
         {
            using (LicenseManagerClientWrapper wrapper = m_Database.Server.GetServiceInterface())
            {
               m_Device = wrapper.Client.RegisterDevice(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_Device);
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
      /// Unregisters this device with the server.  This removes the device on the server and invalidates any references to this device.
      /// </summary>
      public int Unregister()
      {
         try
         {
            using (LicenseManagerClientWrapper wrapper = m_Database.Server.GetServiceInterface())
            {
               return wrapper.Client.UnregisterDevice(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_Device.ID);
            }
         }
         catch (System.Exception ex)
         {
            throw Utils.ConvertLMException(ex);
         }
      }

      /// <summary>
      /// Updates this device on the server based on changes to properties.
      /// </summary>
      public int Update()
      {
         try
         {
            LicenseManagerService.DeviceUpdateHelper update = new LicenseManagerService.DeviceUpdateHelper();

            update.ID = m_Device.ID;
            if ((m_Dirty & ChangeFlags.Comments) != 0) { update.Comments = m_Device.Comments; }
            if ((m_Dirty & ChangeFlags.ContainerID) != 0) { update.ContainerID = m_Device.ContainerID; }
            if ((m_Dirty & ChangeFlags.Flags) != 0) { update.Flags = m_Device.Flags; }
            if ((m_Dirty & ChangeFlags.Licenses) != 0) { update.Licenses = m_Device.Licenses; }
            if ((m_Dirty & ChangeFlags.Name) != 0) { update.Name = m_Device.Name; }

            using (LicenseManagerClientWrapper wrapper = m_Database.Server.GetServiceInterface())
            {
               int ret = wrapper.Client.UpdateDevice(m_Database.GetSessionToken(), m_Database.LicenseDatabase, update);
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
      /// Gets the container object that the device is associated with.
      /// </summary>
      public Container GetContainer()
      {
         try
         {
            return m_Database.GetContainer(m_Device.ContainerID);
         }
         catch (System.Exception ex)
         {
            throw Utils.ConvertLMException(ex);
         }
      }

   }
}
