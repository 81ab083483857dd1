using Obnevio.Forms.EntityModels.QueryObjects;
using System;
using System.Collections.Generic;
namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    /// <summary>
    /// Business process query paramters.
    /// </summary>
    public class BusinessProcessQueryParameters : DCFieldsSelectorBase, IBusinessProcessQueryParameters
    {
        private InstanceSummaryListingMode _InstanceSummaryPopulationMode;
        private TotalCountListingMode _TotalCountPopulationMode;
        private BPAccessRight _BPAccessRight;
        private BPIsActivatedFilter _BPIsActivated;
        private BPOfflineFilter _BPOffline;
        private BusinessProcessPreLoadingComponents _PreLoadingComponents;

        /// <summary>
        /// Instance summary population mode.
        /// </summary>
        public InstanceSummaryListingMode InstanceSummaryPopulationMode
        {
            get
            {
                return _InstanceSummaryPopulationMode;
            }
        }

        /// <summary>
        /// Total count population mode.
        /// </summary>
        public TotalCountListingMode TotalCountPopulationMode
        {
            get
            {
                return _TotalCountPopulationMode;
            }
        }

        /// <summary>
        /// Business process filter.
        /// </summary>
        public BPIsActivatedFilter BPIsActivatedFilter
        {
            get
            {
                return _BPIsActivated;
            }
        }

        /// <summary>
        /// Business process filter.
        /// </summary>
        public BPOfflineFilter BPOfflineFilter
        {
            get
            {
                return _BPOffline;
            }
        }

        /// <summary>
        /// Business process security level.
        /// </summary>
        public BPAccessRight BPSecurityLevel
        {
            get
            {
                return _BPAccessRight;
            }
        }

        /// <summary>
        /// Process query params.
        /// </summary>
        public IProcessQueryParameters ProcessQueryParameters { get; set; }

        /// <summary>
        /// Process query params of least visibility, set for every security level
        /// other than "DATA_ADMIN" and "ADMIN": only top level processes when all
        /// processes are requested, no sub process fields, no attributes and no
        /// fields; routing objects and forms stay only for "SUBMITTER".
        /// </summary>
        public IProcessQueryParameters ProcessQueryParametersOfLeastVisibility { get; set; }

        public BusinessProcessPreLoadingComponents PreLoadingComponents
        {
            get
            {
                if (this._PreLoadingComponents == null)
                {
                    this._PreLoadingComponents = new BusinessProcessPreLoadingComponents();
                    if (this.ProcessQueryParameters.ProcessPopulationMode != ProcessListingMode.none)
                    {
                        this._PreLoadingComponents.Components = new List<BusinessProcessComponents>();
                        this._PreLoadingComponents.Components.Add(BusinessProcessComponents.PROCESS);

                        this._PreLoadingComponents.ProcessPreLoading = this.ProcessQueryParameters.PreLoadingComponents;
                    }
                }
                return this._PreLoadingComponents;
            }
        }


        /// <summary>
        /// Construct Business process parameters with default values.
        /// </summary>
        public BusinessProcessQueryParameters()
        {
        }

        /// <summary>
        /// Construct Business process parameters with only access right.
        /// </summary>
        public BusinessProcessQueryParameters(string accessRight)
            : this()
        {
            BPAccessRight.TryParse(accessRight, true, out _BPAccessRight);
        }

        /// <summary>
        /// Construct Business process parameters.
        /// </summary>
        /// <param name="bp_fields"></param>
        /// <param name="processMode"></param>
        /// <param name="process_fields"></param>
        /// <param name="subProcess_fields"></param>
        /// <param name="routingObjectMode"></param>
        /// <param name="step_fields"></param>
        /// <param name="transition_fields"></param>
        /// <param name="attributeMode"></param>
        /// <param name="attribute_fields"></param>
        /// <param name="formMode"></param>
        /// <param name="form_fields"></param>
        /// <param name="fieldMode"></param>
        /// <param name="field_fields"></param>
        /// <param name="fieldRuleMode"></param>
        /// <param name="instanceSummaryMode"></param>
        /// <param name="totalCountMode"></param>
        /// <param name="accessRight"></param>
        /// <param name="isActivated"></param>
        /// <param name="variableMode"></param>
        /// <param name="variable_fields"></param>
        /// <param name="stageMode"></param>
        /// <param name="stage_fields"></param>
        /// <param name="laneMode"></param>
        /// <param name="lane_fields"></param>
        /// <param name="nonExecutableMode"></param>
        /// <param name="non_executable_fields"></param>
        /// <param name="offline"></param>
        public BusinessProcessQueryParameters(String bp_fields, String processMode, String process_fields, String subProcess_fields,
            String routingObjectMode, String step_fields, String transition_fields,
            String attributeMode, String attribute_fields, String formMode, String form_fields, String fieldMode,
            String field_fields, String fieldRuleMode, String instanceSummaryMode, String totalCountMode,
            String accessRight, String isActivated, String variableMode, String variable_fields,
            String stageMode, String stage_fields, String laneMode, String lane_fields, String nonExecutableMode, String non_executable_fields, String offline = "all")
            : this()
        {
            Initialize(bp_fields, processMode, process_fields, subProcess_fields,
            routingObjectMode, step_fields, transition_fields,
            attributeMode, attribute_fields, formMode, form_fields, fieldMode,
            field_fields, fieldRuleMode, instanceSummaryMode, totalCountMode,
            accessRight, isActivated, variableMode, variable_fields,
            stageMode, stage_fields, laneMode, lane_fields, nonExecutableMode, non_executable_fields, offline);
        }

        /// <summary>
        /// Initializer.
        /// </summary>
        /// <param name="bp_fields"></param>
        /// <param name="processMode"></param>
        /// <param name="process_fields"></param>
        /// <param name="subProcess_fields"></param>
        /// <param name="routingObjectMode"></param>
        /// <param name="step_fields"></param>
        /// <param name="transition_fields"></param>
        /// <param name="attributeMode"></param>
        /// <param name="attribute_fields"></param>
        /// <param name="formMode"></param>
        /// <param name="form_fields"></param>
        /// <param name="fieldMode"></param>
        /// <param name="field_fields"></param>
        /// <param name="fieldRuleMode"></param>
        /// <param name="instanceSummaryMode"></param>
        /// <param name="totalCountMode"></param>
        /// <param name="accessRight"></param>
        /// <param name="isActivated"></param>
        /// <param name="variableMode"></param>
        /// <param name="variable_fields"></param>
        /// <param name="stageMode"></param>
        /// <param name="stage_fields"></param>
        /// <param name="laneMode"></param>
        /// <param name="lane_fields"></param>
        /// <param name="nonExecutableMode"></param>
        /// <param name="non_executable_fields"></param>
        /// <param name="offline"></param>
        public void Initialize(String bp_fields, String processMode, String process_fields, String subProcess_fields,
            String routingObjectMode, String step_fields, String transition_fields,
            String attributeMode, String attribute_fields, String formMode, String form_fields, String fieldMode,
            String field_fields, String fieldRuleMode, String instanceSummaryMode, String totalCountMode,
            String accessRight, String isActivated, String variableMode, String variable_fields,
            String stageMode, String stage_fields, String laneMode, String lane_fields, String nonExecutableMode, String non_executable_fields, String offline)
        {
            this._FieldArrayStr = bp_fields;

            InstanceSummaryListingMode.TryParse(instanceSummaryMode, true, out this._InstanceSummaryPopulationMode);
            TotalCountListingMode.TryParse(totalCountMode, true, out _TotalCountPopulationMode);
            BPAccessRight.TryParse(accessRight, true, out _BPAccessRight);
            BPIsActivatedFilter.TryParse(isActivated, true, out _BPIsActivated);
            BPOfflineFilter.TryParse(offline, true, out _BPOffline);

            this.ProcessQueryParameters = new ProcessQueryParameters(processMode, process_fields, subProcess_fields, routingObjectMode,
                step_fields, transition_fields, attributeMode, attribute_fields, formMode, form_fields, fieldMode, field_fields, fieldRuleMode,
                variableMode, variable_fields, stageMode, stage_fields, laneMode, lane_fields, nonExecutableMode, non_executable_fields);

            if (_BPAccessRight != BPAccessRight.DATA_ADMIN && _BPAccessRight != BPAccessRight.ADMIN)
            {
                if (processMode == "all")
                    processMode = "topLevel";
                subProcess_fields = null;
                if (_BPAccessRight != BPAccessRight.SUBMITTER)
                    routingObjectMode = "none";
                attributeMode = "none";
                attribute_fields = null;
                if (_BPAccessRight != BPAccessRight.SUBMITTER)
                    formMode = "none";
                if (_BPAccessRight != BPAccessRight.SUBMITTER)
                    form_fields = null;
                fieldMode = "none";
                field_fields = null;
                ProcessQueryParametersOfLeastVisibility = new ProcessQueryParameters(processMode, process_fields, subProcess_fields, routingObjectMode,
                step_fields, transition_fields, attributeMode, attribute_fields, formMode, form_fields, fieldMode, field_fields, fieldRuleMode,
                variableMode, variable_fields, stageMode, stage_fields, laneMode, lane_fields, nonExecutableMode, non_executable_fields);

            }
        }

    }
}
