namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// Helpers of the licence and of the save-to-repository jobs. Callers that name the import types alone import
    /// them with "using static".
    /// </summary>
    public class LFHelper
    {
        public static LFHelper Current { get; } = new LFHelper();

        /// <summary>
        /// Whom the valid licence is issued to; throws the licence errors when there is none.
        /// </summary>
        public string GetLFLicenseTo()
        {
            return License.LoadValidLicense().DocumentElement.GetAttribute("licensedTo");
        }

        /// <summary>
        /// What a document saved to the repository is made of.
        /// </summary>
        public enum TypeImport
        {
            NO_FORM,
            TIFF,
            PDF,
            EXCEL,
            CSV,
            Disk,
            EMAIL_INLINE_ACTION_HISTORY,
            EMAIL_INLINE_COMBINED
        }
    }
}
