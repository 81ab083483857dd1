/*
 * Stand-in for the Authorize.Net SDK (not served): the members the server calls, with no payment
 * server behind them. It holds no merchant account, so it takes no payment: every request is
 * answered with an error.
 */
namespace AuthorizeNet
{
    public class Environment
    {
        public static readonly Environment SANDBOX = new Environment("sandbox");
        public static readonly Environment PRODUCTION = new Environment("production");

        public string Name { get; private set; }

        private Environment(string name)
        {
            this.Name = name;
        }
    }
}

namespace AuthorizeNet.Api.Contracts.V1
{
    public enum ItemChoiceType
    {
        password,
        sessionToken,
        transactionKey
    }

    public class merchantAuthenticationType
    {
        public string name { get; set; }
        public ItemChoiceType ItemElementName { get; set; }
        public string Item { get; set; }
    }

    public enum messageTypeEnum
    {
        Ok,
        Error
    }

    public class messagesTypeMessage
    {
        public string code { get; set; }
        public string text { get; set; }
    }

    public class messagesType
    {
        public messageTypeEnum resultCode { get; set; }
        public messagesTypeMessage[] message { get; set; }
    }

    public class customerAddressType
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string company { get; set; }
        public string address { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string zip { get; set; }
        public string country { get; set; }
        public string phoneNumber { get; set; }
        public string faxNumber { get; set; }
    }

    public class customerDataType
    {
        public string id { get; set; }
        public string email { get; set; }
    }

    public class opaqueDataType
    {
        public string dataDescriptor { get; set; }
        public string dataValue { get; set; }
    }

    public class transactionRequestType
    {
        public string transactionType { get; set; }
        public decimal amount { get; set; }
        public opaqueDataType opaqueData { get; set; }
        public customerAddressType billTo { get; set; }
        public customerDataType customer { get; set; }
    }

    public class createTransactionRequest
    {
        public merchantAuthenticationType merchantAuthentication { get; set; }
        public transactionRequestType transactionRequest { get; set; }
    }

    public class createTransactionResponse
    {
        public messagesType messages { get; set; }
        public string transId { get; set; }
    }

    public class getTransactionDetailsRequest
    {
        public merchantAuthenticationType merchantAuthentication { get; set; }
        public string transId { get; set; }
    }

    public class getTransactionDetailsResponse
    {
        public messagesType messages { get; set; }
        public string transactionStatus { get; set; }
    }
}

namespace AuthorizeNet.Api.Controllers
{
    using AuthorizeNet.Api.Contracts.V1;

    /// <summary>Answers every request with an error: the stand-in has no merchant account.</summary>
    internal static class Refusal
    {
        internal static messagesType Messages()
        {
            return new messagesType
            {
                resultCode = messageTypeEnum.Error,
                message = new[] { new messagesTypeMessage { code = "E00007", text = "User authentication failed: the payment gateway stand-in takes no payments." } }
            };
        }
    }

    public class createTransactionController
    {
        private readonly createTransactionRequest _Request;

        public createTransactionController(createTransactionRequest request)
        {
            this._Request = request;
        }

        public createTransactionResponse ExecuteWithApiResponse(Environment environment)
        {
            return new createTransactionResponse { messages = Refusal.Messages() };
        }
    }

    public class getTransactionDetailsController
    {
        private readonly getTransactionDetailsRequest _Request;

        public getTransactionDetailsController(getTransactionDetailsRequest request)
        {
            this._Request = request;
        }

        public getTransactionDetailsResponse ExecuteWithApiResponse(Environment environment)
        {
            return new getTransactionDetailsResponse { messages = Refusal.Messages() };
        }
    }
}
