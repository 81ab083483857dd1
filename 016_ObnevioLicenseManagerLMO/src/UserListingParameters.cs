/*
 * Exposes user-listing filters as public properties. Each property reads and writes a single
 * service-side UserListingParameters object instead of keeping its own copy. Assembly code passes
 * that object on through Object. Because there is only the one object, a value set here is exactly
 * what Object carries, and changes made through Object show up here as well.
 */
using System;

namespace Obnevio.LicenseManager.LMO
{
    public class UserListingParameters
    {
        /// <summary>
        /// Created at field initialization and never reassigned, so Object returns the same
        /// instance for the whole life of the wrapper.
        /// </summary>
        private Obnevio.LicenseManager.LMO.LicenseManagerService.UserListingParameters m_Object = new LMO.LicenseManagerService.UserListingParameters();
        internal Obnevio.LicenseManager.LMO.LicenseManagerService.UserListingParameters Object
        {
            get
            {
                return m_Object;
            }
        }
        #region "constructors"
        /// <summary>
        /// Does nothing beyond the field initializer, so every filter starts at the service
        /// object's own defaults.
        /// </summary>
        public UserListingParameters()
        {
        }
        #endregion
        #region "public properties"
        /// <summary>
        /// This setter does no range check; zero or negative values are passed to the service
        /// object as given.
        /// </summary>
        public int PageSize
        {
            get
            {
                return m_Object.PageSize;
            }
            set
            {
                m_Object.PageSize = value;
            }
        }
        /// <summary>
        /// Null is passed straight through, so leaving it unset keeps the service object's ID null.
        /// </summary>
        public Nullable<int> ID
        {
            get
            {
                return m_Object.ID;
            }
            set
            {
                m_Object.ID = value;
            }
        }

        public Nullable<int> ContainerID
        {
            get
            {
                return m_Object.ContainerID;
            }
            set
            {
                m_Object.ContainerID = value;
            }
        }

        public Nullable<int> NamespaceID
        {
            get
            {
                return m_Object.NamespaceID;
            }
            set
            {
                m_Object.NamespaceID = value;
            }
        }

        public String SID
        {
            get
            {
                return m_Object.SID;
            }
            set
            {
                m_Object.SID = value;
            }
        }

        public String Name
        {
            get
            {
                return m_Object.Name;
            }
            set
            {
                m_Object.Name = value;
            }
        }

        public String Namespace
        {
            get
            {
                return m_Object.Namespace;
            }
            set
            {
                m_Object.Namespace = value;
            }
        }
        public System.Guid[] Licenses
        {
            get
            {
                return m_Object.Licenses;
            }
            set
            {
                m_Object.Licenses = value;
            }
        }
        #endregion
    }


}
