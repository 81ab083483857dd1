/*
 * Re-sends the routing requests stored in the submission_recovery table to the routing engine,
 * either locally or through a cluster proxy. A timer-driven producer reads (uqid, row id) pairs
 * into a blocking queue. A consumer thread, started by a supervisor loop when signalled,
 * deserializes each row's XML, retries while the target answers WaitForLater, and marks the uqid
 * as in flight. Outcomes reported through AddToRoutingProcessedSubmissions are reconciled against
 * in-flight uqids: rows whose submission now exists are deleted, and others are written to file
 * and deleted. ServiceStart creates the timer and threads; ServiceStop clears the run flag, joins
 * the supervisor and disposes the timer and wait handles.
 */
using FormsModel.SharedContracts.Base;
using Forms.Persistence.EntityFramework.Repositories;
using FormsModel.SharedContracts;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing.Distributed;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using WebCommonCtrls;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Used to handle submissions abnormal and in recovery table.
    /// </summary>
    public sealed class SubmissionRecovery : ISelfManagedService
    {
        /// <summary>
        /// Auto-reset and initially unsignalled, so each Set lets InternalLoop start one consumer
        /// thread. ServiceStart sets it so the first consumer starts at once, and ProduceInternal
        /// sets it when items are queued and no consumer is alive.
        /// </summary>
        private AutoResetEvent syncEvent = new AutoResetEvent(false);
        /// <summary>
        /// Supervisor thread running InternalLoop; ServiceStop joins it, not the consumer threads.
        /// </summary>
        private Thread syncThread;
        /// <summary>
        /// Most recently started consumer; ProduceInternal checks IsAlive on it so that a new
        /// consumer is signalled only when none is running.
        /// </summary>
        private Thread syncConsumerThread;
        /// <summary>
        /// Milliseconds to pause when over capacity, when the target answers WaitForLater, and
        /// between reconciliation passes.
        /// </summary>
        private const int ROUTING_OVERFLOW_WAITTIME = 1000;

        // The queue stores recovery items.
        // The key is uqid of the submission to be recovered, and the value is index of the submission in submission_recovery table.
        private BlockingCollection<KeyValuePair<Guid, int>> recoveryItems = new BlockingCollection<KeyValuePair<Guid, int>>();

        // Used in recovery LOGIC.
        private static ConcurrentDictionary<Guid, int> ProcessingSubmissions = new ConcurrentDictionary<Guid, int>();
        /// <summary>
        /// Routing outcome per uqid string: 1 for a finished routing and 2 for WaitForLater.
        /// Reconciliation reads a missing entry as 0.
        /// </summary>
        private ConcurrentDictionary<string, byte> RoutingProcessedSubmissions = new ConcurrentDictionary<string, byte>();

        /// <summary>
        /// Run flag set by ServiceStart and cleared by ServiceStop; the supervisor and the consumer
        /// poll it to stop.
        /// </summary>
        private bool syncStart;
        private Timer producerTimer;
        /// <summary>
        /// Producer timer period in milliseconds (10 seconds).
        /// </summary>
        private const int PRODUCE_INTERVAL = 10000;

        // The produceExclusiveEvent is used to ensure that only one thread can access 
        // the Produce  method at a time.
        private AutoResetEvent produceExclusiveEvent = new AutoResetEvent(false);

        /// <summary>
        /// In-flight count above which the consumer stops taking new items until reconciliation
        /// brings the count back down.
        /// </summary>
        private const int MAXRECOVERFILES = 500;

        /// <summary>
        /// The only instance, because the constructor is private.
        /// </summary>
        public static SubmissionRecovery Current
        {
            get
            {
                return Instance.Value;
            }
        }

        /// <summary>
        /// Serializes reconciliation between the producer timer thread and the consumer thread.
        /// </summary>
        private object submissionCheckLock = new object();
        /// <summary>
        /// Time of the last table read; ProduceInternal uses it to fetch only newer rows while the
        /// queue still holds items.
        /// </summary>
        private DateTime lastRetrieveTime = DateTime.MinValue;
        /// <summary>
        /// Lazy&lt;T&gt; with its default thread-safe mode, so concurrent first reads of Current
        /// build a single instance.
        /// </summary>
        private static Lazy<SubmissionRecovery> Instance = new Lazy<SubmissionRecovery>(
                                   () => new SubmissionRecovery());

        private SubmissionRecovery() { }

        /// <summary>
        /// Thread entry point; Thread.Start passes the instance as an object.
        /// </summary>
        private static void Recover(object parameter)
        {
            var recovery = parameter as SubmissionRecovery;
            recovery.InternalLoop();
        }

        /// <summary>
        /// Consumer thread entry point; receives the instance the same way as Recover.
        /// </summary>
        private static void RecoverAction(object parameter)
        {
            var recovery = parameter as SubmissionRecovery;
            recovery.RecoverActionInternal();
        }

        private void InternalLoop()
        {
            // Reports the recovery service as running before the loop begins.
            WCFServiceRegistry.SubmissionRecovery = WCFServiceStatus.Success;
            while (true)
            {
                try
                {
                    if (syncStart)
                    {
                        // Blocks until ServiceStart, ProduceInternal or ServiceStop sets the
                        // event.
                        syncEvent.WaitOne();
                        try
                        {
                            // recovery thread will end when the service stops
                            syncConsumerThread = new Thread(RecoverAction)
                            {
                                IsBackground = true,
                                Name = "SubmissionRecoverySync"
                            };
                            syncConsumerThread.Start(this);
                        }
                        catch (Exception ex)
                        {
                            using (var entities = new CymeTixEntities())
                            {
                                using (var context = new RoutingEngineAppContext(entities))
                                {
                                    FormsLoggingService.Current.HandleError(context, ex);
                                    // Clearing the field lets ProduceInternal see that no consumer
                                    // is alive and signal again.
                                    syncConsumerThread = null;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Stop branch: starts one last consumer, which does no routing because
                        // syncStart is false, then the break ends this thread so the Join in
                        // ServiceStop returns.
                        try
                        {
                            // recovery thread will end when the service stops
                            syncConsumerThread = new Thread(RecoverAction)
                            {
                                IsBackground = true,
                                Name = "SubmissionRecoveryASync"
                            };

                            syncConsumerThread.Start(this);
                        }
                        catch (Exception ex)
                        {
                            using (var entities = new CymeTixEntities())
                            {
                                using (var context = new RoutingEngineAppContext(entities))
                                {
                                    FormsLoggingService.Current.HandleError(context, ex);
                                    syncConsumerThread = null;
                                }
                            }
                        }

                        break;
                    }
                }
                catch (Exception ex)
                {
                    // Logs the error; the while loop keeps running.
                    using (var entities = new CymeTixEntities())
                    {
                        using (var context = new RoutingEngineAppContext(entities))
                        {
                            FormsLoggingService.Current.HandleError(context, ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the consumer must wait. Reconciliation runs only after the count
        /// passes 500, and then the count is checked again. Example: with 501 in flight,
        /// reconciliation removes 3, leaving 498, so the method returns false and the consumer goes
        /// on.
        /// </summary>
        private bool UsingMaxRecoverFilesAtTime(RoutingEngineAppContext context)
        {
            if (ProcessingSubmissions.Count > MAXRECOVERFILES)
            {
                CheckSubmissionsGetNonProcessed(context);
            }

            return ProcessingSubmissions.Count > MAXRECOVERFILES;
        }

        /// <summary>
        /// Consumer body: drains the queue with one database context, then waits for in-flight
        /// items to settle. On every exit while still running, it fires the producer timer again.
        /// </summary>
        private void RecoverActionInternal()
        {
            using (var entities = new CymeTixEntities())
            {
                using (var context = new RoutingEngineAppContext(entities))
                {
                    try
                    {
                        // The loop ends when the queue is empty. This consumer then finishes, and
                        // another starts only after ProduceInternal signals syncEvent.
                        while (recoveryItems.Count > 0)
                        {
                            if (!syncStart)
                            {
                                return;
                            }

                            if (UsingMaxRecoverFilesAtTime(context))
                            {
                                // Over capacity: nothing is taken from the queue, so the item
                                // stays queued for the next try.
                                Thread.Sleep(ROUTING_OVERFLOW_WAITTIME);
                                continue;
                            }

                            // The timeout of -1 waits with no limit; the Count check above ensures
                            // an item is normally already there.
                            recoveryItems.TryTake(out var pair, -1);

                            //if the submission is in progresss, don't do recovery
                            if (ProcessingSubmissions.ContainsKey(pair.Key))
                            {
                                // A full table read in ProduceInternal can queue an uqid again
                                // while it is being routed, so this check prevents routing it
                                // twice.
                                continue;
                            }

                            submission_recovery submissionRecoveryItem;
                            using (var submissionRecoveryRepo = new SubmissionRecoveryRepository(context))
                            {
                                submissionRecoveryItem = submissionRecoveryRepo.FindIncludingOptimized(pair.Value);
                            }

                            if (submissionRecoveryItem == null)
                            {
                                // The row was already deleted, for example by reconciliation, so
                                // there is nothing to route.
                                continue;
                            }

                            // Stays null until deserialization succeeds; the catch blocks then
                            // write to file and delete the row only when there is a request to
                            // keep.
                            RoutingRequestParameters requestParameters = null;
                            try
                            {
                                // Rebuilds the request from the row's xml_content by reading its
                                // UTF-8 bytes with DataContractSerializer.
                                var serializer = new DataContractSerializer(typeof(RoutingRequestParameters));
                                using (var memoryStream = RecyclableMemoryStreamHelper.Current.GetStream(Encoding.UTF8.GetBytes(submissionRecoveryItem.xml_content)))
                                {
                                    requestParameters = (RoutingRequestParameters)serializer.ReadObject(memoryStream);

                                    // In a cluster, the request goes through the distributed
                                    // proxy; otherwise a local InstanceProcessingService routes
                                    // it.
                                    if (RoutingEngineRuntime.Current.IsInCluser)
                                    {
                                        IInstanceProcessingProxy proxy = new InstanceProcessingProxy();

                                        // Retries every ROUTING_OVERFLOW_WAITTIME while the target
                                        // answers WaitForLater. A stop returns at once, before the
                                        // uqid is marked in flight, and the row stays in the
                                        // table.
                                        while (true)
                                        {
                                            if (!syncStart)
                                            {
                                                return;
                                            }

                                            FormsLoggingService.Current.LogDebugInfo($"Submission with uqid {pair.Key} is distributed.", "Submission recovery");
                                            var result = proxy.TriggerRouting(requestParameters, false, RoutingMode.SubmissionRecovery);
                                            if (!result.WaitForLater)
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                FormsLoggingService.Current.LogDebugInfo($"Submission with uqid {pair.Key} is delayed as target routing engine is busy.", "Submission recovery");
                                                Thread.Sleep(ROUTING_OVERFLOW_WAITTIME);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Separate context for the local routing service, distinct
                                        // from the consumer's own context.
                                        var contextInner = new RoutingEngineAppContext(new CymeTixEntities());
                                        var instanceProcessingService = new InstanceProcessingService(contextInner, new RoutingDispatcher(contextInner), new MainInstanceRepository(contextInner));

                                        while (true)
                                        {
                                            if (!syncStart)
                                            {
                                                return;
                                            }

                                            FormsLoggingService.Current.LogDebugInfo($"Submission with uqid {pair.Key} is distributed.", "Submission recovery");
                                            var result = instanceProcessingService.StartRouting_Async(requestParameters, RoutingMode.SubmissionRecovery);
                                            if (!result.WaitForLater)
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                FormsLoggingService.Current.LogDebugInfo($"Submission with uqid {pair.Key} is delayed as target routing engine is busy.", "Submission recovery");
                                                Thread.Sleep(ROUTING_OVERFLOW_WAITTIME);
                                            }
                                        }
                                    }
                                }

                                // Avoid processing submission in recovery table when mulitple recovery populated same request to recovery table
                                if (!ProcessingSubmissions.TryAdd(submissionRecoveryItem.unique_id.Value, submissionRecoveryItem.id))
                                {
                                    // TryAdd fails when the uqid is already in flight; the request
                                    // has still been sent, so only a warning is logged.
                                    FormsLoggingService.Current.LogWarning($"Duplicated submission with uqid {pair.Key} is sent to routing engine.", "Submission recovery");
                                }
                            }
                            catch (CymeTixException ex)
                            {
                                FormsLoggingService.Current.HandleError(context, ex);

                                // Tells whether the failure is an inactive form template, read
                                // from the exception's error code.
                                var isTemplateNotExisting = (int)ex.Data?[LogKey.ErrorCode] == (int)FormsErrorCode.FormTemplateIsNotActive;

                                // For an inactive template, or when the XML could not be read, the
                                // row is kept. Otherwise the request is preserved in a file and
                                // its row is deleted.
                                if (!isTemplateNotExisting && requestParameters != null)
                                {
                                    // NOTE-RECOVERY: send the routing request to file as a preservation action.
                                    RoutingRequestToFile.WriteRoutingRequestToFile(requestParameters);

                                    using (var submissionRecoveryRepo = new SubmissionRecoveryRepository(context))
                                    {
                                        submissionRecoveryRepo.Delete(pair.Value);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                FormsLoggingService.Current.HandleError(context, ex);
                                if (requestParameters != null)
                                {
                                    // Any other failure after deserialization also preserves the
                                    // request in a file and removes the row, so the row is not
                                    // read again.
                                    RoutingRequestToFile.WriteRoutingRequestToFile(requestParameters);
                                    using (var submissionRecoveryRepo = new SubmissionRecoveryRepository(context))
                                    {
                                        submissionRecoveryRepo.Delete(pair.Value);
                                    }
                                }
                            }
                        }
                        
                        //Check Submissions Processing before return.
                        for (int i = 0; i < 10 && ProcessingSubmissions.Count > 0; i++)
                        {
                            if (!syncStart)
                            {
                                return;
                            }
                            // Up to 10 passes one second apart, about 10 seconds, give in-flight
                            // routings time to report before this consumer ends.
                            CheckSubmissionsGetNonProcessed(context);
                            Thread.Sleep(ROUTING_OVERFLOW_WAITTIME);
                        }
                        return;
                    }
                    catch (Exception ex)
                    {
                        FormsLoggingService.Current.HandleError(context, ex);
                        return;
                    }
                    finally
                    {
                        if (syncStart)
                        {
                            try
                            {
                                // Change(0, interval) fires the producer at once and restarts its
                                // period, so new rows are read right after a consumer ends.
                                producerTimer?.Change(0, PRODUCE_INTERVAL);
                            }
                            catch (Exception ex)
                            {
                                // During ServiceStop the timer may already be disposed; that case
                                // alone is not logged.
                                if (!(ex is ObjectDisposedException))
                                {
                                    FormsLoggingService.Current.HandleWarning(context, ex);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records a routing outcome for reconciliation: true stores 2 and false stores 1. TryAdd
        /// keeps the first outcome recorded for an uqid.
        /// </summary>
        public void AddToRoutingProcessedSubmissions(string uniqId, bool waitforLater)
        {
            RoutingProcessedSubmissions.TryAdd(uniqId, waitforLater? (byte)2 : (byte)1);
        }
        
        /// <summary>
        /// Timer callback; the state object is the instance passed in ServiceStart.
        /// </summary>
        public void Produce(object parameter)
        {
            var recovery = parameter as SubmissionRecovery;
            recovery.ProduceInternal();
        }

        /// <summary>
        /// Producer. It takes the exclusive event without waiting, reconciles in-flight items,
        /// queues table rows that are not in flight, then releases the event and wakes the
        /// supervisor when a consumer is needed.
        /// </summary>
        public void ProduceInternal()
        {
            var acquired = false;
            try
            {
                // WaitOne(0) both tests and consumes the auto-reset signal. A tick that overlaps a
                // running produce, or comes after ServiceStop disposed the handle, returns without
                // work.
                if (produceExclusiveEvent == null || produceExclusiveEvent.SafeWaitHandle.IsClosed || !produceExclusiveEvent.WaitOne(0))
                {
                    return;
                }
                acquired = true;

                using (var entities = new CymeTixEntities())
                {
                    using (var context = new RoutingEngineAppContext(entities))
                    {
                        using (var submissionRecoveryRepo = new SubmissionRecoveryRepository(context))
                        {


                            // NOTE: lastRetrieveTime is IMPORTANT to filter out old request.
                            if (ProcessingSubmissions.Count > 0)
                            {
                                // Reconciling first removes settled uqids from
                                // ProcessingSubmissions, so their remaining rows can be queued
                                // again below.
                                CheckSubmissionsGetNonProcessed(context);
                            }

                            IEnumerable<KeyValuePair<Guid, int>> submissionlist = null;
                            if (recoveryItems.Count == 0)
                            {
                                // With an empty queue, the whole table is read, which picks up
                                // rows left behind by earlier passes.
                                submissionlist = submissionRecoveryRepo.GetAllSubmissionPair();
                            }
                            else
                            {
                                // With items still queued, only rows after the last read are
                                // fetched, so queued rows are not added again.
                                submissionlist = submissionRecoveryRepo.GetAllSubmissionPairAfter(lastRetrieveTime);
                            }
                            // Taken after the query, so the next incremental read starts from this
                            // pass.
                            lastRetrieveTime = DateTime.UtcNow;
                            foreach (var submission in submissionlist)
                            {
                                // Uqids already in flight are left out; the consumer checks again
                                // when it takes them.
                                if (!ProcessingSubmissions.ContainsKey(submission.Key))
                                {
                                    recoveryItems.Add(submission);
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                using (var entities = new CymeTixEntities())
                {
                    using (var context = new RoutingEngineAppContext(entities))
                    {
                        FormsLoggingService.Current.HandleError(context, ex);
                    }
                }
            }
            finally
            {
                CommonHelper.IgnoreExceptions(() =>
                {
                    if (acquired)
                    {
                        // Releases the exclusive event only if this call took it, so a skipped
                        // call cannot add a second signal.
                        produceExclusiveEvent?.Set();
                    }
                    // start a consumer thread
                    if (recoveryItems.Count > 0)
                    {
                        // Signals the supervisor only when no consumer is alive; a running
                        // consumer keeps draining the queue itself.
                        if (syncConsumerThread == null || !syncConsumerThread.IsAlive)
                        {
                            syncEvent?.Set();
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Order matters: the flag and syncEvent are set before the timer and supervisor start, so
        /// the first consumer starts at once and the producer has a run flag to check.
        /// </summary>
        public void ServiceStart(object[] args)
        {
            try
            {
                syncStart = true;
                syncEvent.Set();
                // Due time 0 runs the first produce immediately on a pool thread.
                producerTimer = new Timer(Produce, this, 0, PRODUCE_INTERVAL);
                // The event starts unsignalled, so a first tick that runs before this Set returns
                // without work. The first consumer finding an empty queue fires the timer again
                // from its finally block.
                produceExclusiveEvent.Set();

                syncThread = new Thread(Recover)
                {
                    IsBackground = true,
                    Name = "SubmissionRecoveryServiceStart"
                };
                syncThread.Start(this);

                // The first start argument appears in the log as the place where requests that
                // cannot be routed are kept.
                FormsLoggingService.Current.LogInfo($"Submission recovery thread started successfully; requests it can't route are kept in {args?.FirstOrDefault()}.", "Routing engine onStart evt");
            }
            catch (Exception ex)
            {
                using (var entities = new CymeTixEntities())
                {
                    using (var context = new RoutingEngineAppContext(entities))
                    {
                        FormsLoggingService.Current.HandleError(context, ex);
                        // The supervisor is treated as not started.
                        syncThread = null;
                    }
                }
            }
        }

        /// <summary>
        /// Shutdown: clears the run flag, wakes the supervisor, waits for it to exit, then stops
        /// and disposes the timer and wait handles.
        /// </summary>
        public void ServiceStop()
        {
            try
            {
                syncStart = false;
                // Releases the supervisor if it is blocked in WaitOne, so it can reach its stop
                // branch.
                syncEvent.Set();
                if (syncThread != null)
                {
                    syncThread.Join();
                }
                // Change(-1, -1) disables further timer ticks before the timer is disposed.
                producerTimer?.Change(-1, -1);

                producerTimer?.Dispose();
                syncEvent?.Dispose();
                // After disposal, ProduceInternal sees a closed handle and returns.
                produceExclusiveEvent?.Dispose();

                FormsLoggingService.Current.LogInfo("SubmissionRecovery service thread stopped successfully.", "Routing engine onStop evt");
            }
            catch (Exception ex)
            {
                using (var entities = new CymeTixEntities())
                {
                    using (var context = new RoutingEngineAppContext(entities))
                    {
                        FormsLoggingService.Current.HandleError(context, ex);
                    }
                }
            }
            finally
            {
                // Cleared even on failure, so producerTimer?.Change in a late consumer becomes a
                // no-op.
                syncThread = null;
                producerTimer = null;
            }
        }

        /// <summary>
        /// Public entry to reconciliation; the lock keeps the producer and the consumer from
        /// reconciling at the same time.
        /// </summary>
        public void CheckSubmissionsGetNonProcessed(RoutingEngineAppContext context)
        {
            lock (submissionCheckLock)
            {
                CheckSubmissionsGetNonProcessedInternal(context);
            }
        }

        /// <summary>
        /// Settles in-flight uqids. If the submission exists or the uqid is Guid.Empty, the row is
        /// deleted and the uqid leaves the in-flight set. An outcome of 1 with no submission writes
        /// the request to file and deletes the row. An outcome of 2 only clears the uqid, so its
        /// row stays in the table. With no outcome, the uqid stays in flight.
        /// </summary>
        public void CheckSubmissionsGetNonProcessedInternal(RoutingEngineAppContext context)
        {
            try
            {
                FormsLoggingService.Current.LogDebugInfo($"ProcessingSubmissions {ProcessingSubmissions.Count}, recoveryItems {recoveryItems.Count}", "CheckSubmissionsGetNonProcessed");
                // Enumerating ConcurrentDictionary keys takes a snapshot, so removing entries
                // inside the loop is allowed.
                foreach (var id in ProcessingSubmissions.Keys)
                {
                    byte waitforLater = 0;
                    if (ProcessingSubmissions.TryGetValue(id, out int recoveryId))
                    {
                        // A missing outcome leaves waitforLater at 0.
                        RoutingProcessedSubmissions.TryGetValue(id.ToString(), out waitforLater);
                        if (id == Guid.Empty || cf_submissions.GetSubmissionByUniqueId(context, id) != null)
                        {
                            using (var submissionRecoveryRepo = new SubmissionRecoveryRepository(context))
                            {
                                submissionRecoveryRepo.Delete(recoveryId);
                            }

                            // Rows of routed submissions are gone, so the in-flight entry is
                            // removed even without a reported outcome.
                            ProcessingSubmissions.TryRemove(id, out int uniqId);
                        }
                        else if (waitforLater == 1)
                        {
                            // Routed with outcome 1, but no submission exists: the request is
                            // preserved in a file before its row is deleted.
                            using (var submissionRecoveryRepo = new SubmissionRecoveryRepository(context))
                            {
                                var submissionRecoveryItem = submissionRecoveryRepo.Find(recoveryId);
                                if (submissionRecoveryItem != null)
                                {
                                    var serializer = new DataContractSerializer(typeof(RoutingRequestParameters));
                                    using (var memoryStream = RecyclableMemoryStreamHelper.Current.GetStream(Encoding.UTF8.GetBytes(submissionRecoveryItem.xml_content)))
                                    {
                                        var requestParameters = (RoutingRequestParameters)serializer.ReadObject(memoryStream);
                                        RoutingRequestToFile.WriteRoutingRequestToFile(requestParameters);
                                    }

                                    submissionRecoveryRepo.Delete(recoveryId);
                                }
                            }
                        }

                        // Example: an outcome of 2 with no submission skips both branches above
                        // and is removed here, so the next full read queues the row again.
                        if (waitforLater != 0)
                        {
                            ProcessingSubmissions.TryRemove(id, out int uniqId);
                            RoutingProcessedSubmissions.TryRemove(id.ToString(), out waitforLater);
                        }
                    }
                }

                // Removes outcomes whose uqid is no longer in flight. Keys are compared with each
                // Guid string ignoring case.
                foreach (var key in RoutingProcessedSubmissions.Keys.Where(key => !ProcessingSubmissions.Any(item => string.Equals(item.Key.ToString(), key, StringComparison.OrdinalIgnoreCase))))
                {
                    RoutingProcessedSubmissions.TryRemove(key, out byte processedState);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged so that the producer or consumer calling this can go on.
                FormsLoggingService.Current.HandleError(context, ex);
            }
        }
    }
}
