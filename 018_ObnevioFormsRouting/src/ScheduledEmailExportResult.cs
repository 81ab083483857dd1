using System.IO;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// The export file of a scheduled report: its name and its content, shared by the e-mail and the save to the
    /// repository of one schedule run.
    /// </summary>
    public class ScheduledEmailExportResult
    {
        public string FileName { get; set; }

        public Stream FileStream { get; set; }
    }
}
