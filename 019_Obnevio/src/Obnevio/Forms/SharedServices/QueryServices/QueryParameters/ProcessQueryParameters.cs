/*
 * Holds what a process request asks for: the process listing mode, the process and subprocess
 * field strings, and one child parameter object for each related part (routing objects,
 * attributes, forms, milestones, swimming lanes, non-executables). Initialize parses the mode and,
 * unless it is NONE, stores the field strings and builds every child from its own mode and field
 * arguments. PreLoadingComponents then reads those children once to decide which process
 * components to load ahead. The subprocess field array is likewise parsed on first read and
 * cached.
 */
using System;
using System.Collections.Generic;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public class ProcessQueryParameters : DCFieldsSelectorBase, IProcessQueryParameters
    {
        #region DCFieldsSelectorBase
        /// <summary>
        /// Raw subprocess field string from the request, parsed lazily by
        /// _SubProcessFieldArrayToPopulate.
        /// </summary>
        private string _SubProcessFieldArrayStr;
        /// <summary>
        /// Cache for the parsed subprocess fields; null means not parsed yet.
        /// </summary>
        private string[] _SubProcessFieldArray;
        /// <summary>
        /// List of Subprocess fields requested by the API, not including child fields (e.g. there is no subprocess.id)
        /// </summary>
        public string[] _SubProcessFieldArrayToPopulate {
            get {
                // Parses on first read only. Assigning null through the setter makes the next read
                // parse the raw string again, while assigning an array replaces the parsed result
                // outright.
                if (_SubProcessFieldArray == null)
                {
                    _SubProcessFieldArray = GetFieldsRequested(_SubProcessFieldArrayStr);
                }
                return _SubProcessFieldArray;
            }
            set {
                _SubProcessFieldArray = value;
            }
        }
        #endregion

        #region IProcessQueryParameters
        /// <summary>
        /// Holds the enum default when the mode string does not parse, since TryParse writes
        /// default on failure.
        /// </summary>
        private ProcessListingMode _ProcessRequestingMode;
        public ProcessListingMode ProcessPopulationMode
        {
            get { return _ProcessRequestingMode; }
        }

        public IRoutingObjectQueryParameters RoutingObjectQueryParameters { get; set; }

        public IAttributeQueryParameters AttributeQueryParameters { get; set; }
        
        public IFormQueryParameters FormQueryParameters { get; set; }

        public IMilestoneQueryParameters MilestoneQueryParameters { get; set; }

        public ISwimmingLaneQueryParameters SwimmingLaneQueryParameters { get; set; }

        public INonExecutableQueryParameters NonExecutableQueryParameters { get; set; }

        private ProcessPreLoadingComponents _PreLoadingComponents;
        public ProcessPreLoadingComponents PreLoadingComponents {
            get
            {
                // Built once and cached, so changes to the child parameter objects after the first
                // read are not reflected. It reads every child parameter object, so it relies on
                // Initialize having run with a process mode other than NONE.
                if (_PreLoadingComponents == null)
                {
                    _PreLoadingComponents = new ProcessPreLoadingComponents();
                    _PreLoadingComponents.Components = new List<ProcessComponents>();
                    // A case-insensitive substring test on the raw field string, so any requested
                    // field whose name contains startMode adds RelatedFormId, as in
                    // "id,startMode".
                    if (_FieldArrayStr.IndexOf("startMode", StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        _PreLoadingComponents.Components.Add(ProcessComponents.RelatedFormId);
                    }
                    
                    if (RoutingObjectQueryParameters.RoutingObjectPopulationMode != RoutingObjectListingMode.NONE)
                    {
                        _PreLoadingComponents.Components.Add(ProcessComponents.Steps);
                    }
                  
                    if (FormQueryParameters.FormPopulationMode != FormListingMode.NONE)
                    {
                        _PreLoadingComponents.Components.Add(ProcessComponents.Forms);
                        // Form pre-loading settings are carried over only when forms are
                        // requested; otherwise FormPreLoading is left unset.
                        _PreLoadingComponents.FormPreLoading = FormQueryParameters.PreLoadingComponents;
                    }
                    if (AttributeQueryParameters.AttributePopulationMode != AttributeListingMode.NONE )
                    {
                        _PreLoadingComponents.Components.Add(ProcessComponents.Variables);
                    } 
                    if (MilestoneQueryParameters.StagePopulationMode != MilestoneListingMode.NONE)
                    {
                        _PreLoadingComponents.Components.Add(ProcessComponents.Stages);
                    }
                    if (SwimmingLaneQueryParameters.SwimmingLanePopulationMode != SwimmingLaneListingMode.NONE)
                    {
                        _PreLoadingComponents.Components.Add(ProcessComponents.Lanes);
                    }
                    if (NonExecutableQueryParameters.NonExecutablePopulationMode != NonExecutableListingMode.NONE)
                    {
                        _PreLoadingComponents.Components.Add(ProcessComponents.NonExecutables);
                    }
                }
                return _PreLoadingComponents;
            } 
        }
        #endregion

        /// <summary>
        /// Leaves every mode at its default and every child null until Initialize is called.
        /// </summary>
        public ProcessQueryParameters() { }

        public ProcessQueryParameters(string processMode, string process_fields, string subProcess_fields, string routingObjectMode, string step_fields, string transition_fields, string attributeMode, string attribute_fields, string formMode, string form_fields, string fieldMode, string field_fields, string fieldRuleMode, string variableMode, string variable_fields, string stageMode, string stage_fields, string laneMode, string lane_fields, string nonExecutableMode, string non_executable_fields) : this()
        {
            Initialize(processMode, process_fields, subProcess_fields, routingObjectMode, step_fields, transition_fields, attributeMode, attribute_fields, formMode, form_fields, fieldMode, field_fields, fieldRuleMode, variableMode, variable_fields, stageMode, stage_fields, laneMode, lane_fields, nonExecutableMode, non_executable_fields);
        }

        public void Initialize(string processMode, string process_fields, string subProcess_fields, string routingObjectMode, string step_fields, string transition_fields, string attributeMode, string attribute_fields, string formMode, string form_fields, string fieldMode, string field_fields, string fieldRuleMode, string variableMode, string variable_fields, string stageMode, string stage_fields, string laneMode, string lane_fields, string nonExecutableMode, string non_executable_fields)
        {
            // Case-insensitive parse; a null or unrecognised mode leaves the enum default.
            Enum.TryParse<ProcessListingMode>(processMode, true, out _ProcessRequestingMode);
            // With NONE nothing else is stored: the children keep earlier values, which are null
            // on a fresh instance, and the base field string is not touched.
            if (_ProcessRequestingMode != ProcessListingMode.NONE)
            {
                _FieldArrayStr = process_fields;
                _SubProcessFieldArrayStr = subProcess_fields;

                // Each child parses its own mode. Step and transition fields go to the
                // routing-object child, variable arguments go with the attribute child, and field
                // and field-rule arguments go with the form child.
                RoutingObjectQueryParameters = new RoutingObjectQueryParameters(routingObjectMode, step_fields, transition_fields);
                AttributeQueryParameters = new AttributeQueryParameters(attributeMode, attribute_fields, variableMode, variable_fields);
                FormQueryParameters = new FormQueryParameters(formMode, form_fields, fieldMode, field_fields, fieldRuleMode);
                MilestoneQueryParameters = new MilestoneQueryParameters(stageMode, stage_fields);
                SwimmingLaneQueryParameters = new SwimmingLaneQueryParameters(laneMode, lane_fields);
                NonExecutableQueryParameters = new NonExecutableQueryParameters(nonExecutableMode, non_executable_fields);
            }
        }
    }
}
