using WebCommonCtrls;
using Obnevio.Forms.EntityModels;
using Forms.Persistence.EntityFramework.Repositories;

namespace FormsConfig.Infrastructure
{
    public class DiagnosticsInfo
    {
        private static DiagnosticsInfo _CacheInfo;

        internal static DiagnosticsInfo Current
        {
            get
            {
                if (_CacheInfo == null)
                {
                    _CacheInfo = new DiagnosticsInfo();
                    _CacheInfo.ReloadCache();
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
            if (!string.IsNullOrEmpty(entityConnStr))
            {
                OptionRepository _OptionRepository = new OptionRepository(new FormsConfigContext(entityConnStr));
                LogPolicyThresholdSetting = _OptionRepository.GetLogPolicyThreshold();
                RATracingSetting = _OptionRepository.GetRATracing();
                RATracingPath = _OptionRepository.GetRATracingPath();
            }
        }

        public void CommitChanges()
        {
            lock (Current)
            {
                // cache
                _CacheInfo.LogPolicyThresholdSetting = LogPolicyThresholdSetting;
                _CacheInfo.RATracingSetting = RATracingSetting;
                _CacheInfo.RATracingPath = RATracingPath;

                string entityConnStr = DatabaseInfo.Current.EntityConnectionString;
                if (!string.IsNullOrEmpty(entityConnStr))
                {
                    // update database
                    FormsConfigContext context = new FormsConfigContext(entityConnStr);
                    OptionRepository _OptionRepository = new OptionRepository(context);
                    _OptionRepository.SetLogPolicyThreshold(LogPolicyThresholdSetting);
                    _OptionRepository.SetRATracing(RATracingSetting);
                    _OptionRepository.SetRATracingPath(RATracingPath);
                    context.Commit(0);
                }
            }
        }
    }
}
