using System.Web;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The HTTP context of the request being served.
    /// </summary>
    public static class FormsHttpContext
    {
        /// <summary>The current request's context; null outside a request.</summary>
        public static HttpContextBase Current => HttpContext.Current == null ? null : new HttpContextWrapper(HttpContext.Current);
    }
}
