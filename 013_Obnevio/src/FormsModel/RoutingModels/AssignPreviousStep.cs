using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using System;
using System.Linq;

namespace FormsModel.RoutingModels
{
    /// <summary>
    /// Get the FormId and SubmissionId for the previous version of form under the specified step and instance.
    /// </summary>
    public class AssignPreviousStep
    {
        /// <summary>
        /// Gets the submission identifier and form identifier based on the instance, process instance, assign to option, and assigned step ID and last submission id.
        /// </summary>
        /// <param name="processInstance">The process instance.</param>
        /// <param name="instance">The instance.</param>
        /// <param name="at">The assigned type.</param>
        /// <param name="AssignedStepId">The assigned step identifier.</param>
        /// <param name="LastSubmissionId">The last submission identifier.</param>
        /// <param name="OriginalStatus">The original status.</param>
        /// <param name="SubmissionId">The submission identifier.</param>
        /// <param name="FormId">The form identifier.</param>
        /// <exception cref="CymeTixException{TErrorCode}"></exception>
        public static void GetFormIdAndSubmissionId(cf_bp_worker_instances processInstance, cf_bp_main_instances instance, AssignedTypes at, string AssignedStepId, int LastSubmissionId,
            RoutingInstanceStatus OriginalStatus, ref int SubmissionId, ref int FormId)
        {
            if (at == AssignedTypes.CurrentStep)
            {
                SubmissionId = LastSubmissionId;
            }
            else if (at == AssignedTypes.GetLatest)
            {
                //Instead of getting NextVersion of form from CF_formtrackingIDmapping table.
                SubmissionId = -1;
            }
            else if (at == AssignedTypes.GetByStep)
            {
                // Check whether the step is the "FirstStep" or not
                // Note that the search down below excludes "FirstStep"
                Guid stepGuid;
                cf_bp_steps step = Guid.TryParse(AssignedStepId, out stepGuid)
                    ? instance.cf_bp_processes.cf_business_processes.cf_bp_processes.SelectMany(p => p.cf_bp_steps).FirstOrDefault(sp => sp.unique_id == stepGuid)
                    : instance.cf_bp_processes.cf_bp_steps.FirstOrDefault(sp => sp.step_id.ToString() == AssignedStepId);

                cf_form_submissions refSubmission = (step != null)
                    ? instance.cf_submissions.OfType<cf_form_submissions>()
                        .Where(sub => sub.process_id == step.process_id && sub.step_id == step.step_id)
                        .OrderByDescending(z => z.date_created)
                        .FirstOrDefault()
                    : instance.cf_submissions.OfType<cf_form_submissions>()
                        .Where(sub => sub.step_id.ToString() == AssignedStepId)
                        .OrderByDescending(z => z.date_created)
                        .FirstOrDefault();

                SubmissionId = 0;
                if (refSubmission != null || (step != null && step.cf_bp_step_form_mapping != null && step.IsFirstStep))
                {
                    int? refFormId = null;
                    if (refSubmission != null)
                    {
                        refFormId = refSubmission.cf_bp_step_form_mapping.form_id ?? refSubmission.form_id;

                        SubmissionId = refSubmission.submission_id;
                    }
                    else
                    {
                        refFormId = step.cf_bp_step_form_mapping.form_id;

                        // Get any form submission when cannot find a matching one for the "FirstStep"
                        cf_submissions refGenericSubmission = instance.cf_submissions
                            .OfType<cf_submissions>()
                            .OrderByDescending(z => z.date_created)
                            .FirstOrDefault();

                        SubmissionId = (refGenericSubmission != null) ? refGenericSubmission.submission_id : 0;
                    }
                    FormId = !refFormId.HasValue ? 0 : refFormId.Value;
                }
                else
                {
                    if (processInstance != null)
                    {
                        throw CymeTixExceptionFactory.Current.NewExceptionToLog(processInstance.bp_instance_id, processInstance.cf_bp_steps.cf_bp_processes.bp_id.GetValueOrDefault(), FormsErrorCode.MissingFormIdMappingForStep, processInstance.cf_bp_steps.name, processInstance.cf_bp_steps.cf_bp_processes.process_name);
                    }
                    else
                        throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.MissingFormIdMappingForStep, "");
                }
            }

            if (FormId == 0)
            {
                if (processInstance != null)
                {
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(processInstance.bp_instance_id, processInstance.cf_bp_steps.cf_bp_processes.bp_id.GetValueOrDefault(), FormsErrorCode.MissingFormIdForVersion, processInstance.cf_bp_steps.name, processInstance.cf_bp_steps.cf_bp_processes.process_name);
                }
                else throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.MissingFormIdForVersion, "", "");
            }
        }
    }
}
