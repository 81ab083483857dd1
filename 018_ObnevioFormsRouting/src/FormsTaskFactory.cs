using System;
using System.Threading.Tasks;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Starts background work on its own thread with an entity context of its own, which the work (and what it
    /// logs) reaches as threadStaticFormsAppContext while it runs.
    /// </summary>
    public static class FormsTaskFactory
    {
        [ThreadStatic]
        public static IEntityContext threadStaticFormsAppContext;

        public static Task StartNew(Action action)
        {
            return StartNew<GeneralEntityContext>(action);
        }

        /// <summary>
        /// The same, cancelled before it starts by the token; on a thread of its own when longRunning, else on the pool.
        /// </summary>
        public static Task StartNew(Action action, System.Threading.CancellationToken cancellationToken, bool longRunning)
        {
            return StartNew<GeneralEntityContext>(action, cancellationToken, longRunning ? TaskCreationOptions.LongRunning : TaskCreationOptions.None);
        }

        public static Task StartNew<TContext>(Action action) where TContext : global::Forms.Persistence.EntityFramework.EntityContext, new()
        {
            return StartNew<TContext>(action, System.Threading.CancellationToken.None, TaskCreationOptions.LongRunning);
        }

        private static Task StartNew<TContext>(Action action, System.Threading.CancellationToken cancellationToken, TaskCreationOptions options) where TContext : global::Forms.Persistence.EntityFramework.EntityContext, new()
        {
            return Task.Factory.StartNew(() =>
            {
                using (TContext appContext = new TContext())
                {
                    appContext.InitializePersistenceContext();
                    threadStaticFormsAppContext = appContext;
                    try
                    {
                        action();
                    }
                    finally
                    {
                        threadStaticFormsAppContext = null;
                    }
                }
            }, cancellationToken, options, TaskScheduler.Default);
        }
    }
}
