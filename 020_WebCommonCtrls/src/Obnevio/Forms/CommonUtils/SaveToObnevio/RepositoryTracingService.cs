using System.Diagnostics;
using Forms.Persistence.EntityFramework.Repositories;
using FormsModel.SharedContracts;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.CommonUtils.SaveToObnevio
{
    /// <summary>
    /// While started, the trace records of the repository client (category "Obnevio.RepositoryAccess") go to the
    /// Forms log at the Trace level. It starts while the option RATracing (the site's diagnostics page) is on; the status
    /// board (WCFServiceRegistry.RATracing) shows whether it runs.
    /// </summary>
    public static class RepositoryTracingService
    {
        private const string RepositoryCategory = "Obnevio.RepositoryAccess";
        private static readonly RepositoryTraceListener Listener = new RepositoryTraceListener();

        public static void StartTrace()
        {
            bool enabled;
            using (var entities = new CymeTixEntities())
            {
                enabled = new OptionRepository(entities).GetRATracing();
            }
            lock (Listener)
            {
                if (enabled && !Trace.Listeners.Contains(Listener))
                {
                    Trace.Listeners.Add(Listener);
                }
                WCFServiceRegistry.RATracing = Trace.Listeners.Contains(Listener) ? WCFServiceStatus.Running : WCFServiceStatus.Stopped;
            }
        }

        public static void StopTrace()
        {
            lock (Listener)
            {
                Trace.Listeners.Remove(Listener);
                WCFServiceRegistry.RATracing = WCFServiceStatus.Stopped;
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
