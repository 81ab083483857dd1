using Obnevio.Forms.CommonUtils;

namespace FormsConfig.Infrastructure
{
    /// <summary>
    /// Class to hold sub tasks result of an operation
    /// </summary>
    public class SetDBResult
    {
        /// <summary>
        /// Gets or sets a value indicating whether sets database has been created.
        /// </summary>
        public bool DbCreated { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Forms needs to restart the routing service or not.
        /// </summary>
        public bool NeedRestartRoutingService { get; set; }

        /// <summary>
        /// Gets or set the DatabaseInfo.
        /// </summary>
        public DatabaseInfo DbInfo { get; set; }
    }
}
