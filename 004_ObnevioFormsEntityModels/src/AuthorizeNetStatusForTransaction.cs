/*
 * The state an Authorize.Net payment is recorded with when its transaction (authCaptureTransaction) is approved, in
 * the numbering of AuthorizeDotNetTransactionStatus that cf_payment_history.transaction_status keeps.
 */
namespace Obnevio.Forms.EntityModels
{
    public enum AuthorizeNetStatusForTransaction : short
    {
        Approved = AuthorizeDotNetTransactionStatus.capturedPendingSettlement,
    }
}
