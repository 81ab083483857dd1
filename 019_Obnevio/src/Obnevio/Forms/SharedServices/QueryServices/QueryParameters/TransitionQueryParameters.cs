/*
 * Holds the transition listing mode and transition field string; instances are made only through
 * the mode-and-fields constructor.
 */
using System;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public class TransitionQueryParameters : DCFieldsSelectorBase, ITransitionQueryParameters
    {
        private TransitionListingMode _TransitionMode;
        private TransitionQueryParameters() { }
        public TransitionListingMode TransitionPopulationMode
        {
            get { return _TransitionMode; }
        }

        public TransitionQueryParameters(string transitionMode, string transition_fields) : this()
        {
            Initialize(transitionMode, transition_fields);
        }
        public void Initialize(string transitionMode, string transition_fields)
        {
            Enum.TryParse<TransitionListingMode>(transitionMode, true, out _TransitionMode);
            // Fields are stored only for a mode other than NONE; RoutingObjectQueryParameters
            // always passes "all" as the mode here.
            if(_TransitionMode != TransitionListingMode.NONE)
            {
                _FieldArrayStr = transition_fields;
            }
        }
    }
}
