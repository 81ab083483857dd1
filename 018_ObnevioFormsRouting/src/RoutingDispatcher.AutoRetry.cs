using System;
using System.Collections.Generic;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;

namespace Obnevio.Forms.Routing
{
    public partial class RoutingDispatcher
    {
        /// <summary>
        /// After a step ran: a worker instance the step left suspended by an error, that the auto retry may take up
        /// (option AutoRetry on, its default; a workflow step not when AutoRetryExcludeWorkFlow is on), is logged as waiting
        /// for the auto retry, which resumes suspended instances with autoRetrying set.
        /// </summary>
        private void HandleAutoRetry(KeyValuePair<int, FlowObject> currentStep)
        {
            if (!RoutingContext.RoutingProcessInstanceList.TryGetValue(currentStep.Key, out var workerInstance) || workerInstance == null)
            {
                return;
            }
            using (IOptionRepository optionRepository = new global::Forms.Persistence.EntityFramework.Repositories.OptionRepository(AppContext))
            {
                bool autoRetry = !"false".Equals(optionRepository.GetFormsOptions(OptionKeys.AutoRetry), StringComparison.OrdinalIgnoreCase);
                if (autoRetry && workerInstance.IsValidForAutoRetry(optionRepository.GetAutoRetryExcludeWorkFlow()))
                {
                    FormsLoggingService.Current.LogInfo(AppContext, $"Step {currentStep.Value.StepId} of worker instance {currentStep.Key} (main instance {RoutingContext.MainProcessInstanceId}) is suspended and waits for the auto retry.");
                }
            }
        }
    }
}
