/*
 * POSTs a JSON body naming the routing instance and its last submission to a configured URL, and
 * retries some failed responses. WebHookService builds the body in Execute and passes itself to
 * WebHookConnector, which reads WebHookUrl, PostBody and UseDefaultAuthentication from it.
 * Validate uses the same path with a probe body and a single attempt. Both methods overwrite the
 * shared PostBody, so the body that is sent is whichever one was set last. WrapHttpWebRequest and
 * WrapHttpWebResponse expose HttpWebRequest and HttpWebResponse through the IHttpWebRequest and
 * IHttpWebResponse interfaces.
 */
using System;
using System.Runtime.Serialization;
using System.Data;
using Obnevio.Forms.EntityModels;
using System.Collections.Generic;
using System.Threading;
using System.Net;
using Obnevio.Forms.CommonUtils;
using System.Text;
using System.IO;
using FormsResource.Properties;
using FormsDataObjects;
using WebCommonCtrls;
using FormsModel.RoutingModels;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.CommonUtils.Exceptions;

namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "webhookService", Namespace = "")]
    public class WebHookService : ServiceOperation
    {
        [DataMember(Name = "url", EmitDefaultValue = false)]
        public string WebHookUrl { get; set; }

        [DataMember(Name = "body", EmitDefaultValue = false)]
        public string PostBody { get; set; }

        /// <summary>
        /// Nullable so that leaving it unset keeps the request's own credential setting, because
        /// PostWebhook assigns UseDefaultCredentials only when this has a value.
        /// </summary>
        [DataMember(Name = "defaultAuth", EmitDefaultValue = false)]
        public bool? UseDefaultAuthentication { get; set; }

        protected internal override bool Execute(int instanceId, IRoutingContext routingContext, RoutingInstanceStatus OriginalStatus, out FormsHistoryContext historyContext)
        {
            // A missing URL is thrown as a logged error carrying the BP id and the current step id
            // of the worker instance keyed by instanceId. This happens before historyContext is
            // assigned.
            if (string.IsNullOrEmpty(this.WebHookUrl))
            {
                cf_bp_worker_instances currentstep = routingContext.RoutingProcessInstanceList[instanceId];
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.WEBHOOK_SERVICE_URL_EMPTY, routingContext.BPId, currentstep.current_step_id);
            }

            historyContext = null;

            // Replaces any stored body on each run. For example, MainProcessInstanceId 42 and
            // LastSubmissionId 7 give {"bpInstanceId":42,"submissionId":7}, with the values
            // inserted without quotes.
            PostBody = "{" + string.Format("\"bpInstanceId\":{0},\"submissionId\":{1}", routingContext.MainProcessInstanceId, routingContext.LastSubmissionId) + "}";

            // TriggerSync runs on the calling thread with the default of four attempts and
            // rethrows the final failure, so a failed post propagates out of Execute.
            WebHookConnector wh = new WebHookConnector(this._AppContext);
            wh.TriggerSync(this);
            return false;
        }

        internal override void Validate(List<RoutingValidationError> routingErrors, RoutingProcess process, ref List<SequenceFlow> seqFlowList, ServiceTask parentTask, List<RoutingProcess> allProcesses)
        {
            string validationErrorMessage = null;
            RoutingValidationError routingValidationError = null;

            // With no URL, one error is recorded and the probe post is skipped.
            if (string.IsNullOrEmpty(this.WebHookUrl))
            {
                validationErrorMessage = string.Format(Resources.STR_VALIDATE_NO_URL_WEBHOOK, parentTask.Name, process.Name);
                routingValidationError = parentTask.CreateRoutingError(process, validationErrorMessage, "STR_VALIDATE_NO_URL_WEBHOOK");
                routingErrors.Add(routingValidationError);
                return;
            }

            var options = new OptionRepository(_AppContext);
            // The option falls back to "true" when it is missing or null. A stored value that
            // bool.TryParse rejects leaves sendPostBack false, which skips the probe.
            bool sendPostBack = false;
            // new option to override send postback
            bool.TryParse(options.GetFormsOptions(OptionKeys.WEBHOOK_SERVICE_SEND_POSTBACK, true, "true", null) ?? "true", out sendPostBack);

            if (sendPostBack)
            {
                try
                {
                    // The probe connector makes one attempt, so any failed response is reported at
                    // once without a pause. The fixed body replaces whatever PostBody held.
                    WebHookConnector wh = new WebHookConnector(_AppContext, 1);
                    this.PostBody = "{\"validate\":true}";
                    wh.TriggerSync(this);
                }
                catch (Exception ex)
                {
                    // Any exception from the probe, not only a WebException, becomes a validation
                    // error carrying the exception message.
                    validationErrorMessage = string.Format(Resources.STR_VALIDATE_WEBHOOK_URL, parentTask.Name, ex.Message);
                    routingValidationError = parentTask.CreateRoutingError(process, validationErrorMessage, "STR_VALIDATE_WEBHOOK_URL");
                    routingErrors.Add(routingValidationError);
                    return;
                }
            }
        }

        internal override string GetServiceType()
        {
            return "webhook";
        }
    }

    /// <summary>
    /// Posts a WebHookService's body to its URL for up to _Retries attempts in total, with growing
    /// pauses between them. _IsSync decides whether a final failure is rethrown or only logged.
    /// </summary>
    public class WebHookConnector
    {
        bool _IsSync { get; set; }
        private IEntityContext _AppContext { get; set; }
        private int _Retries { get; set; }

        public WebHookConnector(IEntityContext context, int retries = 4)
        {
            this._AppContext = context;
            this._Retries = retries;
        }

        private WebHookConnector() //Private constructor so nulls can't be passed in
        {
            
        }

        public void TriggerSync(WebHookService webhookService)
        {
            // The flag must be set before StartWebHook runs, because its outer catch rethrows only
            // when the flag is true. The flag stays set on this connector afterwards.
            this._IsSync = true;
            StartWebHook(webhookService);
        }

        public void TriggerAsync(WebHookService webhookService)
        {
            // The new thread leaves _IsSync as it is, so on a connector never used for
            // TriggerSync, failures are logged through FormsLoggingService instead of being
            // rethrown.
            Thread startThread = new Thread(new ParameterizedThreadStart(StartWebHook));
            startThread.Name = "StartWebHook";
            startThread.Start(webhookService);
        }

        protected void StartWebHook(object o)
        {
            string url = "";
            string postData = "";
            try
            {
                WebHookService webhook = (WebHookService)o;
                // A null service, an empty URL or an empty body returns without posting or logging
                // anything.
                if (webhook == null || string.IsNullOrEmpty(webhook.WebHookUrl) || string.IsNullOrEmpty(webhook.PostBody))
                {
                    return;
                }
                url = webhook.WebHookUrl;
                postData = webhook.PostBody;

                int attempts = 0;

                while (true)
                {
                    attempts++;
                    
                    try
                    {
                        string contentType = "application/json";                              

                        PostWebhook(webhook.WebHookUrl, webhook.PostBody, contentType, webhook);
                        break;
                    }
                    catch (WebException wex)
                    {
                        // A WebException with no HTTP response, such as a connection failure, is
                        // rethrown at once with no retry.
                        HttpWebResponse errorResponse = wex.Response as HttpWebResponse;
                        if (errorResponse == null)
                        {
                            throw;
                        }
                        else
                        {

                            using (errorResponse)
                            using (StreamReader reader = new StreamReader(errorResponse.GetResponseStream()))
                            {
                                string responseContent = reader.ReadToEnd();

                                // Gives up when this was the last allowed attempt, or when the
                                // status is 3xx or 4xx, 501 or 505, which are treated as not
                                // retryable. Other codes, such as 500 or 503, fall through to the
                                // pause and another attempt.
                                if (attempts == _Retries
                                    || (errorResponse != null &&
                                            (
                                                //.Redirect is an example that we cannot handle. 
                                                ((int)errorResponse.StatusCode >= 300 && (int)errorResponse.StatusCode < 500)
                                                || (errorResponse.StatusCode == HttpStatusCode.NotImplemented || errorResponse.StatusCode == HttpStatusCode.HttpVersionNotSupported)
                                            )
                                        )
                                    )
                                {
                                    // Logs the URL and body with the error before rethrowing. The
                                    // outer catch then rethrows it again in sync mode or logs it
                                    // again otherwise.
                                    FormsLoggingService.Current.HandleError(_AppContext, wex.AddDataToError(string.Format(Resources.ERR_WEBHOOK_TRACKING_INFO, url, postData)));
                                    throw;
                                }
                            }
                        }
                    }

                    // Waits 3^attempts seconds: 3 s after the first failure, 9 s after the second
                    // and 27 s after the third. With the default of four attempts, a persistent
                    // 503 waits 39 s in total before the final throw.
                    Thread.Sleep((int)Math.Pow(3, attempts) * 1000);
                }
            }
            catch (Exception ex)
            {
                if(_IsSync)
                {
                    throw;
                }
                FormsLoggingService.Current.HandleError(_AppContext, ex.AddDataToError(string.Format(Resources.ERR_WEBHOOK_TRACKING_INFO, url, postData)));
            }
        }

        private static void PostWebhook(string url, string postdata, string contentType = "application/x-www-form-urlencoded", WebHookService webhook = null)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.ContentType = contentType;

            if (webhook != null)
            {
                if (webhook.UseDefaultAuthentication.HasValue)
                {
                    req.UseDefaultCredentials = webhook.UseDefaultAuthentication.Value;
                }
            }

            byte[] body = Encoding.UTF8.GetBytes(postdata);
            // ContentLength is the UTF-8 byte count, not the character count; for example, "é"
            // counts as two bytes.
            req.ContentLength = body.Length;
            using (Stream stream = req.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
                stream.Flush();
                stream.Close();
            }

            // GetResponse throws WebException for error statuses, which drives the retry loop in
            // StartWebHook. On success the response is only disposed, never read.
            using (req.GetResponse())
            {
            }
        }
    }

    /// <summary>
    /// Exposes an HttpWebRequest through IHttpWebRequest and forwards each member to the wrapped
    /// request.
    /// </summary>
    public class WrapHttpWebRequest : IHttpWebRequest
    {

        public readonly HttpWebRequest _request;

        public WrapHttpWebRequest(HttpWebRequest request)
        {
            this._request = request;
        }

        public string Method
        {
            get
            {
                return _request.Method;
            }
            set
            {
                _request.Method = value;
            }
        }

        public string Host
        {
            get
            {
                return _request.Host;
            }
            set
            {
                _request.Host = value;
            }
        }


        public Uri RequestUri
        {
            get { return _request.RequestUri;  }
        }

        public IHttpWebResponse GetResponse() 
        {
            // Each call wraps the response in a new WrapHttpWebResponse that the caller owns and
            // disposes. The cast assumes the request is an HTTP request.
            return new WrapHttpWebResponse((HttpWebResponse)_request.GetResponse());
        }

        public Stream GetRequestStream(){
            return _request.GetRequestStream();
        }
    }

    public class WrapHttpWebResponse : IHttpWebResponse, IDisposable
    {
        private HttpWebResponse _response;

        public WrapHttpWebResponse(HttpWebResponse response)
        {
            _response = response;
        }

        public HttpStatusCode StatusCode
        {
            get { return _response.StatusCode;  }
        }

        public string StatusDescription
        {
            get { return _response.StatusDescription; }
        }

        public WebHeaderCollection Headers
        {
            get { return _response.Headers; }
        }

        public void Dispose()
        {
            // Dispose of the response if it is not null
            Dispose(true);

            // Suppress garbage collection to avoid calling the finalizer
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Dispose of resources if disposing is true
            if (disposing && _response != null)
            {
                _response.Dispose();
                // Clearing the field makes any later Dispose call do nothing.
                _response = null;
            }
        }

        public Stream GetResponseStream()
        {
            return _response.GetResponseStream();
        }
    }
}
