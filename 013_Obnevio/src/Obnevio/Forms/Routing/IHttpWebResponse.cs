/*
 * Disposable abstraction over an HTTP response that exposes its body stream, status code,
 * description and headers, so it should be disposed after reading.
 */
using System;
using System.IO;
using System.Net;

namespace Obnevio.Forms.Routing
{
    public interface IHttpWebResponse : IDisposable
    {
        Stream GetResponseStream();
        HttpStatusCode StatusCode { get; }
        string StatusDescription { get; }
        WebHeaderCollection Headers { get; }

    }


}
