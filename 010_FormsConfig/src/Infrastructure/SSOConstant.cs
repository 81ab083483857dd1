/*
 * XPath expressions and assembly-qualified type names for locating and filling web.config elements
 * that cover federated sign-in and session modules, forms authentication, cookies, HTTP runtime
 * and WCF client endpoints.
 */
namespace FormsConfig.Infrastructure
{
    class SSOConstant
    {
        /// <summary>
        /// Matches a module add element only by its name attribute, whatever type it currently has.
        /// </summary>
        internal const string XML_WS_FEDAUTH_MOD = "/configuration/system.webServer/modules/add[@name='WSFederationAuthenticationModule']";
        internal const string XML_WS_SESSIONAUTH_MOD = "/configuration/system.webServer/modules/add[@name='SessionAuthenticationModule']";
        internal const string XML_SYSTEMWEB = "/configuration/system.web";
        internal const string XML_HTTPRUNTIME = "/configuration/system.web/httpRuntime";
        internal const string XML_AUTH = "/configuration/system.web/authentication";
        internal const string XML_AUTH_FORMS = "/configuration/system.web/authentication/forms";
        internal const string XML_HTTPCOOKIES = "/configuration/system.web/httpCookies";
        /// <summary>
        /// Selects a remove element, not an add, inside the same modules section that
        /// XML_WEBSERVER_MOD points to.
        /// </summary>
        internal const string XML_REMOVE_FORMS_AUTH = "/configuration/system.webServer/modules/remove[@name='FormsAuthentication']";
        internal const string XML_WEBSERVER_MOD = "/configuration/system.webServer/modules";
        /// <summary>
        /// Type name followed by assembly name and neutral culture, with no version or public key
        /// token.
        /// </summary>
        internal const string ATTR_WS_FEDAUTH_TYPE = "Obnevio.IdentityModel.LFWSFederationAuthenticationModule, Obnevio.IdentityModel, Culture=neutral";
        internal const string ATTR_WS_SESSIONAUTH_TYPE = "Obnevio.IdentityModel.LFDSSessionAuthenticationModule, Obnevio.IdentityModel, Culture=neutral";
        internal const string XML_IDENTITY_MODEL_WS_FED = "/configuration/system.identityModel.services/federationConfiguration/wsFederation";
        internal const string XML_COOKIEHANDLER = "/configuration/system.identityModel.services/federationConfiguration/cookieHandler";
        /// <summary>
        /// Matches only client endpoints whose binding is ws2007HttpBinding.
        /// </summary>
        internal const string XML_WCF_CLIENT_ENDPOINT = "/configuration/system.serviceModel/client/endpoint[@binding='ws2007HttpBinding']";
    }
}
