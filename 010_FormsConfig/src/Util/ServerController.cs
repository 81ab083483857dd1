using System;
using Obnevio.Forms.CommonUtils;

namespace FormsConfig.Util
{
    /// <summary>
    /// Restarts a Windows service (on a machine, with an account) after the site changed its settings. There is no
    /// Windows service control here: Restart reports that the service was not restarted, and the caller tells the
    /// user to restart it (NeedRestartRoutingService).
    /// </summary>
    public class ServerController
    {
        private readonly string _serviceName;

        public ServerController(string serviceName, string machineName, string userName, string password, int timeoutMilliseconds)
        {
            _serviceName = serviceName;
        }

        public bool Restart()
        {
            FormsLoggingService.Current.LogWarning($"The service '{_serviceName}' can't be restarted from here: restart it by hand.", nameof(ServerController));
            return false;
        }
    }
}
