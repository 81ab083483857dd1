using System.ServiceModel;
using System.ServiceProcess;

using Obnevio.Forms.Service.Common;

namespace Obnevio.Forms.Service
{
    /// <summary>
    /// FormGenerationService host.
    /// </summary>
    sealed class FormGenerationServiceHost : FormsServiceHostBase
    {
        private void CreateFormGenerationService()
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
