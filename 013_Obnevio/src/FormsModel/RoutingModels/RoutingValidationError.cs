using System;
using System.Collections.Generic;

namespace FormsModel.RoutingModels
{
    /// <summary>
    /// Represents routing validation error.
    /// </summary>
    public class RoutingValidationError
    {
        /// <summary>
        /// Gets or sets the list of routing objects.
        /// </summary>
        public List<RoutingObjectIdentifier> RoutingObjects { get; set; }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets the raw error message.
        /// </summary>
        public string RawErrorMessage { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RoutingValidationError"/> class.
        /// </summary>
        /// <param name="pgid">The process GUID.</param>
        /// <param name="pid">The process id.</param>
        /// <param name="sgid">The step GUID.</param>
        /// <param name="sid">The step id.</param>
        /// <param name="rgid">The reminder GUID.</param>
        /// <param name="rid">The reminder id.</param>
        /// <param name="errMsg">The error message.</param>
        /// <param name="rawErrMsg">The raw error message.</param>
        public RoutingValidationError(Guid? pgid, int pid, Guid? sgid, int sid, Guid? rgid, int rid, string errMsg, string rawErrMsg)
        {
            RoutingObjects = new List<RoutingObjectIdentifier>()
            {
                new RoutingObjectIdentifier()
                {
                    ProcessGuid = pgid,
                    ProcessId = pid,
                    StepGuid = sgid,
                    StepId = sid,
                    ReminderGuid = rgid,
                    ReminderId = rid
                }
            };
            ErrorMessage = errMsg;
            RawErrorMessage = rawErrMsg;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RoutingValidationError" /> class.
        /// </summary>
        /// <param name="pgid">The process GUID.</param>
        /// <param name="pid">The process id.</param>
        /// <param name="sgid">The step GUID.</param>
        /// <param name="sid">The step id.</param>
        /// <param name="errMsg">The error message.</param>
        /// <param name="rawErrMsg">The raw error message.</param>
        public RoutingValidationError(Guid? pgid, int pid, Guid? sgid, int sid, string errMsg, string rawErrMsg)
        {
            RoutingObjects = new List<RoutingObjectIdentifier>()
            {
                new RoutingObjectIdentifier()
                {
                    ProcessGuid = pgid,
                    ProcessId = pid,
                    StepGuid = sgid,
                    StepId = sid
                }
            };
            ErrorMessage = errMsg;
            RawErrorMessage = rawErrMsg;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RoutingValidationError" /> class.
        /// </summary>
        /// <param name="pgid">The process GUID.</param>
        /// <param name="pid">The process id.</param>
        /// <param name="errMsg">The error message.</param>
        /// <param name="rawErrMsg">The raw error message.</param>
        public RoutingValidationError(Guid? pgid, int pid, string errMsg, string rawErrMsg)
        {
            RoutingObjects = new List<RoutingObjectIdentifier>()
            {
                new RoutingObjectIdentifier()
                {
                    ProcessGuid = pgid,
                    ProcessId = pid
                }
            };
            ErrorMessage = errMsg;
            RawErrorMessage = rawErrMsg;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RoutingValidationError"/> class.
        /// </summary>
        /// <param name="routingIds">The list of routing identifiers.</param>
        /// <param name="errMsg">The error message.</param>
        /// <param name="rawErrMsg">The raw error message.</param>
        public RoutingValidationError(List<RoutingObjectIdentifier> routingIds, string errMsg, string rawErrMsg)
        {
            RoutingObjects = routingIds;
            ErrorMessage = errMsg;
            RawErrorMessage = rawErrMsg;
        }
    }
}
