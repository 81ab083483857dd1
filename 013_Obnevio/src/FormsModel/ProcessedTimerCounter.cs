/*
 * Counts processed timer runs across threads. Once the count reaches MaxProcessedTimerCount, it
 * clears the Entity Framework commit-failure transaction history through a short-lived context and
 * restarts the count at zero.
 */
using Obnevio.Forms.EntityModels;
using System.Data.Entity.Infrastructure;
using WebCommonCtrls;

namespace FormsModel
{
    public class ProcessedTimerCounter
    {
        private static readonly object locker = new object();
        private static int ProcessedTimerCount = 0;
        private static int MaxProcessedTimerCount = 100;

        private static void ClearCommitActions()
        {
            CommonUtility.IgnoreExceptions(() =>
            {
                using (CymeTixEntities ctx = new CymeTixEntities())
                {
                    CommitFailureHandler commitFailureHandler = CommitFailureHandler.FromContext(ctx);
                    // FromContext returns null when the context has no CommitFailureHandler
                    // configured, and the history is then left untouched.
                    if (commitFailureHandler != null)
                    {
                        commitFailureHandler.ClearTransactionHistory();
                    }
                }
            });
        }

        public static void AddProcessedTimerCount()
        {
            System.Threading.Interlocked.Increment(ref ProcessedTimerCount);
            if (ProcessedTimerCount >= MaxProcessedTimerCount)
            {
                lock (locker)
                {
                    // The count is checked again under the lock so that two threads that both
                    // passed the outer test clear the history only once, because the first one
                    // resets the count to zero.
                    if (ProcessedTimerCount >= MaxProcessedTimerCount)
                    {
                        ClearCommitActions();
                        ProcessedTimerCount = 0;
                    }
                }
            }
        }
    }
}
