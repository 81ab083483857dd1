namespace Obnevio.Forms.Routing
{
    using global::FormsModel.SharedContracts;
    using Obnevio.Forms.CommonUtils;
    using Obnevio.Forms.EntityModels;
    using System;
    using System.Collections.Concurrent;
    using System.Threading;
    public class RoutingEngineThrottler
    {
        public static bool IsRoutingEngineDisabled = false;
        private static int NUMBER_OF_SECONDS = 10;
        private static int THROTTLE_THRESHOLD = 50;
        private static int NUMBER_ASYNC_ALLOWED = 25;
        private static ConcurrentQueue<int> SubmissionCountHistory = new ConcurrentQueue<int>();
        private static int ConcurrentSubmissions = 0;
        private static int LastTenSeconds = 0;
        private static int CurrentNumberAyncProcessesWorkedOn = 0;
        private static int CurrentNumberAsyncTimersWorkedOn = 0;
        private static Timer _timer;

        /// <summary>
        /// The throttler as the timers see it; its counts are the class's own.
        /// </summary>
        public static RoutingEngineThrottler Current { get; } = new RoutingEngineThrottler();

        /// <summary>
        /// Timers wait while the routing engine is throttled or more timer actions are at work than async processes are allowed.
        /// </summary>
        public bool IsTimerDisabled => IsRoutingEngineDisabled || (NUMBER_ASYNC_ALLOWED != 0 && NUMBER_ASYNC_ALLOWED < CurrentNumberAsyncTimersWorkedOn);
        /// <summary>
        /// Sets up and ready a timer to check how many submissions are being triggered
        /// every second over the last NUMBER_OF_SECONDS seconds
        /// </summary>
        public static void StartDynamicThrottlingService()
        {
            try
            {
                using (var lffEntities = new CymeTixEntities())
                using (RoutingEngineAppContext appContext = new RoutingEngineAppContext(lffEntities))
                {
                    // Get the throttling options set by the user, if there is an issue use the defaults above
                    try
                    {
                        NUMBER_OF_SECONDS = appContext.OptionRepository.GetThrottleInterval();
                        THROTTLE_THRESHOLD = appContext.OptionRepository.GetThrottleThreshold();
                        NUMBER_ASYNC_ALLOWED = appContext.OptionRepository.GetThrottleMaxCount();
                    }
                    catch { }
                }

                while (SubmissionCountHistory.Count < NUMBER_OF_SECONDS)
                {
                    SubmissionCountHistory.Enqueue(0);
                }

                _timer = new Timer((e) => { _update(); }, null, 0, 1000);
                WCFServiceRegistry.RoutingEngineThrottler = WCFServiceStatus.Running;
                FormsLoggingService.Current.LogInfo("Routing engine throttler thread started successfully.", "Routing engine onStart evt");
            }
            catch (Exception ex)
            {
                FormsLoggingService.Current.LogError("Routing engine throttler thread failed to start: " + ex, "Routing engine onStart evt");
            }
        }

        private static void _update()
        {
            // Get the oldest submission count in the queue, add the newest submission count and subtract oldest submission count 
            // so we can get the rolling submission count in at a given moment in O(1)
            SubmissionCountHistory.TryDequeue(out int oldestSubmissionCount);
            int newestSubmissionCount = Interlocked.Exchange(ref ConcurrentSubmissions, 0);
            SubmissionCountHistory.Enqueue(newestSubmissionCount);
            LastTenSeconds += newestSubmissionCount;
            LastTenSeconds -= oldestSubmissionCount;
            CheckIsRoutingEngineDisabled();
        }

        public static void StopDynamicThrottlingService()
        {
            while (!SubmissionCountHistory.IsEmpty)
            {
                SubmissionCountHistory.TryDequeue(out int oldestSubmissionCount);
            }
            LastTenSeconds = 0;

            // Change to be -1, -1 to never fire again.
            if (_timer != null)
            {
                _timer.Change(-1, -1);
            }
            FormsLoggingService.Current.LogInfo("Routing engine throttler thread stopped successfully.", "Routing engine onStop evt");
        }

        public static void StartNewSubmission()
        {
            Interlocked.Increment(ref ConcurrentSubmissions);
        }

        public static void AddAsyncWorkingOnCount()
        {
            Interlocked.Increment(ref CurrentNumberAyncProcessesWorkedOn);
            CheckIsRoutingEngineDisabled();
        }

        public static void DecrementAsyncWorkingOnCount()
        {
            Interlocked.Decrement(ref CurrentNumberAyncProcessesWorkedOn);
            CheckIsRoutingEngineDisabled();
        }

        public void AddAsyncTimerWorkingOnCount()
        {
            Interlocked.Increment(ref CurrentNumberAsyncTimersWorkedOn);
        }

        public void DecrementAsyncTimerWorkingOnCount()
        {
            Interlocked.Decrement(ref CurrentNumberAsyncTimersWorkedOn);
        }

        public static void CheckIsRoutingEngineDisabled()
        {
            IsRoutingEngineDisabled = (NUMBER_ASYNC_ALLOWED != 0 && NUMBER_ASYNC_ALLOWED < CurrentNumberAyncProcessesWorkedOn) ||
                ((double)LastTenSeconds / NUMBER_OF_SECONDS) > THROTTLE_THRESHOLD;
        }
    }
}
