using System;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// Describes the state of automatic domain group synchronization.
    /// </summary>
    public class ADGSState
    {
        /// <summary>
        /// The date/time when ADGS last ran, if any.  Null if no ADGS state has ever been recorded.
        /// </summary>
        public Nullable<DateTime> LastAttempted { get; set; }

        /// <summary>
        /// The result of the last attempt to run ADGS, or <see cref="ADGSResult.NotAttempted"/> if no ADGS state has ever been recorded, or <see cref="ADGSResult.Success"/> if ADGS has been run but succeeded
        /// </summary>
        public ADGSResult Result { get; set; }
    }
}
