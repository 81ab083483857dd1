/*
 * Transaction states of the Square and Stripe gateways that a payment's dataset reads as "under review" rather than
 * failed. They follow the failed state (3) of those gateways' numbering; nothing in this code writes them.
 */
namespace Obnevio.Forms.EntityModels
{
    public enum StripeTransactionStatus : short
    {
        UnderReview = 4,
        InRefund = 5,
    }
}
