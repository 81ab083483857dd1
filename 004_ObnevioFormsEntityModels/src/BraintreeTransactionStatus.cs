/*
 * Lists this gateway's transaction states as 16-bit values numbered 0 to 16 in declaration order.
 * AUTHORIZED is the default; after FREE_PAYMENT (14) come skipped (no amount) and expiredNonce.
 */
using System;

namespace Obnevio.Forms.EntityModels
{
    public enum BraintreeTransactionStatus : System.Int16
    {
        AUTHORIZED,
        AUTHORIZING,
        SETTLED,
        SETTLING,
        SETTLEMENT_CONFIRMED,
        SETTLEMENT_PENDING,
        SUBMITTED_FOR_SETTLEMENT,
        AUTHORIZATION_EXPIRED,
        FAILED,
        GATEWAY_REJECTED,
        PROCESSOR_DECLINED,
        SETTLEMENT_DECLINED,
        UNRECOGNIZED,
        VOIDED,
        FREE_PAYMENT,
        skipped,
        expiredNonce,
    }
}
