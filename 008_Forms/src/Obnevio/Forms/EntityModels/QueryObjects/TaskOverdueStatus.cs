/*
 * Holds public fields for a step id, task and instance names, an instance id, a
 * cf_bp_worker_instnc_to_resume record, a total and a nullable decimal.
 */
namespace Obnevio.Forms.EntityModels.QueryObjects
{

	public class TaskOverdueStatus
	{

		public int stepId;

		public string taskName;

		public string instanceName;

		public int instanceId;

		public cf_bp_worker_instnc_to_resume resume;

		public int total;

		public decimal? likelyOverdue;
	}
}
