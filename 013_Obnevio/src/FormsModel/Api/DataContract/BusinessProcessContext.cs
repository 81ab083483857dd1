/*
 * Holds mutable lookup state as a plain property bag: two flags plus dictionaries keyed by int,
 * string, Guid and nullable int that map to entity rows or to other ids. It has no methods, so
 * callers fill and read the maps themselves.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;

namespace FormsModel.Api.DataContract
{
    public class BusinessProcessContext
    {
        public bool bpNotInCurServer { get; set; } = false;

        public bool IsSystemAdmin { get; set; }

        public Dictionary<int, cf_bp_lfrepo_profiles> ProfileMap { get; set; } = new Dictionary<int, cf_bp_lfrepo_profiles>();

        public Dictionary<int, int> ProcessToSystemProfileMap { get; set; } = new Dictionary<int, int>();

        public Dictionary<int, int> SystemProfileMap { get; set; } = new Dictionary<int, int>();

        public Dictionary<int, Tuple<member, cf_bp_dataset, bool, int>> AttributeMap { get; set; } = new Dictionary<int, Tuple<member, cf_bp_dataset, bool, int>>();

        public Dictionary<string, cf_bp_steps> StepCollection { get; set; } = new Dictionary<string, cf_bp_steps>();

        public Dictionary<Guid, Guid> StepUniqueIdMapping { get; set; } = new Dictionary<Guid, Guid>();

        /// <summary>
        /// Keys are nullable ints, so a plain int lookup such as Signal.WriteDataToDb's ProcessId
        /// converts implicitly, and a missing key throws KeyNotFoundException there.
        /// </summary>
        public Dictionary<int?, cf_bp_processes> ProcCollection { get; set; } = new Dictionary<int?, cf_bp_processes>();
    }
}
