/*
 * Wraps one security token service client that the caller supplies, so that it can be used in a
 * using block and shut down in a single place. Client hands out that same instance until Dispose
 * runs. Dispose then passes it to Utils.CloseWcfObject and clears the field, so Client returns
 * null from then on. Callers own the wrapper, not the client, and should leave closing to Dispose.
 */
using System;
using Obnevio.LicenseManager.LMO.LicenseManagerSTS;
using Obnevio.LicenseManager.LMO.LicenseManagerService;

namespace Obnevio.LicenseManager.LMO
{
    internal class LFSecurityTokenServiceClientWrapper : IDisposable
    {
        ////////////////////////////////////////////////////////////
        //Private Variables
        ////////////////////////////////////////////////////////////
        #region "private variables"
        private Obnevio.LicenseManager.LMO.LicenseManagerSTS.LFSecurityTokenServiceClient m_client;
        #endregion
        ////////////////////////////////////////////////////////////
        //Constructors
        ////////////////////////////////////////////////////////////
        #region "constructors"
        internal LFSecurityTokenServiceClientWrapper(Obnevio.LicenseManager.LMO.LicenseManagerSTS.LFSecurityTokenServiceClient client)
        {
            // The client is kept as given with no null check, so a null argument gives a wrapper
            // whose Client is null.
            this.m_client = client;
        }
        #endregion
        ////////////////////////////////////////////////////////////
        //Public Properties
        ////////////////////////////////////////////////////////////
        #region "Public Properties"
        public Obnevio.LicenseManager.LMO.LicenseManagerSTS.LFSecurityTokenServiceClient Client
        {
            get
            {
                return m_client;
            }
        }
        #endregion
        ////////////////////////////////////////////////////////////
        //Dispose
        ////////////////////////////////////////////////////////////
        #region "IDisposable Interface"
        private bool disposed;

        public void Dispose()
        {
            // Passing true marks a call from code rather than from a finalizer, which is the only
            // case that closes the client.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Pattern:
        // http://msdn.microsoft.com/en-us/library/system.idisposable.aspx
        protected virtual void Dispose(bool disposing)
        {
            // The flag turns a second Dispose into a no-op, so this wrapper never closes its
            // client twice.
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Dispose of any managed resources
                    Utils.CloseWcfObject(m_client);
                    // Dropping the reference lets the closed client be collected and keeps Client
                    // from handing out a closed object.
                    m_client = null;
                }
                this.disposed = true;
            }
        }
        #endregion
    }
}
