using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    /// <summary>What a form's payment step hands the payment gateway's page; nothing here fills it.</summary>
    [DataContract(Name = "paymentBuildInfo", Namespace = "")]
    public class PaymentBuildInfo
    {
    }

    [DataContract(Name = "authorizeNetPaymentBuildInfo", Namespace = "")]
    public class AuthorizeNetPaymentBuildInfo : PaymentBuildInfo
    {
    }

    [DataContract(Name = "braintreePaymentBuildInfo", Namespace = "")]
    public class BraintreePaymentBuildInfo : PaymentBuildInfo
    {
    }
}
