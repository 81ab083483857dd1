/*
 * Lists the gateway's transaction and fraud review states as 16-bit values numbered 0 to 26 in
 * declaration order. Inserting or reordering a member renumbers every member after it.
 */
using System;

namespace Obnevio.Forms.EntityModels
{
    /// <summary>
    /// The AuthorizeDotNet transaction status codes, including the possible transaction status and fraud review status.
    /// Refer to https://support.authorize.net/s/article/Responses-and-Reason-Codes-for-transactionResponse-messages-in-AIM-API.
    /// Refer to https://developer.authorize.net/api/reference/index.html#transaction-reporting-get-list-of-settled-transactions.
    /// Refer to https://developer.authorize.net/api/reference/index.html#fraud-management-held-transaction-get-list-with-advanced-options.
    /// </summary>
    public enum AuthorizeDotNetTransactionStatus : System.Int16
    {
        /// <summary>
        /// Member names keep camelCase, so Enum.Parse without ignoreCase matches only this exact
        /// spelling; authorizedPendingCapture is 0 and so is the default.
        /// </summary>
        authorizedPendingCapture,
        capturedPendingSettlement,
        settledSuccessfully,
        declined,
        expired,
        voided,
        communicationError,
        generalError,
        settlementError,
        /// <summary>
        /// The two FDS members are 9 and 10, and unlike their neighbours they begin with capitals.
        /// </summary>
        FDSAuthorizedPendingReview,
        FDSPendingReview,
        failedReview,
        returnedItem,
        underReview,
        approvedReview,
        couldNotVoid,
        refundPendingSettlement,
        refundSettledSuccessfully,
        authorizedPendingRelease,
        chargeback,
        chargebackReversal,
        pendingFinalSettlement,
        pendingSettlement,
        updatingSettlement,
        freePayment,
        skipped,
        expiredNonce,
        Authorized_Pending_Capture = authorizedPendingCapture,
        Captured_Pending_Settlement = capturedPendingSettlement,
    }
}
