using System.ServiceModel;
using System.ServiceProcess;

using Obnevio.Forms.Service.Common;

namespace Obnevio.Forms.Service
{
    /// <summary>
    /// LookupTable host.
    /// </summary>
    sealed class LookupServiceHost : FormsServiceHostBase
    {
        private void CreateLookupService()
        {
        }

        /// <summary>
        /// Called when the service starts.
        /// </summary>
        public override bool StartService()
        {
            return true;
        }
    }
}
