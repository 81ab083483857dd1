/*
 * Lists this gateway's transaction states as 16-bit values numbered 0 to 14 in declaration order.
 * Names are upper snake case, AUTHORIZED is the default, and FREE_PAYMENT is last at 14.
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
    }
}
