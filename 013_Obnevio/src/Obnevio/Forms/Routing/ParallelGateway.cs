using Obnevio.Forms.CommonUtils;
using FormsModel.RoutingModels;
using FormsModel.RoutingModels.FlowObjects;
using Obnevio.Forms.EntityModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using WebCommonCtrls;

namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "parallelGateway", Namespace = "")]
    public class ParallelGateway : Gateway, IMergeSupportingFlow
    {
        /// <summary>
        /// Last step id before gateway step.
        /// Get and set the value from/to database.
        /// This is used for checking the previous step in check-in.
        /// </summary>
        public int PreviousStepId { get; set; }

        /// <summary>
        /// Get and set the export data.
        /// </summary>
        [DataMember(Name = "preStepCount", EmitDefaultValue = false)]
        public int PreviousStepCount { get; set; }

        /// <summary>
        /// Get and set the value from/to database.
        /// </summary>
        public int[] MergedInstanceIdList { get; set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ParallelGateway() { }

        /// <summary>
        /// Constructor with direction
        /// </summary>
        /// <param name="direction">GatewayDirection</param>
        public ParallelGateway(GatewayDirection direction) : base(direction) { }

        public override string ObjectName
        {
            get { return FormsResource.Properties.Resources.STR_AND_GATEWAY; }
        }

        /// <summary>
        /// Create new instance of a routing process with a step subsequent to the gateway.
        /// Then check-out the instance to start routing assigned to that user
        /// <param name="instanceId">Process instance Id of this step</param>
        /// <param name="seqFlowList">Array containing all the sequence flows subsequent to the gateway</param>
        /// <param name="routingContext">Routing context of the process</param>
        /// </summary>
        internal override void GetAllSplitSubsequentSteps(int instanceId, List<SequenceFlow> seqFlowList, IRoutingContext routingContext)
        {
            foreach (SequenceFlow seqFlow in seqFlowList)
            {
                AddNewDivergingProcessInstance(instanceId, seqFlow, routingContext);
            }

            // End the source
            IsSplit = true;
            routingContext.DeleteSourceInstance(instanceId);
        }

        /// <summary>
        /// Keep track of the info of merged instances into a converging table in database.
        /// Setting the merge info into the calling instance.
        /// <param name="instanceId">Process instance Id of this step</param>
        /// <param name="routingContext">Routing context of the process</param>
        /// <returns>True if merge is done, otherwise false.</returns>
        /// </summary>
        internal override bool MergeChecking(int instanceId, IRoutingContext routingContext)
        {
            // Try updating the converging info, if success (1 is return), then check if the merging is done (read i.e. CheckToResetConvergingInfo)
            using (CymeTixEntities db = new CymeTixEntities())
            {
                if (UpdateConvergingInfo(routingContext.MainProcessInstanceId, ProcessId, StepId, PreviousStepId, instanceId, db) != 1)
                {
                    return false;
                }
                return CheckToResetConvergingInfo(routingContext.MainProcessInstanceId, ProcessId, StepId, PreviousStepCount, db) == 1;
            }

        }

        /// <summary>
        /// Update the convergence info table for the information of AND converging workers.
        /// </summary>
        /// <param name="mainProcInstId">The main process instance ID of the submission.</param> 
        /// <param name="processId">The ID of the routing process.</param> 
        /// <param name="stepId">The step ID of the gateway step.</param>
        /// <param name="prevStepId">The previous step ID of the gateway step.</param>
        /// <param name="workerInstanceId">The ID of worker instance being converged.</param>
        /// <param name="_db">The CymeTixEntities database (this is for unit testing).</param>
        /// <param name="retryCount">The db operation retry count.</param>
        /// <returns>Return a value of 1 if converging info is updated successfully, otherwise 0.</returns>
        private int UpdateConvergingInfo(int mainProcInstId, int processId, int stepId, int prevStepId, int workerInstanceId, IFormsEntities _db, int retryCount = 0)
        {
            bool originalValue = EntityModelHelper.SuspendExecutionStrategy;
            try
            {
                EntityModelHelper.SuspendExecutionStrategy = true;
                System.Data.Entity.Core.Objects.ObjectParameter returnValue = new System.Data.Entity.Core.Objects.ObjectParameter("return_value", typeof(decimal));
                using (var transaction = new System.Transactions.TransactionScope())
                {
                    _db.AddNewConvergingInfo(mainProcInstId, processId, stepId, prevStepId, workerInstanceId, returnValue);
                    transaction.Complete();
                }
                return Convert.ToInt32(returnValue.Value);
            }
            catch (Exception sqlEx)
            {
                SqlException e = EntityModelHelper.GetSQLException(sqlEx);
                if (retryCount != 30 && e != null && SQLErrors.RetrySqlErrors(e))
                {
                    Thread.Sleep(new Random().Next(100, 300));
                    return UpdateConvergingInfo(mainProcInstId, processId, stepId, prevStepId, workerInstanceId, _db, ++retryCount);
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                EntityModelHelper.SuspendExecutionStrategy = originalValue;
            }
        }

        /// <summary>
        /// Check the current number of converging instances is qualified.
        /// </summary>
        /// <param name="submissionId">The submission ID of the routing process.</param>
        /// <param name="processId">The routing process ID.</param>
        /// <param name="stepId">The gateway step ID.</param>
        /// <param name="previousStepCount">The count of previous sequence flows.</param>
        /// <param name="_db">The CymeTixEntities database (this is for unit testing).</param>
        /// <param name="retryCount">The db operation retry count.</param>
        /// <returns>Return 1 if from db the convergence is qualified, due to the number of instances >= prevSeqFlowCount</returns>
        private int CheckToResetConvergingInfo(int submissionId, int processId, int stepId, int previousStepCount, IFormsEntities _db, int retryCount = 0)
        {
            bool originalValue = EntityModelHelper.SuspendExecutionStrategy;
            try
            {
                EntityModelHelper.SuspendExecutionStrategy = true;
                System.Data.Entity.Core.Objects.ObjectParameter returnValue = new System.Data.Entity.Core.Objects.ObjectParameter("return_value", typeof(decimal));
                using (var transaction = new System.Transactions.TransactionScope())
                {
                    _db.CheckToResetConvergingInfo(submissionId, processId, stepId, previousStepCount, returnValue);
                    transaction.Complete();
                }
                return Convert.ToInt32(returnValue.Value);
            }
            catch (Exception sqlEx)
            {
                SqlException e = EntityModelHelper.GetSQLException(sqlEx);
                if (retryCount != 30 && e != null && SQLErrors.RetrySqlErrors(e))
                {
                    Thread.Sleep(new Random().Next(100, 300));
                    return CheckToResetConvergingInfo(submissionId, processId, stepId, previousStepCount, _db, ++retryCount);
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                EntityModelHelper.SuspendExecutionStrategy = originalValue;
            }
        }


        protected override string GetDetailedConvergingGatewayType()
        {
            return "para-con";
        }

        protected override string GetDetailedDivergingGatewayType()
        {
            return "para-div";
        }

        public override void Validate(List<RoutingValidationError> routingErrors, RoutingProcess process, ref List<SequenceFlow> seqFlowList, List<RoutingProcess> allProcesses)
        {
            base.Validate(routingErrors, process, ref seqFlowList, allProcesses);

            CheckCountOfSeqlFlowAndReportError(routingErrors, process.Name, process, process.RoutingElements, seqFlowList);
        }
    }
}
