using System;
using System.Web;
using Obnevio.Forms.CommonUtils.Exceptions;
namespace FormsConfig.Util
{
    static class Util
    {
        /// <summary>
        /// This method is used to check if the hostname is local machine.
        /// </summary>
        /// <param name="hostName">the name of host node.</param>
        /// <returns>True only if the host name is local machine.</returns>
        internal static bool IsLocalMachine(string hostName)
        {
            return IsLocalHost(hostName) ||
                   String.Equals(hostName, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
        }

        internal static bool IsLocalHost(string hostName)
        {
            return string.IsNullOrEmpty(hostName) ||
                    String.Equals(hostName, "localhost", StringComparison.OrdinalIgnoreCase) ||
                    String.Equals(hostName, "local", StringComparison.OrdinalIgnoreCase) ||
                    String.Equals(hostName, "127.0.0.1");
        }

        /// <summary>
        /// Get the host by using http://host:port, if the host is local host, replace with actual machine name.
        /// </summary>
        /// <param name="request">user request</param>
        /// <returns>http://host:port</returns>
        internal static string GetHost(HttpRequest request)
        {
            Uri uri = request.Url;
            string host = uri.Host;

            if (IsLocalHost(host)) { host = Environment.MachineName; }

            string url = uri.Scheme + Uri.SchemeDelimiter + host;
            if (!((uri.Port == 80) || (uri.Port == 443)))
            {
                url += ":" + uri.Port.ToString();
            }
            return url;
        }

        internal static string GetHostForceHttps(HttpRequest request)
        {
            Uri uri = request.Url;
            string host = uri.Host;

            if (IsLocalHost(host)) { host = Environment.MachineName; }

            // force https here (Request.Uri.Scheme is http if HttpContext.Current becomes invalid after several postback being made. It looks like
            // a bug of ASP.NET ajax.)
            string url = Uri.UriSchemeHttps + Uri.SchemeDelimiter + host;
            if (uri.Scheme == Uri.UriSchemeHttps && uri.Port != 443)
            {
                url += ":" + uri.Port.ToString();
            }
            return url;
        }

        /// <summary>
        /// Remove the protocol part in the beginning of URL and add a backslash to the end of URL.
        /// </summary>
        /// <param name="url">origin url with protocol and surfix</param>
        /// <returns>URL given without the part of protocol and surfix</returns>
        internal static string RemoveProtocol(string url)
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
    }
}
