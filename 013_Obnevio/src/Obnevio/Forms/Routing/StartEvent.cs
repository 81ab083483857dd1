/*
 * Drives the start step of a routed workflow: it stores the incoming submission, passes control to
 * the next step or steps, and also writes and validates the step's own definition. At run time,
 * Execute calls RunOrRetry to settle the worker instance status, then
 * InitializeDataForNewMainProcessInstance to save the submission, user snapshot, data and choices.
 * Execute then saves to the LF service, collects any payment and records an audit event.
 * InitializeDataForNewMainProcessInstance sets the private CurrentSubmission, which the later
 * steps and TryUpdateWorkerInstance read, so it must run first. At design time,
 * CustomCreateDataInDb and CustomUpdateDataInDb write the trigger form mapping, and Validate adds
 * errors to a list rather than throwing.
 */
using FormsModel.SharedContracts;
using Forms.Auditing.Event;
using Forms.Auditing.Service;
using Forms.Persistence.EntityFramework.Repositories;
using FormsResource.Properties;
using Obnevio.AuditTrail.Models.V1.Forms;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Attachments;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Web.UI;
using WebCommonCtrls;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// The contract name "startEvent" is the same string GetDetailedRoutingObjectType returns, so
    /// the serialized element and the routing object type agree.
    /// </summary>
    [DataContract(Name = "startEvent", Namespace = "")]
    public class StartEvent : CatchEvent
    {
        /// <summary>
        /// Every member here sets EmitDefaultValue = false, so a null string, a false bool or a
        /// null bool? is left out of the serialized output and reads back as that default.
        /// </summary>
        [DataMember(Name = "submitText", EmitDefaultValue = false)]
        public string SubmitText { get; set; }

        [DataMember(Name = "isDraftAllowed", EmitDefaultValue = false)]
        public bool IsDraftAllowed { get; set; }

        [DataMember(Name = "emailSaveAsDraft", EmitDefaultValue = false)]
        public EmailService EmailSaveAsDraft { get; set; }

        [DataMember(Name = "enableConfirmEmailForPublicDraft", EmitDefaultValue = false)]
        public bool EnableConfirmEmailForPublicDraft { get; set; }

        [DataMember(Name = "confOpt", EmitDefaultValue = false)]
        public string ConfirmationOpt { get; set; }

        [DataMember(Name = "urlContent", EmitDefaultValue = false)]
        public string UrlContent { get; set; }

        [DataMember(Name = "msgContent", EmitDefaultValue = false)]
        public string MsgContent { get; set; }

        /// <summary>
        /// Only some members set an explicit Order. The serializer writes members without an Order
        /// first, then the ordered ones by number, so these keep a fixed position among themselves.
        /// </summary>
        [DataMember(Order = 14, Name = "isHoneypotCaptchaNeeded", EmitDefaultValue = false)]
        public bool IsHoneypotCaptchaNeeded { get; set; }
        [DataMember(Order = 15, Name = "isReCaptchaNeeded", EmitDefaultValue = false)]
        public bool IsReCaptchaNeeded { get; set; }

        /// <summary>
        /// Nullable, so it has three states: null means the value was never set and is not emitted,
        /// which is not the same as an explicit false.
        /// </summary>
        [DataMember(Order = 17, Name = "allowEmailSubmission", EmitDefaultValue = false)]
        public bool? AllowEmailSubmission { get; set; }

        [DataMember(Order = 18, Name = "allowDownloadSubmission", EmitDefaultValue = false)]
        public bool? AllowDownloadSubmission { get; set; }

        [DataMember(Order = 19, Name = "showFormSubmission", EmitDefaultValue = false)]
        public bool? ShowFormSubmission { get; set; }

        /// <summary>
        /// The two auto-load flags are separate settings, one for inside the inbox and one for
        /// outside it.
        /// </summary>
        [DataMember(Name = "autoloadnextform", EmitDefaultValue = false)]
        public bool AutoLoadNextForm { get; set; }

        [DataMember(Name = "autoloadnextformoutsideinbox", EmitDefaultValue = false)]
        public bool AutoLoadNextFormOutsideInbox { get; set; }
        /// <summary>
        /// Stored into the step row as auto_offline 1 or 0 only for SubType "message", and then
        /// reset to false once written.
        /// </summary>
        [DataMember(Name = "autoOffline", EmitDefaultValue = false)]
        public bool AutoOffline { get; set; }

        /// <summary>
        /// Validate checks TotalAmount only when this is true.
        /// </summary>
        [DataMember(Order = 20, Name = "isPaymentCollected", EmitDefaultValue = false)]
        public bool IsPaymentCollected { get; set; }

        [DataMember(Order = 21, Name = "paymentAccount", EmitDefaultValue = false)]
        public string PaymentAccount { get; set; }

        [DataMember(Name = "paymentAccountId", EmitDefaultValue = false)]
        public string PaymentAccountId { get; set; }
        [DataMember(Name = "paymentAccountName", EmitDefaultValue = false)]
        public string PaymentAccountName { get; set; }

        [DataMember(Order = 22, Name = "totalAmount", EmitDefaultValue = false)]
        public string TotalAmount { get; set; }

        /// <summary>
        /// Order 10 puts this member before the captcha (14, 15) and payment (20–22) members in the
        /// serialized output.
        /// </summary>
        [DataMember(Order = 10, Name = "messageID", EmitDefaultValue = false)]
        public string MessageID { get; set; }

        /// <summary>
        /// Not a data member, so it is never serialized. It is set by
        /// InitializeDataForNewMainProcessInstance and then read by Execute, AuditStartEvent and
        /// TryUpdateWorkerInstance on the same object, so those need it set first.
        /// </summary>
        private cf_submissions CurrentSubmission { get; set; }
        /// <summary>
        /// Gets the object name.
        /// </summary>
        /// <value>
        /// The name of the object.
        /// </value>
        public override string ObjectName => Resources.STR_START_EVENT;

        /// <summary>
        /// Picks what follows the start event. Exactly one outgoing flow is followed directly.
        /// Several flows must all be plain, with no condition and not default, and then they run in
        /// parallel. Zero flows adds no step.
        /// </summary>
        internal override void GetAllSubsequentSteps(int instanceId, int processId, int sourceStepId, IRoutingContext routingContext)
        {
            var allSubsequentSequenceFlow = GetAndCheckAllSubsequentSequenceFlow(processId, sourceStepId, routingContext.MainProcessInstanceId, routingContext.BPId);
            if (allSubsequentSequenceFlow.Count == 1)
            {
                GetTheOnlyOneSubsequentStep(instanceId, routingContext, allSubsequentSequenceFlow[0]);
            }
            else if (allSubsequentSequenceFlow.Count > 1)
            {
                // The Select(sf => sf) is an identity projection. A flow is counted as plain only
                // when it has an empty condition expression and is not the default flow.
                List<SequenceFlow> unConditionalSf = allSubsequentSequenceFlow.Where(sf => string.IsNullOrEmpty(sf.ConditionExpression) && !sf.IsDefault).Select(sf => sf).ToList();
                // Example: three outgoing flows, all plain, give 3 == 3, so a diverging
                // ParallelGateway is built. If one of them has a condition or is the default, the
                // counts differ and the else branch throws.
                if (unConditionalSf.Count == allSubsequentSequenceFlow.Count)
                {
                    // The gateway is created on the fly rather than read from the process. It is
                    // given this step's _AppContext so its database work uses the same context.
                    ParallelGateway parallelGateway = new ParallelGateway(GatewayDirection.Diverging) { _AppContext = _AppContext };
                    parallelGateway.GetAllSplitSubsequentSteps(instanceId, unConditionalSf, routingContext);
                    // Runs after the split steps are gathered, so the instance is marked as
                    // diverged only once its branches exist.
                    parallelGateway.UpdateProcessAsDivergedGateway(instanceId, routingContext);
                }
                else
                {
                    // A start event may not choose between branches by condition or default flow.
                    // Such a layout stops routing with an error logged against the main instance
                    // and BP.
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(routingContext.MainProcessInstanceId, routingContext.BPId, FormsErrorCode.START_EVENT_ONLY_CONDITIONAL_SEQUENCE_FLOW, Name, routingContext.BPId, StepId);
                }
            }
        }

        /// <summary>
        /// Execute the routing logic for the StartEvent.
        /// </summary>
        public override void Execute(int instanceId, IRoutingContext routingContext)
        {
            _AppContext.TraceMethodEnter<StartEvent>();

            // The worker instance is looked up by instanceId in the context's list, and this same
            // object is passed on to every step below.
            var processInstance = routingContext.RoutingProcessInstanceList[instanceId];
            // A Cancelled instance is moved back to InProgress here. That is why the InProgress
            // check below also covers a resumed start event.
            RunOrRetry(processInstance, routingContext);
            if (routingContext.IsTerminated)
            {
                // RunOrRetry sets IsTerminated when the start status could not be recorded.
                // Nothing further is stored or routed in that case.
                return;
            }

            if (processInstance.status == RoutingInstanceStatus.InProgress)
            {
                // Must come before the message branch and the audit, because it sets
                // CurrentSubmission, which both of those read.
                InitializeDataForNewMainProcessInstance(instanceId, routingContext);
                processInstance.status = RoutingInstanceStatus.PassedStep;
                // Marks the instance so routing next looks up the following steps (see
                // GetAllSubsequentSteps), then records the start.
                processInstance.MarkAsToGetSubsequentStep();
                // This counter grows only for a timer start run by the SCHEDULED built-in user. A
                // timer start run by any other user is not counted.
                if (SubType == "timer" && routingContext.CurrentLogonFormUser == BuiltInUsers.SCHEDULED)
                {
                    PerformanceCounterService.Current.Increment(FormsPerformanceCounterType.TOTAL_NUMBER_OF_AUTOMATIC_WORKFLOW_STARTED, 1);
                }

                // Both message spellings are accepted here. CustomCreateDataInDb and
                // CustomUpdateDataInDb handle only "message".
                if (SubType == "message" || SubType == "messageEvent")
                {
                    if (CurrentSubmission != null)
                    {
                        CallSaveToLFService(CurrentSubmission, processInstance, routingContext);
                        // Payment is attempted only when the context carries payment parameters.
                        // Afterwards the routing XML is refreshed with PAYMENTDATA and the title
                        // is rebuilt so they reflect the new payment history.
                        if (routingContext.paymentParams != null)
                        {
                            CollectPayment(CurrentSubmission, routingContext);
                            routingContext.RoutingContextService.UpdateRoutingXml(routingContext, XMLListingMode.PAYMENTDATA, CurrentSubmission);
                            routingContext.UpdateInstanceTitle(false);
                        }
                    }
                }

                _AppContext.DebugLog($@"Finished processing Start Event, SubType: {SubType}, main instance: {routingContext.MainProcessInstanceId},  worker instance: {processInstance.instance_id}, step: {StepId}, process: {routingContext.ProcessId}, bp: {routingContext.BPId}, userId: {routingContext.CurrentLogonFormUser}.");
                // Audit failures are caught inside AuditStartEvent, so this call does not stop the
                // completion below.
                AuditStartEvent(routingContext, processInstance);
                // UpdateEndStatus returns false when the "complete" status could not be saved, and
                // routing is then marked terminated.
                routingContext.IsTerminated = !UpdateEndStatus(processInstance, routingContext, "complete");
            }

            _AppContext.TraceMethodExit<StartEvent>();
        }
        /// <summary>
        /// Records an InstanceStart audit event for the top-level instance. It returns early, with
        /// a debug line where there is one, if audit logging is off, the instance is a sub-process,
        /// there is no AuditEventInfo, the main instance was created by one of the listed SIDs, or
        /// the start event disables auditing.
        /// </summary>
        private void AuditStartEvent(IRoutingContext routingContext, cf_bp_worker_instances wi)
        {
            if (!FormsAuditingService.Current.AuditEventLoggerEnabled) return;

            _AppContext.TraceMethodEnter<StartEvent>($"Start audit InstanceStart event for main instance {routingContext.MainProcessInstanceId}.");

            // Compared case-insensitively against the SID of the main instance's creator. A match
            // means no audit event is recorded.
            var systemUsersSid = new[] { "NO_SID_003", "NO_SID_005", "NO_SID_007" };

            try
            {
                // A worker instance with a parent belongs to a sub-process. Only the top-level
                // start is audited.
                if (wi.parent_instance_id is not null)
                {
                    _AppContext.DebugLog("Won't audit start events in sub process.");
                    return;
                }

                if (routingContext.AuditEventInfo is null)
                {
                    _AppContext.DebugLog("AuditEventInfo is null");
                    return;
                }

                // The main instance record supplies the title and, when there is no submission,
                // the creator whose identity is audited.
                var cfMainInstance = cf_bp_main_instances.GetMainProcessInstanceByProcessMainInstanceId(_AppContext, routingContext.MainProcessInstanceId);
                var lfMainInstanceCreatedBySid = cfMainInstance.cf_user_snapshot?.sid;
                var auditEventDisabledInStartEvent = routingContext.AuditEventInfo.DisableAuditInStartEvent;

                if (systemUsersSid.Contains(lfMainInstanceCreatedBySid, StringComparer.OrdinalIgnoreCase) ||
                    auditEventDisabledInStartEvent)
                {
                    _AppContext.DebugLog($"Won't audit start events started by system users or workflow");
                    return;
                }

                if (this.CurrentSubmission is not null)
                {
                    // With a submission, the audited user is the submitter. A SID equal to
                    // "NO_SID_002" is sent as null, and the submission id and creation date go
                    // with the event.
                    var userSnapshot = CurrentSubmission.cf_user_snapshot;
                    FormsAuditEventFactory.InstanceStart(
                        routingContext.AuditEventInfo?.UserAgent,
                        userSnapshot.sid != "NO_SID_002" ? userSnapshot.sid : null,
                        userSnapshot.username,
                        routingContext.MainProcessInstanceId,
                        cfMainInstance.title,
                        routingContext.BPId,
                        routingContext.BPName,
                        CurrentSubmission.submission_id,
                        CurrentSubmission.date_created,
                        routingContext.AuditEventInfo.ServerName).Record();
                }
                else
                {
                    // With no submission, the main instance creator is audited instead, and the
                    // submission id and date are passed as null.
                    FormsAuditEventFactory.InstanceStart(
                        routingContext.AuditEventInfo?.UserAgent,
                        cfMainInstance.cf_user_snapshot?.sid,
                        cfMainInstance.cf_user_snapshot?.username,
                        routingContext.MainProcessInstanceId,
                        cfMainInstance.title,
                        routingContext.BPId,
                        routingContext.BPName,
                        null,
                        null,
                        routingContext.AuditEventInfo.ServerName).Record();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so a failed audit never fails the
                // start event.
                FormsLoggingService.Current.HandleError(_AppContext, ex);
            }
            finally
            {
                _AppContext.TraceMethodExit<StartEvent>($"Finish audit InstanceStart event for main instance {routingContext.MainProcessInstanceId}.");
            }
        }

        /// <summary>
        /// Resumes a cancelled StartEvent, or for one in progress records its start status
        /// or picks up its existing worker instance history.
        /// </summary>
        public override void RunOrRetry(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            // Cancelled is turned back into InProgress without touching history, so Execute then
            // runs the full start path again.
            if (processInstance.status == RoutingInstanceStatus.Cancelled)
            {
                processInstance.status = RoutingInstanceStatus.InProgress;
            }
            else if (processInstance.status == RoutingInstanceStatus.InProgress)
            {
                // No history rows means this is the first run. UpdateStartStatus records the
                // start, and a false result terminates routing.
                if (processInstance.cf_bp_worker_instance_history.Count == 0)
                {
                    routingContext.IsTerminated = !UpdateStartStatus(processInstance, routingContext);
                }
                else
                {
                    // On a retry the first existing history row is reused as HistoryOfStep instead
                    // of writing a new one. Later code reads it in
                    // InitializeDataForNewMainProcessInstance and TryUpdateWorkerInstance.
                    this.HistoryOfStep = processInstance.cf_bp_worker_instance_history.First();
                }
            }
        }

        /// <summary>
        /// Collects the payment and records it in the payment history of the submission.
        /// </summary>
        /// <param name="curSubmission">The current submission.</param>
        /// <param name="routingContext">The routing context.</param>
        private void CollectPayment(cf_submissions curSubmission, IRoutingContext routingContext)
        {
            // The whole payment body runs as a delegate handed to CommonUtility.IgnoreExceptions.
            WebCommonCtrls.CommonUtility.IgnoreExceptions(() =>
            {
                // .Value requires the submission to belong to a main instance. The BP id is
                // reached through main instance, process and BP.
                int mainInstanceId = curSubmission.bp_instance_id.Value;
                int bpId = curSubmission.cf_bp_main_instances.cf_bp_processes.bp_id.Value;
                // Pending is the starting status. Each gateway branch below replaces it with its
                // own "no record" status, which stays if no transaction id comes back.
                short transactionStatus = (short)PaymentTransactionStatus.Pending;
                string transactionId = string.Empty;

                using (IOptionRepository optionRepository = new OptionRepository(_AppContext))
                {
                    // The type name from the request is turned into the enum with Enum.Parse,
                    // which is case-sensitive and throws on a name it does not know.
                    var paymentGatewayType = (PaymentGateway)Enum.Parse(typeof(PaymentGateway), routingContext.paymentParams.PaymentGatewayType);
                    var paymentGatewayId = routingContext.paymentParams.PaymentGatewayId;
                    var payment_gateway = optionRepository.GetPaymentGateway(paymentGatewayId);
                    // Nothing is charged or recorded unless the stored gateway record is valid, so
                    // an invalid gateway leaves the payment history unchanged.
                    if (payment_gateway.IsValid)
                    {
                        // The amount is formatted from the request's amount and currency before
                        // the gateway branch. The finally block tests it for a value of zero or
                        // less.
                        decimal amount = PayPalBraintreeStatusUtil.FormatAmountInput(routingContext.paymentParams.Amount, routingContext.paymentParams.CurrencyParam);
                        if (paymentGatewayType == PaymentGateway.Braintree)
                        {
                            transactionStatus = (short)PaymentTransactionStatus.Norecord;
                            // Sets up the gateway with the stored merchant id and public key plus
                            // the decrypted private key before the transaction call below.
                            PayPalBrainTreeGateway.SetPayPalBrainTreeGateway(routingContext.paymentParams.IsSandbox, payment_gateway.merchant_id, payment_gateway.public_key, LFEncryptionProvider.Decrypt(payment_gateway.private_key));
                        }
                        else if (paymentGatewayType == PaymentGateway.AuthorizeDotNet)
                        {
                            transactionStatus = (short)PaymentTransactionStatus.Norecord_AuthorizeDotNet;
                            // Uses the stored API login key and the decrypted transaction key, and
                            // marks the default status as the AuthorizeDotNet "no record" variant.
                            AuthorizeNetGateWay.SetAuthorizeNetMerchantAuthentication(routingContext.paymentParams.IsSandbox, payment_gateway.merchant_id, payment_gateway.api_login_key, LFEncryptionProvider.Decrypt(payment_gateway.transaction_key));
                        }

                        try
                        {
                            // Any gateway type other than Braintree takes the
                            // AuthorizeNetTransaction call, which also carries the descriptor and
                            // the full billing details.
                            transactionId = paymentGatewayType == PaymentGateway.Braintree ?
                                PayPalBrainTreeTransaction.ApplyTransaction(routingContext.paymentParams.Nonce, amount) :
                                AuthorizeNetTransaction.ApplyTransaction(routingContext.paymentParams.Nonce, routingContext.paymentParams.Descriptor, amount, new AuthorizeNetTransaction.AuthorizeNetPaymentInfo
                                {
                                    CustomerId = routingContext.paymentParams.BillingInfo.CustomerId,
                                    Email = routingContext.paymentParams.BillingInfo.Email,
                                    FirstName = routingContext.paymentParams.BillingInfo.FirstName,
                                    LastName = routingContext.paymentParams.BillingInfo.LastName,
                                    Address = routingContext.paymentParams.BillingInfo.Address,
                                    City = routingContext.paymentParams.BillingInfo.City,
                                    Zip = routingContext.paymentParams.BillingInfo.Zip,
                                    State = routingContext.paymentParams.BillingInfo.State,
                                    Country = routingContext.paymentParams.BillingInfo.Country,
                                    Company = routingContext.paymentParams.BillingInfo.Company,
                                    PhoneNumber = routingContext.paymentParams.BillingInfo.PhoneNumber,
                                    FaxNumber = routingContext.paymentParams.BillingInfo.FaxNumber
                                });
                        }
                        catch (Exception ex)
                        {
                            // The exception message is compared as an exact string.
                            // "AuthenticationException" maps to PAYMENT_CREDENTIAL_INVALID and
                            // "AuthorizationException" to
                            // PAYMENT_NO_PERMISSION_ON_DEFINED_OPERATION, and any other message is
                            // logged as ERR_EXTERNAL_SERVICE.
                            if (ex.Message.ToString().Equals("AuthenticationException") || ex.Message.ToString().Equals("AuthorizationException"))
                            {
                                var errorCode = ex.Message.ToString().Equals("AuthenticationException") ? FormsErrorCode.PAYMENT_CREDENTIAL_INVALID : FormsErrorCode.PAYMENT_NO_PERMISSION_ON_DEFINED_OPERATION;
                                FormsLoggingService.Current.HandleError(_AppContext, CymeTixExceptionFactory.Current.NewExceptionToLog(mainInstanceId, bpId, errorCode));
                            }
                            else
                            {
                                // The error is logged and not rethrown. Control reaches the
                                // finally block and the history row below, so a failed charge is
                                // still recorded.
                                FormsLoggingService.Current.HandleError(_AppContext, CymeTixExceptionFactory.Current.NewExceptionToLog(mainInstanceId, bpId, ex, FormsErrorCode.ERR_EXTERNAL_SERVICE));
                            }
                        }
                        finally
                        {
                            // Runs whether or not the charge threw, to settle the final status. An
                            // amount of zero or less is saved as 0 with the Novalue status for the
                            // gateway type.
                            if (amount <= 0)
                            {
                                amount = 0;
                                transactionStatus = paymentGatewayType == PaymentGateway.Braintree ? (short)PaymentTransactionStatus.Novalue : (short)PaymentTransactionStatus.Novalue_AuthorizeDotNet;
                            }
                            else
                            {
                                // "expiredNonce" is a sentinel returned in place of an id. It is
                                // cleared to an empty id and recorded as Expired.
                                if (transactionId == "expiredNonce")
                                {
                                    transactionId = "";
                                    transactionStatus = paymentGatewayType == PaymentGateway.Braintree ? (short)PaymentTransactionStatus.Expired : (short)PaymentTransactionStatus.Expired_AuthorizeDotNet;
                                }
                                else if (!string.IsNullOrEmpty(transactionId))
                                {
                                    // Example: a non-empty id from the Braintree branch is looked
                                    // up with GetStatus. Item1 is an enum name converted to the
                                    // numeric status, and a non-empty Item2 is logged as an
                                    // external service error. An empty id skips all of this and
                                    // keeps the default "no record" status.
                                    Tuple<string, string> transactionCodeErrorText = new Tuple<string, string>("", "");
                                    if (paymentGatewayType == PaymentGateway.Braintree)
                                    {
                                        transactionCodeErrorText = PayPalBraintreeStatusUtil.GetStatus(transactionId);
                                        transactionStatus = (short)Enum.Parse(typeof(BraintreeTransactionStatus), transactionCodeErrorText.Item1);
                                    }
                                    else
                                    {
                                        transactionCodeErrorText = AuthorizeNetTransaction.GetTransactionStatus(transactionId);
                                        transactionStatus = (short)Enum.Parse(typeof(AuthorizeDotNetTransactionStatus), transactionCodeErrorText.Item1);
                                    }

                                    if (!string.IsNullOrEmpty(transactionCodeErrorText.Item2))
                                    {
                                        FormsLoggingService.Current.HandleError(_AppContext, CymeTixExceptionFactory.Current.NewExceptionToLog(mainInstanceId, bpId, new Exception(transactionCodeErrorText.Item2), FormsErrorCode.ERR_EXTERNAL_SERVICE));
                                    }
                                }
                            }
                        }

                        // One history row is added per collection attempt, with the final id,
                        // status and amount. Currency and gateway type are parsed again from the
                        // request strings.
                        curSubmission.cf_payment_history.Add(new cf_payment_history()
                        {
                            transaction_id = transactionId,
                            transaction_status = transactionStatus,
                            amount = amount,
                            merchant_id = payment_gateway.merchant_id,
                            currency = (PaymentCurrency)Enum.Parse(typeof(PaymentCurrency), routingContext.paymentParams.CurrencyParam),
                            Payment_gateway_type = (PaymentGateway)Enum.Parse(typeof(PaymentGateway), routingContext.paymentParams.PaymentGatewayType),
                            payment_gateway_id = paymentGatewayId
                        });

                        // Commits through the shared _AppContext, so the payment row is saved
                        // together with any other changes still pending in that context.
                        _AppContext.Commit();
                    }
                }
            });
        }

        /// <summary>
        /// Returns the same name as the DataContract, identifying this routing object type.
        /// </summary>
        protected override string GetDetailedRoutingObjectType()
        {
            return "startEvent";
        }

        /// <summary>
        /// Removes a pending draft submission and its data, retrying on concurrency conflicts.
        /// </summary>
        protected void RemoveOldDraftSubmission(int submissionId, int attempts)
        {
            // Tries up to four times: the first call passes attempts = 1, each concurrency
            // conflict recurses with attempts + 1, and a call with 5 does nothing. An id of 0
            // means there is no draft and nothing is done.
            try
            {
                if (submissionId != 0 && attempts < 5)
                {
                    // A separate GeneralEntityContext is used, so this deletion commits on its own
                    // and does not touch the pending state of _AppContext.
                    using (GeneralEntityContext _GenericContext = new GeneralEntityContext())
                    {
                        cf_form_submissions curSubmission = cf_submissions.GetFormSubmissionById(_GenericContext, submissionId);

                        // Only a submission still in PendingDraft is removed. One that has since
                        // been submitted, or that no longer exists, is left alone.
                        if (curSubmission != null && curSubmission.status == SubmissionStatus.PendingDraft)
                        {
                            IEnumerable<cf_bp_data> savedSubData =
                                cf_bp_data.GetBPDataBySubmissionId(_GenericContext, submissionId);

                            if (savedSubData != null)
                            {
                                foreach (cf_bp_data curSubData in savedSubData)
                                {
                                    // Data rows are removed before the submission row they belong
                                    // to, and all are committed together.
                                    curSubData.Remove(_GenericContext);
                                }
                                curSubmission.Remove(_GenericContext);
                                _GenericContext.Commit();
                            }
                        }
                    }
                }
            }
            catch (DbUpdateConcurrencyException)
            {
                // After a 50 ms pause the removal is tried again from the start, reloading the
                // submission in a new context.
                Thread.Sleep(50);
                RemoveOldDraftSubmission(submissionId, attempts + 1);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Save form submission data and add variables.
        /// For public draft, we only create Main Instance when user click submit
        /// </summary>
        internal void InitializeDataForNewMainProcessInstance(int instanceId, IRoutingContext routingContext)
        {
            // Two cases. Fresh input data is stored as a new submission. Without input data, an
            // earlier stored submission (LastSubmissionId) is reloaded so later steps still have
            // CurrentSubmission. If neither holds, nothing changes.
            try
            {
                if (routingContext.InputData != null && routingContext.InputData.HeaderData != null)
                {
                    var onlineFormData = routingContext.InputData.HeaderData;
                    int submissionId = onlineFormData.SubmissionId;
                    string action = onlineFormData.Action;
                    int userId = onlineFormData.UserId;
                    string ipAddress = onlineFormData.IpAddress;
                    var submissionDataSet = routingContext.InputData.AttributeDataSet;
                    var submissionChoiceSet = routingContext.InputData.ChoiceDataSet;

                    cf_user_snapshot currentUserSnapshot = null;

                    //public user
                    if (userId == 0 && routingContext.ExternalSubmitter != null)
                    {
                        var externalSubmitter = routingContext.ExternalSubmitter;
                        currentUserSnapshot = new cf_user_snapshot() { sid = externalSubmitter.SID, displayname = externalSubmitter.FullName, username = externalSubmitter.FullName, email = externalSubmitter.Email };
                        currentUserSnapshot.Add(_AppContext);
                        _AppContext.Commit();
                    }
                    else
                    {
                        // For any other id, the user's latest snapshot is reused. An id of 0
                        // without an external submitter also takes this path.
                        var currentUser = cf_users.GetSingleUserById(_AppContext, userId);
                        currentUserSnapshot = currentUser.GetLatestSnapshot();
                    }

                    cf_form_submissions curSubmission = null;
                    // An id here means the user is completing an existing draft. Only a
                    // PendingDraft submission may be replaced, any other status throws, and an id
                    // that finds nothing is accepted.
                    if (submissionId != 0)
                    {
                        curSubmission = cf_submissions.GetFormSubmissionById(_AppContext, submissionId);
                        if (curSubmission != null &&
                            curSubmission.status != SubmissionStatus.PendingDraft)
                        {
                            throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.SUBMISSION_NOT_ALLOW_TO_UPDATE);
                        }
                    }

                    if (onlineFormData.TypeofSubmission == TypeofSubmission.Form)
                    {
                        // A form submission takes its unique id from the request string, which
                        // must parse as a Guid. Its creation date falls back to the current UTC
                        // time with an Unspecified kind.
                        CurrentSubmission = new cf_form_submissions()
                        {
                            bp_instance_id = routingContext.MainProcessInstanceId,
                            process_id = ProcessId,
                            step_id = StepId,
                            date_created = onlineFormData.CreationDate ?? DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified),
                            cf_user_snapshot = currentUserSnapshot,
                            action = action,
                            status = SubmissionStatus.Submitted,
                            prev_submission_id = null,
                            unique_id = new Guid(onlineFormData.SubmissionUniqueId),
                            ip_address = ipAddress
                        };
                    }
                    else
                    {
                        // Any other submission type becomes a data submission with an empty Guid
                        // and otherwise the same fields.
                        CurrentSubmission = new cf_data_submissions()
                        {
                            bp_instance_id = routingContext.MainProcessInstanceId,
                            process_id = ProcessId,
                            step_id = StepId,
                            date_created = onlineFormData.CreationDate ?? DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified),
                            cf_user_snapshot = currentUserSnapshot,
                            action = action,
                            status = SubmissionStatus.Submitted,
                            prev_submission_id = null,
                            unique_id = Guid.Empty,
                            ip_address = ipAddress
                        };
                        // A data submission from user id -7 or with the "__WorkflowAction" action,
                        // on a "none" or "timer" start, is tied to this step's history row.
                        // HistoryOfStep must be set, which RunOrRetry does on a retry.
                        if (userId == -7 || action == "__WorkflowAction")
                        {
                            if (SubType == "none" || SubType == "timer")
                            {
                                HistoryOfStep.submission_id = CurrentSubmission.submission_id;
                                CurrentSubmission.submission_worker_instance_history = HistoryOfStep;
                            }
                        }
                    }

                    // The submission is added before its data so AddSubmissionData can attach rows
                    // to it. The commit then saves both.
                    CurrentSubmission.Add(_AppContext);

                    if (submissionDataSet != null)
                    {
                        AddSubmissionData(_AppContext, this.CurrentSubmission, submissionDataSet, onlineFormData);
                    }

                    _AppContext.Commit();

                    // Choices are saved only after the commit above, once the submission row
                    // itself has been saved.
                    if (submissionChoiceSet != null)
                    {
                        SaveSubmissionChoices(this.CurrentSubmission, submissionChoiceSet);
                    }

                    _AppContext.Commit();
                    PerformanceCounterService.Current.Increment(FormsPerformanceCounterType.TOTAL_NUMBER_OF_SUBMISSIONS, 1);
                    // The old draft, if any, is deleted only after the new submission is
                    // committed, so a failure before this point leaves the draft in place. Any
                    // failure inside RemoveOldDraftSubmission is swallowed.
                    RemoveOldDraftSubmission(submissionId, 1);

                    var attachmentIdsToBeDeleted = onlineFormData.AttachmentToRemove;
                    // Attachment ids the user removed are processed against the new submission,
                    // then committed in the final commit below.
                    if (attachmentIdsToBeDeleted != null && attachmentIdsToBeDeleted.Length > 0)
                    {
                        AttachmentHelper.Instance.ProcessAttachmentToBeRemovedBySubmission(_AppContext, attachmentIdsToBeDeleted, CurrentSubmission);
                    }

                    _AppContext.Commit();

                    // The routing XML is refreshed with variable and submission data for this
                    // step, and then the instance title is rebuilt from it.
                    routingContext.RoutingContextService.UpdateRoutingXml(routingContext, XMLListingMode.VARIABLEDATA | XMLListingMode.SUBMISSIONDATA, CurrentSubmission, HistoryOfStep?.cf_bp_steps);
                    routingContext.UpdateInstanceTitle(false);
                    routingContext.LastSubmissionId = CurrentSubmission.submission_id;
                    // Clearing InputData and recording LastSubmissionId means a re-run of this
                    // step takes the reload branch below instead of storing the submission again.
                    routingContext.InputData = null;
                    routingContext.IsSubmissionDataStored = true;
                }
                else if (routingContext.LastSubmissionId != 0)
                {
                    // Reloads the stored submission by id and marks the data as already stored.
                    CurrentSubmission = cf_submissions.GetSubmissionById(_AppContext, routingContext.LastSubmissionId);
                    routingContext.LastSubmissionId = CurrentSubmission.submission_id;
                    routingContext.IsSubmissionDataStored = true;
                }
            }
            catch (Exception)
            {
                // On any failure the pending persistence changes are dropped, and _AppContext and
                // HistoryOfStep are set to null on this object before the exception is rethrown.
                // Later calls on this object then see a null _AppContext.
                _AppContext.ClearPersistenceContext();
                _AppContext = null;
                HistoryOfStep = null;
                throw;
            }
        }

        /// <summary>
        /// Writes the start event additional information.
        /// </summary>
        /// <param name="newStep">The new step.</param>
        protected override void CustomCreateDataInDb(cf_bp_steps newStep)
        {
            // The base step row is written first. Only SubType "message" then adds the trigger
            // form mapping and the offline flag.
            base.CustomCreateDataInDb(newStep);

            if (SubType == "message")
            {
                if (FormId != 0)
                {
                    //write start event table
                    cf_bp_step_form_mapping _FormTriggered = new cf_bp_step_form_mapping { form_id = FormId };
                    // The mapping is attached through the navigation property, so it is inserted
                    // together with the new step row.
                    newStep.cf_bp_step_form_mapping = _FormTriggered;

                    SetTriggerForm(newStep);
                    // FormId and AutoOffline are reset after being written, so calling this again
                    // on the same object does not write them a second time.
                    FormId = 0;
                }

                newStep.auto_offline = AutoOffline ? (short)1 : (short)0;
                AutoOffline = false;
            }
        }

        /// <summary>
        /// For a "message" start this keeps the form mapping in step with FormId. It creates the
        /// mapping when there is none and FormId is set, and otherwise overwrites form_id, using
        /// null for FormId 0. For any other subtype an existing mapping's form_id is cleared.
        /// </summary>
        protected override void CustomUpdateDataInDb(cf_bp_steps bpStepToUpdate)
        {
            base.CustomUpdateDataInDb(bpStepToUpdate);
            if (SubType == "message")
            {
                //not inserted yet
                if (bpStepToUpdate.cf_bp_step_form_mapping == null)
                {
                    if (FormId != 0)
                    {
                        // FormId is known to be non-zero here, so the conditional always yields
                        // FormId.
                        cf_bp_step_form_mapping _FormTriggered = new cf_bp_step_form_mapping { form_id = FormId != 0 ? (int?)FormId : null };
                        bpStepToUpdate.cf_bp_step_form_mapping = _FormTriggered;
                    }
                }
                else//inserted, set to null or non-null
                {
                    bpStepToUpdate.cf_bp_step_form_mapping.form_id = FormId != 0 ? (int?)FormId : null;
                }

                // Must run before FormId is reset below, because SetTriggerForm does nothing once
                // FormId is 0.
                SetTriggerForm(bpStepToUpdate);
                FormId = 0;
                bpStepToUpdate.auto_offline = AutoOffline ? (short)1 : (short)0;
                AutoOffline = false;
            }
            else if (bpStepToUpdate.cf_bp_step_form_mapping != null)
            {
                bpStepToUpdate.cf_bp_step_form_mapping.form_id = null;
            }
        }

        private void SetTriggerForm(cf_bp_steps bpStep)
        {
            // FormId 0 means no form is configured, and no trigger form is set.
            if (FormId != 0)
            {
                //make current trigger form as trigger
                cf_forms.SetOneFormAsTriggerForm(_AppContext, FormId);
            }
        }

        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <param name="routingErrors">The routing errors.</param>
        public override void Validate(List<global::FormsModel.RoutingModels.RoutingValidationError> routingErrors, RoutingProcess process, ref List<SequenceFlow> seqFlowList, List<RoutingProcess> allProcesses)
        {
            // Base checks run first. Each failed rule below adds one error to routingErrors and
            // does not throw, so the designer sees every problem at once.
            base.Validate(routingErrors, process, ref seqFlowList, allProcesses);

            var msg = (string)null;
            global::FormsModel.RoutingModels.RoutingValidationError newRoutingErr = null;

            if (IsPaymentCollected)
            {
                // Flags an empty amount, or one that parses as a long and is negative or longer
                // than 16 characters. Example: "-5" and a 17-digit value are flagged. A value that
                // does not parse as a long, such as "12.50", is not flagged here.
                if ((long.TryParse(TotalAmount, out var paymentAmount) && (paymentAmount < 0 || TotalAmount.Length > 16)) ||
                    string.IsNullOrEmpty(TotalAmount))
                {
                    msg = string.Format(Resources.ERR_INVALID_PAYMENT_AMOUNT, Resources.STR_START_EVENT, Name);
                    newRoutingErr = CreateRoutingError(process, msg, "ERR_INVALID_PAYMENT_AMOUNT");
                    routingErrors.Add(newRoutingErr);
                }
            }

            //StartEvent in sub-process should not have a subType other than "none".
            if (process.IsGlobal == false && SubType != "none")
            {
                msg = string.Format(Resources.STR_VALIDATE_START_EVENT_SUBTYPE, Name, process.Name, SubType);
                newRoutingErr = CreateRoutingError(process, msg, "STR_VALIDATE_START_EVENT_SUBTYPE");
                routingErrors.Add(newRoutingErr);
            }

            if (SubType == "message" || SubType == "messageEvent")
            {
                // Both message subtypes need a trigger form. A FormId of 0 means none was chosen.
                if (FormId == 0)
                {
                    msg = string.Format(Resources.STR_VALIDATE_TRIGGER_FORM_NOT_SPECIFIED, Name, process.Name);
                    newRoutingErr = CreateRoutingError(process, msg, "STR_VALIDATE_TRIGGER_FORM_NOT_SPECIFIED");
                    routingErrors.Add(newRoutingErr);
                }
            }

            // Fills seqFlowList (passed by ref) from the process elements first, so the
            // incoming-flow check below has the flows to search.
            TryGetSequenceFlowOutOfAllElements(process.RoutingElements, ref seqFlowList);
            //StartEvent should never have incoming sequence flow
            if (GetIncomingFlow(seqFlowList).Count() > 0)
            {
                msg = string.Format(Resources.STR_VALIDATE_NO_INCOMING_FLOW, Name, process.Name);
                newRoutingErr = CreateRoutingError(process, msg, "STR_VALIDATE_NO_INCOMING_FLOW");
                routingErrors.Add(newRoutingErr);
            }
        }

        /// <summary>
        /// Tries to update worker instance.
        /// </summary>
        internal override bool TryUpdateWorkerInstance(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            // Only for a "message" start whose submission has been saved (non-zero id): the
            // submission and the history row are linked both ways and extended data is updated
            // before the base update runs.
            if (SubType == "message")
            {
                if (CurrentSubmission != null && CurrentSubmission.submission_id != 0)
                {
                    HistoryOfStep.submission_id = CurrentSubmission.submission_id;
                    CurrentSubmission.submission_worker_instance_history = HistoryOfStep;
                    routingContext.UpdateSubmissionExtendedData(HistoryOfStep);
                }
            }

            return base.TryUpdateWorkerInstance(processInstance, routingContext);
        }

        public override void RegisterEventTriggers(AutoTriggerParameter triggerPara)
        {
            // First throws if no process row matches ProcessId. The auto-triggered flag is cleared
            // and committed before the base class registers the triggers.
            cf_bp_processes processDef = EntityModelHelper.GetEntityContext(_AppContext).cf_bp_processes.First(m => m.process_id == ProcessId);
            processDef.is_autoTriggered = false;
            _AppContext.Commit();

            base.RegisterEventTriggers(triggerPara);
        }
    }
}
