using System.Collections.Generic;
using System.Xml;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.FormsModel.AttributeTokens;
namespace Obnevio.Forms.Routing
{
    public interface IAttributeToken
    {
        bool IsTokenWithRow(string inString);
        int TestMultiTokens(XmlDocument xmldoc, string inString);

        /// <summary>
        /// Escape, encode, and parse tokens
        /// </summary>
        /// <param name="xmldoc"></param>
        /// <param name="inString"></param>
        /// <param name="user"></param>
        /// <param name="keepIfNoMatch"></param>
        /// <param name="TimeZone"></param>
        /// <param name="pos"></param>
        /// <param name="ConvertToLocalDateFormat"></param>
        /// <param name="translateTokens"></param>
        /// <param name="escapeEncode"></param>
        /// <param name="fields"></param>
        /// <param name="replaceNewlines"></param>
        /// <param name="tokenOption"></param>
        /// <param name="retainCurrentUserToken"></param>
        /// <param name="removeGroupSeparators"></param>
        /// <param name="currentRow"></param>
        /// <param name="useGregianCal"></param>
        /// <param name="ignoreXPathError"></param>
        string ParseTokensEncoded(XmlDocument xmldoc, string inString, cf_users user, bool keepIfNoMatch = false, string TimeZone = "UTC", int pos = -1, ConvertToLocalDateFormat ConvertToLocalDateFormat = ConvertToLocalDateFormat.ToTimeStamp, bool translateTokens = true, bool escapeEncode = false, ICollection<cf_fields> fields = null, bool replaceNewlines = true, ParseTokenOptions tokenOption = null, bool retainCurrentUserToken = false, bool removeGroupSeparators = false, int currentRow = 0, bool useGregianCal = false, bool ignoreXPathError = false, AttributeTokenParsingInfo attributeTokenParsingInfo = null);

        /// <summary>
        /// Parse tokens without escape or encode.
        /// </summary>
        /// <param name="xmldoc"></param>
        /// <param name="inString"></param>
        /// <param name="user"></param>
        /// <param name="keepIfNoMatch"></param>
        /// <param name="TimeZone"></param>
        /// <param name="pos"></param>
        /// <param name="ConvertToLocalDateFormat"></param>
        /// <param name="translateTokens"></param>
        /// <param name="escapeEncode"></param>
        /// <param name="fields"></param>
        /// <param name="replaceNewlines"></param>
        /// <param name="tokenOption"></param>
        /// <param name="retainCurrentUserToken"></param>
        /// <param name="removeGroupSeparators"></param>
        /// <param name="currentRow"></param>
        /// <param name="useGregianCal"></param>
        /// <param name="ignoreXPathError"></param>
        string ParseTokensDecoded(XmlDocument xmldoc, string inString, cf_users user, bool keepIfNoMatch = false, string TimeZone = "UTC", int pos = -1, ConvertToLocalDateFormat ConvertToLocalDateFormat = ConvertToLocalDateFormat.ToTimeStamp, bool translateTokens = true, bool escapeEncode = false, ICollection<cf_fields> fields = null, bool replaceNewlines = true, ParseTokenOptions tokenOption = null, bool retainCurrentUserToken = false, bool removeGroupSeparators = false, int currentRow = 0, bool useGregianCal = false, bool ignoreXPathError = false, AttributeTokenParsingInfo attributeTokenParsingInfo = null);
        string ReplaceCachedTokens(string draftHtml, string honeypot, cf_users user, string paymentHtml, string recaptcha, string uqid, string htmlPage, string formsServer, string blockedFileExtension, string allowedFileExtension);
        bool IsSystemDateTimeVariable(string val);
        Dictionary<string, string> GetSystemTimeDateTokenMapping();
    }
}
