/*
 * Application logging: formatted messages, exceptions and trace events at a LogPolicy level, plus
 * a dispatch step taking a minimum policy.
 */
using System;

namespace WebCommonCtrls
{
    public interface IApplicationLogger
    {
        void Log(string message, LogPolicy policy, params object[] formatArgs);

        bool HandleEvent(Exception error, LogPolicy policy, bool isAdminError = false);

        bool HandleTraceEvent(TraceEvent traceEvent);

        void Dispatch(bool detachLogger, LogPolicy minimumPolicy);
    }
}
