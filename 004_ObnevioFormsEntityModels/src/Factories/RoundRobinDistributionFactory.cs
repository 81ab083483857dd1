/*
 * Creates the round-robin distribution of a user task's step for a team (round_robin_distribution), with no user
 * served yet (prev_order 0) and no distribution_order entries: TaskAssignmentService adds each eligible user at
 * order 0 as it picks the next one.
 */
using System;

namespace Obnevio.Forms.EntityModels.Factories
{
    public class RoundRobinDistributionFactory
    {
        private static RoundRobinDistributionFactory _current;

        public static RoundRobinDistributionFactory Current
        {
            get { return _current ?? (_current = new RoundRobinDistributionFactory()); }
        }

        public round_robin_distribution CreateRoundRobinDistribution(team team, cf_bp_worker_instnc_to_resume wr, int processId, int stepId)
        {
            return new round_robin_distribution
            {
                team = team,
                team_id = team.id,
                process_id = processId,
                step_id = stepId,
                prev_order = 0,
                last_updated = DateTime.Now
            };
        }
    }
}
