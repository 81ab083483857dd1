/*
 * Keeps a process-wide pool of scheduled-report email triggers, each an
 * EmailScheduledReportService whose timer is set by SetTrigger. Startup runs
 * RespawnAllEmailTrigger on a named thread. That method reads every stored timer row, skips
 * schedules that are not enabled, deserializes their JSON definitions and passes them to
 * RegisterScheduledEmailTrigger. Registration first drops any pooled trigger with the same
 * scheduling id, then sets a new one and pools it. Stopping disposes the pooled timers and empties
 * the pool.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Obnevio.Forms.Routing
{
    public class EmailScheduledReportTrigger
    {
        /// <summary>
        /// Keys are fresh GUID strings with no meaning of their own, so entries are found by
        /// scanning values for _SchedulingId or _SubViewId.
        /// </summary>
        private static ConcurrentDictionary<string, global::SharedServices.QueryServices.EmailScheduledReportService> EmailTriggerPool = new ConcurrentDictionary<string, global::SharedServices.QueryServices.EmailScheduledReportService> { };

        public static void StartEmailScheduledReportTrigger()
        {
            Thread routingTriggerThread = new Thread(RespawnAllEmailTrigger)
            {
                Name = "EmailScheduledReportTrigger"
            };
            // Start returns at once, so the log line below is written before the respawn has read
            // any rows.
            routingTriggerThread.Start();
            FormsLoggingService.Current.LogInfo("Email scheduled reports trigger thread started successfully.", "Routing engine onStart evt");
        }

        public static void StopEmailScheduledReportTrigger()
        {
            foreach (var trigger in EmailTriggerPool.Values)
            {
                // The null-conditional skips services whose Timer was never set.
                trigger.Timer?.Dispose();
            }
            EmailTriggerPool.Clear();
            FormsLoggingService.Current.LogInfo("Email scheduled reports trigger thread stopped successfully.", "Routing engine onStop evt");
        }

        public static void RespawnAllEmailTrigger() => RespawnEmailTriggers(null);

        /// <summary>
        /// Sets the active scheduled reports' triggers anew from the database: all of them, or those that save to the
        /// repository with the given global profile.
        /// </summary>
        public static void RespawnEmailTriggers(int? lfProfileId)
        {
            // The service status is marked as running before any rows are read, even if the read
            // later fails.
            global::FormsModel.SharedContracts.WCFServiceRegistry.EmailScheduledReportsTrigger = global::FormsModel.SharedContracts.WCFServiceStatus.Running;
            using (var asyncDbContext = new CymeTixEntities())
            using (var context = new RoutingEngineAppContext(asyncDbContext))
            {
                var timers = email_report_timer.GetAllTimers(context);
                foreach (var timer in timers)
                {
                    try
                    {
                        var scheduling = timer.report_email_scheduling;
                        // Rows whose status is anything other than Enabled are passed over without
                        // creating a trigger.
                        if (scheduling.status == (byte)Api.DataContract.ReportEmailSchedulingConfig.ReportSchedulingStatus.Enabled)
                        {
                            var definitionJson = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonUtils.SharedDataContract.ReportEmailParameters>(scheduling.email_definition_json);
                            var schedulingParameters = Newtonsoft.Json.JsonConvert.DeserializeObject<ReportSchedulingParameters>(scheduling.scheduling_definition_json);
                            // A blank or whitespace repository JSON gives a null configuration
                            // instead of a deserialization call.
                            var repositoryConfigurationItem = string.IsNullOrWhiteSpace(scheduling.repository_configuration_json) ? null : Newtonsoft.Json.JsonConvert.DeserializeObject<FormsDataObjects.SaveToObnevio.STLConf>(scheduling.repository_configuration_json);
                            // With a profile id, rows without a configuration are skipped too; for
                            // example, with id 7, null differs from 7, so the row is skipped. With
                            // no profile id, every enabled row passes.
                            if (lfProfileId != null && repositoryConfigurationItem?.LfProfileId != lfProfileId)
                            {
                                continue;
                            }

                            global::SharedServices.QueryServices.EmailScheduledReportService emailItem = new global::SharedServices.QueryServices.EmailScheduledReportService(emailContentItem: definitionJson, emailSchedulingItem: schedulingParameters, saveToObnevioConfiguration: repositoryConfigurationItem, subViewId: scheduling.subview_id, schedulingId: scheduling.scheduling_id, webApiContext: new SharedServices.QueryServices.WebApiContext(context));
                            // The deserialized values reach registration through the service's
                            // fields, and registration builds its own service on its own context.
                            RegisterScheduledEmailTrigger(emailItem._EmailSchedulingItem, emailItem._EmailContentItem, emailItem._SaveToObnevioParameters, emailItem._SubViewId, emailItem._SchedulingId);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The catch is per row, so one row with bad JSON is logged and the loop
                        // goes on to the next.
                        FormsLoggingService.Current.HandleError(context, ex);
                    }
                }
            }
        }

        public static void RegisterScheduledEmailTrigger(ReportSchedulingParameters emailSchedulingItem, CommonUtils.SharedDataContract.ReportEmailParameters emailContentItem, FormsDataObjects.SaveToObnevio.STLConf saveToObnevioConfiguration, int subViewId, int schedulingId)
        {
            using (var asyncDbContext = new CymeTixEntities())
            using (var context = new RoutingEngineAppContext(asyncDbContext))
            {
                // Passing false keeps the stored timer row and only replaces the in-memory
                // trigger, so re-registering a schedule does not leave two timers running.
                RemoveScheduledEmailTrigger(schedulingId, false);

                global::SharedServices.QueryServices.EmailScheduledReportService emailTimerItem = new global::SharedServices.QueryServices.EmailScheduledReportService(emailContentItem: emailContentItem, emailSchedulingItem: emailSchedulingItem, saveToObnevioConfiguration: saveToObnevioConfiguration, subViewId: subViewId, schedulingId: schedulingId, webApiContext: new SharedServices.QueryServices.WebApiContext(context));
                emailTimerItem.SetTrigger();
                // A new GUID key means TryAdd does not collide with an existing entry.
                EmailTriggerPool.TryAdd(Guid.NewGuid().ToString(), emailTimerItem);
            }
        }

        public static void RemoveScheduledEmailTrigger(int schedulingId, bool deleteTimer = true)
        {
            using (var asyncDbContext = new CymeTixEntities())
            using (var context = new RoutingEngineAppContext(asyncDbContext))
            {
                // With no match, FirstOrDefault returns a default pair whose Value is null. Only
                // the first match is handled.
                var trigger = EmailTriggerPool.FirstOrDefault(t => t.Value._SchedulingId == schedulingId);
                // The pool entry is removed only when the found service has a timer.
                if (trigger.Value?.Timer != null)
                {
                    trigger.Value.Timer.Dispose();
                    EmailTriggerPool.TryRemove(trigger.Key, out _);
                }
                if (deleteTimer)
                {
                    // With the default true, the stored timer row for the schedule is deleted as
                    // well.
                    email_report_timer.RemoveTimerBySchedulingId(context, schedulingId);
                }
            }
        }

        public static void UpdateScheduledEmailTriggerSubViewId(int oldSubViewId, int newSubViewId)
        {
            foreach (var key in EmailTriggerPool.Keys)
            {
                // TryGetValue skips keys removed by another thread since the key snapshot was
                // taken. The service is changed in place, so its key stays the same.
                if (EmailTriggerPool.TryGetValue(key, out var item) && item._SubViewId == oldSubViewId)
                {
                    item._SubViewId = newSubViewId;
                }
            }
        }
    }
}
