using System;
using System.Web;
using Obnevio.Forms.CommonUtils.Exceptions;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// Host names and URLs of this Forms instance (FormsConfig.Util.Util holds an older copy of the first two).
    /// </summary>
    public static class DnsUtil
    {
        private static bool IsLocalHost(string hostName)
        {
            return string.IsNullOrEmpty(hostName) ||
                    String.Equals(hostName, "localhost", StringComparison.OrdinalIgnoreCase) ||
                    String.Equals(hostName, "local", StringComparison.OrdinalIgnoreCase) ||
                    String.Equals(hostName, "127.0.0.1");
        }

        /// <summary>
        /// https://host[:port] of the request; a local host is replaced with the machine name, the port is kept only
        /// when the request came over https on another port than 443.
        /// </summary>
        public static string GetHostForceHttps(HttpRequest request)
        {
            return GetHostForceHttps(request.Url);
        }

        internal static string GetHostForceHttps(Uri uri)
        {
            string host = uri.Host;

            if (IsLocalHost(host)) { host = Environment.MachineName; }

            // force https here (Request.Uri.Scheme is http if HttpContext.Current becomes invalid after several postback being made.)
            string url = Uri.UriSchemeHttps + Uri.SchemeDelimiter + host;
            if (uri.Scheme == Uri.UriSchemeHttps && uri.Port != 443)
            {
                url += ":" + uri.Port.ToString();
            }
            return url;
        }

        /// <summary>
        /// Remove the protocol part in the beginning of URL and add a slash to the end of URL.
        /// </summary>
        /// <returns>//host[:port]/path/</returns>
        public static string RemoveProtocol(string url)
        {
            try
            {
                if (url.StartsWith("//"))
                {
                    url = string.Format("{0}:{1}", Uri.UriSchemeHttp, url);
                }

                UriBuilder uri = new UriBuilder(url);

                if (uri.Port != 80 && uri.Port != 443)
                {
                    return string.Format("//{0}:{1}{2}", uri.Host, uri.Port, uri.Path.EndsWith("/") ? uri.Path : uri.Path + "/");
                }
                else
                {
                    return string.Format("//{0}{1}", uri.Host, uri.Path.EndsWith("/") ? uri.Path : uri.Path + "/");
                }
            }
            catch
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.InvalidUrl);
            }
        }

        /// <summary>
        /// Refuses (InvalidUrl) a URL that is not of the form RemoveProtocol gives, "//host[:port]/path/" with a valid host
        /// name: its callers store it behind "http:" or "https:".
        /// </summary>
        public static void ValidateUrl(string url)
        {
            if (url == null || !url.StartsWith("//") || !Uri.TryCreate(Uri.UriSchemeHttp + ":" + url, UriKind.Absolute, out Uri uri)
                || Uri.CheckHostName(uri.Host) == UriHostNameType.Unknown)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.InvalidUrl);
            }
        }
    }
}
