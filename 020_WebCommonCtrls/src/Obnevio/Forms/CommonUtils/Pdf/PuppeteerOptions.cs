/*
 * What a headless-browser conversion of web pages to PDF files is to do: the pages, the files, the page
 * size, the language and the time allowed. PuppeteerOptionsBuilder fills it in.
 */
namespace Obnevio.Forms.CommonUtils
{
    public class PuppeteerOptions
    {
        public string Url { get; set; }
        public string FormUrl { get; set; }
        public string ActionHistoryUrl { get; set; }
        public string OutputFilePath { get; set; }
        public string ActionHistoryFilePath { get; set; }
        public LFHelper.TypeImport ImportType { get; set; }
        public int? Width { get; set; }
        public int? Height { get; set; }
        public bool LetterSize { get; set; }
        public bool EntireForm { get; set; }
        public int? FormWidth { get; set; }
        public string Language { get; set; }
        public int TimeoutMilliseconds { get; set; } = PuppeteerOptionsBuilder.DefaultTimeoutMilliseconds;

        /// <summary>The Chromium program, from the setting ChromiumPath (by default Debian's /usr/bin/chromium).</summary>
        public string BrowserPath { get; set; }
    }
}
