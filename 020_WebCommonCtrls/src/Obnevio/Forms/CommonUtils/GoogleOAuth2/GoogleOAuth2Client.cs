using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.CommonUtils.Microsoft365OAuth2;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.CommonUtils.GoogleOAuth2
{
    /// <summary>
    /// Signs the server in to a Gmail mailbox with OAuth 2.0 (the refresh token grant) and calls the Gmail API for
    /// it. The token endpoint is {GoogleApiHost}/token and the API {GoogleApiHost}/gmail/v1, whose host is the
    /// appSetting GoogleApiHost (default: this machine). The token cache kept in the e-mail settings is the refresh
    /// token; the scopes are the appSetting GoogleOAuth2Scopes (space-separated).
    /// </summary>
    public class GoogleOAuth2Client
    {
        private readonly string _ClientId;
        private readonly string _ClientSecret;
        private readonly string[] _Scopes;
        private readonly string _UserName;
        private readonly string _TokenCache;
        private string _AccessToken;

        public GoogleOAuth2Client(string clientId, string clientSecret, string redirectUrl, string[] scopes, string userName, string tokenCache)
        {
            _ClientId = clientId;
            _ClientSecret = clientSecret;
            _Scopes = scopes;
            _UserName = userName;
            _TokenCache = tokenCache;
        }

        private static string Host => (ConfigurationManager.AppSettings["GoogleApiHost"] ?? "http://127.0.0.1").TrimEnd('/');

        /// <summary>The scopes of the access token that reads and marks the mailbox's messages.</summary>
        public static string[] GetOAuth2GoogleModifyScopes(IEntityContext context)
        {
            return (ConfigurationManager.AppSettings["GoogleOAuth2Scopes"] ?? "https://www.googleapis.com/auth/gmail.modify")
                .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>Throws unless the mailbox has the label (the folder that keeps the approval messages).</summary>
        public Task CheckLabel(string label)
        {
            return Task.Run(() =>
            {
                if (GetLabelId(label) == null)
                {
                    throw CymeTixExceptionFactory.Current.UnexpectedError("The mailbox " + _UserName + " has no label " + label + ".");
                }
            });
        }

        internal string GetLabelId(string label)
        {
            return ((JArray)Get("labels")["labels"] ?? new JArray())
                .FirstOrDefault(l => string.Equals((string)l["name"], label, StringComparison.OrdinalIgnoreCase))?["id"]?.ToString();
        }

        /// <summary>GET of a path under the user's mailbox in the Gmail API.</summary>
        internal JObject Get(string path)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, MailboxUrl(path)));
        }

        /// <summary>POST of a JSON body to a path under the user's mailbox in the Gmail API.</summary>
        internal JObject Post(string path, JObject body)
        {
            return Send(new HttpRequestMessage(HttpMethod.Post, MailboxUrl(path)) { Content = new StringContent(body.ToString(), Encoding.UTF8, "application/json") });
        }

        private string MailboxUrl(string path) => Host + "/gmail/v1/users/" + Uri.EscapeDataString(_UserName) + "/" + path;

        private JObject Send(HttpRequestMessage request)
        {
            _AccessToken = _AccessToken ?? (string)OAuth2Client.PostTokenRequest(Host + "/token", new Dictionary<string, string>
            {
                ["grant_type"] = "refresh_token",
                ["refresh_token"] = _TokenCache,
                ["client_id"] = _ClientId,
                ["client_secret"] = _ClientSecret,
                ["scope"] = string.Join(" ", _Scopes)
            })["access_token"];
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _AccessToken);
            using (var client = new System.Net.Http.HttpClient())
            using (var response = client.SendAsync(request).GetAwaiter().GetResult())
            {
                string body = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (!response.IsSuccessStatusCode)
                {
                    throw CymeTixExceptionFactory.Current.UnexpectedError("The Gmail API refused " + request.RequestUri.AbsolutePath + ": " + response.ReasonPhrase);
                }
                return string.IsNullOrWhiteSpace(body) ? new JObject() : JObject.Parse(body);
            }
        }
    }
}
