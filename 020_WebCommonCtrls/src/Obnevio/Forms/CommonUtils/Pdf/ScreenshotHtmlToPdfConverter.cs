/*
 * Prints one page (an export's chart image in a temp HTML file) to one PDF file whose page is the image's size.
 */
namespace Obnevio.Forms.CommonUtils
{
    using System.Collections.Generic;
    using System.IO;
    using System.Threading.Tasks;

    public class ScreenshotHtmlToPdfConverter : HtmlToPdfConverter
    {
        public ScreenshotHtmlToPdfConverter(PuppeteerOptions options) : base(options)
        {
        }

        public override async Task<List<string>> ConvertAsync()
        {
            var url = File.Exists(_Options.Url) ? new System.Uri(Path.GetFullPath(_Options.Url)).AbsoluteUri : _Options.Url;
            await PrintAsync(url, _Options.OutputFilePath);
            return new List<string> { _Options.OutputFilePath };
        }
    }
}
