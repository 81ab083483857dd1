using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace WebCommonCtrls
{
    /// <summary>
    /// Helpers for the stored text of variables. A choice value is stored as
    /// "&lt;checked&gt;a,b&lt;unchecked&gt;c&lt;other&gt;text": each tag's data runs to the next tag.
    /// </summary>
    public static class StringUtility
    {
        private static readonly string[] _Tags = { "<checked>", "<unchecked>", "<other>" };

        /// <summary>
        /// Replaces every entry equal to oldValue by newValue, in place.
        /// </summary>
        public static void ReplaceInArray(IList<string> values, string oldValue, string newValue)
        {
            if (values == null)
            {
                return;
            }
            for (int i = 0; i < values.Count; i++)
            {
                if (values[i] == oldValue)
                {
                    values[i] = newValue;
                }
            }
        }

        /// <summary>
        /// The text without the characters XML 1.0 doesn't allow.
        /// </summary>
        public static string GetValidXmlString(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            var result = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (char.IsHighSurrogate(c) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1]))
                {
                    result.Append(c).Append(text[++i]);
                }
                else if (XmlConvert.IsXmlChar(c))
                {
                    result.Append(c);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// The data of a tag in a choice value, up to the next tag; null when the tag is absent.
        /// </summary>
        public static string GetXMLTagData(string value, string tag)
        {
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(tag))
            {
                return null;
            }
            int start = value.IndexOf(tag);
            if (start < 0)
            {
                return null;
            }
            start += tag.Length;
            int end = value.Length;
            foreach (string other in _Tags)
            {
                int next = value.IndexOf(other, start);
                if (next >= 0 && next < end)
                {
                    end = next;
                }
            }
            return value.Substring(start, end - start);
        }

        /// <summary>
        /// The checked options of a choice value and, when "other" is chosen, its text, or
        /// otherBlank when that text is empty. A value without tags is one plain option.
        /// </summary>
        public static List<string> GetCheckboxValuesAsList(string value, string otherBlank)
        {
            return _GetChecked(value, true, otherBlank);
        }

        /// <summary>
        /// The checked options of a choice value, joined by ", "; the "other" text is included when
        /// includeOther is set.
        /// </summary>
        public static string GetOnlyChecked(string value, bool includeOther, string otherBlank)
        {
            if (value == null)
            {
                return null;
            }
            return string.Join(", ", _GetChecked(value, includeOther, otherBlank));
        }

        /// <summary>
        /// The names of the files of an upload value, a comma-separated list; null when empty.
        /// </summary>
        public static List<string> GetFileNames(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }
            return value.Split(',').Select(n => n.Trim()).Where(n => n.Length > 0).ToList();
        }

        private static List<string> _GetChecked(string value, bool includeOther, string otherBlank)
        {
            var result = new List<string>();
            if (string.IsNullOrEmpty(value))
            {
                return result;
            }
            string checkedData = GetXMLTagData(value, "<checked>");
            if (checkedData == null && value.IndexOf("<other>") < 0 && value.IndexOf("<unchecked>") < 0)
            {
                result.Add(value);
                return result;
            }
            if (!string.IsNullOrEmpty(checkedData))
            {
                result.AddRange(checkedData.Split(',').Where(d => !string.IsNullOrWhiteSpace(d)));
            }
            string other = GetXMLTagData(value, "<other>");
            if (includeOther && other != null)
            {
                result.Add(string.IsNullOrWhiteSpace(other) ? otherBlank : other);
            }
            return result;
        }
    }
}
