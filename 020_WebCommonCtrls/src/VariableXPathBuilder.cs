using System;
using System.Collections.Generic;

namespace WebCommonCtrls
{
    /// <summary>
    /// Reads the member paths of process variables: dot-separated steps, each a member id with an
    /// optional repeat index after an underscore ("12.34_2.56").
    /// </summary>
    public class VariableXPathBuilder
    {
        public static VariableXPathBuilder Current { get; } = new VariableXPathBuilder();

        /// <summary>
        /// The steps of a member path: member id and repeat index (null when the step has none).
        /// </summary>
        public List<Tuple<int, int?>> ParseMemberPath(string memberPath)
        {
            var steps = new List<Tuple<int, int?>>();
            if (string.IsNullOrEmpty(memberPath))
            {
                return steps;
            }
            foreach (string step in memberPath.Split('.'))
            {
                string[] parts = step.Split('_');
                int? repeatIndex = parts.Length > 1 && int.TryParse(parts[1], out int index) ? index : (int?)null;
                steps.Add(new Tuple<int, int?>(int.Parse(parts[0]), repeatIndex));
            }
            return steps;
        }
    }
}
