using System.Collections.Generic;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// The order in which the dispatcher runs the current steps of an instance: by step id, as the designer numbered them.
    /// </summary>
    public class FlowObjComparer : IComparer<FlowObject>
    {
        public int Compare(FlowObject x, FlowObject y)
        {
            if (x == null || y == null) return (x == null ? 0 : 1) - (y == null ? 0 : 1);
            return x.StepId.CompareTo(y.StepId);
        }
    }
}
