using System;
using System.Linq;

namespace WebCommonCtrls
{
    public static class PayPalBraintreeStatusUtil
    {
        /// <summary>
        /// The amount rounded to the currency's minor unit (none for a zero-decimal currency, cents
        /// otherwise) the way the payment forms round the amount they show.
        /// </summary>
        public static decimal FormatAmountInput(decimal amount, string currency)
        {
            return Math.Round(amount, PayPalBrainTreeForm.ZeroDecimal.Contains(currency) ? 0 : 2);
        }

        /// <summary>
        /// The Braintree transaction's status name and, when it can't be read, the error's text;
        /// the status is "generalError" then.
        /// </summary>
        public static Tuple<string, string> GetStatus(string transactionId)
        {
            try
            {
                return new Tuple<string, string>(PayPalBrainTreeGateway.Gateway.Transaction.Find(transactionId).Status, "");
            }
            catch (Exception ex)
            {
                return new Tuple<string, string>("generalError", ex.Message);
            }
        }
    }
}
