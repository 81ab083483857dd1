/*
 * Builds the options of a conversion of web pages to PDF files through headless Chromium (PuppeteerSharp):
 * a page given by its address or file (exports), or a form and its action history on the Forms web
 * application (e-mail attachments, saving to the repository), each printed to a file in the temp folder.
 */
namespace Obnevio.Forms.CommonUtils
{
    using System;
    using System.Configuration;
    using System.IO;
    using FormsDataObjects.SaveToObnevio;

    /// <summary>
    /// Each setter changes the one PuppeteerOptions instance and returns the builder, so calls can
    /// be chained and a later call overwrites an earlier one's value.
    /// </summary>
    public class PuppeteerOptionsBuilder
    {
        public const int DefaultTimeoutMilliseconds = 30000;
        /// <summary>
        /// 180000 ms is three minutes, set only by SetMaxTimeout. Otherwise the options keep the
        /// 30-second default.
        /// </summary>
        public const int MaxTimeoutMilliseconds = 180000;

        /// <summary>
        /// ChromiumPath is read once for each builder. When the setting is absent, the Debian path
        /// is used.
        /// </summary>
        private readonly PuppeteerOptions _Options = new PuppeteerOptions
        {
            BrowserPath = ConfigurationManager.AppSettings["ChromiumPath"] ?? "/usr/bin/chromium"
        };

        public PuppeteerOptionsBuilder SetUrl(string url)
        {
            _Options.Url = url;
            return this;
        }

        public PuppeteerOptionsBuilder SetOutputFilePath(string fileName, string folder, LFHelper.TypeImport importType)
        {
            // ".pdf" is appended to the name, so a name "report" in folder "out" becomes
            // out/report.pdf. ImportType is stored here too, and NO_FORM makes
            // MultiFormHtmlToPdfConverter skip printing the form.
            _Options.OutputFilePath = Path.Combine(folder, fileName + ".pdf");
            _Options.ImportType = importType;
            return this;
        }

        public PuppeteerOptionsBuilder SetOutputFilePath(int instanceId, int formId, LFHelper.TypeImport importType)
        {
            // For instance 12 and form 5, the name is "12_5_form_" followed by a random string.
            // This lets repeated prints of the same form land in separate files in the temp
            // folder.
            return SetOutputFilePath(TempFileName(instanceId, formId, "form"), InstallProperty.TempFileFolderPath, importType);
        }

        public PuppeteerOptionsBuilder SetOutputActionHistoryFilePath(ActionHistorySavedPlace savedPlace, int instanceId, int formId)
        {
            // The kind is "history_" plus the enum's name, so action-history files of different
            // saved places get different names.
            _Options.ActionHistoryFilePath = Path.Combine(InstallProperty.TempFileFolderPath, TempFileName(instanceId, formId, "history_" + savedPlace) + ".pdf");
            return this;
        }

        public PuppeteerOptionsBuilder SetCustomSize(int width, int height)
        {
            _Options.Width = width;
            _Options.Height = height;
            return this;
        }

        public PuppeteerOptionsBuilder SetLetterSize()
        {
            _Options.LetterSize = true;
            return this;
        }

        public PuppeteerOptionsBuilder SetMaxTimeout()
        {
            _Options.TimeoutMilliseconds = MaxTimeoutMilliseconds;
            return this;
        }

        public PuppeteerOptionsBuilder SetPrintingLanguage(string language)
        {
            _Options.Language = language;
            return this;
        }

        public PuppeteerOptionsBuilder SetFormSettings(bool entireForm, int? formWidth)
        {
            _Options.EntireForm = entireForm;
            _Options.FormWidth = formWidth;
            return this;
        }

        public PuppeteerOptionsBuilder SetFormUrl(Guid token, int instanceId, int formId, int processId, int bpId, int submissionId, string formsHost, int stepId)
        {
            // Trimming the trailing slash keeps a host ending in "/" from producing "//Print". A
            // null host gives a relative path that starts with "/Print/Form/".
            _Options.FormUrl = $"{formsHost?.TrimEnd('/')}/Print/Form/{formId}?token={token}&instanceId={instanceId}&processId={processId}&bpId={bpId}&submissionId={submissionId}&stepId={stepId}";
            return this;
        }

        public PuppeteerOptionsBuilder SetFormUrlWithUserSid(Guid token, int instanceId, int formId, int processId, int bpId, int submissionId, string formsHost, string routingResumeId, string userSid, int stepId)
        {
            SetFormUrl(token, instanceId, formId, processId, bpId, submissionId, formsHost, stepId);
            // This depends on SetFormUrl having just built the query, since it appends further
            // parameters to it. Null values become empty parameters, and each value is escaped for
            // the query string.
            _Options.FormUrl += $"&resumeId={Uri.EscapeDataString(routingResumeId ?? "")}&sid={Uri.EscapeDataString(userSid ?? "")}";
            return this;
        }

        public PuppeteerOptionsBuilder SetActionHistoryUrl(Guid token, int instanceId, string formsHost, string timeZone, bool includeActionHistory, bool savingToRepository, string title, int limit = 0)
        {
            // When the history is not wanted, the URL is null, and the converter then writes no
            // action-history file. The boolean is written as "True" or "False".
            _Options.ActionHistoryUrl = !includeActionHistory ? null :
                $"{formsHost?.TrimEnd('/')}/Print/ActionHistory/{instanceId}?token={token}&tz={Uri.EscapeDataString(timeZone ?? "")}&repository={savingToRepository}&title={Uri.EscapeDataString(title ?? "")}&limit={limit}";
            return this;
        }

        public PuppeteerOptions GetOptions()
        {
            // This returns the builder's own instance rather than a copy, so a setter called
            // afterwards also changes options already handed out.
            return _Options;
        }

        private static string TempFileName(int instanceId, int formId, string kind)
        {
            return $"{instanceId}_{formId}_{kind}_{new RandomStringGenerator().Generate(8)}";
        }
    }
}
