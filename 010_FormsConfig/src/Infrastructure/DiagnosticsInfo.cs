/*
 * Holds the process-wide diagnostics settings (log policy threshold, tracing flag and tracing
 * path), loaded from and saved to the options repository. Current builds one shared instance under
 * double-checked locking and fills it from the database before anyone can see it. CommitChanges
 * writes an instance's three values to the database, commits, and then copies them into the shared
 * instance, so later readers of Current see the new values without a reload.
 */
using WebCommonCtrls;
using Obnevio.Forms.EntityModels;
using Forms.Persistence.EntityFramework.Repositories;

namespace FormsConfig.Infrastructure
{
    public class DiagnosticsInfo
    {
        /// <summary>
        /// Marked volatile so the unlocked null check in Current sees a fully built instance. The
        /// field is assigned only after ReloadCache has run on that instance.
        /// </summary>
        private static volatile DiagnosticsInfo _CacheInfo;

        private static readonly object _SyncRoot = new object();

        internal static DiagnosticsInfo Current
        {
            get
            {
                if (_CacheInfo == null)
                {
                    lock (_SyncRoot)
                    {
                        if (_CacheInfo == null)
                        {
                            DiagnosticsInfo info = new DiagnosticsInfo();
                            info.ReloadCache();
                            // Publishing only after ReloadCache means no thread can get an
                            // unloaded instance through the unlocked check above.
                            _CacheInfo = info;
                        }
                    }
                }

                return _CacheInfo;
            }
        }

        public LogPolicy LogPolicyThresholdSetting { get; set; }

        public bool RATracingSetting { get; set; }

        public string RATracingPath { get; set; }

        public void ReloadCache()
        {
            string entityConnStr = DatabaseInfo.Current.EntityConnectionString;
            // With a null or empty connection string nothing is read, and the properties keep
            // whatever values they already had (the type defaults on a fresh instance).
            if (!string.IsNullOrEmpty(entityConnStr))
            {
                using (FormsConfigContext context = new FormsConfigContext(entityConnStr))
                {
                    OptionRepository _OptionRepository = new OptionRepository(context);
                    LogPolicyThresholdSetting = _OptionRepository.GetLogPolicyThreshold();
                    RATracingSetting = _OptionRepository.GetRATracing();
                    RATracingPath = _OptionRepository.GetRATracingPath();
                }
            }
        }

        public void CommitChanges()
        {
            // Locks the shared instance itself, so concurrent commits run one at a time. Reading
            // Current here also creates and loads the shared instance if this is the first access.
            lock (Current)
            {
                string entityConnStr = DatabaseInfo.Current.EntityConnectionString;
                if (!string.IsNullOrEmpty(entityConnStr))
                {
                    // update database
                    using (FormsConfigContext context = new FormsConfigContext(entityConnStr))
                    {
                        OptionRepository _OptionRepository = new OptionRepository(context);
                        _OptionRepository.SetLogPolicyThreshold(LogPolicyThresholdSetting);
                        _OptionRepository.SetRATracing(RATracingSetting);
                        _OptionRepository.SetRATracingPath(RATracingPath);
                        context.Commit(0);
                    }
                }

                // cache
                _CacheInfo.LogPolicyThresholdSetting = LogPolicyThresholdSetting;
                _CacheInfo.RATracingSetting = RATracingSetting;
                _CacheInfo.RATracingPath = RATracingPath;
            }
        }
    }
}
