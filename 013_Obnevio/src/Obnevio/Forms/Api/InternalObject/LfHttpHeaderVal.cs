/*
 * Media type strings. WcfMessageWriter sends JSON_APP or XML_TXT, and WcfMessageBaseClass treats
 * XML_TXT or XML_APP as XML.
 */
namespace Obnevio.Forms.Api.InternalObject
{
    public class LfHttpHeaderVal
    {
        public const string JSON_APP = "application/json";

        public const string JSON_TXT = "text/json";

        public const string XML_TXT = "text/xml";

        public const string XML_APP = "application/xml";

        public const string PLAIN = "text/plain";
    }
}
