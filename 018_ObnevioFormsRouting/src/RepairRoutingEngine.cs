/*
 * Repairs routing worker instances left stuck in running states, on a background thread started by
 * ServiceStart. A task started from InternalLoop clears EF commit history and the STL access token
 * table, loads global options, and fills two queues: in-progress saveToLF, email or workflow
 * steps, and stale start-message steps. After a 15 second pause it waits on syncEvent and runs
 * both repair passes each time it is woken while syncStart is true; ServiceStop clears syncStart
 * and signals the event to end the loop. Stalled steps are suspended and handed to auto-retry,
 * while stuck start messages are either resumed or terminated.
 */
using FormsModel.SharedContracts.Base;
using System;
using System.Collections.Concurrent;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Threading;
using System.Transactions;
using Forms.Persistence.EntityFramework.Repositories;
using FormsModel.DomainServices;
using FormsModel.SharedContracts;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Factories;
using Obnevio.Forms.Routing.Distributed;
using WebCommonCtrls;

namespace Obnevio.Forms.Routing
{
    // This singleton class iterates through all of the running processes and asynchronously (in separate
    // threads) attempts to repair issues (bugs etc) during runtime.
    public sealed class RepairRoutingEngine : ISelfManagedService
    {
        public static RepairRoutingEngine Current
        {
            get
            {
                return Instance.Value;
            }
        }

        /// <summary>
        /// Lazy's default thread-safety mode runs this factory once, so concurrent first reads of
        /// Current share one instance.
        /// </summary>
        private static Lazy<RepairRoutingEngine> Instance = new Lazy<RepairRoutingEngine>(() =>
        {
            return new RepairRoutingEngine();
        });

        /// <summary>
        /// Only the id is kept; each repair pass reloads the worker instance in a fresh context, so
        /// queued items never hold entities from a disposed context.
        /// </summary>
        private class RepairItem
        {
            public int WorkerInstanceId { get; set; }
        }

        private Thread repairThread;
        /// <summary>
        /// AutoResetEvent releases one WaitOne and resets itself; in this class only ServiceStart
        /// and ServiceStop set it.
        /// </summary>
        private readonly AutoResetEvent syncEvent = new AutoResetEvent(false);
        /// <summary>
        /// Filled once by GetStalledInProcessList; items are never taken out, so every pass walks
        /// all of them and relies on the status checks to skip handled ones.
        /// </summary>
        private BlockingCollection<RepairItem> repairItems = new BlockingCollection<RepairItem>();
        private BlockingCollection<RepairItem> StartMessageRepairItem = new BlockingCollection<RepairItem>();
        /// <summary>
        /// True from ServiceStart until ServiceStop; the loop checks it both before and after each
        /// wait.
        /// </summary>
        private bool syncStart;

        public RepairRoutingEngine()
        {
        }

        /// <summary>
        /// Thread entry point; parameter is the engine passed by repairThread.Start(this), and any
        /// exception escaping InternalLoop is swallowed here without logging.
        /// </summary>
        private static void RepairingRoutingEngine(object parameter)
        {
            try
            {
                (parameter as RepairRoutingEngine).InternalLoop();
            }
            catch (Exception)
            {
                // do nothing
            }
        }

        /// <summary>
        /// For clear all "BatchUpdate failed" CommintActions as it seems interfering our service queries.
        /// </summary>
        private void ClearCommitActions()
        {
            WebCommonCtrls.CommonUtility.IgnoreExceptions(
                // Clear all commit actions as it will trigger CymeTixEntities.SaveChanges
                () =>
                {
                    using (var formsEntities = new CymeTixEntities())
                    {
                        // do not use this.Context.GetPersistenceContext() as it will return a CymeTixModeEntities
                        var handle = CommitFailureHandler.FromContext(formsEntities);
                        // FromContext returns null when no CommitFailureHandler is registered for
                        // the context, hence the null-conditional; ClearTransactionHistory removes
                        // the recorded transaction rows.
                        handle?.ClearTransactionHistory();
                    }


                });
        }

        private void InternalLoop()
        {
            WCFServiceRegistry.RoutingEngineRepair = WCFServiceStatus.Available;

            FormsTaskFactory.StartNew(() =>
            {
                // Thread.Name can be assigned only once, so the check avoids an exception when the
                // task runs on a thread that is already named.
                if (Thread.CurrentThread.Name == null)
                {
                    Thread.CurrentThread.Name = "RepairRoutingEngine"; // Set the thread name it the thread was originally spawned inside InternalLoop
                }

                this.ClearCommitActions(); // clear incorrect commit actions before we call any repository functions which call Context.Commit()
                using (var formsEntities = new CymeTixEntities())
                using (var context = new RoutingEngineAppContext(formsEntities))
                {
                    try
                    {
                        // Clean up all access tokens.
                        this.ClearSTLAccessToken();

                        var optionRepo = new OptionRepository(context);
                        // The global options are attached to the context as FormsHost before any
                        // repository work that may depend on them.
                        var formsOptions = optionRepo.GetFormsOptions(OptionKeys.GLOBAL_CATEGORY_KEY);
                        context.FormsHost = formsOptions;
                        var excludeWF = optionRepo.GetAutoRetryExcludeWorkFlow();
                        // The auto-retry exclude flag decides whether workflow steps join the
                        // stalled queue; when it is true only saveToLF and email steps are
                        // collected.
                        this.GetStalledInProcessList(excludeWF);

                        // delay a while, in case repair logic is triggered under normal cases
                        Thread.Sleep(TimeSpan.FromSeconds(15));

                        // Queried after the pause, so any start-message instance whose status left
                        // Queued or InProgress during those 15 seconds is not queued.
                        this.GetSTARTRepairItem();

                        while (true)
                        {
                            if (!syncStart)
                            {
                                break;
                            }

                            // The first wait returns at once because ServiceStart set the event
                            // before starting the thread, giving one repair pass; later waits
                            // block until the event is set again.
                            syncEvent.WaitOne();

                            // ServiceStop sets the event only to release this wait, so the flag is
                            // checked again before any repair runs.
                            if (!syncStart)
                            {
                                break;
                            }

                            try
                            {
                                // Both passes share one try, so an exception in the stalled pass
                                // skips the start-message pass for that wake-up.
                                this.RepairStalledInProcess();
                                this.RepairStartMessageInProgress();
                            }
                            catch (Exception exc)
                            {
                                FormsLoggingService.Current.HandleError(context, exc);

                                // do not end the loop, or repair is never triggered in the same RE session
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        // Failures during setup, such as loading options, are logged here and end
                        // the task without entering the loop.
                        FormsLoggingService.Current.HandleError(context, exc);
                    }
                }
            }, CancellationToken.None, false);
        }

        public void ServiceStart(object[] args)
        {
            try
            {
                // The flag and the signal are set before the thread starts so the loop sees a
                // running state and a pending wake-up.
                this.syncStart = true;
                syncEvent.Set();
                // A background thread does not keep the process alive on shutdown.
                this.repairThread = new Thread(RepairingRoutingEngine)
                {
                    IsBackground = true,
                    Name = "RepairRoutingEngine"
                };
                this.repairThread.Start(this);
                FormsLoggingService.Current.LogInfo("Routing engine repair thread started successfully.", "Routing engine onStart evt");
            }
            catch (Exception e)
            {
                // A fresh context is created just for logging, since the failure may occur before
                // any other context exists.
                using (var entities = new CymeTixEntities())
                using (var context = new RoutingEngineAppContext(entities))
                {
                    FormsLoggingService.Current.HandleError(context, e);
                    this.repairThread = null;
                }
            }
        }

        public void ServiceStop()
        {
            try
            {
                // Clearing the flag before Set ensures the released loop sees false and breaks
                // instead of running another pass.
                this.syncStart = false;
                syncEvent.Set();
                if (this.repairThread != null)
                {
                    // Blocks until the repair thread's entry method returns.
                    this.repairThread.Join();
                }
            }
            catch (Exception e)
            {
                using (var entities = new CymeTixEntities())
                using (var context = new RoutingEngineAppContext(entities))
                {
                    FormsLoggingService.Current.HandleError(context, e);
                }
            }
            finally
            {
                // Cleared in finally so a later ServiceStart creates a new thread even if Join
                // threw.
                this.repairThread = null;
            }
        }

        private void ClearSTLAccessToken()
        {
            WebCommonCtrls.CommonUtility.IgnoreExceptions(() =>
            {
                // TRUNCATE removes every row of the access token table in one statement; failures
                // are passed to IgnoreExceptions.
                using (var formsEntities = new CymeTixEntities())
                using (var context = new RoutingEngineAppContext(formsEntities))
                {
                    ((CymeTixEntities)context.GetPersistenceContext())
                           .Database
                           .ExecuteSqlCommand("TRUNCATE TABLE [cf_stl_access_tokens]");
                }
            });
        }

        private void GetStalledInProcessList(bool excludeWF)
        {
            DateTime testDate;
            int workerInstanceTopToCheck;
            try
            {
                using (var formsEntities = new CymeTixEntities())
                using (var context = new RoutingEngineAppContext(formsEntities))
                {
                    var entities = (CymeTixEntities)context.GetPersistenceContext();
                    // With the default of 0, when no instance is older than a day the id filter
                    // below admits only ids at or below 0.
                    workerInstanceTopToCheck = 0;

                    // look back at queued and running for things in the last day
                    testDate = DateTime.UtcNow.AddDays(-1);

                    // Picks the highest instance_id among instances last updated over a day ago;
                    // for example, if ids 5, 9 and 12 qualify, the cutoff is 12.
                    var getWorkerInstanceTopToCheck = (from z in entities.cf_bp_worker_instances
                                                       where z.update_date < testDate && z.update_date != null
                                                       orderby z.instance_id descending
                                                       select z).FirstOrDefault();
                    if (getWorkerInstanceTopToCheck != null)
                    {
                        workerInstanceTopToCheck = getWorkerInstanceTopToCheck.instance_id;
                    }

                    // Selects in-progress steps of the listed sub-types at or below the cutoff id,
                    // so with cutoff 12 an in-progress id 11 is included even if it was updated
                    // recently.
                    var workerInstances = (from i in entities.cf_bp_worker_instances
                                           where
                                               (i.status == RoutingInstanceStatus.InProgress)
                                               && i.cf_bp_steps != null
                                               && (i.cf_bp_steps.step_sub_type == "saveToLF" || i.cf_bp_steps.step_sub_type == "email" || (i.cf_bp_steps.step_sub_type == "workflow" && excludeWF == false))
                                               && i.instance_id <= workerInstanceTopToCheck
                                           select i).ToList();

                    foreach (var workerInstance in workerInstances)
                    {
                        // Workflow steps may be queued here, but RepairStalledInProcess acts only
                        // on saveToLF and email steps.
                        this.repairItems.Add(new RepairItem() { WorkerInstanceId = workerInstance.instance_id });
                    }
                }
            }
            catch (Exception exc)
            {
                using (var entities = new CymeTixEntities())
                using (var context = new RoutingEngineAppContext(entities))
                {
                    FormsLoggingService.Current.HandleError(context, exc);
                }
            }
        }

        /// <summary>
        /// Queues start-message steps of active main instances that are still Queued or InProgress,
        /// have fewer than two history rows, and were last updated over a day ago, or never updated
        /// and started over a day ago.
        /// </summary>
        private void GetSTARTRepairItem()
        {
            try
            {
                using (var formsEntities = new CymeTixEntities())
                using (var context = new RoutingEngineAppContext(formsEntities))
                {
                    var entities = (CymeTixEntities)context.GetPersistenceContext();
                    DateTime testDate = DateTime.UtcNow.AddDays(-1);
                    var workerInstances =
                     (from i in entities.cf_bp_worker_instances
                      where
                          i.cf_bp_main_instances.status == (int)RoutingMainInstanceStatus.Active
                          && (i.status == RoutingInstanceStatus.Queued || i.status == RoutingInstanceStatus.InProgress)
                          && i.cf_bp_steps != null
                          && i.cf_bp_steps.step_type == "startEvent"
                          && i.cf_bp_steps.step_sub_type == "message"
                          && i.cf_bp_worker_instance_history.Count < 2
                          && ((i.update_date < testDate) || (i.update_date == null && i.cf_bp_main_instances.start_date < testDate))
                      orderby i.bp_instance_id descending
                    select i).ToList();

                // Add steps to repair items
                foreach (var workerInstance in workerInstances)
                {
                    // Newest main instances come first because the query orders by bp_instance_id
                    // descending.
                    this.StartMessageRepairItem.Add(new RepairItem() { WorkerInstanceId = workerInstance.instance_id });
                }
            }
        }
        catch (Exception exc)
        {
            using (var entities = new CymeTixEntities())
            using (var context = new RoutingEngineAppContext(entities))
            {
                FormsLoggingService.Current.HandleError(context, exc);
            }
        }
    }

        /// <summary>
        /// Suspends each queued saveToLF or email step that is still in progress, records a resume
        /// entry for its current step, commits, and registers it for auto-retry.
        /// </summary>
        private void RepairStalledInProcess()
        {
            // ToList copies the items, so the loop works on a snapshot of the queue.
            foreach (var ri in this.repairItems.ToList())
            {
                using (var formsEntities = new CymeTixEntities())
                using (var context = new RoutingEngineAppContext(formsEntities))
                {
                    var entities = (CymeTixEntities)context.GetPersistenceContext();
                    var wi = entities.cf_bp_worker_instances.FirstOrDefault(i => i.instance_id == ri.WorkerInstanceId);
                    // An instance that is no longer InProgress, such as one already suspended by
                    // an earlier pass, is skipped.
                    if (wi != null && wi.status == RoutingInstanceStatus.InProgress && wi.cf_bp_steps != null)
                    {
                        if (wi.cf_bp_steps.step_sub_type == "saveToLF"
                            || wi.cf_bp_steps.step_sub_type == "email")
                        {
                            // An existing resume row for this instance and step means it was
                            // already handled, so no duplicate is added.
                            if (!entities.cf_bp_worker_instnc_to_resume.Any(wr => wr.worker_instance_id == wi.instance_id && wr.step_id == wi.current_step_id))
                            {
                                wi.status = RoutingInstanceStatus.Suspended;
                                // Only the first history row for the current step is marked, even
                                // if the step ran more than once.
                                var currentHistory = wi.cf_bp_worker_instance_history.FirstOrDefault(wih => wih.step_id == wi.cf_bp_steps.step_id);
                                if (currentHistory != null)
                                {
                                    currentHistory.status = "suspended";
                                }

                                // The latest submission before the IH start_date will most likely be the one that resulted in this step currently running.
                                // We then use this submission to resume the step instead of the latest submission.
                                var submission = (from wih in entities.cf_bp_worker_instance_history
                                                  where wih.cf_bp_worker_instances.bp_instance_id == wi.bp_instance_id && wih.submission != null && wih.start_date < wi.update_date
                                                  select wih.submission).OrderByDescending(s => s.date_created).FirstOrDefault();

                                // A submission id of 0 is used when no earlier submission was
                                // found.
                                var item = WorkerInstanceToResumeFactory.Current.CreateWorkerInstanceToResume(null, null, null, wi.cf_bp_steps.step_id, wi.cf_bp_steps.name, submission != null ? submission.submission_id : 0, null);
                                wi.cf_bp_worker_instnc_to_resume.Add(item);

                                // Commit runs before AddServiceToRetry so the suspended status and
                                // resume row are saved before the instance is handed over.
                                context.Commit();

                                // mark it so it may get resumed automatically.
                                RoutingAutoRetry.Current.AddServiceToRetry(wi);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each queued start-message step still Queued or InProgress, tries to rerun it with
        /// its only submission and otherwise terminates both the worker and main instance.
        /// </summary>
        private void RepairStartMessageInProgress()
        {
            foreach (var ri in this.StartMessageRepairItem.ToList())
            {
                using (var formsEntities = new CymeTixEntities())
                using (var context = new RoutingEngineAppContext(formsEntities))
                {
                    var entities = (CymeTixEntities)context.GetPersistenceContext();
                    var wi = entities.cf_bp_worker_instances.FirstOrDefault(i => i.instance_id == ri.WorkerInstanceId);
                    if (wi != null)
                    {
                        if (wi.status == RoutingInstanceStatus.Queued
                            || wi.status == RoutingInstanceStatus.InProgress)
                        {
                            // Termination is the default; only a successful RunProcess call clears
                            // this flag.
                            bool needTerminated = true;

                            // This may be a normal start message that had not been run yet, check if the current main instance has only one submission
                            if (wi.cf_bp_main_instances.cf_submissions.Count == 1)
                            {
                                try
                                {
                                    // Try to resume first. if cannot resume, terminate instance
                                    var sub = wi.cf_bp_main_instances.cf_submissions.First();
                                    // Looks for a different submission row sharing the unique_id;
                                    // if one exists, or the main instance has zero or two or more
                                    // submissions, the instance is terminated.
                                    var otherSubmission = entities.cf_submissions
                                                                  .FirstOrDefault(s => s.unique_id == sub.unique_id && sub.submission_id != s.submission_id);

                                    // no other submission shares this one's id, so resume the process
                                    if (otherSubmission == null)
                                    {
                                        RoutingDispatcher RD = new RoutingDispatcher(context);
                                        // Reruns the process from the worker's current step using
                                        // the single submission, passing the runtime's
                                        // RoutingStopping value.
                                        RD.RunProcess(wi.current_step_id, wi.instance_id, 0, null, wi.cf_bp_main_instances.bp_instance_id, sub.submission_id, false, null, null, default(ActionType), null, RoutingEngineRuntime.Current.RoutingStopping, null);
                                        // Reached only if RunProcess returns normally; an
                                        // exception is logged below and the instance is then
                                        // terminated.
                                        needTerminated = false;
                                    }
                                }
                                catch (Exception exc)
                                {
                                    FormsLoggingService.Current.HandleError(context, exc);
                                }
                            }

                            if (needTerminated)
                            {
                                var WorkerInstanceService = new WorkerInstanceService(context);
                                // Terminates as the built-in SYSTEM user with an Error history
                                // status.
                                WorkerInstanceService.TerminateWorkerInstance(wi, cf_users.GetSingleUserById(context, BuiltInUsers.SYSTEM), RoutingHistoryStatus.Error);
                                wi.cf_bp_main_instances.status = (int)RoutingMainInstanceStatus.Terminated;
                                // Stores the current UTC clock value with Kind set to Unspecified.
                                wi.cf_bp_main_instances.end_date = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified);
                                context.Commit();
                            }
                        }
                    }
                }
            }
        }
    }
}
