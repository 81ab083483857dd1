/*
 * Starts a workflow on a configured workflow server as one routing service operation. Execute
 * looks up the workflow_server row by WorkflowHostId, then gathers the instance, its last
 * submission and the instance's submissions into an LfWorkflowFormData object. It serializes that
 * object to JSON and posts it through StartWorkflow. The trimmed response body becomes the
 * operation id, which OnOperationStarted receives with a freshly generated secret key. Validate
 * does the same server lookup at design time, but records a routing error instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Text;
using FormsModel.RoutingModels;
using FormsResource.Properties;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using WebCommonCtrls;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// The service operation that starts a workflow on the Workflow server of a workflow_server row
    /// (POST {http|https}://{workflow_host}/Workflow/api/workflow/{workflow name}, the instance's form data as JSON;
    /// the server answers the started workflow's id). The step then waits: the workflow continues the instance
    /// with the operation id and the secret key recorded in the step's history.
    /// </summary>
    [DataContract(Name = "workflowService", Namespace = "")]
    public class LFWorkflowService : ServiceOperation
    {
        /// <summary>The id of the workflow_server row.</summary>
        [DataMember(Name = "workflowHostId", EmitDefaultValue = false)]
        public int WorkflowHostId { get; set; }

        /// <summary>
        /// Used only in Execute's error message when the server row is missing; the URL uses the
        /// row's own host.
        /// </summary>
        [DataMember(Name = "workflowHostName", EmitDefaultValue = false)]
        public string WorkflowHostName { get; set; }

        /// <summary>
        /// Becomes the last path segment of the URL, percent-escaped.
        /// </summary>
        [DataMember(Name = "workflowName", EmitDefaultValue = false)]
        public string WorkflowName { get; set; }

        protected internal override bool Execute(int instanceId, IRoutingContext routingContext, RoutingInstanceStatus OriginalStatus, out FormsHistoryContext historyContext)
        {
            // Never set here, so callers always get null back from this operation.
            historyContext = null;
            cf_bp_worker_instances currentStep = routingContext.RoutingProcessInstanceList[instanceId];
            workflow_server server = workflow_server.GetWorkflowServerById(_AppContext, WorkflowHostId);
            // A soft-deleted row counts as missing, so a process that still names it fails here
            // with the stored host name in the message.
            if (server == null || server.is_deleted)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ToR_Trigger_FailedToCall_MoreInfo, string.Format(Resources.WRN_NO_WF_SERVER_SET, WorkflowHostName));
            }

            // Format "N" yields 32 hex digits without hyphens. The same key goes in the request
            // header and to OnOperationStarted.
            string secretKey = Guid.NewGuid().ToString("N");
            cf_submissions lastSubmission = cf_submissions.GetSubmissionById(_AppContext, routingContext.LastSubmissionId);
            // Null when the last submission is not a form submission; FormName is then null and
            // FormId 0.
            cf_form_submissions lastFormSubmission = lastSubmission as cf_form_submissions;
            // Submissions lists every submission that shares the last submission's bp_instance_id,
            // in submission_id order. It is empty when there is no last submission or it has no
            // bp_instance_id. CallbackURL repeats FormsHost.
            var formData = new LfWorkflowFormData()
            {
                BPInstanceId = routingContext.MainProcessInstanceId.ToString(),
                SubmissionId = routingContext.LastSubmissionId.ToString(),
                ProcessName = routingContext.BPName,
                ProcessId = routingContext.ProcessId.ToString(),
                BPID = routingContext.BPId.ToString(),
                StartDate = routingContext.StartDate,
                FormsHost = routingContext.FormsHost,
                InstanceName = routingContext.MainInstance?.title,
                FormName = lastFormSubmission?.cf_bp_step_form_mapping?.cf_forms?.name,
                FormId = lastFormSubmission?.form_id ?? 0,
                Comment = lastSubmission?.comment,
                Action = lastSubmission?.action,
                StepId = currentStep.current_step_id,
                Submitter = ToUserInfo(lastSubmission?.cf_user_snapshot),
                Initiator = ToUserInfo(routingContext.MainInstance?.cf_user_snapshot),
                Submissions = (lastSubmission?.bp_instance_id == null ? new cf_submissions[0]
                    : _AppContext.GetPersistenceContext().cf_submissions.Where(s => s.bp_instance_id == lastSubmission.bp_instance_id).OrderBy(s => s.submission_id).ToArray())
                    .Select(s => new LfWorkflowSubmissionInfo { SubmissionId = s.submission_id, Action = s.action, SubmittedDate = s.date_created, Submitter = ToUserInfo(s.cf_user_snapshot) }).ToArray(),
                CallbackURL = routingContext.FormsHost,
                ProcessTimeZone = routingContext.ProcessTimezone
            };

            // For example, useSSL true and the name "Approve Invoice" give an https scheme and the
            // segment Approve%20Invoice; a null name leaves an empty last segment.
            string url = $"{(server.useSSL ? "https" : "http")}://{server.workflow_host}/Workflow/api/workflow/{Uri.EscapeDataString(WorkflowName ?? "")}";
            string operationId = StartWorkflow(url, new DataContractJsonSerialization().SerializeObject(typeof(LfWorkflowFormData), formData), secretKey);
            _AppContext.InfoLog($"Started workflow '{WorkflowName}' ({operationId}) on {server.workflow_host} for main instance {routingContext.MainProcessInstanceId}.");

            // Reached only after StartWorkflow returns. If the post throws, no operation is
            // reported and the exception propagates.
            OnOperationStarted(new ServiceOperationEventArgs() { OperationId = operationId, SecretKey = secretKey });
            return true;
        }

        private static LfWorkflowUserInfo ToUserInfo(cf_user_snapshot user)
        {
            // A null snapshot gives a null user. A snapshot without a linked cf_users row keeps
            // its display name and e-mail but has no Name.
            return user == null ? null : new LfWorkflowUserInfo() { Name = user.cf_users?.username, DisplayName = user.displayname, Email = user.email };
        }

        /// <summary>
        /// Posts the form data to the workflow server, with the server's Windows credentials; returns the started workflow's id.
        /// </summary>
        private static string StartWorkflow(string url, string formDataJson, string secretKey)
        {
            var webRequest = (HttpWebRequest)WebRequest.Create(url);
            // Authenticates as the identity the Forms process runs under.
            webRequest.UseDefaultCredentials = true;
            webRequest.ContentType = "application/json";
            // The secret key travels only in this header, not in the JSON body.
            webRequest.Headers["X-Forms-Secret-Key"] = secretKey;
            IHttpWebRequest request = new WrapHttpWebRequest(webRequest) { Method = "POST" };
            byte[] body = Encoding.UTF8.GetBytes(formDataJson);
            // Writes the UTF-8 bytes of the JSON before GetResponse is called.
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            try
            {
                using (IHttpWebResponse response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    // The trimmed body is taken as the operation id as is, so an empty body gives
                    // an empty id.
                    return reader.ReadToEnd().Trim();
                }
            }
            catch (WebException ex)
            {
                // Wraps a WebException with the URL, so the logged error shows which server
                // failed.
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.ToR_Trigger_FailedToCall_MoreInfo, url + ": " + ex.Message);
            }
        }

        internal override void Validate(List<RoutingValidationError> routingErrors, RoutingProcess process, ref List<SequenceFlow> seqFlowList, ServiceTask parentTask, List<RoutingProcess> allProcesses)
        {
            workflow_server server = workflow_server.GetWorkflowServerById(_AppContext, WorkflowHostId);
            // Same check as Execute, but it reports the error against the task's name and lets
            // validation continue.
            if (server == null || server.is_deleted)
            {
                routingErrors.Add(parentTask.CreateRoutingError(process, string.Format(Resources.WRN_NO_WF_SERVER_SET, parentTask.Name), "WRN_NO_WF_SERVER_SET"));
            }
        }

        internal override string GetServiceType()
        {
            // Identifies this operation's kind by RoutingConstant.WORKFLOW_SERVICE.
            return RoutingConstant.WORKFLOW_SERVICE;
        }
    }
}
