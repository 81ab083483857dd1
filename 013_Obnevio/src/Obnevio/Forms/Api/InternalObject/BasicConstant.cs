/*
 * Shared string constants; JSON and XML are the format tokens that WcfMessageBaseClass and its
 * reader and writer return and compare.
 */
namespace Obnevio.Forms.Api.InternalObject
{
    public class BasicConstant
    {
        public const string JSON = "json";
        public const string XML = "xml";
        public const string ACCESSTOKEN = "AccessToken";
        public const string DOUBLE_HYPHEN = "--";
    }
}
