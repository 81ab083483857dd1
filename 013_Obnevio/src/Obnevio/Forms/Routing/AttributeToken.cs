/*
 * Resolves the {xpath} tokens in a text against an instance's dataset XML. ParseTokensEncoded and
 * ParseTokensDecoded both delegate to Parse, which replaces each token on its own. SelectNodes
 * strips any trailing version suffix and runs the XPath; the matched nodes are then narrowed by
 * position or row and their inner texts joined. The joined value is date-formatted, stripped of
 * newlines, HTML-encoded and given <br/> breaks, in that order and each only as its options ask.
 * The class holds no instance state, so the shared Current instance and its static regexes serve
 * every call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;
using FormsResource.Properties;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.FormsModel.AttributeTokens;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Resolves the tokens of a text, {xpath} over the dataset XML of an instance (e.g. {/dataset/_instance_id}); a trailing
    /// "@version$..." of a token (e.g. {/dataset/submitted_date_time@9.3$system$time}) is no part of its XPath.
    /// </summary>
    public class AttributeToken
    {
        /// <summary>
        /// Group 1 is the path, which must start with "/": "{/dataset/a}" yields "/dataset/a",
        /// while "{name}" is left alone.
        /// </summary>
        private static readonly Regex TokenRegex = new Regex(@"\{(/[^{}]+)\}");
        private static readonly Regex VersionSuffixRegex = new Regex(@"@[\d.]+(\$[^/\]]*)?$");
        private static readonly Regex RowRegex = new Regex(@"\[\d+\]");

        public static AttributeToken Current { get; } = new AttributeToken();

        public bool IsTokenWithRow(string inString)
        {
            // Null text is treated as empty and gives false; "{/dataset/items[2]/name}" gives
            // true.
            return TokenRegex.Matches(inString ?? "").Cast<Match>().Any(m => RowRegex.IsMatch(m.Groups[1].Value));
        }

        public int TestMultiTokens(XmlDocument xmldoc, string inString)
        {
            Match match = TokenRegex.Match(inString ?? "");
            // Counts nodes for the first token only, and treats an invalid XPath as zero matches.
            return match.Success && xmldoc != null ? SelectNodes(xmldoc, match.Groups[1].Value, true).Count : 0;
        }

        public string ParseTokensEncoded(XmlDocument xmldoc, string inString, cf_users user, bool keepIfNoMatch = false, string TimeZone = "UTC", int pos = -1, ConvertToLocalDateFormat ConvertToLocalDateFormat = ConvertToLocalDateFormat.ToTimeStamp, bool translateTokens = true, bool escapeEncode = false, ICollection<cf_fields> fields = null, bool replaceNewlines = true, ParseTokenOptions tokenOption = null, bool retainCurrentUserToken = false, bool removeGroupSeparators = false, int currentRow = 0, bool useGregianCal = false, bool ignoreXPathError = false, AttributeTokenParsingInfo attributeTokenParsingInfo = null)
        {
            // Always HTML-encodes each value; newlines become <br/> unless replaceNewlines is
            // false.
            return Parse(xmldoc, inString, keepIfNoMatch, TimeZone, pos, ConvertToLocalDateFormat, true, replaceNewlines, tokenOption, currentRow, ignoreXPathError);
        }

        public string ParseTokensDecoded(XmlDocument xmldoc, string inString, cf_users user, bool keepIfNoMatch = false, string TimeZone = "UTC", int pos = -1, ConvertToLocalDateFormat ConvertToLocalDateFormat = ConvertToLocalDateFormat.ToTimeStamp, bool translateTokens = true, bool escapeEncode = false, ICollection<cf_fields> fields = null, bool replaceNewlines = true, ParseTokenOptions tokenOption = null, bool retainCurrentUserToken = false, bool removeGroupSeparators = false, int currentRow = 0, bool useGregianCal = false, bool ignoreXPathError = false, AttributeTokenParsingInfo attributeTokenParsingInfo = null)
        {
            // Encodes only when escapeEncode is true, and never turns newlines into <br/>.
            return Parse(xmldoc, inString, keepIfNoMatch, TimeZone, pos, ConvertToLocalDateFormat, escapeEncode, false, tokenOption, currentRow, ignoreXPathError);
        }

        public bool IsSystemDateTimeVariable(string val)
        {
            // These are substring tests: "/dataset/_task_time" matches the key "_task_time", and
            // any path containing "$system$" matches too.
            return val != null && (val.Contains("$system$") || GetSystemTimeDateTokenMapping().Any(kvp => val.Contains(kvp.Key) || val.Contains(kvp.Value)));
        }

        /// <summary>The system time variables and the date variables beside them.</summary>
        public Dictionary<string, string> GetSystemTimeDateTokenMapping()
        {
            return new Dictionary<string, string>
            {
                { NoTranslate.STR_XPATH_INITIATOR_TIME_VALUE, NoTranslate.STR_XPATH_INITIATOR_DATE_VALUE },
                { NoTranslate.STR_XPATH_TASK_TIME_VALUE, NoTranslate.STR_XPATH_TASK_DATE_VALUE },
            };
        }

        private string Parse(XmlDocument xmldoc, string inString, bool keepIfNoMatch, string timeZone, int pos, ConvertToLocalDateFormat dateFormat, bool encode, bool replaceNewlines, ParseTokenOptions tokenOption, int currentRow, bool ignoreXPathError)
        {
            // Null text becomes empty. Without a document, the text is returned with its tokens
            // unresolved.
            if (string.IsNullOrEmpty(inString) || xmldoc == null)
                return inString ?? string.Empty;

            return TokenRegex.Replace(inString, match =>
            {
                string xPath = match.Groups[1].Value;
                List<XmlNode> nodes = SelectNodes(xmldoc, xPath, ignoreXPathError);
                // keepIfNoMatch keeps "{...}" as written; otherwise the token is replaced by an
                // empty string.
                if (nodes.Count == 0)
                    return keepIfNoMatch ? match.Value : string.Empty;

                // pos is zero-based and wins over currentRow; a pos past the last node gives an
                // empty value even with keepIfNoMatch. currentRow is one-based and is ignored when
                // out of range: with three nodes, currentRow 2 picks the second and 5 keeps all
                // three.
                if (pos >= 0)
                    nodes = pos < nodes.Count ? new List<XmlNode> { nodes[pos] } : new List<XmlNode>();
                else if (currentRow > 0 && currentRow <= nodes.Count)
                    nodes = new List<XmlNode> { nodes[currentRow - 1] };

                // Several nodes are joined, so "a", "b" and "c" give "a, b, c".
                string value = string.Join(", ", nodes.Select(n => n.InnerText));
                // The check reads the XPath text, version suffix included, not the node.
                if (IsSystemDateTimeVariable(xPath))
                    value = FormatDateTime(value, timeZone, dateFormat);
                // Runs before the <br/> step, so with both options on, newlines become spaces.
                if (tokenOption != null && tokenOption.RemoveNewlines)
                    value = value.Replace("\r\n", " ").Replace("\n", " ");
                // Encoding must come before the <br/> replacement, or the inserted tags would be
                // escaped to &lt;br/&gt;.
                if (encode)
                    value = WebUtility.HtmlEncode(value);
                if (replaceNewlines)
                    value = value.Replace("\r\n", "<br/>").Replace("\n", "<br/>");
                return value;
            });
        }

        private static List<XmlNode> SelectNodes(XmlDocument xmldoc, string xPath, bool ignoreXPathError)
        {
            try
            {
                return xmldoc.SelectNodes(VersionSuffixRegex.Replace(xPath, "")).Cast<XmlNode>().ToList();
            }
            catch (System.Xml.XPath.XPathException)
            {
                // Only XPath syntax errors are absorbed; other exceptions propagate.
                if (ignoreXPathError)
                    return new List<XmlNode>();
                throw;
            }
        }

        /// <summary>A system date/time value (UTC) shown in the process's time zone, as the format asks.</summary>
        private static string FormatDateTime(string value, string timeZone, ConvertToLocalDateFormat dateFormat)
        {
            DateTime utc;
            // Text without a zone is read as UTC, and any offset is converted to UTC. Unparsable
            // text and the No format return the value unchanged.
            if (dateFormat == ConvertToLocalDateFormat.No || !DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out utc))
                return value;
            // Both formats give UTC as "yyyy-MM-dd HH:mm:ss", with no time-zone conversion.
            if (dateFormat == ConvertToLocalDateFormat.ToUTC || dateFormat == ConvertToLocalDateFormat.ToTimeStamp)
                return utc.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

            // An empty zone id means UTC; an unknown id makes the conversion throw
            // TimeZoneNotFoundException.
            DateTime local = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(utc, string.IsNullOrEmpty(timeZone) ? "UTC" : timeZone);
            // MMDDYYYY uses a fixed invariant pattern; any other format falls back to the current
            // culture's short date and time.
            return dateFormat == ConvertToLocalDateFormat.MMDDYYYY
                ? local.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture)
                : local.ToString("g", CultureInfo.CurrentCulture);
        }
    }
}
