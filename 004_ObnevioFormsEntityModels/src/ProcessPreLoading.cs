/*
 * Values of ProcessPreLoading, as the callers name them; where two spellings stand for one state, both are listed.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public enum ProcessPreLoading
    {
        All = 0,
        ALL_RELATED = 1,
        BpAttributes = 2,
        BusinessProcess = 3,
        Components = 4,
        FormPreLoading = 5,
        FORMS = 6,
        Forms = 7,
        ForUpdateswithStepAndTransitions = 8,
        LoadRoutingElements = 9,
        NO_PRELOADING = 10,
        None = 11,
        Steps = 12,
        Transitions = 13
    }
}
