/*
 * Keeps one shared BraintreeGateway in static fields, together with the environment and
 * credentials used to build it. SetPayPalBrainTreeGateway rebuilds it only when the sandbox flag
 * or any credential differs from the stored values. The Gateway getter otherwise builds it on
 * first use from whatever values are stored. The form's client token and the transaction sale both
 * go through this property.
 */
using System;
using Braintree;

namespace WebCommonCtrls
{
    /// <summary>
    /// Summary description for PayPalBrainTreeGateway
    /// </summary>
    public class PayPalBrainTreeGateway
    {
      private static BraintreeGateway gateway = null;
      private static Braintree.Environment env;
      private static string MerchantId;
      private static string PublicKey;
      private static string PrivateKey;

      // Singleton pattern.
      public static BraintreeGateway Gateway
      {
        get
        {
          if (gateway == null)
          {
            _SetGateway(env, MerchantId, PublicKey, PrivateKey);
          }
          return gateway;
        }
      }

      public static void SetPayPalBrainTreeGateway(short isSandbox, string merchantId, string publicKey, string privateKey)
      {
        // The == binds first, so the test is (env == SANDBOX) != (isSandbox == 1). For example,
        // stored PRODUCTION with isSandbox 1 gives false != true, so the gateway is rebuilt.
        if (env == Braintree.Environment.SANDBOX != (isSandbox == 1) ||
          MerchantId != merchantId || PublicKey != publicKey || PrivateKey != privateKey)
        {
          // Only 1 selects sandbox; any other value means production.
          env = isSandbox == 1 ? Braintree.Environment.SANDBOX : Braintree.Environment.PRODUCTION;
          MerchantId = merchantId;
          PublicKey = publicKey;
          PrivateKey = privateKey;
          _SetGateway(env, merchantId, publicKey, privateKey);
        }
      }

      private static void _SetGateway(Braintree.Environment env, string merchantId, string publicKey, string privateKey)
      {
        gateway = new BraintreeGateway
        {
          Environment = env,
          MerchantId = merchantId,
          PublicKey = publicKey,
          PrivateKey = privateKey
        };
      }

    }
}
