/*
 * Builds one notification email for a business process instance and hands it to the delivery
 * factory. A lazily created shared instance exposes SendNotificationEmail. That method loads the
 * instance's process data as XML and parses the notification string into subject, body and
 * addresses. It then expands tokens in the subject and body against that XML. The forms host is
 * looked up once and kept on the shared instance, so later calls skip that lookup. Any exception
 * is tagged with the business process and instance ids and passed to the logging service instead
 * of propagating.
 */
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.FormsModel.AttributeTokens;
using Forms.Persistence.EntityFramework.Repositories;
using FormsModel.DomainServices;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using WebCommonCtrls;
using WebCommonCtrls.XML_Extensions;
using ConfigurationManager = System.Configuration.ConfigurationManager;

namespace Obnevio.Forms.Routing
{
    public class NotificationEmailService
    {
        /// <summary>
        /// singleton instance is initialized lazily in Current.
        /// </summary>
        private static NotificationEmailService _EmailService;

        /// <summary>
        /// Guards only the creation of the shared instance in Current.
        /// </summary>
        private static readonly object locker = new object();
        /// <summary>
        /// Cached base address for the monitoring link, filled on the first call that finds it
        /// empty and reused by every later call through the shared instance.
        /// </summary>
        private string formsHost;

        public static NotificationEmailService Current
        {

            get
            {
                if (_EmailService == null)
                {
                    // The second null check inside the lock stops two threads that both passed the
                    // first check from each creating an instance.
                    lock (locker)
                    {
                        if (_EmailService == null)
                            _EmailService = new NotificationEmailService();
                    }
                }

                return _EmailService;
            }
        }

        /// <summary>
        /// notiStr is marshalled into a BaseNotification, and notiType is used only in the info
        /// log. routingContext may be null, in which case stored data is read and retrying is
        /// treated as false.
        /// </summary>
        public void SendNotificationEmail(IEntityContext appContext, IRoutingContext routingContext, cf_bp_main_instances mainInstance, string notiStr, NotificationEmailType notiType)
        {
            try
            {
                appContext.TraceMethodEnter<NotificationEmailService>(null, nameof(SendNotificationEmail));

                // Get email param
                var emailParam = EmailParam.GetEmailMessage(cf_settings.GetSettingsConfig(appContext).setting);
                XmlDocument variableXml;
                // If there is a routing context, then use this to get the process data
                if (routingContext == null)
                {
                    // Without a routing context there is no live data set, so the latest stored
                    // process data for the instance is read and converted to XML.
                    var json = new VariableXMLGenerator(appContext).GetLatestProcessData(mainInstance.bp_instance_id);
                    variableXml = json.ToXmlDocument();
                }
                else
                {
                    variableXml = routingContext.GetDataSetInXml();
                }


                // convert notification string to event    
                var notification = BaseNotification.Marshal<BaseNotification>(notiStr);


                // A time zone set on the process takes precedence over the server default. The
                // same zone is later used for the error timestamps and the attachment file name.
                var serverTimeZone = mainInstance.cf_bp_processes.tz_setting ?? cf_options.RetrieveServerTimeZone(appContext);

                // Email subject
                emailParam.EmailTitle = notification.Subject != null ? AttributeToken.Current.ParseTokensDecoded(variableXml, notification.Subject, null, false, serverTimeZone, -1, ConvertToLocalDateFormat.ServerConvertToThreeDates, true, false, null, true, new ParseTokenOptions { RemoveNewlines = true }) : "";

                // Passed only to the body parse. StartWIStepId is null when there is no routing
                // context.
                var parsingInfo = new AttributeTokenParsingInfo(AttributeTokenParsingMode.Email, routingContext?.StartWIStepId, mainInstance.bp_instance_id, mainInstance.cf_bp_processes.bp_id, mainInstance.bp_name);

                // Email content
                emailParam.EmailContent = notification.Body != null ? AttributeToken.Current.ParseTokensEncoded(variableXml, notification.Body.Replace("\r\n", " ").Replace("\n", " ").Replace("\r", " "), null, false, serverTimeZone, -1, ConvertToLocalDateFormat.ServerConvertToThreeDates, true, false, null, true, null, false, false, 0, false, true, parsingInfo) : "";
                // The two breaks put a blank line between the body and the monitoring link.
                emailParam.EmailContent += "<br>";
                emailParam.EmailContent += "<br>";

                // The option lookup runs only while the cached host is null or empty.
                if (string.IsNullOrEmpty(formsHost))
                {
                    var formsURLService = new OptionRepository(appContext);
                    formsHost = formsURLService.GetFormsServerForEmail();
                }
                // Trailing slashes are trimmed so the path joins with one slash. For example, with
                // instance 12 and process 3, a host ending in "/" yields host +
                // "/Home/ProcessMonitoring#/monitoring/instances/process/12?process=3".
                emailParam.EmailContent += string.Format("<a href='{0}'>{1}</a>", formsHost.TrimEnd(new char[] { '/' }) + string.Format("/Home/ProcessMonitoring#/monitoring/instances/process/{0}?process={1}", mainInstance.bp_instance_id, mainInstance.cf_bp_processes.bp_id), FormsResource.Properties.Resources.STR_NOTIFICATION_CHECK_DETAIL);

                var emailSend = new EmailSendItemBase(appContext, variableXml);
                // The retry flag is forwarded to the sender and recipient lookups.
                bool retrying = routingContext?.AutoRetrying ?? false;

                emailParam.EmailSender = emailSend.GetEmailOfSender(mainInstance.bp_instance_id, mainInstance.cf_bp_processes.bp_id.Value, notification.From, null, emailParam.EmailSender, retrying);
                // Distinct removes duplicates only within the To list. The same address can still
                // appear in To, CC and BCC.
                emailParam.EmailRecipients = emailSend.GetEmailOfRecipientList(mainInstance.bp_instance_id, mainInstance.cf_bp_processes.bp_id.Value, notification.Recipients, logRecipientParseErrorAsInfo: retrying).Distinct().ToArray();
                emailParam.CCRecipients = emailSend.GetEmailOfRecipientList(mainInstance.bp_instance_id, mainInstance.cf_bp_processes.bp_id.Value, notification.CC, logRecipientParseErrorAsInfo: retrying).Distinct().ToArray();
                emailParam.BCCRecipients = emailSend.GetEmailOfRecipientList(mainInstance.bp_instance_id, mainInstance.cf_bp_processes.bp_id.Value, notification.BCC, logRecipientParseErrorAsInfo: retrying).Distinct().ToArray();


                // initialize the errors text file stream
                appContext.GetPersistenceContext().Entry(mainInstance).Collection(m => m.bp_instance_error).Load();
                // The instance's error rows were explicitly loaded just above, so the Any check
                // reflects the stored errors.
                using (MemoryStream memStream = new MemoryStream())
                using (StreamWriter writer = new StreamWriter(memStream))
                {
                    // Errors are attached unless AttachInstanceErrors is exactly false. An
                    // instance with no errors gets no attachment.
                    if (notification.AttachInstanceErrors != false && mainInstance.bp_instance_error.Any())
                    {
                        StringBuilder errText = new StringBuilder();
                        var dateTimeFormat = FormsResource.Properties.Localization.RetrieveCurrentDateTimeFormat(ConfigurationManager.AppSettings);

                        errText.AppendLine(string.Format(FormsResource.Properties.Resources.STR_ERROR_LOG_PROCESS, mainInstance.bp_name));
                        errText.AppendLine(string.Format(FormsResource.Properties.Resources.STR_ERROR_LOG_INSTANCE, mainInstance.title));
                        errText.AppendLine(string.Format(FormsResource.Properties.Resources.STR_ERROR_LOG_INSTANCE_ID, mainInstance.bp_instance_id));
                        errText.AppendLine(FormsResource.Properties.Resources.STR_ERROR_LOG_ERRORS);

                        // The newest error is listed first.
                        foreach (var error in mainInstance.bp_instance_error.OrderByDescending(x => x.date))
                        {
                            // Each error date is normalised to UTC and then shown in the process
                            // or server time zone, formatted with the configured date-time format.
                            var lTime = DateTimeHelper.ConvertUTCToLocalTimeWithOffset(error.date.ToUniversalTime(), TimeZoneInfo.FindSystemTimeZoneById(serverTimeZone));
                            errText.AppendLine(lTime.Value.ToString(dateTimeFormat) + " " + error.message);
                        }

                        writer.Write(errText);
                        writer.Flush();
                        // The stream is rewound after flushing so the attachment is read from its
                        // first byte.
                        memStream.Position = 0;

                        emailParam.Attachments = new List<AttachmentData>() { new AttachmentData()
                    {
                        // The timestamp in the file name is the current time in the same zone, as
                        // fourteen digits from year to second.
                        Data = memStream, Name = string.Format(FormsResource.Properties.Resources.STR_ERROR_LOG_FILE_NAME, mainInstance.bp_instance_id, TimeZoneInfo.ConvertTime(DateTime.Now, TimeZoneInfo.FindSystemTimeZoneById(serverTimeZone)).ToString("yyyyMMddHHmmss"))
                    }};

                    }

                    // Deliver 
                    var bpId = cf_business_processes.GetBusinessProcessIdByProcessId(appContext, mainInstance.process_id);
                    // Delivery is queued asynchronously. The log line that follows records the
                    // hand-off to the factory, not confirmed delivery.
                    EmailDeliverFactory.Current.DeliverEmailAsync(emailParam, new AsyncEmailObjectExtraInfor { BpId = bpId, InstanceId = mainInstance.bp_instance_id }, true);
                    appContext.InfoLog($"Sent {notiType} for main instance: {mainInstance.bp_instance_id}, business process: {bpId} to EmailDeliverFactory.");
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the instance context rather than rethrown, so the
                // caller's routing continues.
                ex.SetBpId(cf_business_processes.GetBusinessProcessIdByProcessId(appContext, mainInstance.process_id));
                ex.SetInstanceId(mainInstance.bp_instance_id);
                FormsLoggingService.Current.HandleError(appContext, ex);
            }
            finally
            {
                // Runs whether the send succeeded or failed, so every enter trace is paired with
                // an exit trace.
                appContext.TraceMethodExit<NotificationEmailService>(nameof(SendNotificationEmail));
            }
        }
    }
}
