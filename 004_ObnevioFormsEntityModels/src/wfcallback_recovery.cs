/*
 * Entity that stores a workflow message as data-contract XML for recovery, tagged with its kind.
 * It also carries an identifier: the callback's operation GUID, or a fresh GUID for start-process
 * requests.
 */
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels.Helper;
using System;

namespace Obnevio.Forms.EntityModels
{
    public class wfcallback_recovery : IAggregateRoot
    {
        public int id { get; set; }
        public DateTime date_saved { get; set; }
        public Nullable<Guid> unique_id { get; set; }
        public String xml_content { get; set; }

        public WorkflowRecoveryType type { get; set; }

        /// <summary>
        /// Leaves every property at its default.
        /// </summary>
        public wfcallback_recovery() { }

        public wfcallback_recovery(RoutingCallbackNotification request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            this.xml_content = DataContractSerializeHelper.DataContractSerializeObject(request);
            this.type = WorkflowRecoveryType.WorkflowCallback;
            // Stays Guid.Empty when Event or OperationId is missing or not a valid GUID.
            this.unique_id = Guid.Empty;
            if (Guid.TryParse(request?.Event?.OperationId, out Guid guid))
            {
                this.unique_id = guid;
            }
        }

        public wfcallback_recovery(RoutingRequestParameters request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            this.xml_content = DataContractSerializeHelper.DataContractSerializeObject(request);
            this.type = WorkflowRecoveryType.WorkflowStartProcess;
            // A new GUID per instance, so saving the same request twice yields two distinct
            // identifiers.
            this.unique_id = Guid.NewGuid();
        }


    }


}
