/*
 * Models one transition between two steps of a routing process. It holds the endpoints, default
 * flag, priority and condition, and loads related transitions from cf_bp_transitions rows through
 * the stored entity context. It checks its condition against dataset XML using ConditionParser and
 * turns itself into a cf_bp_transitions row for saving. The queries and the save all read
 * _AppContext, which only the context-taking constructors set here.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Represents Sequence Flow Process Element.
    /// </summary>
    [DataContract(Name = "sequenceFlow", Namespace = "")]
    public class SequenceFlow : ConnectionObject
    {

        [DataMember(Name = "isDefault", EmitDefaultValue = false)]
        public bool IsDefault { get; set; }

        /// <summary>
        /// XPath condition text, saved as definition_json. EvaluteCondition passes it to
        /// ConditionParser.ParseCondition.
        /// </summary>
        [DataMember(Name = "conditionExpression", EmitDefaultValue = false)]
        public string ConditionExpression { get; set; }

        [DataMember(Name = "style", EmitDefaultValue = false)]
        public string StyleOption { get; set; }

        [DataMember(Name = "formula", EmitDefaultValue = false)]
        public string FormulaCondition { get; set; }

        [DataMember(Name = "priority", EmitDefaultValue = false)]
        public int Priority { get; set; }
        #region Constructors
        public SequenceFlow() : base() { }
        public SequenceFlow(IEntityContext appContext) : this()
        {
            _AppContext = appContext;
        }
        /// <summary>
        /// An endpoint left unset defaults to -1.
        /// </summary>
        public SequenceFlow(IEntityContext appContext, int processId, int sourceFlowObjectId = -1, int targetFlowObjectId = -1) :
            this(appContext)
        {
            ProcessId = processId;
            SourceFlowObjectId = sourceFlowObjectId;
            TargetFlowObjectId = targetFlowObjectId;
        }
        #endregion

        #region Public Method
        /// <summary>
        /// Loads every transition in ProcessId that leaves SourceFlowObjectId.
        /// </summary>
        public List<SequenceFlow> GetSequenceFromSource()
        {
            IEnumerable<cf_bp_transitions> transitions = cf_bp_transitions.GetTransitionsFromSourceNode(_AppContext, ProcessId, SourceFlowObjectId);
            return GetSequence(transitions);
        }

        /// <summary>
        /// Loads every transition in ProcessId that enters TargetFlowObjectId.
        /// </summary>
        public List<SequenceFlow> GetTransitionToTarget()
        {
            IEnumerable<cf_bp_transitions> transitions = cf_bp_transitions.GetTransitionsToTargetNode(_AppContext, ProcessId, TargetFlowObjectId);
            return GetSequence(transitions);
        }
        public int GetCountOfTransitionToTarget()
        {
            return cf_bp_transitions.GetCountOfTransitionToTargetNode(_AppContext, ProcessId, TargetFlowObjectId);
        }
        private List<SequenceFlow> GetSequence(IEnumerable<cf_bp_transitions> transition)
        {
            // Each row becomes a new SequenceFlow that shares this context. An is_default of 1
            // gives true, and a null typed formula gives an empty FormulaCondition.
            return transition.Select(bpt =>
               new SequenceFlow()
               {
                   _AppContext = _AppContext,
                   ProcessId = bpt.process_id,
                   SourceFlowObjectId = bpt.source_step_id,
                   TargetFlowObjectId = bpt.target_step_id,
                   Name = bpt.name,
                   IsDefault = bpt.is_default == 1 ? true : false,
                   ConditionExpression = bpt.definition_json,
                   FormulaCondition = bpt.dataset_typed_formula != null ? ((formula)bpt.dataset_typed_formula).expression : String.Empty,
                   Priority = bpt.priority
               }).ToList();
        }

        /// <summary>
        /// Builds a fresh parser on each call. A null ConditionExpression evaluates to false.
        /// </summary>
        public bool EvaluteCondition(XmlDocument xDocument)
        {
            ConditionParser parser = new ConditionParser();
            var result = parser.ParseCondition(xDocument, ConditionExpression);
            return result;
        }
        protected override void CreateDataInDb()
        {
            // The row is built by CreateDBObject and checked with EnsureNotNull before it is added
            // through the context.
            cf_bp_transitions transDb = CreateDBObject() as cf_bp_transitions;
            CommonHelper.EnsureNotNull(transDb);
            transDb.Add(_AppContext);
        }

        public override object CreateDBObject()
        {
            cf_bp_transitions transDb = new cf_bp_transitions()
            {
                process_id = ProcessId,
                name = Name,
                source_step_id = SourceFlowObjectId,
                target_step_id = TargetFlowObjectId,
                IsDefault = IsDefault,
                definition_json = ConditionExpression,
                style_json = StyleOption,
                priority = Priority
            };

            return transDb;
        }

        protected override void UpdateDataInDb(cf_bp_steps bpStep)
        {
        }
        #endregion

        internal static List<SequenceFlow> GetSequence(List<RoutingObject> routingElements)
        {
            // Keeps only the SequenceFlow elements, in their original order.
            return routingElements.Where(re => re is SequenceFlow).Select(re=>(SequenceFlow) re).ToList();
        }
    }
}
