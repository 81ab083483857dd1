/*
 * Prints an instance's action history (when asked) and its form (unless no form is to be saved) to PDF
 * files: the action history's file first, then the form's.
 */
namespace Obnevio.Forms.CommonUtils
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public class MultiFormHtmlToPdfConverter : HtmlToPdfConverter
    {
        private readonly int _InstanceId;
        private readonly int _BpId;
        private readonly bool _FromAspNet;

        public MultiFormHtmlToPdfConverter(int instanceId, int bpId, PuppeteerOptions options, bool fromAspNet = false) : base(options)
        {
            _InstanceId = instanceId;
            _BpId = bpId;
            _FromAspNet = fromAspNet;
        }

        public override async Task<List<string>> ConvertAsync()
        {
            var files = new List<string>();
            if (!string.IsNullOrEmpty(_Options.ActionHistoryUrl))
            {
                await PrintAsync(_Options.ActionHistoryUrl, _Options.ActionHistoryFilePath);
                files.Add(_Options.ActionHistoryFilePath);
            }
            if (!string.IsNullOrEmpty(_Options.FormUrl) && _Options.ImportType != LFHelper.TypeImport.NO_FORM)
            {
                await PrintAsync(_Options.FormUrl, _Options.OutputFilePath);
                files.Add(_Options.OutputFilePath);
            }
            return files;
        }
    }
}
