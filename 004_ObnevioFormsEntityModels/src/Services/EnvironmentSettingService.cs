/*
 * Holds process-wide logging settings in static properties, read from an option repository. Init
 * and later calls to UpdateLoggingSettings refresh them, and GetEnvironmentInfo formats the
 * current values as text. Until the first refresh, the threshold is GeneralError and query logging
 * is off.
 */
using Obnevio.Forms.EntityModels.Repositories;
using System;
using WebCommonCtrls;

namespace Obnevio.Forms.EntityModels.Services
{
    public class EnvironmentSettingService
    {
        public static WebCommonCtrls.LogPolicy LogPolicyThreshold { get; private set; } = WebCommonCtrls.LogPolicy.GeneralError;
        public static bool DatabaseQueryLoggingEnabled { get; private set; } = false;
        public static int DatabaseQueryLoggingThreshold { get; private set; }
        /// <summary>
        /// Derived rather than read: true only when the threshold is Debug or Trace and query
        /// logging is enabled; the query threshold plays no part.
        /// </summary>
        public static bool ShouldLogDatabaseQuery { get; private set; } = false;

        public static void Init(IOptionRepository optionRepository)
        {
            UpdateLoggingSettings(optionRepository);
        }

        public static string GetEnvironmentInfo()
        {
            return string.Format("Current environment settings:{0}LogPolicyThreshold {1}, DatabaseQueryLoggingEnabled {2}, DatabaseQueryLoggingThreshold {3}", Environment.NewLine, LogPolicyThreshold, DatabaseQueryLoggingEnabled, DatabaseQueryLoggingThreshold);
        }

        public static void UpdateLoggingSettings(IOptionRepository optionRepository)
        {
            // Reset before the reads, so a read that does not complete leaves the threshold at
            // None rather than its previous value.
            LogPolicyThreshold = LogPolicy.None;
            CommonUtility.IgnoreExceptions(() =>
            {
                LogPolicyThreshold = optionRepository.GetLogPolicyThreshold();
                DatabaseQueryLoggingEnabled = optionRepository.GetDatabaseQueryLoggingEnabled();
                DatabaseQueryLoggingThreshold = optionRepository.GetDatabaseQueryLoggingThreshold();

                // Trace with logging enabled gives true; GeneralError with logging enabled gives
                // false.
                ShouldLogDatabaseQuery = (LogPolicyThreshold == LogPolicy.Debug || LogPolicyThreshold == LogPolicy.Trace) && DatabaseQueryLoggingEnabled;
            });
        }
    }
}
