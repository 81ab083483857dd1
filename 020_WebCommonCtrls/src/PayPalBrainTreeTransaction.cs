using System;
using Braintree;

namespace WebCommonCtrls
{
    /// <summary>
    /// Summary description for PayPalBrainTreeTransaction
    /// </summary>
    public class PayPalBrainTreeTransaction
    {
      public static String ApplyTransaction(String nonce, Decimal amount)
      {
        var request = new TransactionRequest
        {
          Amount = amount,
          PaymentMethodNonce = nonce,
          Options = new TransactionOptionsRequest
          {
            SubmitForSettlement = true
          }
        };
          try
        {
          // Subtlety: When in our side of the code we force and the lib internally connect with TLS 1.2
          System.Net.ServicePointManager.SecurityProtocol |=
            System.Net.SecurityProtocolType.Tls12;

          Result<Transaction> result = PayPalBrainTreeGateway.Gateway.Transaction.Sale(request);

          if (result.IsSuccess()) return result.Target.Id;
          // Payment failed for some reason.
          if (result.Transaction != null) return result.Transaction.Id;
        }
        catch (Braintree.Exceptions.AuthorizationException)
        {
            throw new Exception("AuthorizationException");
        }
        catch (Braintree.Exceptions.AuthenticationException)
        {
            throw new Exception("AuthenticationException");
        }
        catch (Braintree.Exceptions.BraintreeException ex)
        {
          throw ex;
        }
        catch
        {
          // Payment failed in client side.
        }
        return "";
      }
    }
}
