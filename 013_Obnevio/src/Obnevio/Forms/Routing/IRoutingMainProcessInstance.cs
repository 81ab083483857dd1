using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Main Process Instance provides the method to cancel process instances and "terminate" end event
    /// Terminate end event behaves difference from regular end event for cancel functionality
    /// Routing Model is not supposed to call directly or indirectly to routing engine main instance to avoid nested calls.
    /// </summary>
    public interface IRoutingMainProcessInstance
    {
        /// <summary>
        /// main instance id
        /// </summary>
        int MainProcessInstanceId { get; set; }
        /// <summary>
        /// bp id
        /// </summary>
        int ProcessId { get; set; }
        /// <summary>
        /// initiator id
        /// </summary>
        string ProcessInitiator { get; set; }
        /// <summary>
        /// parent main instance id if exists
        /// </summary>
        int RefMainProcessInstanceId { get; set; }
        /// <summary>
        /// Clean up timer for main worker instance.
        /// </summary>
        void CleanUpTimer();
        /// <summary>
        /// Cancel process instance
        /// </summary>
        /// <param name="usersCancelling">User object of who requests cancelling</param>
        /// <param name="cancelMode">How the instance canceled</param>
        /// <param name="retryCount">how many times the  BP Configured to retry</param>
        /// <param name="routingContext">Routing context</param>
        /// <param name="userComment">Custom message about this cancel</param>
        void CancelProcessInstance(cf_users usersCancelling, BPInstanceCancelMode cancelMode = BPInstanceCancelMode.ByUser, int retryCount = 0, IRoutingContext routingContext = null, string userComment = null);
        /// <summary>
        /// Get main instance status based on cancel mode
        /// </summary>
        /// <param name="cancelMode">Cancel mode</param>
        /// <returns>BP status to set on that cancel mode</returns>
        RoutingMainInstanceStatus GetMainInstanceStatusByCancelMode(BPInstanceCancelMode cancelMode);
        /// <summary>
        /// Terminate instance that's in wait state.
        /// </summary>
        /// <param name="usersCancelling">user who canceling the instance</param>
        /// <param name="mainInstance">main instance</param>
        void TerminateWorkerInstance(cf_users usersCancelling, cf_bp_main_instances mainInstance);
        void UpdateMainInstanceCancelAuditInfo(cf_bp_main_instances mainInstance, BPInstanceCancelMode cancelMode, string userComment);
    }
}
