/*
 * Two choices for a report: keep the target, or override it by upload.
 */
namespace Obnevio.Forms.Api.DataContract
{
    public enum ReportAction
    {
        KeepTarget,
        OverrideByUpload
    }
}
