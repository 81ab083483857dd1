using System;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// An application registered on a host of the database, and the license block it draws on.
    /// </summary>
    public class Application
    {
        private Database m_Database;
        private LicenseManagerService.Application m_Application;

        internal Application(Database database, LicenseManagerService.Application application)
        {
            m_Database = database;
            m_Application = application;
        }

        public Database Database { get { return m_Database; } }
        public Guid Uuid { get { return m_Application.Uuid; } }
        public string Name { get { return m_Application.Name; } }
        public int HostID { get { return m_Application.HostID; } }
        public Guid LicenseBlockUuid { get { return m_Application.LicenseBlockUuid; } }
    }
}
