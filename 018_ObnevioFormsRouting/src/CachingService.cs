using FormsModel.SharedContracts.Base;
using System;
using FormsModel.SharedContracts;
using Obnevio.Forms.CommonUtils;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// The routing engine's cache service as the service registry lists it. The caches of this process keep
    /// themselves: FunctionCacheService's entries expire on their own, and the dashboard result cache
    /// (CacheStorage.Table) is filled and read by the web application's process, not this one; so starting and
    /// stopping only reports the state.
    /// </summary>
    public sealed class CachingService : ISelfManagedService
    {
        private static readonly Lazy<CachingService> Instance = new Lazy<CachingService>(() => new CachingService());

        public static CachingService Current => Instance.Value;

        private CachingService() { }

        public void ServiceStart(object[] args)
        {
            WCFServiceRegistry.Caching = WCFServiceStatus.Running;
            FormsLoggingService.Current.LogInfo("Caching service started successfully.", "Routing engine onStart evt");
        }

        public void ServiceStop()
        {
            WCFServiceRegistry.Caching = WCFServiceStatus.Stopped;
            FormsLoggingService.Current.LogInfo("Caching service stopped successfully.", "Routing engine onStop evt");
        }
    }
}
