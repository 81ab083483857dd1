/*
 * Gives a LicenseManagerClient handed in by the caller a disposable owner, so that a using block
 * can scope the client's use. Client returns the stored instance unchanged. Dispose closes it
 * through Utils.CloseWcfObject and clears the reference, so Client is null afterwards. A disposed
 * flag guards the close, which makes the whole disposal run only once however many times Dispose
 * is called.
 */
using System;
using Obnevio.LicenseManager.LMO.LicenseManagerService;

namespace Obnevio.LicenseManager.LMO
{
    internal class LicenseManagerClientWrapper : IDisposable
    {
        ////////////////////////////////////////////////////////////
        //Private Variables
        ////////////////////////////////////////////////////////////
        #region "private variables"
        private LMO.LicenseManagerService.LicenseManagerClient m_client;
        #endregion
        ////////////////////////////////////////////////////////////
        //Constructors
        ////////////////////////////////////////////////////////////
        #region "constructors"
        internal LicenseManagerClientWrapper(LMO.LicenseManagerService.LicenseManagerClient client)
        {
            // Accepted without checks; the wrapper neither opens nor copies the client, it only
            // holds the reference.
            this.m_client = client;
        }
        #endregion
        ////////////////////////////////////////////////////////////
        //Public Properties
        ////////////////////////////////////////////////////////////
        #region "Public Properties"
        public LMO.LicenseManagerService.LicenseManagerClient Client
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
            // True means managed resources may be touched, so this path closes the client and
            // clears it.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Pattern:
        // http://msdn.microsoft.com/en-us/library/system.idisposable.aspx
        protected virtual void Dispose(bool disposing)
        {
            // Once set, the flag skips the close step on any further Dispose call.
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Dispose of any managed resources
                    Utils.CloseWcfObject(m_client);
                    m_client = null;
                }
                // Set outside the disposing check so that even a false call marks the wrapper as
                // done.
                this.disposed = true;
            }
        }
        #endregion
    }
}
