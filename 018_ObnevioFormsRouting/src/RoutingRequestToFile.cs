using System;
using System.IO;
using System.Runtime.Serialization;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.DataObjects;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Keeps a routing request that could not be routed as a file (the request's data contract XML), so that no
    /// submission is lost: in the folder RoutingErrors under the program data folder (InstallProperty.ProgramDataRootPath).
    /// </summary>
    public static class RoutingRequestToFile
    {
        private const string RoutingErrorFolderName = "RoutingErrors";

        /// <summary>The routing error folder; created when asked; with a folder of today's date inside it when dated.</summary>
        public static string GetRoutingErrorFolderPath(bool create, bool dated)
        {
            string path = Path.Combine(InstallProperty.ProgramDataRootPath, RoutingErrorFolderName);
            if (dated)
            {
                path = Path.Combine(path, DateTime.UtcNow.ToString("yyyy-MM-dd"));
            }
            if (create)
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        /// <summary>Writes the request into the routing error folder; answers the file's path.</summary>
        public static string WriteRoutingRequestToFile(RoutingRequestParameters requestParameters)
        {
            if (requestParameters == null || requestParameters.DontSaveRecoverFileOnError)
            {
                return null;
            }
            string path = Path.Combine(GetRoutingErrorFolderPath(true, false), $"{DateTime.UtcNow:yyyyMMddHHmmssfff}_{Guid.NewGuid():N}.xml");
            using (var file = File.Create(path))
            {
                new DataContractSerializer(typeof(RoutingRequestParameters)).WriteObject(file, requestParameters);
            }
            FormsLoggingService.Current.LogWarning($"The routing request of process {requestParameters.ProcessId} is kept in {path}.", nameof(RoutingRequestToFile));
            return path;
        }
    }
}
