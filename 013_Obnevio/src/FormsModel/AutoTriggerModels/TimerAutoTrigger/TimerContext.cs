/*
 * Shared base for timer triggers that throttles how many timers start processing and keeps one
 * main instance from firing twice within a short gap. A one-second background timer rolls
 * per-second start counts into a five-second window and raises or lowers a delay factor from the
 * total. Callbacks that find the window full push their own timer back by a random delay scaled by
 * that factor. Otherwise they count themselves, take a process-wide semaphore and fire only if
 * their main instance has not fired in the last 300 ms, retrying after a short sleep if it has.
 * Without StartDynamicThrottlingService, the window total stays at zero and no throttling happens.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Service;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Forms.Persistence.EntityFramework.Repositories;
using System;
using Obnevio.Forms.CommonUtils;
using System.Threading.Tasks;
using WebCommonCtrls;
using System.Security.Cryptography;
using System.Collections.Concurrent;
namespace FormsModel.AutoTriggerModels.TimerAutoTrigger
{
    /// <summary>
    /// Timer Context.
    /// </summary>
    public abstract class TimerContext : TriggerContextBase
    {
        /// <summary>
        /// The retry sleep is a random 5 to 9 times 100, so 500 to 900 ms, because Random.Next
        /// excludes its upper bound.
        /// </summary>
        private const int RETRY_RANDOM_DELAY_MIN = 5;
        private const int RETRY_RANDOM_DELAY_MAX = 10;
        private const int RETRY_MULTIPLIER = 100;
        /// <summary>
        /// FireRecord entries older than 60000 ms are pruned, 300 ms is the minimum gap between
        /// fires of one main instance, and 5 is the number of one-second slots in the window.
        /// </summary>
        private const int RECORD_LIFESPAN_THRESHOLD = 60000;
        private const int MIN_ALLOWED_TRIGGER_INTERVAL = 300;
        private const int NUMBER_OF_SECONDS = 5;

        /// <summary>
        /// Holds the last fire time in UTC per main instance id. It is a plain static Dictionary,
        /// and every access happens inside _ExecuteCallbackAsync while ExecuteSemaphore is held.
        /// </summary>
        private static Dictionary<int, DateTime> FireRecord = new Dictionary<int, DateTime>();

        /// <summary>
        /// Next time to fire this trigger.
        /// </summary>
        public DateTime NextTriggerTime { get; set; }

        public string TimeZone { get; set; }

        /// <summary>
        /// These defaults are overwritten from options, times 1000, when the throttling service
        /// starts.
        /// </summary>
        private static int TimerThrottleDelayTimeMin = 60000; // milliseconds
        private static int TimerThrottleDelayTimeMax = 600000; // milliseconds

        private static int TimerThrottleTriggerLimitPerFiveSecond = 100; // number of timers that can begin processing in a 5 second window
        private static int TimersTriggerredWithinCurrentSecond = 0; // number of timers that are triggered in the current second
        /// <summary>
        /// Running sum of the counts in TimeTriggerCountHistory, updated only by DelayChecker and
        /// zeroed on stop.
        /// </summary>
        private static int TimersTriggerredLastFiveSecond = 0;
        /// <summary>
        /// DelayChecker keeps this between 1 and TimerThrottleDelayMaxFactor.
        /// </summary>
        private static int TriggerDelayFactor = 1; // this number would be increased or decreased dynamically to avoid consuming all available threads in PerformanceEngine.
        private static int TimerThrottleDelayMaxFactor = 10;
        /// <summary>
        /// Holds NUMBER_OF_SECONDS per-second counts once seeded, oldest first; each DelayChecker
        /// tick dequeues one and enqueues one.
        /// </summary>
        private static ConcurrentQueue<int> TimeTriggerCountHistory = new ConcurrentQueue<int>(); // Stores in the history of trigger counts
        /// <summary>
        /// With a single permit, only one callback across all timer contexts runs the fire step at
        /// a time.
        /// </summary>
        protected static SemaphoreSlim ExecuteSemaphore = new SemaphoreSlim(1, 1);
        private static Timer delayChecker = null;

        /// <summary>
        /// Start timer to keep track of the number of timer triggers.
        /// </summary>
        public static void StartDynamicThrottlingService()
        {
            {
                CommonUtility.IgnoreExceptions(() =>
                {
                    using (var db = new CymeTixEntities())
                    {
                        using (var optRepo = new OptionRepository(db))
                        {
                            // Option values are multiplied by 1000 to get milliseconds; for
                            // example, 60 becomes 60000.
                            TimerContext.TimerThrottleDelayTimeMin = optRepo.GetTimerThrottleDelayMin() * 1000;
                            TimerContext.TimerThrottleDelayTimeMax = optRepo.GetTimerThrottleDelayMax() * 1000;
                            TimerContext.TimerThrottleDelayMaxFactor = optRepo.GetTimerThrottleDelayMaxFactor();
                            TimerContext.TimerThrottleTriggerLimitPerFiveSecond = optRepo.GetTimerThrottleTriggerLimitPerFiveSecond();
                        }
                    }
                    // Seeds the history with zeros up to five slots, so the first ticks dequeue
                    // zeros and the window sum stays consistent.
                    for (; TimerContext.TimeTriggerCountHistory.Count < TimerContext.NUMBER_OF_SECONDS; TimerContext.TimeTriggerCountHistory.Enqueue(0)) ;
                    // DelayChecker runs immediately and then every 1000 ms.
                    TimerContext.delayChecker = new Timer((e => DelayChecker()), null, 0, 1000);
                    FormsLoggingService.Current.LogInfo(null, "Start timer trigger delay calculator.");
                }
                );
            }
        }

        public static void StopDynamicThrottlingService()
        {
            // Draining the history and zeroing the sum resets the window, while
            // TimersTriggerredWithinCurrentSecond and TriggerDelayFactor keep their values.
            while (!TimeTriggerCountHistory.IsEmpty)
            {
                int item;
                TimeTriggerCountHistory.TryDequeue(out item);
            }
            TimerContext.TimersTriggerredLastFiveSecond = 0;
            if (TimerContext.delayChecker != null)
            {
                // Change with Infinite pauses the checker without disposing it; a later start
                // assigns a new Timer.
                TimerContext.delayChecker.Change(Timeout.Infinite, Timeout.Infinite);
            }
            FormsLoggingService.Current.LogInfo("Timer trigger delay calculator stopped successfully.");
        }

        //this function will be called when a new timer instance begins processing during each second
        public void StartNewTimer()
        {
            // Interlocked keeps concurrent callbacks from losing counts.
            System.Threading.Interlocked.Increment(ref TimerContext.TimersTriggerredWithinCurrentSecond);
        }

        public bool IsTimerTriggerThrottleReached()
        {
            // For example, with a limit of 100 and slot counts of 30, 25, 20, 15 and 10, the total
            // of 100 reaches the limit.
            return TimerContext.TimersTriggerredLastFiveSecond >= TimerContext.TimerThrottleTriggerLimitPerFiveSecond;
        }


        public static void DelayChecker()
        {
            int oldLastSecondTriggerCount = 0;
            // Drops the oldest slot; if the queue is empty, the out value is 0.
            TimeTriggerCountHistory.TryDequeue(out oldLastSecondTriggerCount);
            // Exchange reads and zeros the current-second counter in one step, so starts counted
            // after it land in the next slot.
            int currentSecondTriggerCount = System.Threading.Interlocked.Exchange(ref TimerContext.TimersTriggerredWithinCurrentSecond, 0);
            TimeTriggerCountHistory.Enqueue(currentSecondTriggerCount);
            // For example, a total of 90 with an oldest slot of 20 and a new slot of 35 becomes
            // 105.
            TimerContext.TimersTriggerredLastFiveSecond += currentSecondTriggerCount;
            TimerContext.TimersTriggerredLastFiveSecond -= oldLastSecondTriggerCount;
                
            // Below 80% of the limit the factor drops by 1 toward 1, otherwise it rises by 1; with
            // a limit of 100, a total of 79 lowers it and 80 raises it.
            if (TimerContext.TimersTriggerredLastFiveSecond < TimerContext.TimerThrottleTriggerLimitPerFiveSecond * 0.8)
            {
                TimerContext.TriggerDelayFactor = Math.Max(TriggerDelayFactor - 1, 1);
            }
            else
            {
                TimerContext.TriggerDelayFactor = Math.Min(TimerContext.TriggerDelayFactor + 1, TimerContext.TimerThrottleDelayMaxFactor);
            }
        }
            
        // gets the timer delay
        public int GetDelayTime()
        {
            var drpg = new Random();
            // The range scales with the factor and excludes its upper bound; with the defaults and
            // a factor of 3, the delay is 180000 to 1799999 ms.
            return drpg.Next(TimerContext.TimerThrottleDelayTimeMin * TimerContext.TriggerDelayFactor, TimerContext.TimerThrottleDelayTimeMax * TimerContext.TriggerDelayFactor);
        }

        /// <summary>
        /// Call back the fire timer.
        /// </summary>
        /// <param name="fireTimer">Timer function.</param>
        /// <param name="appContext">Entity context.</param>
        /// <returns>A task that completes when the callback has run.</returns>
        protected virtual async Task _ExecuteCallbackAsync(Func<int, IEntityContext, int> fireTimer, IEntityContext appContext)
        {
            bool retry = false;
            // When throttled, this context's own pool timer is pushed back by the delay, and the
            // callback returns without counting or firing.
            if (this.IsTimerTriggerThrottleReached())
            {
                var triggerRecordFromPool = TriggerRecord.Pool.FirstOrDefault(m => m.Value.context.TriggerPara == this.TriggerPara);
                var delayRetry = this.GetDelayTime();
                ((TimerTriggerItem)triggerRecordFromPool.Value).timer.Change(delayRetry, Timeout.Infinite);
                FormsLoggingService.Current.LogDebugInfo(appContext, $"Timer trigger limit is reached, delay timer {delayRetry} milliseconds.");
                return;
            }
            // The start is counted before waiting on the semaphore, so callbacks queued on it
            // already count toward the window.
            StartNewTimer();
            await ExecuteSemaphore.WaitAsync()
                .ConfigureAwait(continueOnCapturedContext: false);
            try
            {
                if (_CanFire(this.TriggerPara.MainInstanceId))
                {
                    // fireTimer receives 1 and the context, and its int result is not used.
                    fireTimer(1, appContext);
                    // Recording the fire time makes _CanFire refuse another fire of the same main
                    // instance for the next 300 ms.
                    if (!FireRecord.ContainsKey(this.TriggerPara.MainInstanceId))
                    {
                        FireRecord.Add(this.TriggerPara.MainInstanceId, DateTime.UtcNow);
                    }
                    else
                    {
                        FireRecord[this.TriggerPara.MainInstanceId] = DateTime.UtcNow;
                    }
                    ProcessedTimerCounter.AddProcessedTimerCount();
                    
                }
                else
                {
                    // The retry waits until the semaphore is released, so the sleep does not block
                    // other callbacks.
                    retry = true;
                }
                
            }
            finally
            {
                ExecuteSemaphore.Release();
            }

            if (retry)
            {
                // Thread.Sleep blocks this thread for 500 to 900 ms before the method recurses.
                // Retries repeat, throttle check included, until the instance may fire or the
                // throttle pushes the timer back.
                Thread.Sleep(new Random().Next(RETRY_RANDOM_DELAY_MIN, RETRY_RANDOM_DELAY_MAX) * RETRY_MULTIPLIER);
                await _ExecuteCallbackAsync(fireTimer, appContext)
                    .ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        private bool _CanFire(int mainInstanceId)
        {
            // Entries older than 60 s are removed on every check, so the map holds only recently
            // fired instances.
            var outdatedRecords = FireRecord.Where(record => (DateTime.UtcNow - record.Value).TotalMilliseconds > RECORD_LIFESPAN_THRESHOLD).Select(record => record.Key).ToList();
            foreach (var key in outdatedRecords)
            {
                FireRecord.Remove(key);
            }

            // An instance with no recent record may fire; otherwise at least 300 ms must have
            // passed, so a last fire 120 ms ago forces a retry.
            return !FireRecord.ContainsKey(mainInstanceId) || (DateTime.UtcNow - FireRecord[mainInstanceId]).TotalMilliseconds >= MIN_ALLOWED_TRIGGER_INTERVAL;
        }
        /// <summary>
        /// Remove trigger from DB.
        /// </summary>
        public override void RemoveFromDb()
        {
            using (var appContext = new ServiceContext())
            {
                // The trigger row is found by type, process, main and worker instance, and current
                // step; if it is absent, nothing is deleted or committed.
                var triggerRecord = cf_timers.FindTrigger(appContext, this.TriggerPara.TriggerType, this.TriggerPara.ProcessId, this.TriggerPara.MainInstanceId, this.TriggerPara.WorkerInstanceId, this.TriggerPara.CurrentStepId);

                if (triggerRecord != null)
                {
                    triggerRecord.DeleteTrigger(appContext);
                    ((IUnitOfWork)appContext).TryCommit(triggerRecord);
                }
            }
        }
    }
}
