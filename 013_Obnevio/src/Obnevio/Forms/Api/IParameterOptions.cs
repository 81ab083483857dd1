using System.Collections.Specialized;

namespace Obnevio.Forms.Api
{
    /// <summary>
    /// Options of an API request, read from its query string.
    /// </summary>
    public interface IParameterOptions
    {
        void ProcessOptions(NameValueCollection queryParameterCollection);
    }
}
