using AuthorizeNet;
using AuthorizeNet.Api.Contracts.V1;

namespace WebCommonCtrls
{
    /// <summary>
    /// AuthorizeNet SDK simplified
    /// </summary>
    public class AuthorizeNetGateWay
    {
        /// <summary>
        /// Getter for AuthorizeNet environment configuration
        /// </summary>
        public static Environment ANetEnv 
        {
            get 
            {
                if (aNetEnv == null)
                {
                    _SetEnvironment(IsSandbox);
                }

                return aNetEnv;
            }
        }

        /// <summary>
        /// Getter for AuthorizeNet merchant authentication
        /// </summary>
        public static merchantAuthenticationType ANetMerchantAuth 
        { 
            get
            {
                if (aNetMerchantAuth == null)
                {
                    _SetMerchantAuthentication(ApiLoginId, TransactionKey);
                }

                return aNetMerchantAuth;
            }
        }

        /// <summary>
        /// Getter for AuthorizeNet merchant id
        /// </summary>
        public static string ANetMerchantId => MerchantId;

        /// <summary>
        /// Setter public method for MerchantAuthentication
        /// </summary>
        /// <param name="isSandbox">1 for Sandbox 0 for Production</param>
        /// <param name="merchantId">Merchant id</param>
        /// <param name="apiLogin">API Login</param>
        /// <param name="transactionKey">Transaction key</param>
        public static void SetAuthorizeNetMerchantAuthentication(short isSandbox, string merchantId, string apiLogin, string transactionKey)
        {
            if (((object)aNetEnv == (object)Environment.SANDBOX ^ isSandbox == 1) ||
                 MerchantId != merchantId || ApiLoginId != apiLogin || TransactionKey != transactionKey)
            {
                IsSandbox = isSandbox;
                MerchantId = merchantId;
                ApiLoginId = apiLogin;
                TransactionKey = transactionKey;

                _SetEnvironment(isSandbox);
                _SetMerchantAuthentication(apiLogin, transactionKey);
            }
        }

        /// <summary>
        /// Setter private method for AuthorizeNet environment authentication
        /// </summary>
        /// <param name="isSandbox">Is Sandbox 1/0</param>
        private static void _SetEnvironment(short isSandbox)
        {
            // 0 for production 1 for sandbox
            aNetEnv = isSandbox == 1 ? Environment.SANDBOX : Environment.PRODUCTION;
        }

        /// <summary>
        /// Setter private method for AuthorizeNet merchant authentication
        /// </summary>
        /// <param name="apiLogin">API Login</param>
        /// <param name="transactionKey">Transaction Key</param>
        private static void _SetMerchantAuthentication(string apiLogin, string transactionKey)
        {
            aNetMerchantAuth = new merchantAuthenticationType()
            {
                name = apiLogin,
                ItemElementName = ItemChoiceType.transactionKey,
                Item = transactionKey
            };
        }

        /// <summary>
        /// AuthorizeNet environment for generating AuthorizeNet API request
        /// </summary>
        private static Environment aNetEnv = null;
        /// <summary>
        /// AuthorizeNet merchant authentication for generating AuthorizeNet API request
        /// </summary>
        private static merchantAuthenticationType aNetMerchantAuth = null;

        private static short IsSandbox;
        private static string MerchantId;
        private static string ApiLoginId;
        private static string TransactionKey;
    }
}
