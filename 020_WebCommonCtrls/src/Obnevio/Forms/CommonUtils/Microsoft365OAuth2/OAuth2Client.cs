using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.CommonUtils.Microsoft365OAuth2
{
    /// <summary>
    /// Signs the server in to a Microsoft 365 mailbox with OAuth 2.0: the authorization code and refresh token grants
    /// of the identity platform's token endpoint, {OAuth2AuthorityHost}/{tenant}/oauth2/v2.0/token, whose host is the
    /// appSetting OAuth2AuthorityHost (default: this machine). The token cache kept in the e-mail settings is the
    /// refresh token. The scopes are the appSettings OAuth2ExchangeScopes and OAuth2ImapScopes (space-separated).
    /// </summary>
    public class OAuth2Client
    {
        private readonly string _ClientId;
        private readonly string _ClientSecret;
        private readonly string _TenantId;
        private readonly string _RedirectUrl;
        private readonly string _TokenCache;

        public OAuth2Client(string clientId, string clientSecret, string tenantId, string redirectUrl, string tokenCache)
        {
            _ClientId = clientId;
            _ClientSecret = clientSecret;
            _TenantId = tenantId;
            _RedirectUrl = redirectUrl;
            _TokenCache = tokenCache;
        }

        public OAuth2Client(EmailParam emailParam)
            : this(emailParam.ApprovalClientId, emailParam.ApprovalClientSecret, emailParam.ApprovalTenantId, null, emailParam.ApprovalTokenCache)
        {
        }

        /// <summary>The scopes the site asks for when an administrator authorizes the mailbox.</summary>
        public static string[] GetOAuth2ExchangeScopes(IEntityContext context)
        {
            return ReadScopes("OAuth2ExchangeScopes", "offline_access https://outlook.office365.com/IMAP.AccessAsUser.All");
        }

        /// <summary>The scopes of the access token that reads the mailbox over IMAP.</summary>
        public static string[] GetImapOAuth2Ms365Scopes(IEntityContext context)
        {
            return ReadScopes("OAuth2ImapScopes", "https://outlook.office365.com/IMAP.AccessAsUser.All");
        }

        /// <summary>Redeems the authorization code: the token cache to keep, and the refresh token.</summary>
        public Tuple<string, string> AcquireTokenCacheByAuthCode(string[] scopes, string authCode)
        {
            JObject tokens = RequestToken(new Dictionary<string, string>
            {
                ["grant_type"] = "authorization_code",
                ["code"] = authCode,
                ["redirect_uri"] = _RedirectUrl,
                ["scope"] = string.Join(" ", scopes)
            });
            string refreshToken = (string)tokens["refresh_token"];
            return Tuple.Create(refreshToken, refreshToken);
        }

        /// <summary>An access token from the cached refresh token: the token cache to keep, and the access token.</summary>
        public Tuple<string, string> AcquireAccessToken(string[] scopes)
        {
            JObject tokens = RequestToken(new Dictionary<string, string>
            {
                ["grant_type"] = "refresh_token",
                ["refresh_token"] = _TokenCache,
                ["scope"] = string.Join(" ", scopes)
            });
            return Tuple.Create((string)tokens["refresh_token"] ?? _TokenCache, (string)tokens["access_token"]);
        }

        private JObject RequestToken(Dictionary<string, string> form)
        {
            form["client_id"] = _ClientId;
            form["client_secret"] = _ClientSecret;
            string host = ConfigurationManager.AppSettings["OAuth2AuthorityHost"] ?? "http://127.0.0.1";
            return PostTokenRequest(host.TrimEnd('/') + "/" + _TenantId + "/oauth2/v2.0/token", form);
        }

        /// <summary>Posts an OAuth 2.0 token request; a refusal throws with the service's description.</summary>
        internal static JObject PostTokenRequest(string tokenUrl, Dictionary<string, string> form)
        {
            using (var client = new System.Net.Http.HttpClient())
            using (var response = client.PostAsync(tokenUrl, new FormUrlEncodedContent(form)).GetAwaiter().GetResult())
            {
                string body = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (!response.IsSuccessStatusCode)
                {
                    string reason = body.TrimStart().StartsWith("{") ? (string)JObject.Parse(body)["error_description"] ?? (string)JObject.Parse(body)["error"] : response.ReasonPhrase;
                    throw CymeTixExceptionFactory.Current.UnexpectedError("The sign-in service refused the token request: " + reason);
                }
                return JObject.Parse(body);
            }
        }

        private static string[] ReadScopes(string setting, string defaultScopes)
        {
            return (ConfigurationManager.AppSettings[setting] ?? defaultScopes).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
