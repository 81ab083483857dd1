/*
 * Wraps two Authorize.Net SDK calls, both authenticated with the merchant credentials and sent to
 * the environment held by AuthorizeNetGateWay. ApplyTransaction turns a payment nonce into a
 * charge and returns its transaction id, which GetTransactionStatus can later look up. When the
 * gateway reports a failure, it comes back as a value (an empty id, or a status with error text)
 * rather than as an exception thrown here.
 */
using System;
using System.Linq;
using AuthorizeNet.Api.Contracts.V1;
using AuthorizeNet.Api.Controllers;

namespace WebCommonCtrls
{
    /// <summary>
    /// Charges a payment through Authorize.Net with the merchant set in AuthorizeNetGateWay, and
    /// reads a transaction's status back.
    /// </summary>
    public class AuthorizeNetTransaction
    {
        /// <summary>
        /// Billing and customer details; any property, or the whole object, may be null, since
        /// ApplyTransaction reads each one through ?.
        /// </summary>
        public class AuthorizeNetPaymentInfo
        {
            public string CustomerId { get; set; }
            public string Email { get; set; }
            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string Company { get; set; }
            public string Address { get; set; }
            public string City { get; set; }
            public string State { get; set; }
            public string Zip { get; set; }
            public string Country { get; set; }
            public string PhoneNumber { get; set; }
            public string FaxNumber { get; set; }
        }

        /// <summary>
        /// Charges the amount to the payment nonce; returns the transaction id, or "" when the
        /// gateway took no transaction.
        /// </summary>
        public static string ApplyTransaction(string nonce, string descriptor, decimal amount, AuthorizeNetPaymentInfo paymentInfo)
        {
            // authCaptureTransaction authorizes and captures in one request. The nonce travels as
            // opaqueData together with its descriptor, in place of card fields.
            var request = new createTransactionRequest
            {
                merchantAuthentication = AuthorizeNetGateWay.ANetMerchantAuth,
                transactionRequest = new transactionRequestType
                {
                    transactionType = "authCaptureTransaction",
                    amount = amount,
                    opaqueData = new opaqueDataType { dataDescriptor = descriptor, dataValue = nonce },
                    billTo = new customerAddressType
                    {
                        firstName = paymentInfo?.FirstName,
                        lastName = paymentInfo?.LastName,
                        company = paymentInfo?.Company,
                        address = paymentInfo?.Address,
                        city = paymentInfo?.City,
                        state = paymentInfo?.State,
                        zip = paymentInfo?.Zip,
                        country = paymentInfo?.Country,
                        phoneNumber = paymentInfo?.PhoneNumber,
                        faxNumber = paymentInfo?.FaxNumber
                    },
                    customer = new customerDataType { id = paymentInfo?.CustomerId, email = paymentInfo?.Email }
                }
            };

            // Runs synchronously against ANetEnv; a null response is handled below like a failure.
            createTransactionResponse response = new createTransactionController(request).ExecuteWithApiResponse(AuthorizeNetGateWay.ANetEnv);
            // Only an Ok result code yields an id. An Error result, or a missing response or
            // messages, gives "", so callers cannot tell failure reasons apart.
            if (response?.messages?.resultCode == messageTypeEnum.Ok)
            {
                // An Ok response without a transId also becomes "".
                return response.transId ?? "";
            }
            return "";
        }

        /// <summary>
        /// The transaction's status name and, when the gateway answered with an error, its text;
        /// the status is "generalError" then.
        /// </summary>
        public static Tuple<string, string> GetTransactionStatus(string transactionId)
        {
            // Looks up one transaction by the id ApplyTransaction returned.
            var request = new getTransactionDetailsRequest
            {
                merchantAuthentication = AuthorizeNetGateWay.ANetMerchantAuth,
                transId = transactionId
            };

            getTransactionDetailsResponse response = new getTransactionDetailsController(request).ExecuteWithApiResponse(AuthorizeNetGateWay.ANetEnv);
            if (response?.messages?.resultCode == messageTypeEnum.Ok)
            {
                // On Ok the gateway's status name is returned unchanged, with an empty error.
                return new Tuple<string, string>(response.transactionStatus, "");
            }
            // Each gateway message becomes "code: text", joined with spaces. For example, two
            // messages give "c1: t1 c2: t2", and a null response or message array gives an empty
            // string.
            string error = string.Join(" ", (response?.messages?.message ?? new messagesTypeMessage[0]).Select(m => m.code + ": " + m.text));
            return new Tuple<string, string>("generalError", error);
        }
    }
}
