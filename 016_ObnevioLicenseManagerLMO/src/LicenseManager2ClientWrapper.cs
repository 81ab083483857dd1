/*
 * Holds one LicenseManager2Client that the caller supplies and exposes it through Client, so that
 * code can call the service inside a using block. Disposing the wrapper is what ends the client's
 * use: it passes the client to Utils.CloseWcfObject, then clears the field. After that, Client
 * returns null. The wrapper keeps no other state apart from a flag that records whether disposal
 * has already happened.
 */
using Obnevio.LicenseManager.LMO.LicenseManagerService;
using System;

namespace Obnevio.LicenseManager.LMO
{
    internal class LicenseManager2ClientWrapper : IDisposable
    {
        ////////////////////////////////////////////////////////////
        //Private Variables
        ////////////////////////////////////////////////////////////
        #region "private variables"
        private LMO.LicenseManagerService.LicenseManager2Client m_client;
        #endregion
        ////////////////////////////////////////////////////////////
        //Constructors
        ////////////////////////////////////////////////////////////
        #region "constructors"
        internal LicenseManager2ClientWrapper(LMO.LicenseManagerService.LicenseManager2Client client)
        {
            // Stored as given; nothing here checks for null or opens the client.
            this.m_client = client;
        }
        #endregion
        ////////////////////////////////////////////////////////////
        //Public Properties
        ////////////////////////////////////////////////////////////
        #region "Public Properties"
        public LMO.LicenseManagerService.LicenseManager2Client Client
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
            // The true argument selects the branch that closes the client; a false call would only
            // set the flag.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Pattern:
        // http://msdn.microsoft.com/en-us/library/system.idisposable.aspx
        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls fall through here, so the close step runs at most once per
            // wrapper.
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Dispose of any managed resources
                    Utils.CloseWcfObject(m_client);
                    // Cleared after closing so later reads of Client yield null rather than the
                    // closed client.
                    m_client = null;
                }
                this.disposed = true;
            }
        }
        #endregion
    }
}
