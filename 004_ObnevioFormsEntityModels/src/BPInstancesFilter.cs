/*
 * The filter of an instance table or metric: which instances to retrieve, the milestone or step to
 * narrow to, and the condition (with an optional post-processing one) built from the report filter.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels
{
    public class BPInstancesFilter : DateFilter
    {
        public InstanceRetrievalMode RetrievalMode { get; set; }

        public int MilestoneId { get; set; }

        public int StepId { get; set; }

        public bool FilterOnMilestone { get; set; }

        public bool FilterOnStep { get; set; }

        public Expression<Func<cf_bp_main_instances, bool>> filterExpression;

        public Expression<Func<cf_bp_main_instances, bool>> postProcessingExpression;

        public bool requiresPostProcessing;

        /// <summary>
        /// Set when appended filters narrow to two different milestones or steps, so that no instance is left.
        /// </summary>
        public bool FilterConflict { get; private set; }

        /// <summary>
        /// Takes the retrieval mode and the milestone (Stage) or step to narrow to from a drill-down filter in its JSON
        /// form (one object, or several separated by commas). A filter in the DataFilter form (with a rootOperator)
        /// holds none of them; its conditions go into filterExpression.
        /// </summary>
        public void AppendFilter(string extraFilter)
        {
            if (string.IsNullOrWhiteSpace(extraFilter) || extraFilter.Contains("rootOperator"))
            {
                return;
            }
            foreach (var jsonFilter in JsonConvert.DeserializeObject<List<JsonFilter>>("[" + extraFilter + "]"))
            {
                if (jsonFilter == null)
                {
                    continue;
                }
                if (jsonFilter.RetrievalMode != InstanceRetrievalMode.DEFAULT)
                {
                    RetrievalMode = jsonFilter.RetrievalMode;
                }
                if (jsonFilter.Stage > 0)
                {
                    FilterConflict |= FilterOnMilestone && MilestoneId != jsonFilter.Stage;
                    MilestoneId = jsonFilter.Stage;
                    FilterOnMilestone = true;
                }
                if (jsonFilter.Step > 0)
                {
                    FilterConflict |= FilterOnStep && StepId != jsonFilter.Step;
                    StepId = jsonFilter.Step;
                    FilterOnStep = true;
                }
            }
        }
    }
}
