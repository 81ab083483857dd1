/*
 * ServiceStart starts a background thread that calls PerformAllTriggers until one call succeeds,
 * waiting ten seconds after each failure and logging it as a warning. ServiceStop sets the event
 * that the wait watches, so the loop ends at its next wait; a call already under way is not
 * interrupted.
 */
using System;
using System.Threading;
using FormsModel.SharedContracts;
using FormsModel.SharedContracts.Base;
using Obnevio.Forms.CommonUtils;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Hands the stored timers to the timer service once the routing service has started: it asks the service
    /// (AutoTriggerServiceProxy.PerformAllTriggers) until the service answers or the routing service stops.
    /// </summary>
    public sealed class AutoTriggerSyncer : ISelfManagedService
    {
        private static readonly Lazy<AutoTriggerSyncer> Instance = new Lazy<AutoTriggerSyncer>(() => new AutoTriggerSyncer());
        private static readonly TimeSpan RetryInterval = TimeSpan.FromSeconds(10);
        private readonly ManualResetEvent stopEvent = new ManualResetEvent(false);
        private Thread syncThread;

        public static AutoTriggerSyncer Current => Instance.Value;

        public void ServiceStart(object[] args)
        {
            // Reset matters for a start that follows a stop: without it, WaitOne would return true
            // at once and the loop would end after a single try.
            stopEvent.Reset();
            // IsBackground keeps the retry thread from holding the process open.
            syncThread = new Thread(() =>
            {
                // The first try comes at once. WaitOne returns true when stop has been set, which
                // ends the loop, and false after the interval, which tries again.
                do
                {
                    try
                    {
                        new AutoTriggerServiceProxy().PerformAllTriggers();
                        FormsLoggingService.Current.LogInfo("Timers handed to the timer service.", nameof(AutoTriggerSyncer));
                        return;
                    }
                    catch (Exception ex)
                    {
                        FormsLoggingService.Current.LogWarning("The timer service did not take the timers: " + ex.Message, nameof(AutoTriggerSyncer));
                    }
                }
                while (!stopEvent.WaitOne(RetryInterval));
            }) { Name = nameof(AutoTriggerSyncer), IsBackground = true };
            syncThread.Start();
        }

        public void ServiceStop()
        {
            stopEvent.Set();
        }
    }
}
