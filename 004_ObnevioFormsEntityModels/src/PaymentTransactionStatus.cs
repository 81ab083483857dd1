using System.Web;

namespace Obnevio.Forms.EntityModels
{
    /// <summary>
    /// Payment Transaction Status defined by Braintree gateway 
    /// </summary>
    public enum PaymentTransactionStatus : short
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

        // A payment's status before and without a gateway answer; each gateway's values are those of its own enum.
        Novalue = BraintreeTransactionStatus.skipped,
        Expired = BraintreeTransactionStatus.expiredNonce,
        Norecord,
        Pending,
        Novalue_AuthorizeDotNet = AuthorizeDotNetTransactionStatus.skipped,
        Expired_AuthorizeDotNet = AuthorizeDotNetTransactionStatus.expiredNonce,
        Norecord_AuthorizeDotNet,
    }
}
