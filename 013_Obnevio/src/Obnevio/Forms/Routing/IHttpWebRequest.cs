/*
 * Abstraction over an HTTP request: method and host can be set, the URI is read-only, and it
 * yields a request body stream and an IHttpWebResponse.
 */
using System;
using System.IO;

namespace Obnevio.Forms.Routing
{
    public interface IHttpWebRequest
    {
        string Method
        {
            get; set;
        }

        string Host
        {
            get; set;
        }

        Uri RequestUri
        {
            get;
        }

        IHttpWebResponse GetResponse();
        Stream GetRequestStream();
    }
}
