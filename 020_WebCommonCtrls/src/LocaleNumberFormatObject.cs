namespace WebCommonCtrls
{
    /// <summary>
    /// The separators a locale writes numbers with.
    /// </summary>
    public class LocaleNumberFormatObject
    {
        public string ThousandsSeparator { get; set; }

        public string DecimalSeparator { get; set; }
    }
}
