/*
 * The state a PayPal Braintree payment is recorded with when its transaction is applied, in the numbering of
 * BraintreeTransactionStatus that cf_payment_history.transaction_status keeps.
 */
namespace Obnevio.Forms.EntityModels
{
    public enum BraintreeStatusForTransaction : short
    {
        submitted_for_settlement = BraintreeTransactionStatus.SUBMITTED_FOR_SETTLEMENT,
    }
}
