using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using FormsModel.RoutingModels;
using FormsResource.Properties;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;

namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "exclusiveGateway", Namespace = "")]
    public class ExclusiveGateway : Gateway
    {
        public override string ObjectName
        {
            get { return Resources.STR_XOR_GATEWAY; }
        }

        public ExclusiveGateway()
        {
        }

        public ExclusiveGateway(GatewayDirection direction)
            : base(direction)
        {
        }

        internal override void GetAllSplitSubsequentSteps(int instanceId, List<SequenceFlow> seqFlowList, IRoutingContext routingContext)
        {
            // XorGateway takes the first sequence flow whose condition matches
            List<SequenceFlow> seqFlowlistWithoutDefault = seqFlowList.Where(sf => !sf.IsDefault).ToList();
            XmlDocument datasetInXml = routingContext.GetDataSetInXml();
            foreach (SequenceFlow seqFlow in seqFlowlistWithoutDefault)
            {
                if (seqFlow.EvaluteCondition(datasetInXml))
                {
                    AddNewDivergingProcessInstance(instanceId, seqFlow, routingContext);
                    IsSplit = true;
                    return;
                }
            }

            SequenceFlow defaultSeqFlow = seqFlowList.FirstOrDefault(sf => sf.IsDefault);

            // if not Sequence Flow matches, use default SeqFlow
            if (defaultSeqFlow != null)
            {
                AddNewDivergingProcessInstance(instanceId, defaultSeqFlow, routingContext);
                IsSplit = true;
            }

            routingContext.DeleteSourceInstance(instanceId);
        }

        internal override bool MergeChecking(int instanceId, IRoutingContext routingContext)
        {
            // XorGateway always merge
            return true;
        }

        protected override string GetDetailedConvergingGatewayType()
        {
            return "excl-con";
        }

        protected override string GetDetailedDivergingGatewayType()
        {
            return "excl-div";
        }

        public override void Validate(List<RoutingValidationError> routingErrors, RoutingProcess process, ref List<SequenceFlow> seqFlowList, List<RoutingProcess> allProcesses)
        {
            base.Validate(routingErrors, process, ref seqFlowList, allProcesses);

            var outgoingSeqFlows = CheckCountOfSeqlFlowAndReportError(routingErrors, process.Name, process, process.RoutingElements, seqFlowList);

            if (GatewayDirection == GatewayDirection.Diverging)
            {
                // every non-default outgoing flow of an xor gateway needs a condition
                if (outgoingSeqFlows.Any(sfl => !sfl.IsDefault && string.IsNullOrEmpty(sfl.ConditionExpression)))
                {
                    string message = string.Format(Resources.STR_VALIDATE_NO_DEFAULT_OUTFLOW_FOR_GATEWAY, this.Name, process.Name);

                    var noDefaultError = CreateRoutingError(process, message, nameof(Resources.STR_VALIDATE_NO_DEFAULT_OUTFLOW_FOR_GATEWAY));
                    routingErrors.Add(noDefaultError);
                }
            }
        }

        public override void Skip(int instanceId, IRoutingContext routingContext, string comment)
        {
            var wInstance = routingContext.RoutingProcessInstanceList[instanceId];

            // Update the status of current gateway to skipped == 6
            if (GatewayDirection == GatewayDirection.Converging)
            {
                // Update the status of current gateway to merged == 7
                // and do not add convergence records
                wInstance.status = RoutingInstanceStatus.Merged;
            }
            else
            {
                wInstance.status = RoutingInstanceStatus.Skipped;
            }

            wInstance.CompleteHistoryForSkip(comment, cf_users.GetSingleUserById(_AppContext, routingContext.CurrentLogonFormUser).GetLatestSnapshot());
           
            // Go to next steps
            GetAllSubsequentSteps(instanceId, routingContext);
            wInstance.MarkAsDeleted();
        }
    }
}
