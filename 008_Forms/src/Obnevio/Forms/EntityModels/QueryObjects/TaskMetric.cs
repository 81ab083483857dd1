/*
 * Pairs a key of instance id and step id with its worker history rows, and lets such keys be
 * compared by value in hashed collections.
 */
using System.Collections.Generic;

namespace Obnevio.Forms.EntityModels.QueryObjects
{
    public class TaskMetric
    {
        public TaskKey tKey;
        public IEnumerable<cf_bp_worker_instance_history> data;
    }
    public class TaskKey
    {
        public int instanceId;
        public int stepId;
    }
    public class TaskKeyComparer : IEqualityComparer<TaskKey>
    {
        public bool Equals(TaskKey x, TaskKey y)
        {
            return x.instanceId == y.instanceId && x.stepId == y.stepId;
        }

        public int GetHashCode(TaskKey obj)
        {
            // XOR of both ids, so (3,5) and (5,3) share a hash but Equals still tells them apart.
            return obj.instanceId.GetHashCode() ^ obj.stepId.GetHashCode();
        }
    }
}
