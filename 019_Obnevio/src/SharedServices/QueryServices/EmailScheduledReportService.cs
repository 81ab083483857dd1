/*
 * Runs one report schedule on an in-process timer. SetTrigger converts the schedule's start to
 * UTC, computes the next occurrence, stores it with the last trigger time and arms a one-shot
 * Timer. CallBack then creates a static report through CreateScheduledStaticReport, and it either
 * rearms the timer for the next occurrence or removes the trigger once the schedule is one-off or
 * past its end date. NextTriggerTime, LastTriggerTime and Timer are shared by these steps, and
 * each pass writes both times back through ReportSchedulingRepository. SetTrigger must run first,
 * because CallBack uses the Timer and NextTriggerTime that it sets.
 */
using Forms.Persistence.EntityFramework;
using Forms.Persistence.EntityFramework.Repositories;
using FormsModel.SharedContracts;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using static Obnevio.Forms.CommonUtils.LicenseFeatures;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.SharedServices.QueryServices;
using System;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Web;
using WebApiContext = Obnevio.Forms.SharedServices.QueryServices.WebApiContext;

namespace SharedServices.QueryServices
{
    public class EmailScheduledReportService : ApiQueryServices
    {
        /// <summary>
        /// A fixed identity built from constant values rather than from a signed-in user; it is
        /// handed to StaticReportServices when the report is created.
        /// </summary>
        private ObnevioIdentity _CurrentUser = null;

        public ReportEmailParameters _EmailContentItem { get; set; }

        public ReportSchedulingParameters _EmailSchedulingItem { get; set; }
        public FormsDataObjects.SaveToObnevio.STLConf _SaveToObnevioParameters { get; set; }
        public int _SubViewId { get; set; }

        public int _SchedulingId { get; set; }

        public bool _IsRepeat { get; set; }

        /// <summary>
        /// Holding the timer in this property keeps it reachable; an unreferenced
        /// System.Threading.Timer can be garbage collected and stop firing.
        /// </summary>
        public Timer Timer { get; set; }

        public DateTime? NextTriggerTime { get; set; }

        public DateTime? LastTriggerTime { get; set; }

        /// <summary>
        /// Read once per instance from the current culture and the app settings. The same format
        /// builds the report-name suffix and is passed as the export date format, so the two agree.
        /// </summary>
        public string DATETIME_FORMAT = FormsResource.Properties.Localization.RetrieveDateTimeFormat(FormsResource.Properties.Localization.GetCurrentCulturalInfo(), ConfigurationManager.AppSettings);


        public EmailScheduledReportService(ReportEmailParameters emailContentItem, ReportSchedulingParameters emailSchedulingItem, FormsDataObjects.SaveToObnevio.STLConf saveToObnevioConfiguration, int subViewId, int schedulingId, WebApiContext webApiContext) : base()
        {
            _WebApiContext = webApiContext;
            _CurrentUser = new ObnevioIdentity("", Guid.Empty, "NO_SID_005", 0, -5);
            _EmailContentItem = emailContentItem;
            _EmailSchedulingItem = emailSchedulingItem;
            _SaveToObnevioParameters = saveToObnevioConfiguration;
            _SubViewId = subViewId;
            _SchedulingId = schedulingId;
            // Any repeat type other than None makes the schedule recurring, and only recurring
            // schedules check EndDate and are rearmed after firing.
            _IsRepeat = emailSchedulingItem.RepeatType != ScheduleRepeatType.None ? true : false;
        }

        /// <summary>
        /// Called once to start the schedule. If the schedule is recurring and its end date,
        /// converted to UTC, falls before the computed next trigger, the method removes the
        /// trigger, stores a null next time and returns without creating a timer; otherwise it
        /// stores the next time and arms the timer. Any exception is wrapped by the exception
        /// factory and rethrown.
        /// </summary>
        public void SetTrigger()
        {
            try
            {
                // Set the next trigger time.
                NextTriggerTime = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(_EmailSchedulingItem.StartDate, _EmailSchedulingItem.StartDateTimeZone, "UTC");
                // UpdateNextTriggerTime receives the start date both in UTC and in its own zone,
                // along with the repeat settings, and its result is the first time the timer aims
                // for.
                NextTriggerTime = TimerTriggerTimeCalculator.UpdateNextTriggerTime(_EmailSchedulingItem.RepeatTime, _EmailSchedulingItem.RepeatType.ToString().ToLower(), NextTriggerTime.Value, _EmailSchedulingItem.StartDate, _EmailSchedulingItem.StartDateTimeZone, _EmailSchedulingItem.RepeatWeekDays);

                // Calculate the latency.
                TimeSpan latency = NextTriggerTime.Value - DateTime.UtcNow;

                // update the time to database.
                using (var entityContext = new CymeTixEntities())
                {
                    using (var context = new GeneralEntityContext(entityContext))
                    {
                        using (var reportSchedulingRepository = new ReportSchedulingRepository(context))
                        {
                            LastTriggerTime = reportSchedulingRepository.LastTriggerTime(_SchedulingId);
                            if (_IsRepeat)
                            {
                                // check whether the reoccurring scheduled report should be deleted or not.
                                if (_EmailSchedulingItem.EndDate != null)
                                {
                                    var endDateInUtc = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(_EmailSchedulingItem.EndDate.Value, _EmailSchedulingItem.EndDateTimeZone, "UTC");
                                    if (endDateInUtc < NextTriggerTime)
                                    {
                                        var routingEngingeService = new RoutingEngineServiceProxy();
                                        if (routingEngingeService.IsRoutingEngineRunning())
                                        {
                                            routingEngingeService.DeleteScheduledEmailTrigger(_SchedulingId);
                                        }
                                        // A null next trigger time marks the schedule as ended in
                                        // the database. The routing-engine trigger is deleted only
                                        // when the engine reports that it is running, but the row
                                        // is updated either way.
                                        reportSchedulingRepository.UpdateTriggerTime(null, LastTriggerTime, _SchedulingId);
                                        return;
                                    }
                                }
                            }

                            reportSchedulingRepository.UpdateTriggerTime(NextTriggerTime, LastTriggerTime, _SchedulingId);
                        }
                    }
                }

                // First time queue.
                if (latency.TotalMilliseconds >= Int32.MaxValue - 2)
                {
                    // Int32.MaxValue - 2 ms is about 24.9 days, so a longer wait fires early at
                    // that cap and CallBack rearms for the rest. For example, a trigger 60 days
                    // out fires after about 24.9 days, again after 24.9 more, then after the last
                    // 10.3 or so.
                    Timer = new Timer(CallBack, null, Int32.MaxValue - 2, Timeout.Infinite);
                }
                else
                {
                    // A past trigger time gives a negative latency, which is clamped to 0 so the
                    // callback runs at once. Timeout.Infinite makes the timer one-shot, so every
                    // later firing comes from Timer.Change.
                    Timer = new Timer(CallBack, null, latency.TotalMilliseconds >= 0 ? (long)latency.TotalMilliseconds : 0, Timeout.Infinite);
                }
            }
            catch (Exception e)
            {
                // Log exception.
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(e); ;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread when the timer is due. A report is created only when the
        /// SaveToObnevio license feature is present, the routing engine is running and the trigger
        /// time has been reached. If the feature or engine check fails, nothing is created and
        /// LastTriggerTime stays unchanged, yet the finally block still advances or removes the
        /// schedule. Errors are logged and swallowed.
        /// </summary>
        private void CallBack(object nopara)
        {
            var routingEngingeService = new RoutingEngineServiceProxy();
            bool rearmed = false;
            // check whether router engine is running or not. If yes, compose email and send it.
            // Otherwise, continue to wait to run or being deleted.
            try
            {
                if (HasFeature(FeatureList.SaveToObnevio) && routingEngingeService.IsRoutingEngineRunning())
                {
                    var now = DateTime.UtcNow;
                    // Router engine is running.
                    // However, resource is not enough to generate the content.
                    if (now < NextTriggerTime)
                    {
                        // An early firing caused by the due-time cap rearms for the time still
                        // left, using the same cap and zero clamp as SetTrigger.
                        if ((NextTriggerTime - DateTime.UtcNow).Value.TotalMilliseconds >= Int32.MaxValue - 2)
                        {
                            Timer.Change(Int32.MaxValue - 2, Timeout.Infinite);
                        }
                        else
                        {
                            Timer.Change(((long)(NextTriggerTime - DateTime.UtcNow).Value.TotalMilliseconds) >= 0 ? ((long)(NextTriggerTime - DateTime.UtcNow).Value.TotalMilliseconds) : 0, Timeout.Infinite);
                        }
                        // This flag makes the finally block leave NextTriggerTime unchanged,
                        // though it still writes the unchanged times to the database.
                        rearmed = true;
                        return;
                    }

                    LastTriggerTime = NextTriggerTime;

                    CreateScheduledStaticReport();
                }
            }
            catch (Exception ex)
            {
                // handle error
                using (var entityContext = new CymeTixEntities())
                {
                    using (var context = new GeneralEntityContext(entityContext))
                    {
                        FormsLoggingService.Current.HandleError(context, ex);
                    }
                }
                // Returning here does not skip the finally block, so the schedule is still
                // advanced or removed after a failure.
                return;
            }
            finally
            {
                // Refresh next Trigger time/last Trigger time.
                if (rearmed)
                {
                    // Still waiting for the real trigger time; keep the current schedule.
                }
                else if (!_IsRepeat)
                {
                    // A one-off schedule is removed after its single firing whether or not a
                    // report was created, and its null next time is then written below.
                    routingEngingeService.DeleteScheduledEmailTrigger(_SchedulingId);
                    NextTriggerTime = null;
                }
                else
                {
                    // The next occurrence is computed from the previous NextTriggerTime, which
                    // must still hold a value here. The end date is checked against the new time,
                    // so an occurrence past the end date removes the trigger instead of rearming
                    // it.
                    NextTriggerTime = TimerTriggerTimeCalculator.UpdateNextTriggerTime(_EmailSchedulingItem.RepeatTime, _EmailSchedulingItem.RepeatType.ToString().ToLower(), NextTriggerTime.Value, _EmailSchedulingItem.StartDate, _EmailSchedulingItem.StartDateTimeZone, _EmailSchedulingItem.RepeatWeekDays);
                    if (_EmailSchedulingItem.EndDate != null)
                    {
                        var endDateInUtc = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(_EmailSchedulingItem.EndDate.Value, _EmailSchedulingItem.EndDateTimeZone, "UTC");
                        if (endDateInUtc < NextTriggerTime)
                        {
                            routingEngingeService.DeleteScheduledEmailTrigger(_SchedulingId);
                            NextTriggerTime = null;
                        }
                        else
                        {
                            // When the end date has not been reached, the timer is rearmed with
                            // the same cap and zero clamp, and a next time that is already past
                            // fires immediately.
                            if ((NextTriggerTime - DateTime.UtcNow).Value.TotalMilliseconds >= Int32.MaxValue - 2)
                            {
                                Timer.Change(Int32.MaxValue - 2, Timeout.Infinite);
                            }
                            else
                            {
                                Timer.Change(((long)(NextTriggerTime - DateTime.UtcNow).Value.TotalMilliseconds) >= 0 ? ((long)(NextTriggerTime - DateTime.UtcNow).Value.TotalMilliseconds) : 0, Timeout.Infinite);
                            }
                        }
                    }
                    else
                    {
                        if ((NextTriggerTime - DateTime.UtcNow).Value.TotalMilliseconds >= Int32.MaxValue - 2)
                        {
                            Timer.Change(Int32.MaxValue - 2, Timeout.Infinite);
                        }
                        else
                        {
                            Timer.Change(((long)(NextTriggerTime - DateTime.UtcNow).Value.TotalMilliseconds) >= 0 ? ((long)(NextTriggerTime - DateTime.UtcNow).Value.TotalMilliseconds) : 0, Timeout.Infinite);
                        }
                    }
                }

                // update the time to database.
                using (var entityContext = new CymeTixEntities())
                {
                    using (var context = new GeneralEntityContext(entityContext))
                    {
                        using (var reportSchedulingRepository = new ReportSchedulingRepository(context))
                        {
                            // Both times are written on every firing, including early rearms and
                            // failures, so the stored row follows the in-memory schedule.
                            reportSchedulingRepository.UpdateTriggerTime(NextTriggerTime, LastTriggerTime, _SchedulingId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the report title from the schedule name and the current time shown in the
        /// start-date time zone. The name prefix is cut to 99 minus the suffix length, so with the
        /// underscore the title is at most 100 characters; for example, a 19-character suffix
        /// leaves 80 for the prefix, giving 80 + 1 + 19.
        /// </summary>
        protected string GetScheduledReportName(DateTime currentTime)
        {
            TimeZoneInfo startDateTimezone = TimeZoneInfo.FindSystemTimeZoneById(_EmailSchedulingItem.StartDateTimeZone);
            var now = TimeZoneInfo.ConvertTimeFromUtc(currentTime, startDateTimezone);
            var dateTimeSuffix = now.ToString(DATETIME_FORMAT, System.Threading.Thread.CurrentThread.CurrentCulture);
            int characterLimitForPrefix = 99 - dateTimeSuffix.Length;
            return String.Format(@"{0}_{1}", _EmailSchedulingItem.SchedulingName.Length > characterLimitForPrefix ? _EmailSchedulingItem.SchedulingName.Substring(0, characterLimitForPrefix) : _EmailSchedulingItem.SchedulingName, dateTimeSuffix);
        }

        /// <summary>
        /// Builds the email, save-to-repository and export parameters, creates a static report for
        /// the subview under the schedule creator's name, grants the viewers access, and commits
        /// only after both calls succeed. Exceptions are logged and not rethrown, so CallBack
        /// treats a failed creation as a completed run.
        /// </summary>
        private void CreateScheduledStaticReport()
        {
            using (var entityContext = new CymeTixEntities())
            {
                using (var context = new GeneralEntityContext(entityContext))
                {
                    try
                    {
                        context.InfoLog($"Start queueing scheduled report generation for schedule {_SchedulingId}.", $"{nameof(CreateScheduledStaticReport)}");
                        // Generate the report name here
                        var reportName = GetScheduledReportName(DateTime.UtcNow);

                        // SaveToObnevio is true only when the configuration exists and its
                        // SaveToRepository flag is set to true; a null configuration or an unset
                        // flag gives false.
                        ScheduledEmailTaskParameters scheduledEmailTaskParameters = new ScheduledEmailTaskParameters()
                        {
                            SchedulingId = _SchedulingId,
                            SendEmail = _EmailContentItem.SendEmail,
                            emailParameters = _EmailContentItem,
                            SaveToObnevio = _SaveToObnevioParameters != null && _SaveToObnevioParameters.SaveToRepository.HasValue ? _SaveToObnevioParameters.SaveToRepository.Value : false,
                            SaveToLFParameters = _SaveToObnevioParameters,
                            exportParameters = new ReportingExportParameters()
                            {
                                SubViewId = _SubViewId,
                                TimeZone = _EmailSchedulingItem.StartDateTimeZone,
                                Title = reportName,
                                DateFormat = DATETIME_FORMAT
                            }
                        };

                        using (var reportSchedulingRepository = new ReportSchedulingRepository(context))
                        {
                            StaticReportServices staticReportQueryService = new StaticReportServices(context, _CurrentUser);
                            // If the creator snapshot is missing, null is passed for both the
                            // creator name and the SID rather than failing.
                            var scheduleCreatorSnapshot = reportSchedulingRepository.GetScheduleCreatorSnapshot(_SchedulingId);
                            var viewId = report_subview.GetReportSubView(context, _SubViewId).view_id;
                            int newReportId = staticReportQueryService.CreateStaticReport(
                                name: reportName,
                                createdBy: scheduleCreatorSnapshot?.GetDisplayName(),
                                createdBySid: scheduleCreatorSnapshot?.sid,
                                viewId: viewId,
                                subViewId: _SubViewId,
                                fecc: null,
                                language: ConfigurationManager.AppSettings["DefaultLanguage"],
                                emailParams: scheduledEmailTaskParameters);
                            staticReportQueryService.SetAccessRights(new int[] { newReportId }, _EmailSchedulingItem.Viewers.Select(t => t.SID));
                            context.InfoLog($"Finished queueing scheduled report generation for static report {newReportId}, schedule {_SchedulingId}.", $"{nameof(CreateScheduledStaticReport)}");
                            ((EntityContext)context).Commit();
                        }
                    }
                    catch (Exception e)
                    {
                        FormsLoggingService.Current.HandleError(context, e);
                    }
                    finally
                    {
                        context.TraceMethodExit<EmailScheduledReportService>(nameof(CreateScheduledStaticReport));
                    }
                }
            }
        }
    }
}
