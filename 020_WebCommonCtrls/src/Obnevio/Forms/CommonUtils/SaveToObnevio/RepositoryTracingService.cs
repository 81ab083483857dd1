using System.Diagnostics;

namespace Obnevio.Forms.CommonUtils.SaveToObnevio
{
    /// <summary>
    /// While started, the trace records of the repository client (category "Obnevio.RepositoryAccess") go to the
    /// Forms log at the Trace level.
    /// </summary>
    public static class RepositoryTracingService
    {
        private const string RepositoryCategory = "Obnevio.RepositoryAccess";
        private static readonly RepositoryTraceListener Listener = new RepositoryTraceListener();

        public static void StartTrace()
        {
            lock (Listener)
            {
                if (!Trace.Listeners.Contains(Listener))
                {
                    Trace.Listeners.Add(Listener);
                }
            }
        }

        public static void StopTrace()
        {
            lock (Listener)
            {
                Trace.Listeners.Remove(Listener);
            }
        }

        private class RepositoryTraceListener : TraceListener
        {
            public override void WriteLine(string message, string category)
            {
                if (category == RepositoryCategory)
                {
                    FormsLoggingService.Current.LogTrace(message, RepositoryCategory);
                }
            }

            public override void Write(string message)
            {
            }

            public override void WriteLine(string message)
            {
            }
        }
    }
}
