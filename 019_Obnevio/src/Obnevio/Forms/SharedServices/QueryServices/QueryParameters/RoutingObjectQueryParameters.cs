/*
 * Holds the routing-object listing mode and, when routing objects are requested, step and
 * transition child parameters. Initialize parses the mode case-insensitively, and an unparsable
 * mode gives the enum default.
 */
using System;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public class RoutingObjectQueryParameters : DCFieldsSelectorBase, IRoutingObjectQueryParameters
    {
        private RoutingObjectListingMode _RoutingObjectPopulationMode;
        public RoutingObjectListingMode RoutingObjectPopulationMode
        {
            get { return _RoutingObjectPopulationMode; }
        }

        public IStepQueryParameters StepQueryParameters { get; set; }

        public ITransitionQueryParameters TransitionQueryParameters { get; set; }

        public RoutingObjectQueryParameters() { }

        public RoutingObjectQueryParameters(string routingObjectMode, string step_fields, string transition_fields) : this()
        {
            Initialize(routingObjectMode, step_fields, transition_fields);
        }

        public void Initialize(string routingObjectMode, string step_fields, string transition_fields)
        {
            Enum.TryParse<RoutingObjectListingMode>(routingObjectMode, true, out _RoutingObjectPopulationMode);
            // When routing objects are requested at all, steps and transitions are both requested
            // in "all" mode, whatever the routing-object mode was; only their field strings come
            // from the caller. With NONE both children stay null on a fresh instance.
            if (_RoutingObjectPopulationMode != RoutingObjectListingMode.NONE)
            {
                StepQueryParameters = new StepQueryParameters("all", step_fields);
                TransitionQueryParameters = new TransitionQueryParameters("all", transition_fields);
            }
        }
    }
}
