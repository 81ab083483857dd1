using System;

namespace Obnevio.Forms.Routing
{
    public enum RoutingMode
    {
        /// <summary>
        /// Start new instance for new submission in routing engine
        /// </summary>
        Normal = 1,
        /// <summary>
        /// Resume routing instance with all existing instance waiting in worker instance queue
        /// </summary>
        SubmissionRecovery,
        /// <summary>
        /// All overflow submissions are sent to routing engine as same as Submission Recovery
        /// </summary>
        [Obsolete("All overflow submissions are sent to routing engine as same as submission recovery")]
        OverflowSubmissions,
        /// <summary>
        /// Resume early branch worker instance of the main instance load from database
        /// Router will NOT distinguish main worker instance and early branch worker instance from cache
        /// </summary>
        Timer,
        /// <summary>
        /// Carry over data for process restart
        /// </summary>
        WorkflowStartProcess
    }
}
