/*
 * Escapes a string for a JavaScript string literal without adding surrounding quotes.
 */
using System.Web;

namespace WebCommonCtrls
{
    public class JsonSerializationEscaper
    {
        public static string Escape(string serverSideString)
        {
            return HttpUtility.JavaScriptStringEncode(serverSideString);
        }
    }
}
