/*
 * Turns a payment record into a PaymentHistoryDC. If an Authorize.Net transaction is still stored
 * as pending, it first asks the gateway for the current status and commits any status that has
 * moved on. The query parameters passed to the constructor also act as the field selector, so only
 * fields the caller selected are copied into the returned contract. ConvertToDataContract reads
 * just the first record of the collection it is given.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.SharedServices.DataContracts;
using SimpleInjector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    public class PaymentHistoryServices : ApiQueryServices
    {
        /// <summary>
        /// Also used, through a cast, as the field selector in ConvertToDataContract.
        /// </summary>
        private IPaymentHistoryQueryParameters _PaymentHistoryQueryParameters;

        public PaymentHistoryServices(IPaymentHistoryQueryParameters paymentHistoryParameters)
        {
            this._PaymentHistoryQueryParameters = paymentHistoryParameters;
        }

        private IFieldsSelector _fieldSelector;
        /// <summary>
        /// Casts the query parameters to IFieldsSelector on first read and caches the result; stays
        /// null while the parameters are null.
        /// </summary>
        protected IFieldsSelector _FieldSelector
        {
            get
            {
                if (_fieldSelector == null && this._PaymentHistoryQueryParameters != null)
                {
                    _fieldSelector = (IFieldsSelector)_PaymentHistoryQueryParameters;
                }
                return _fieldSelector;
            }
        }

        public PaymentHistoryDC ConvertToDataContract(ICollection<cf_payment_history> payment_history, IWebApiContext webApiContext)
        {
            // Only the first record is converted, and an empty collection yields null rather than
            // an empty contract.
            cf_payment_history ph = payment_history.OfType<cf_payment_history>().FirstOrDefault();
            if (ph == null)
            {
                return null;
            }

            payment_gateway gateway = ph.payment_gateway;
            
            if (ph.Payment_gateway_type == PaymentGateway.AuthorizeDotNet)
            {
                // Only the two pending states are refreshed from the gateway; any other stored
                // status is used as it stands.
                if (ph.transaction_status == (short)AuthorizeDotNetTransactionStatus.Authorized_Pending_Capture
                    || ph.transaction_status == (short)AuthorizeDotNetTransactionStatus.Captured_Pending_Settlement)
                {
                    // Credentials must be set before the status query, and the stored transaction
                    // key is decrypted for this call.
                    WebCommonCtrls.AuthorizeNetGateWay.SetAuthorizeNetMerchantAuthentication(gateway.is_sandbox, gateway.merchant_id, gateway.api_login_key, LFEncryptionProvider.Decrypt(gateway.transaction_key));
                    string tempStatus = "generalError";
                    Tuple<string, string> temp = WebCommonCtrls.AuthorizeNetTransaction.GetTransactionStatus(ph.transaction_id);
                    tempStatus = temp.Item1;

                    // A non-empty second tuple item carries error text, which is logged against
                    // the submission's instance and process ids; the first item is still used as
                    // the status.
                    if (!string.IsNullOrEmpty(temp.Item2))
                        FormsLoggingService.Current.HandleError(webApiContext.AppContext, CymeTixExceptionFactory.Current.NewExceptionToLog(ph.cf_submissions.bp_instance_id.Value, ph.cf_submissions.cf_bp_main_instances.cf_bp_processes.bp_id.Value, new Exception(temp.Item2), FormsErrorCode.AuthorizeDotNetError));

                    // The gateway's status text is parsed by enum member name, so it must match a
                    // member name exactly.
                    short updatedStatus = (short)(AuthorizeDotNetTransactionStatus)Enum.Parse(typeof(AuthorizeDotNetTransactionStatus), tempStatus);
                    // The record is written back only once it has left both pending states, so a
                    // status that is still pending triggers no commit.
                    if (updatedStatus != (short)AuthorizeDotNetTransactionStatus.Authorized_Pending_Capture
                        && updatedStatus != (short)AuthorizeDotNetTransactionStatus.Captured_Pending_Settlement)
                    {
                        ph.transaction_status = updatedStatus;

                        webApiContext.AppContext.Commit();
                    }
                }
            }
            PaymentHistoryDC paymentHistory = new PaymentHistoryDC();

            // Each field is filled only when the caller selected it; unselected ones keep their
            // defaults.
            if (_FieldSelector.IsSelected(() => paymentHistory.PaymentGateway))
            {
                paymentHistory.PaymentGateway = ph.Payment_gateway_type;
            }
            if (_FieldSelector.IsSelected(() => paymentHistory.TransactionId))
            {
                paymentHistory.TransactionId = ph.transaction_id;
            }
            if (_FieldSelector.IsSelected(() => paymentHistory.TransactionStatus))
            {
                paymentHistory.TransactionStatus = ph.transaction_status;
            }
            if(_FieldSelector.IsSelected(() => paymentHistory.Currency))
            {
                paymentHistory.Currency = ph.currency;
            }
            if (_FieldSelector.IsSelected(() => paymentHistory.Price))
            {
                paymentHistory.Price = ph.amount;
            }
            if (_FieldSelector.IsSelected(() => paymentHistory.MerchantId))
            {
                paymentHistory.MerchantId = ph.merchant_id;
            }
            if (_FieldSelector.IsSelected(() => paymentHistory.PaymentGatewayName))
            {
                // An unnamed gateway gets a label by type: Braintree gets its own label and every
                // other type gets the Authorize.Net one.
                if (gateway.name.Length == 0)
                {
                    paymentHistory.PaymentGatewayName = gateway.gateway_type == PaymentGateway.Braintree ? "BraintreeAccount" : "AuthorizeDotNetAccount";
                }
                else
                {
                    paymentHistory.PaymentGatewayName = gateway.name;
                }
            }
            return paymentHistory;
        }
    }
}
