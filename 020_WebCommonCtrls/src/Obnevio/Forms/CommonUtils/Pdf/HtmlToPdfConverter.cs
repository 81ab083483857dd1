/*
 * Prints web pages to PDF files through headless Chromium (PuppeteerSharp), the program named by the
 * options. Each derived converter decides which pages to print and answers the files it wrote.
 */
namespace Obnevio.Forms.CommonUtils
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using PuppeteerSharp;
    using PuppeteerSharp.Media;

    public abstract class HtmlToPdfConverter
    {
        protected readonly PuppeteerOptions _Options;

        protected HtmlToPdfConverter(PuppeteerOptions options)
        {
            _Options = options;
        }

        public abstract Task<List<string>> ConvertAsync();

        public List<string> Convert()
        {
            // Task.Run starts ConvertAsync on a thread-pool thread, so blocking here does not wait
            // on the caller's synchronization context. GetAwaiter().GetResult() rethrows the first
            // exception unwrapped rather than as an AggregateException.
            return Task.Run(ConvertAsync).GetAwaiter().GetResult();
        }

        protected async Task PrintAsync(string url, string outputFilePath)
        {
            var launch = new LaunchOptions
            {
                Headless = true,
                ExecutablePath = _Options.BrowserPath,
                Args = new[] { "--no-sandbox", "--disable-gpu", "--allow-file-access-from-files" },
                Timeout = _Options.TimeoutMilliseconds
            };
            // Every call launches and disposes its own Chromium process, so a converter that
            // prints two pages starts the browser twice.
            using (var browser = await Puppeteer.LaunchAsync(launch))
            using (var page = await browser.NewPageAsync())
            {
                if (!string.IsNullOrEmpty(_Options.Language))
                {
                    // The Accept-Language header goes with the page's requests, so a server that
                    // picks its language from it renders the page in that language.
                    await page.SetExtraHttpHeadersAsync(new Dictionary<string, string> { { "Accept-Language", _Options.Language } });
                }
                // Navigation waits for the load event within the same timeout. A page that doesn't
                // load throws here, before any file is written.
                await page.GoToAsync(url, _Options.TimeoutMilliseconds, new[] { WaitUntilNavigation.Load });
                var pdf = new PdfOptions { PrintBackground = true };
                // A custom size needs both width and height and takes precedence over LetterSize.
                // For example, 800 by 600 gives "800px" and "600px", and only the first page is
                // printed. With neither option set, no page size is given here.
                if (_Options.Width.HasValue && _Options.Height.HasValue)
                {
                    pdf.Width = _Options.Width.Value + "px";
                    pdf.Height = _Options.Height.Value + "px";
                    pdf.PageRanges = "1";
                }
                else if (_Options.LetterSize)
                {
                    pdf.Format = PaperFormat.Letter;
                }
                await page.PdfAsync(outputFilePath, pdf);
            }
        }
    }
}
