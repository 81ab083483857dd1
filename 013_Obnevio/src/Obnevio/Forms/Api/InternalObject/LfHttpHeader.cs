/*
 * Header line templates; each {0} takes the header value.
 */
namespace Obnevio.Forms.Api.InternalObject
{
    public class LfHttpHeader
    {
        public const string CONTENT_ID_WITH_PLACEHOLDER = "Content-Id:{0}";

        public const string CONTENT_LENGTH_WITH_PLACEHODER = "Content-Length:{0}";
    }
}
