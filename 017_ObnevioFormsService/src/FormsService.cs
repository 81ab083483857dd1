/*
 * Runs the routing engine as a Windows service whose start-up happens off the service-control
 * thread. The constructor picks the service hosts from the runtime mode. OnStart launches
 * ServiceMain, which starts the licensing host and then a worker thread. The worker checks the
 * configuration, the SQL version and the schema version, and retries while the database cannot be
 * read. It then starts the hosts and, in run-all mode, the background singletons. The _wait event
 * is reset before the worker starts and set when it ends, so OnStop can wait up to 20 seconds
 * before it stops the hosts, background services, counters and licensing host in that order.
 */
namespace Obnevio.Forms.Service
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure.Interception;
    using System.ServiceModel;
    using System.ServiceProcess;
    using System.Threading;
    using Obnevio.Forms.CommonUtils;
    using Obnevio.Forms.EntityModels;
    using Obnevio.Forms.EntityModels.Repositories;
    using Obnevio.Forms.Routing;
    using Obnevio.Forms.Routing.Distributed;

    /// <summary>
    /// Obnevio Forms service
    /// </summary>
    public class FormsService : ServiceBase
    {
        /// <summary>
        /// Started at the beginning of every start attempt and stopped last in OnStop, after every
        /// other component.
        /// </summary>
        private LicensingServiceHost licensingHost;
        /// <summary>
        /// Filled once by the constructor; the worker thread starts this list and OnStop stops the
        /// same list.
        /// </summary>
        private List<FormsServiceHostBase> serviceHosts = new List<FormsServiceHostBase>();
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Thread service will run on.
        /// </summary>
        protected Thread _thread;

        /// <summary>
        /// Wait on event for 20 second.
        /// </summary>
        protected ManualResetEvent _wait;

        /// <summary>
        /// Stop requested, start with false.
        /// </summary>
        protected bool _stopRequested;

        /// <summary>
        /// Initializes a new instance of the <see cref="FormsService"/> class.
        /// </summary>
        public FormsService()
        {
            // Created signalled, so OnStop does not block if it runs before ServiceMain has reset
            // the event.
            this._wait = new ManualResetEvent(true);
            _stopRequested = false;
            this.InitializeComponent();

            // Run-all mode uses every FormsServiceType value, and any other mode hosts only
            // InstanceProcessingService. The same check later decides whether background services
            // start and stop, so start and stop stay paired only while it keeps giving the same
            // answer.
            IEnumerable<FormsServiceType> availableServices = RoutingEngineRuntime.Current.NeedRunAll()
                ? (FormsServiceType[])Enum.GetValues(typeof(FormsServiceType))
                : new FormsServiceType[] { FormsServiceType.InstanceProcessingService };

            foreach (FormsServiceType service in availableServices)
            {
                // The factory may return null for a type; such types are skipped, so the host list
                // can be shorter than the enum.
                FormsServiceHostBase serviceHost = FormsServiceHostFactory.CreateService(service);
                if (serviceHost != null)
                {
                    this.serviceHosts.Add(serviceHost);
                }
            }

            this.licensingHost = new LicensingServiceHost();
        }

        /// <summary>
        /// Result of the schema check: Ready starts everything, UpgradeRequired aborts at once, and
        /// NotReady means the database could not be read and leads to the retry loop.
        /// </summary>
        private enum DbStatus : int
        {
            Ready = 0,
            UpgradeRequired = 1,
            NotReady = 2,
        }

        /// <summary>
        /// service main will wait until service stop was requested or started and initialized database.
        /// </summary>
        protected void ServiceMain()
        {
            // Becomes true only once the worker thread has been launched. A failure before that,
            // such as the licensing host throwing, is logged, and the loop tries again after the
            // next 500 ms pause until a stop is requested.
            bool started = false;

            // wait until started was stopped or service stop was requested.
            while (!_stopRequested && !started)
            {
                Thread.Sleep(500);
                // Cleared before the work begins so that OnStop waits for this attempt; the worker
                // sets it again when it ends.
                _wait.Reset();
                try
                {
                    this.licensingHost.StartService();
                    // The database checks and waits run on a separate thread, so ServiceMain's
                    // loop is not held by retries that can take around ten minutes.
                    Thread thrD = new Thread(() =>
                    {
                        try
                        {
                            PerformanceCounterService.Current.InitWithRegisterCounters();
                            // A missing or empty FormsEntities entry ends start-up with a warning.
                            // No hosts or background services start, and finally still sets the
                            // event.
                            string connStr = ConfigurationManager.ConnectionStrings["FormsEntities"]?.ConnectionString;
                            if (string.IsNullOrEmpty(connStr))
                            {
                                FormsLoggingService.Current.LogWarning("'FormsEntities' connection string not found in the config file.", "Routing engine onStart evt");
                                return;
                            }

                            // Checked once, outside the retry loop; any exception raised here goes
                            // to the catch below and ends start-up without retrying.
                            if (!_IsSupportedSqlVersion())
                            {
                                FormsLoggingService.Current.LogWarning((IEntityContext)null, CommonUtils.Exceptions.FormsErrorCode.OSandSQLVersionNotMatch, "Routing engine onStart evt");
                                return;
                            }

                            DbStatus result = this._IsDbSchemaReady();
                            if (result == DbStatus.NotReady)
                            {
                                // Each pass logs the current count, sleeps 10 seconds and then
                                // checks again. The loop ends once the status leaves NotReady,
                                // the counter passes 60 or a stop is requested, and the last
                                // status is what the switch sees.
                                for (
                                    int retry = 0;
                                    result == DbStatus.NotReady && retry <= 60 && !_stopRequested;
                                    result = this._IsDbSchemaReady(), retry++)
                                {
                                    // Database not available yet, sleep 10s and retry.
                                    FormsLoggingService.Current.LogWarning($"Failed to connect to database. Current retry count: {retry}.", "Routing engine onStart evt");
                                    Thread.Sleep(10000);
                                }
                            }

                            if (_stopRequested)
                            {
                                return;
                            }

                            switch (result)
                            {
                                case DbStatus.Ready:
                                    RoutingEngineServiceProvider.Register();
                                    // Hosts start before the background services, and OnStop stops
                                    // them in that same order.
                                    foreach (FormsServiceHostBase serviceHost in this.serviceHosts)
                                    {
                                        serviceHost.StartService();
                                    }

                                    // The address defaults to "mail" when the setting is absent,
                                    // and it is passed to UserSyncer together with the interval.
                                    string primaryEmailAddress = ConfigurationManager.AppSettings["PrimaryEmailAddress"] ?? "mail";
                                    // The interval is in milliseconds. A missing SyncIntervalUnit,
                                    // or "hour" in any casing, gives 3600000 (one hour); any other
                                    // value, such as "minute", gives 60000 (one minute).
                                    int syncInterval = string.Equals(ConfigurationManager.AppSettings["SyncIntervalUnit"] ?? "hour", "hour", StringComparison.OrdinalIgnoreCase) ? 3600000 : 60000;
                                    FormsLoggingService.Current.LogInfo($"Routing engine starts with {RoutingEngineRuntime.Current.Mode} mode.", "Routing engine onStart evt");
                                    // Background services run only in run-all mode; OnStop stops
                                    // the same list under the same check.
                                    if (RoutingEngineRuntime.Current.NeedRunAll())
                                    {
                                        UserSyncer.Current.ServiceStart(new object[] { primaryEmailAddress, syncInterval });
                                        AggregatedEmailNotificationService.Current.ServiceStart(null);
                                        Prediction.Current.ServiceStart(null);
                                        CachingService.Current.ServiceStart(null);
                                        EmailApproval.Current.ServiceStart(null);
                                        // SubmissionRecovery receives the routing error folder
                                        // path as its only start argument.
                                        SubmissionRecovery.Current.ServiceStart(new object[] { RoutingRequestToFile.GetRoutingErrorFolderPath(true, false) });
                                        AutoTriggerSyncer.Current.ServiceStart(null);
                                        RepairRoutingEngine.Current.ServiceStart(null);
                                        RoutingAutoRetry.Current.ServiceStart(null);
                                        LFDSParticipantSyncer.Current.ServiceStart(null);
                                        DataRetentionService.Current.ServiceStart(null);
                                        AttachmentMigration.Current.ServiceStart(null);
                                    }

                                    break;
                                case DbStatus.NotReady:
                                    // Wait 10 minutes (60 retries) until abort.
                                    FormsLoggingService.Current.LogWarning("Failed to connect to database after 60 retries. Abort routing engine start process.", "Routing engine onStart evt");
                                    break;
                                case DbStatus.UpgradeRequired:
                                    FormsLoggingService.Current.LogWarning("Database version check failed. Abort routing engine start process.", "Routing engine onStart evt");
                                    break;
                                default:
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception is logged and ends start-up, including one thrown
                            // partway through the start calls. Components that had already started
                            // are left running.
                            FormsLoggingService.Current.LogError(ex.ToString(), "Routing engine onStart evt");
                        }
                        finally
                        {
                            // Signals OnStop whatever the outcome, so its wait can end before the
                            // 20-second limit.
                            _wait.Set();
                        }

                        // Runs after the finally block on every attempt, whether start-up
                        // succeeded or not. DbInterception registers the interceptor for all
                        // Entity Framework contexts in the process.
                        DbInterception.Add(new HintInterceptor());
                    });
                    thrD.Start();
                    // The loop ends once the worker is launched; the worker's own outcome never
                    // causes another attempt.
                    started = true;
                }
                catch (Exception startEx)
                {
                    FormsLoggingService.Current.LogError(startEx.ToString(), "Routing engine outer onStart evt");
                }
            }
        }

        /// <summary>
        /// start thread with service main.
        /// </summary>
        /// <param name="args">arguments to start service.</param>
        protected override void OnStart(string[] args)
        {
            // ServiceMain runs on its own thread, so OnStart returns to the service control
            // manager without waiting for the database.
            _thread = new Thread(ServiceMain);
            _thread.Start();

            base.OnStart(args);
        }

        /// <summary>
        /// cancel thread and stop service.
        /// </summary>
        protected override void OnStop()
        {
            // Ends ServiceMain's outer loop if it is still retrying, and the worker's database retry
            // loop, after which the worker starts nothing.
            _stopRequested = true;
            // Waits at most 20 seconds for the worker; if the worker is still retrying, shutdown
            // goes on while it runs.
            _wait.WaitOne(20000);

            // stop the service hosts before stopping background services.
            foreach (FormsServiceHostBase serviceHost in this.serviceHosts)
            {
                serviceHost.StopService();
            }

            if (RoutingEngineRuntime.Current.NeedRunAll())
            {
                UserSyncer.Current.ServiceStop();
                AggregatedEmailNotificationService.Current.ServiceStop();
                Prediction.Current.ServiceStop();
                CachingService.Current.ServiceStop();
                EmailApproval.Current.ServiceStop();
                SubmissionRecovery.Current.ServiceStop();
                AutoTriggerSyncer.Current.ServiceStop();
                RepairRoutingEngine.Current.ServiceStop();
                RoutingAutoRetry.Current.ServiceStop();
                LFDSParticipantSyncer.Current.ServiceStop();
                DataRetentionService.Current.ServiceStop();
                AttachmentMigration.Current.ServiceStop();
            }

            RoutingEngineServiceProvider.CleanUp();
            // Cleans up what the worker registered through InitWithRegisterCounters.
            PerformanceCounterService.Current.CleanUp();
            // Stopped last, mirroring its start before the worker thread in ServiceMain.
            this.licensingHost?.StopService();

            base.OnStop();
        }

        private bool _IsSupportedSqlVersion()
        {
            // Opens an entity context only to get its connection string for DatabaseHelper's
            // version check; the context is disposed on return.
            using (CymeTixEntities context = new CymeTixEntities())
            {
                DatabaseHelper dbHelper = new DatabaseHelper();
                return dbHelper.IsSupportedSqlVersion(context.Database.Connection.ConnectionString);
            }
        }

        /// <summary>
        /// Reads the stored schema version and the last install step. The result is Ready only when
        /// both equal their InstallProperty values, and UpgradeRequired when either differs; a
        /// matching schema version with a different step still gives UpgradeRequired.
        /// </summary>
        private DbStatus _IsDbSchemaReady()
        {
            try
            {
                using (CymeTixEntities context = new CymeTixEntities())
                {
                    using (IOptionRepository optionRepo = new global::Forms.Persistence.EntityFramework.Repositories.OptionRepository(context))
                    {
                        // int.Parse throws on a missing or non-numeric option. The catch then
                        // returns NotReady, so such values lead to the retry loop just as an
                        // unreachable database does.
                        int schemaVersion = int.Parse(optionRepo.GetFormsOptions(OptionKeys.SchemaUpdateStep));
                        int executionStep = int.Parse(optionRepo.GetFormsOptions(OptionKeys.MigrateStep));
                        if (schemaVersion == InstallProperty.SchemaUpgradeStep
                            && executionStep == InstallProperty.MigrateStep)
                        {
                            FormsLoggingService.Current.LogInfo("DB Schema check passed.", "Routing engine onStart evt");
                            return DbStatus.Ready;
                        }
                        else
                        {
                            FormsLoggingService.Current.LogInfo("DB Schema check failed.", "Routing engine onStart evt");
                            return DbStatus.UpgradeRequired;
                        }
                    }
                }
            }
            catch
            {
                // Every failure, from a connection error to a parse error, maps to NotReady.
                FormsLoggingService.Current.LogInfo("DB not ready.", "Routing engine onStart evt");
                return DbStatus.NotReady;
            }
        }

        /// <summary>
        /// Disposes of the service.
        /// </summary>
        /// <param name="disposing">dispose unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the container created in InitializeComponent only when disposing is true;
            // base disposal runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize the service.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "Obnevio Forms Routing Service";
        }
    }
}
