/*
 * Stand-in for the Braintree SDK (not served): the members the server calls, with no payment
 * server behind them. It holds no merchant account, so it takes no payment: a sale is declined,
 * no transaction is found and no client token is issued.
 */
using System;

namespace Braintree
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

    public class BraintreeGateway
    {
        public Environment Environment { get; set; }
        public string MerchantId { get; set; }
        public string PublicKey { get; set; }
        public string PrivateKey { get; set; }

        public TransactionGateway Transaction
        {
            get { return new TransactionGateway(); }
        }

        public ClientTokenGateway ClientToken
        {
            get { return new ClientTokenGateway(); }
        }
    }

    public class TransactionGateway
    {
        /// <summary>Declined: the stand-in takes no payment.</summary>
        public Result<Transaction> Sale(TransactionRequest request)
        {
            return new Result<Transaction>(null, "Declined: the payment gateway stand-in takes no payments.");
        }

        public Transaction Find(string id)
        {
            throw new Exceptions.NotFoundException("Transaction " + id + " was not found.");
        }
    }

    public class ClientTokenGateway
    {
        public string Generate()
        {
            throw new Exceptions.AuthenticationException("The payment gateway stand-in has no merchant account.");
        }
    }

    public class TransactionRequest
    {
        public decimal Amount { get; set; }
        public string PaymentMethodNonce { get; set; }
        public TransactionOptionsRequest Options { get; set; }
    }

    public class TransactionOptionsRequest
    {
        public bool? SubmitForSettlement { get; set; }
    }

    public class Transaction
    {
        public string Id { get; set; }
        public string Status { get; set; }
    }

    public class Result<T> where T : class
    {
        public T Target { get; private set; }
        public Transaction Transaction { get; private set; }
        public string Message { get; private set; }

        public Result(T target, string message)
        {
            this.Target = target;
            this.Message = message;
        }

        public bool IsSuccess()
        {
            return this.Target != null;
        }
    }
}

namespace Braintree.Exceptions
{
    public class BraintreeException : Exception
    {
        public BraintreeException(string message) : base(message)
        {
        }
    }

    public class AuthenticationException : BraintreeException
    {
        public AuthenticationException(string message) : base(message)
        {
        }
    }

    public class AuthorizationException : BraintreeException
    {
        public AuthorizationException(string message) : base(message)
        {
        }
    }

    public class NotFoundException : BraintreeException
    {
        public NotFoundException(string message) : base(message)
        {
        }
    }
}
