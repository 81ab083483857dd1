/*
 * Extension methods on IEntityContext that forward trace and log records to
 * FormsLoggingService.Current. The enter and exit methods build a TraceEvent whose method name the
 * compiler fills in from the caller and whose class is either typeof(T).Name or the caller's file
 * name, then write it through _Trace as a trace record with no source. The other methods pass
 * their message and optional source straight to the matching logging call.
 */
using System.IO;
using System.Runtime.CompilerServices;
using Obnevio.Forms.EntityModels;
using WebCommonCtrls;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// Trace and log records written on behalf of an entity context.
    /// </summary>
    public static class EntityContextLoggingExtensions
    {
        /// <summary>
        /// Example: TraceMethodEnter&lt;SortingParser&gt;() called from GetSortKey records method
        /// GetSortKey in class SortingParser.
        /// </summary>
        public static void TraceMethodEnter<T>(this IEntityContext appContext, string message = null, [CallerMemberName] string callingMethod = null)
        {
            _Trace(new TraceEvent(FormsTraceEventCode.MethodEnter, callingMethod, typeof(T).Name, message));
        }

        public static void TraceMethodExit<T>(this IEntityContext appContext, [CallerMemberName] string callingMethod = null)
        {
            _Trace(new TraceEvent(FormsTraceEventCode.MethodExit, callingMethod, typeof(T).Name));
        }

        /// <summary>
        /// The trace of a caller that names no class: the class is the caller's file name.
        /// </summary>
        public static void TraceMethodEnter(this IEntityContext appContext, string message = null, [CallerMemberName] string callingMethod = null, [CallerFilePath] string callerFile = null)
        {
            // Example: a caller in ".../DnsUtil.cs" is recorded with the class "DnsUtil".
            _Trace(new TraceEvent(FormsTraceEventCode.MethodEnter, callingMethod, Path.GetFileNameWithoutExtension(callerFile), message));
        }

        public static void TraceMethodExit(this IEntityContext appContext, [CallerMemberName] string callingMethod = null, [CallerFilePath] string callerFile = null)
        {
            _Trace(new TraceEvent(FormsTraceEventCode.MethodExit, callingMethod, Path.GetFileNameWithoutExtension(callerFile)));
        }

        /// <summary>
        /// The source, null unless given, is passed on as it is.
        /// </summary>
        public static void TraceInfo(this IEntityContext appContext, string message, string source = null)
        {
            FormsLoggingService.Current.LogTrace(message, source);
        }

        public static void DebugLog(this IEntityContext appContext, string message, string source = null)
        {
            FormsLoggingService.Current.LogDebugInfo(message, source);
        }

        public static void InfoLog(this IEntityContext appContext, string message, string source = null)
        {
            FormsLoggingService.Current.LogInfo(message, source);
        }

        private static void _Trace(TraceEvent traceEvent)
        {
            // Enter and exit records are written at trace level with a null source; the class name
            // travels inside the message.
            FormsLoggingService.Current.LogTrace(traceEvent.CreateLogMessage(), null);
        }
    }
}
