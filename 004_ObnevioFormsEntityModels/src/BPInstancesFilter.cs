/*
 * The filter of an instance table or metric: which instances to retrieve, the milestone or step to
 * narrow to, and the condition (with an optional post-processing one) built from the report filter.
 */
using System;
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
    }
}
