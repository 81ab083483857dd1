using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WebCommonCtrls
{
    public static class LocaleNumberFormat
    {
        /// <summary>
        /// The number separators of every culture the framework knows, by culture name (en-US).
        /// </summary>
        public static readonly Dictionary<string, LocaleNumberFormatObject> LocaleToNumberFormatDict =
            CultureInfo.GetCultures(CultureTypes.AllCultures)
                .Where(c => !string.IsNullOrEmpty(c.Name) && !c.IsNeutralCulture)
                .GroupBy(c => c.Name, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(
                    g => g.Key,
                    g => new LocaleNumberFormatObject
                    {
                        ThousandsSeparator = g.First().NumberFormat.NumberGroupSeparator,
                        DecimalSeparator = g.First().NumberFormat.NumberDecimalSeparator
                    },
                    StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Puts the separator between each group of three digits of an integer part: 1234567 to
        /// 1,234,567. A leading sign stays in front.
        /// </summary>
        public static string AddThousandsSeparators(string integerPart, string separator)
        {
            if (string.IsNullOrEmpty(integerPart))
            {
                return integerPart;
            }
            string sign = integerPart[0] == '-' || integerPart[0] == '+' ? integerPart.Substring(0, 1) : "";
            string digits = integerPart.Substring(sign.Length);
            var groups = new List<string>();
            for (int end = digits.Length; end > 0; end -= 3)
            {
                int start = Math.Max(0, end - 3);
                groups.Insert(0, digits.Substring(start, end - start));
            }
            return sign + string.Join(separator ?? "", groups);
        }
    }
}
