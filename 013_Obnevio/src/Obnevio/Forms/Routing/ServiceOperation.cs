/*
 * The abstract base for routing service steps, serialized as service and listing four subtypes as
 * known types so that a derived instance can be written and read through a base-typed member. Each
 * subtype supplies Execute, Validate and a service-type string. OperationStarted lets internal
 * code subscribe, and it is raised through OnOperationStarted.
 */
using System.Runtime.Serialization;
using Obnevio.Forms.EntityModels;
using System.Collections.Generic;
using FormsModel.RoutingModels;

namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "service", Namespace = "")]
    [KnownType(typeof(EmailService))]
    [KnownType(typeof(WebHookService))]
    [KnownType(typeof(LFWorkflowService))]
    [KnownType(typeof(SaveToObnevioService))]
    public abstract class ServiceOperation : BaseModel
    {
        internal delegate void ServiceOperationStartedHandler(object sender, ServiceOperationEventArgs e);

        internal event ServiceOperationStartedHandler OperationStarted;

        internal void OnOperationStarted(ServiceOperationEventArgs e)
        {
            OperationStarted?.Invoke(this, e);
        }

        /// <summary>
        /// Results come back through the bool return value and the historyContext out parameter.
        /// WebHookService returns false and a null context.
        /// </summary>
        protected internal abstract bool Execute(int instanceId, IRoutingContext routingContex, RoutingInstanceStatus OriginalStatus, out FormsHistoryContext historyContext);

        /// <summary>
        /// seqFlowList is passed by ref, so an implementation may replace the caller's list and not
        /// only change it.
        /// </summary>
        internal abstract void Validate(List<RoutingValidationError> routingErrors, RoutingProcess process, ref List<SequenceFlow> seqFlowList, ServiceTask parentTask, List<RoutingProcess> allProcesses);

        internal abstract string GetServiceType();
    }
}
