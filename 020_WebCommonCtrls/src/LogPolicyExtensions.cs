/*
 * Maps each LogPolicy level to the NLog level of the same severity, for example Warning to Warn
 * and GeneralError to Error.
 */
using NLog;

namespace WebCommonCtrls
{
    public static class LogPolicyExtensions
    {
        public static LogLevel GetNLogLevel(this LogPolicy policy)
        {
            switch (policy)
            {
                case LogPolicy.GeneralError:
                    return LogLevel.Error;
                case LogPolicy.Warning:
                    return LogLevel.Warn;
                case LogPolicy.Information:
                    return LogLevel.Info;
                case LogPolicy.Debug:
                    return LogLevel.Debug;
                case LogPolicy.Trace:
                    return LogLevel.Trace;
                // None and any value outside the enum map to Off, so nothing is logged.
                default:
                    return LogLevel.Off;
            }
        }
    }
}
