/*
 * The schedule is kept in memory in a ConcurrentDictionary keyed by worker instance id, so it
 * starts empty whenever the host starts. A one-minute timer calls RetryDue, and so does
 * ResetAutoRetry. RetryDue reads the options and the suspended instances, drops schedule entries
 * whose instance is no longer suspended, and reruns the due steps one at a time. Each rerun goes
 * through its own entities, context and RoutingDispatcher.RunProcess call. An interlocked flag
 * keeps two passes from running at once.
 */
using FormsModel.SharedContracts.Base;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using FormsModel.SharedContracts;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Retries the steps that an error suspended (IsValidForAutoRetry), while the option AutoRetry is on: each worker
    /// instance is retried after 1 minute, then after twice as long each time, at most the option MaxAutoRetryInterval
    /// (minutes, 60 by default) apart. RepairRoutingEngine hands in instances it marked; ResetAutoRetry retries a
    /// process's instances at once, whatever their count of tries.
    /// </summary>
    public sealed class RoutingAutoRetry : ISelfManagedService
    {
        /// <summary>
        /// Lazy gives one shared instance; the private constructor stops any other.
        /// </summary>
        private static readonly Lazy<RoutingAutoRetry> Instance = new Lazy<RoutingAutoRetry>(() => new RoutingAutoRetry());
        private static readonly TimeSpan CheckInterval = TimeSpan.FromMinutes(1);
        /// <summary>
        /// Used when MaxAutoRetryInterval is missing, not a number, or zero or less.
        /// </summary>
        private const int DefaultMaxIntervalMinutes = 60;

        // worker instance id -> (next retry, tries so far)
        private readonly ConcurrentDictionary<int, Tuple<DateTime, int>> schedule = new ConcurrentDictionary<int, Tuple<DateTime, int>>();
        /// <summary>
        /// Null until ServiceStart and again after ServiceStop.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// 1 while a RetryDue pass runs, else 0. It is only read and written through Interlocked.
        /// </summary>
        private int running;

        public static RoutingAutoRetry Current => Instance.Value;

        private RoutingAutoRetry() { }

        public void ServiceStart(object[] args)
        {
            timer = new Timer(_ => RetryDue(), null, CheckInterval, CheckInterval);
            WCFServiceRegistry.RoutingAutoRetry = WCFServiceStatus.Running;
            FormsLoggingService.Current.LogInfo("Routing auto retry thread started successfully.", "Routing engine onStart evt");
        }

        public void ServiceStop()
        {
            timer?.Dispose();
            timer = null;
            WCFServiceRegistry.RoutingAutoRetry = WCFServiceStatus.Stopped;
            FormsLoggingService.Current.LogInfo("Routing auto retry thread stopped successfully.", "Routing engine onStop evt");
        }

        /// <summary>Retries the worker instance at the next check.</summary>
        public void AddServiceToRetry(cf_bp_worker_instances workerInstance)
        {
            // UtcNow makes the entry due at once, with its try count back at 0. It replaces any
            // entry already scheduled for that instance.
            schedule[workerInstance.instance_id] = Tuple.Create(DateTime.UtcNow, 0);
        }

        /// <summary>Retries the suspended instances of the process now, their schedule started anew.</summary>
        public void ResetAutoRetry(int bpId)
        {
            // The query runs on its own entities, and ToList loads the ids before the schedule is
            // touched.
            using (var entities = new CymeTixEntities())
            {
                foreach (int id in SuspendedInstances(entities).Where(wi => wi.cf_bp_main_instances.cf_bp_processes.bp_id == bpId).Select(wi => wi.instance_id).ToList())
                {
                    // DateTime.MinValue is always earlier than now, so every matching instance is
                    // due in the pass below, whatever its earlier backoff.
                    schedule[id] = Tuple.Create(DateTime.MinValue, 0);
                }
            }
            // If a timer pass is already running, this call returns at once. The reset entries
            // stay due and run at the next tick instead.
            RetryDue();
        }

        private static IQueryable<cf_bp_worker_instances> SuspendedInstances(CymeTixEntities entities)
        {
            // A cancelled instance keeps its suspended step (its cancel terminates the running ones): only running instances are retried.
            return entities.cf_bp_worker_instances.Where(wi => (wi.status == RoutingInstanceStatus.SuspendedDueToError || wi.status == RoutingInstanceStatus.SuspendedDueToTaskError)
                && wi.cf_bp_main_instances.status == (int)RoutingMainInstanceStatus.Running);
        }

        private void RetryDue()
        {
            // Exchange sets the flag and returns its old value. A 1 means another pass holds it,
            // so this call leaves without retrying anything.
            if (Interlocked.Exchange(ref running, 1) == 1)
            {
                return;
            }
            try
            {
                using (var entities = new CymeTixEntities())
                using (var context = new RoutingEngineAppContext(entities))
                {
                    // Only the value "false", in any letter case, turns retrying off. A missing or
                    // other value leaves it on.
                    if ("false".Equals(context.OptionRepository.GetFormsOptions(OptionKeys.AutoRetry), StringComparison.OrdinalIgnoreCase))
                    {
                        return;
                    }
                    bool excludeWorkflow = context.OptionRepository.GetAutoRetryExcludeWorkFlow();
                    // For example "30" gives 30; "0", "-5" or "abc" give 60.
                    int maxMinutes = int.TryParse(context.OptionRepository.GetFormsOptions(OptionKeys.MaxAutoRetryInterval), out int max) && max > 0 ? max : DefaultMaxIntervalMinutes;
                    // IsValidForAutoRetry is applied to the loaded rows in memory, after ToList.
                    var suspended = SuspendedInstances(entities).ToList().Where(wi => wi.IsValidForAutoRetry(excludeWorkflow)).ToList();
                    // Entries for instances that were resumed, cancelled or no longer qualify are
                    // dropped. An instance that is suspended again later starts over at 0 tries.
                    foreach (var id in schedule.Keys.Except(suspended.Select(wi => wi.instance_id)).ToList())
                    {
                        schedule.TryRemove(id, out _);
                    }
                    foreach (var workerInstance in suspended)
                    {
                        // An instance first seen here gets its first retry a minute from now, with
                        // 0 tries.
                        var entry = schedule.GetOrAdd(workerInstance.instance_id, _ => Tuple.Create(DateTime.UtcNow.AddMinutes(1), 0));
                        // A skipped entry keeps its time and try count. While the engine is
                        // stopping, nothing is rerun.
                        if (entry.Item1 > DateTime.UtcNow || RoutingEngineRuntime.Current.RoutingStopping.IsCancellationRequested)
                        {
                            continue;
                        }
                        int tries = entry.Item2 + 1;
                        // The next time is set before the rerun, so a failed rerun still backs
                        // off. Tries 1, 2, 3, 4, 5 wait 2, 4, 8, 16, 32 minutes; try 6 would wait
                        // 64 but is capped at 60 by default.
                        schedule[workerInstance.instance_id] = Tuple.Create(DateTime.UtcNow.AddMinutes(Math.Min(Math.Pow(2, tries), maxMinutes)), tries);
                        // The rerun reads the data the step last had: its task's last submission, as a resume does, else the instance's newest.
                        int lastSubmissionId = workerInstance.cf_bp_worker_instnc_to_resume.FirstOrDefault(r => r.step_id == workerInstance.current_step_id)?.last_submission_id
                            ?? workerInstance.cf_bp_main_instances.GetLastSubmission()?.submission_id ?? 0;
                        // The rerun is synchronous, so a slow step delays the other due instances
                        // in this pass.
                        Retry(workerInstance.instance_id, workerInstance.current_step_id, workerInstance.bp_instance_id, lastSubmissionId);
                    }
                }
            }
            catch (Exception ex)
            {
                FormsLoggingService.Current.LogError(ex.ToString(), nameof(RoutingAutoRetry));
            }
            finally
            {
                // In finally, so the flag is cleared even after an exception or the early return
                // when AutoRetry is off.
                Interlocked.Exchange(ref running, 0);
            }
        }

        /// <summary>
        /// Each rerun gets its own entities and context, apart from the pass's. Its exceptions are
        /// caught here so the pass goes on to the next instance.
        /// </summary>
        private static void Retry(int workerInstanceId, int stepId, int mainInstanceId, int lastSubmissionId)
        {
            try
            {
                using (var entities = new CymeTixEntities())
                using (var context = new RoutingEngineAppContext(entities))
                {
                    FormsLoggingService.Current.LogInfo($"Auto retry of step {stepId} of worker instance {workerInstanceId}.", nameof(RoutingAutoRetry));
                    new RoutingDispatcher(context).RunProcess(stepId, workerInstanceId, 0, null, mainInstanceId, lastSubmissionId, true, null, null, ActionType.RetryStep, null,
                        RoutingEngineRuntime.Current.RoutingStopping);
                }
            }
            catch (Exception ex)
            {
                FormsLoggingService.Current.LogError(ex.ToString(), nameof(RoutingAutoRetry));
            }
        }
    }
}
