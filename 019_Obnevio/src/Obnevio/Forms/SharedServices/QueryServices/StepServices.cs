/*
 * Turns cf_bp_steps entities into StepDC contracts, filling only the fields the query parameters
 * select. Unselected text fields are set to "__NA". The same parameters object also serves as the
 * field selector. The step's definition_json is parsed into one UserTask, and only when a selected
 * field needs it or the step has no name. Each result is stored in a per-instance dictionary keyed
 * by the entity, so a later cached conversion of that step returns the same StepDC object.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.SharedServices.QueryServices.QueryParameters;
using Newtonsoft.Json;
using Obnevio.Forms.Routing;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    public class StepServices : ApiQueryServices
    {
        private InstanceQueryObject _InstanceQueryObject;

        /// <summary>
        /// I implement this private member in order to reduce the dependency
        /// </summary>
        private IStepQueryParameters _InstanceQueryParameters;

        private IFieldsSelector _fieldSelector = null;
        protected IFieldsSelector _FieldSelector
        {
            get
            {
                // The cast result is kept after the first read. If there are no parameters, this
                // returns null and the cast is tried again on the next read.
                if (_fieldSelector == null && _InstanceQueryParameters != null)
                {
                    _fieldSelector = (IFieldsSelector)_InstanceQueryParameters;
                }
                return _fieldSelector;
            }
        }

        /// <summary>
        /// Holds converted steps for the life of this service. Entries are added, but never removed
        /// or replaced.
        /// </summary>
        Dictionary<cf_bp_steps, StepDC> _dcStore = new Dictionary<cf_bp_steps, StepDC>();

        /// <summary>
        /// The parameters object must also implement IFieldsSelector, because _FieldSelector casts
        /// it.
        /// </summary>
        public StepServices(IStepQueryParameters param)
        {
            _InstanceQueryParameters = param;
        }

        /// <summary>
        /// Creates the service from a step listing mode and a list of step fields.
        /// Fields that are not selected are returned as "__NA".
        /// </summary>
        /// <param name="stepMode"></param>
        /// <param name="step_fields"></param>
        public StepServices(string stepMode, string step_fields)
        {
            this._InstanceQueryObject = new InstanceQueryObject();
            // StepQueryParameters is built from the listing mode and the field list, and it also
            // acts as the field selector.
            this._InstanceQueryParameters = new StepQueryParameters(stepMode, step_fields);
        }

        public override bool IsPopulationNone
        {
            get
            {
                return _InstanceQueryParameters.StepPopulationMode == StepListingMode.NONE;
            }
        }

        protected void InitializePreLoadingMode()
        {
        }

        #region Json generator version
        /// <summary>
        /// Converts the step of a worker instance into a data contract
        /// </summary>
        /// <param name="wi">Required</param>
        /// <returns></returns>
        public StepDC Get(IWebApiContext webApiContext, cf_bp_worker_instances wi)
        {
            return ConvertToDataContract(webApiContext, wi.cf_bp_steps);
        }

        /// <summary>
        /// Converts the step of a history entry without using the cache
        /// </summary>
        /// <param name="wih">Required</param>
        public StepDC Get(IWebApiContext webApiContext, cf_bp_worker_instance_history wih)
        {
            // History entries skip the cache lookup. The result is still stored when the step has
            // no entry, so later cached calls can return it.
            return ConvertToDataContract(webApiContext, wih.cf_bp_steps, false);
        }

        /// <summary>
        /// Converts a step into a data contract
        /// </summary>
        /// <param name="cf_s"></param>
        /// <returns></returns>
        public StepDC Get(IWebApiContext webApiContext, cf_bp_steps cf_s)
        {
            return ConvertToDataContract(webApiContext, cf_s);
        }

        /// <summary>
        /// Converts a step into a data contract without a web API context
        /// </summary>
        /// <param name="cf_s"></param>
        /// <returns></returns>
        public virtual StepDC ConvertToDataContract(cf_bp_steps cf_s)
        {
            // Passes a null web API context and uses the cache.
            return ConvertToDataContract(null, cf_s);
        }

        /// <summary>
        /// Converts a step into a data contract, returning the cached
        /// result when useCache is set and the step was converted before
        /// </summary>
        /// <param name="cf_s"></param>
        /// <returns></returns>
        public virtual StepDC ConvertToDataContract(IWebApiContext webApiContext, cf_bp_steps cf_s, bool useCache = true)
        {
            // A hit returns the very object held in the cache, so any change a caller makes to it
            // appears in later hits.
            if (_dcStore.ContainsKey(cf_s) & useCache)
            {
                return _dcStore[cf_s];
            }

            StepDC step = new StepDC();

            // Get definition json
            bool getDefinitionJson =
                   _FieldSelector.IsSelected(() => step.IsReassignEnabled)
                || _FieldSelector.IsSelected(() => step.HideHistory)
                || _FieldSelector.IsSelected(() => step.DirectApproval)
                || _FieldSelector.IsSelected(() => step.AllowSaveDraftBtnForTaskReview)
                || _FieldSelector.IsSelected(() => step.EmailNotificationEnabled)
                || _FieldSelector.IsSelected(() => step.ApprovalString)
                || _FieldSelector.IsSelected(() => step.RejectString)
                || _FieldSelector.IsSelected(() => step.SubmitString)
                || string.IsNullOrEmpty(cf_s.name);
            UserTask userTask = null;
            // If definition_json is null or malformed, the exception is swallowed and userTask
            // stays null. Each field below that depends on it then takes its fallback.
            if (getDefinitionJson)
            {
                try
                {
                    userTask = JsonConvert.DeserializeObject<Obnevio.Forms.Routing.UserTask>(cf_s.definition_json);
                }
                catch (Exception)
                {
                    userTask = null;
                }
            }

            // Simple thing: copy directly from one to other
            if (_FieldSelector.IsSelected(() => step.ProcessId))
            {
                // Plain fields are copied only when selected. Unselected value-type fields keep
                // StepDC defaults.
                step.ProcessId = cf_s.process_id;
            }

            if (_FieldSelector.IsSelected(() => step.Id))
            {
                step.Id = cf_s.step_id;
            }
            
            if (_FieldSelector.IsSelected(() => step.IsFirstStep))
            {
                step.IsFirstStep = cf_s.IsFirstStep;
            }

            if (_FieldSelector.IsSelected(() => step.Documentation))
            {
                step.Documentation = cf_s.doc;
            }

            if (_FieldSelector.IsSelected(() => step.Milestone))
            {
                step.Milestone = cf_s.milestone;
            }

            // Unselected string fields get "__NA" instead of null, so a caller can tell them apart
            // from selected empty values.
            step.DefinitionJson = _FieldSelector.IsSelected(() => step.DefinitionJson) ? cf_s.definition_json : "__NA";

            step.StepType = _FieldSelector.IsSelected(() => step.StepType) ? cf_s.step_type : "__NA";

            string name = cf_s.name;
            // A step with no stored name takes the name from its parsed definition. If parsing
            // failed, the empty name is kept.
            if (string.IsNullOrEmpty(cf_s.name) && userTask != null)
            {
                name = userTask.Name;
            }
            step.Name = _FieldSelector.IsSelected(() => step.Name) ? name : "__NA";

            if (_FieldSelector.IsSelected(() => step.IsInactive))
            {
                step.IsInactive = cf_s.IsInactive;
            }

            if (_FieldSelector.IsSelected(() => step.IsDeleted))
            {
                step.IsDeleted = cf_s.IsDeleted;
            }
            step.StyleJson = _FieldSelector.IsSelected(() => step.StyleJson) ? cf_s.style_json : "__NA";

            if (_FieldSelector.IsSelected(() => step.SubProcessId))
            {
                step.SubProcessId = cf_s.subprocess_id;
            }

            if (_FieldSelector.IsSelected(() => step.AssociatedForm))
            {
                if
                (
                cf_s.cf_bp_step_form_mapping != null &&
                cf_s.cf_bp_step_form_mapping.cf_forms != null
                )
                {
                    step.AssociatedForm = cf_s.cf_bp_step_form_mapping.cf_forms.form_id;
                }
                else
                {
                    // Zero marks a step with no mapped form.
                    step.AssociatedForm = 0;
                }
            }

            if (_FieldSelector.IsSelected(() => step.AttachedToRef))
            {
                step.AttachedToRef = cf_s.attachedToRef;
            }

            // "none" counts as no sub type, so StepSubType stays unset.
            if (_FieldSelector.IsSelected(() => step.StepSubType) && cf_s.step_sub_type != null && cf_s.step_sub_type != "none")
            {
                step.StepSubType = cf_s.step_sub_type;
            }

            // Start of complex
            if (_FieldSelector.IsSelected(() => step.IsReassignEnabled))
            {
                // Defaults to false, and only a parsed definition on a userTask step can turn it
                // on. Every other step type reports false.
                step.IsReassignEnabled = false;
                if (cf_s.step_type == "userTask")
                {
                    if (userTask != null)
                    {
                        step.IsReassignEnabled = userTask.IsReassignEnabled;
                    }
                }
            }
            if (_FieldSelector.IsSelected(() => step.HideHistory))
            {
                // Only userTask steps set HideHistory. Other step types keep the StepDC default
                // even when the field is selected.
                if (cf_s.step_type == "userTask")
                {
                    if (userTask != null)
                    {
                        step.HideHistory = userTask.HideHistory;
                    }
                    else
                    {
                        step.HideHistory = false;
                    }
                }
            }

            if (_FieldSelector.IsSelected(() => step.AllowSaveDraftBtnForTaskReview))
            {
                // Unlike the flags around it, draft saving defaults to allowed when the step is
                // not a userTask or has no parsed definition.
                step.AllowSaveDraftBtnForTaskReview = true;
                if (cf_s.step_type == "userTask")
                {
                    if (userTask != null)
                    {
                        step.AllowSaveDraftBtnForTaskReview = userTask.AllowSaveDraftBtnForTaskReview;
                    }
                }
            }
            if (_FieldSelector.IsSelected(() => step.EmailNotificationEnabled))
            {
                step.EmailNotificationEnabled = false;
                if (cf_s.step_type == "userTask")
                {
                    if (userTask != null)
                    {
                        step.EmailNotificationEnabled = userTask.NotifyApprover;
                    }
                }
            }
            if (_FieldSelector.IsSelected(() => step.AutoOffline))
            {
                // Only a stored value of exactly 1 counts as on.
                step.AutoOffline = cf_s.auto_offline == 1;
            }
            if (_FieldSelector.IsSelected(() => step.DirectApproval))
            {
                if (userTask != null)
                {
                    // This is not limited to userTask steps. AllowDirectApproval true with
                    // IsPaymentCollected true gives false.
                    step.DirectApproval = userTask.AllowDirectApproval && !userTask.IsPaymentCollected;
                }
                else
                {
                    step.DirectApproval = false;
                }
            }

            // the following console have to follow the style
            // if the attribute is selected in the first condition
            // then it has to query the definition_json in the condition
            // which indicated it is actually selected
            if (_FieldSelector.IsSelected(() => step.ApprovalString))
            {
                if (userTask != null)
                {
                    step.ApprovalString = userTask.ApproveButtonText;
                    step.ApprovalBool = userTask.ApproveButtonSelected;
                }
                else
                {
                    // Without a definition the label is "__NA" and ApprovalBool keeps its default.
                    // The reject and submit blocks below follow the same rule.
                    step.ApprovalString = "__NA";
                }
            }

            if (_FieldSelector.IsSelected(() => step.RejectString))
            {
                if (userTask != null)
                {
                    step.RejectString = userTask.RejectButtonText;
                    step.RejectBool = userTask.RejectButtonSelected;
                }
                else
                {
                    step.RejectString = "__NA";
                }
            }

            if (_FieldSelector.IsSelected(() => step.SubmitString))
            {
                if (userTask != null)
                {
                    step.SubmitString = userTask.SubmitButtonText;
                    step.SubmitBool = userTask.SubmitButtonSelected;
                }
                else
                {
                    step.SubmitString = "__NA";
                }
            }

            // CustomizedButtons is not among the fields that trigger parsing above. Buttons are
            // copied only when some other definition field is selected or the name is empty. Each
            // button's label, class and enabled flag is copied into a new list.
            if
                (
                    _FieldSelector.IsSelected(() => step.CustomizedButtons
                ) && userTask != null && userTask.CustomizedButtons != null)
            {
                step.CustomizedButtons = userTask.CustomizedButtons.Select<Obnevio.Forms.Api.DataContract.ActionButton, ActionButtonDC>(
                    b =>
                    {
                        var bdc = new ActionButtonDC
                        {
                            Label = b.Label,
                            Class = b.Class,
                            IsEnabled = b.IsEnabled
                        };
                        return bdc;
                    }).ToList();
            }


            if (_FieldSelector.IsSelected(() => step.UniqueId))
            {
                // A null unique_id gives an empty string, not "__NA".
                step.UniqueId = !cf_s.unique_id.HasValue ? "" : cf_s.unique_id.ToString();
            }

            // The first stored contract for a step is kept, so an uncached conversion never
            // replaces it.
            if (!_dcStore.ContainsKey(cf_s))
            {
                _dcStore.Add(cf_s, step);
            }

            return step;
        }

        #endregion

        #region Other type of API related to step, Empty for now

        /// <summary>
        /// Returns an empty step list response
        /// </summary>
        public StepDCListResponse Get(IWebApiContext webApiContext, int recordQueriedCount, int recordSkippedCount, string sort, string filterByName, string lastQueryTime)
        {
            // Ignores every argument and returns a new, empty response.
            return new StepDCListResponse();
        }

        #endregion

        protected Expression<Func<cf_bp_main_instances, bool>> GetFilterCriteria(IEntityContext appContext, string filterByName, CymeTixUser currentLogonUser, string lastQueryTime)
        {
            return null;
        }
    }
}
