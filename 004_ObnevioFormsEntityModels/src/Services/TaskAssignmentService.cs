/*
 * Answers visibility and permission questions for waiting tasks and submissions by checking, in
 * turn, the task owner snapshot, the approver entries (either a specific user or a team with no
 * user), and team membership and rights through a TeamUserService. Round-robin assignment changes
 * both the task and the round_robin_distribution passed in: it picks the candidate with the lowest
 * order counter, moves that candidate to the back, and records the assignment as a completed
 * history entry. Assignee names come from the owner snapshot, or from approver entries when the
 * task is unclaimed. Archived tasks read their approvers through the entity context instead.
 */
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels.EntityViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.EntityModels.Services
{
    public class TaskAssignmentService
    {
        private IEntityContext _appContext;
        /// <summary>
        /// Created in the constructor over the same context, so membership checks and archive
        /// queries read from one persistence source.
        /// </summary>
        private TeamUserService _TeamUserService;

        public TaskAssignmentService(IEntityContext appContext)
        {
            _appContext = appContext;
            _TeamUserService = new TeamUserService(appContext);
        }

        /// <summary>
        /// A task counts as owned only when its owner snapshot exists and points at this user.
        /// </summary>
        private bool IsTaskOwned(cf_bp_worker_instnc_to_resume wr, int userId)
        {
            return wr.task_owner_snapshot != null && wr.task_owner_snapshot.user_id == userId;
        }

        /// <summary>
        /// True only for approver entries that name the user directly; team-only entries are
        /// ignored here.
        /// </summary>
        private bool IsTaskAvailable(cf_bp_worker_instnc_to_resume wr, int userId)
        {
            return wr.cf_bp_instance_approvers.Any(a => a.cf_user_snapshot != null && a.cf_user_snapshot.user_id == userId);
        }

        private bool IsTaskAvailableAndUserCanViewTask(cf_bp_worker_instnc_to_resume wr, int userId)
        {
            // Only unclaimed tasks with at least one approver entry can be seen this way; a
            // claimed task is visible only through ownership or its own team.
            if (wr.task_owner_snapshot == null && wr.cf_bp_instance_approvers.Count() > 0)
            {
                if (IsTaskAvailable(wr, userId))
                {
                    return true;
                }

                // Team-only entries have no user snapshot; teams marked deleted are skipped, and
                // Distinct checks each team once.
                var teams = wr.cf_bp_instance_approvers
                                .Where(c => c.cf_user_snapshot == null && c.team != null && !c.team.is_deleted).Select(c => c.team).Distinct().ToList();
                foreach (var team in teams)
                {
                    if (_TeamUserService.IsUserInTeam(team, userId))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private bool IsTaskVisibleToTeamMember(cf_bp_worker_instnc_to_resume wr, int userId)
        {
            return wr.team != null && !wr.team.is_deleted && _TeamUserService.IsUserInTeamAndCanViewTask(wr.team, userId);
        }

        /// <summary>
        /// Unlike the view check, this ignores whether the task is already owned and requires the
        /// PerformTask right, not just membership.
        /// </summary>
        public bool IsTaskAvailableAndUserCanPerformTask(cf_bp_worker_instnc_to_resume wr, int userId)
        {
            if (wr.cf_bp_instance_approvers.Count() > 0)
            {
                if (IsTaskAvailable(wr, userId))
                {
                    return true;
                }

                var teams = wr.cf_bp_instance_approvers
                                .Where(c => c.cf_user_snapshot == null && c.team != null && !c.team.is_deleted).Select(c => c.team).Distinct().ToList();
                foreach (var team in teams)
                {
                    if (_TeamUserService.IsUserInTeamWithMemberRights(team, userId, TeamMemberRights.PerformTask))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public bool IsTaskVisibleAndUserCanPerformTask(cf_bp_worker_instnc_to_resume wr, int userId)
        {
            if (!IsTaskOwned(wr, userId))
            {
                if (wr.task_owner_snapshot == null)
                {
                    // An unclaimed task qualifies if it has a team and exactly one approver entry
                    // and the user holds PerformTask in that team, or if it has several approver
                    // entries and one names the user. A single entry that names the user, without
                    // a team, does not qualify.
                    return (wr.team_id != null && wr.cf_bp_instance_approvers.Count() == 1 && _TeamUserService.IsUserInTeamWithMemberRights(wr.team, userId, TeamMemberRights.PerformTask))
                        || (wr.cf_bp_instance_approvers.Count() > 1 && IsTaskAvailable(wr, userId));
                }

                return false;
            }

            return true;
        }

        public bool IsTaskVisibleToUser(cf_bp_worker_instnc_to_resume wr, int userId)
        {
            // Checks run from cheapest to costliest and stop at the first that passes: ownership,
            // then the task's own team, then the approver entries.
            return IsTaskOwned(wr, userId) || IsTaskVisibleToTeamMember(wr, userId) || IsTaskAvailableAndUserCanViewTask(wr, userId);
        }

        public bool IsSubmissionVisibleToUser(cf_submissions submission, int userId)
        {
            if (submission != null)
            {
                // With a null snapshot the null-conditional yields null, which never equals an
                // int, so the check fails and team history is tried next.
                if (submission.cf_user_snapshot?.user_id == userId)
                {
                    return true;
                }

                if (IsTeamSubmissionVisibleToUser(submission, userId))
                {
                    return true;
                }
            }

            return false;
        }

        private bool IsTeamSubmissionVisibleToUser(cf_submissions submission, int userId)
        {
            // Any history entry whose team lets the user view tasks is enough, whichever team the
            // submission now belongs to.
            return submission.worker_instance_history.Any(h =>
                h.team != null && _TeamUserService.IsUserInTeamAndCanViewTask(h.team, userId));
        }

        public cf_user_snapshot TryAutoAssignTask(cf_bp_worker_instnc_to_resume wr, round_robin_distribution roundRobin)
        {
            // Does nothing and returns null when there is no round-robin setup or the task already
            // has an owner.
            if (roundRobin != null && wr.task_owner_snapshot == null && wr.cf_bp_instance_approvers != null)
            {
                // When any approver names a specific user, the rotation draws only from those
                // named users who belong to the round-robin team and are activated.
                if (wr.cf_bp_instance_approvers.Any(a => a.cf_user_snapshot != null))
                {
                    var nextUserToAssign = GetNextUserToAssign(roundRobin, wr.cf_bp_instance_approvers.ToList());
                    wr.status = WorkerInstanceToResumeStatus.Ready;
                    // The owner is set to the latest snapshot of the chosen user, which may be
                    // newer than the snapshot stored on the approver entry.
                    wr.task_owner_snapshot = nextUserToAssign.cf_user_snapshot.cf_users.GetLatestSnapshot();
                    wr.team = nextUserToAssign.team;

                    // A history entry marked AssignedByRoundRobin is added and targeted at the new
                    // owner. CompleteLastHistory runs straight after, and its result is what the
                    // task metrics mapping records as the last assignment.
                    var newHistory = wr.cf_bp_worker_instances.AddNewHistory(RoutingHistoryStatus.AssignedByRoundRobin, null, null, "", wr, 0);
                    newHistory.task_target_snapshot = wr.task_owner_snapshot;
                    newHistory.team = roundRobin.team;
                    var completedHistory = wr.cf_bp_worker_instances.CompleteLastHistory(RoutingHistoryStatus.AssignedByRoundRobin, null, wr);
                    wr.cf_bp_worker_instances.UpdateTaskMetricsMappingLastAssigned(new List<cf_bp_worker_instance_history> { completedHistory });
                    return newHistory.task_target_snapshot;
                }
                else
                {
                    // With no named users, assignment happens only when the task has exactly one
                    // approver entry and that entry has a team; otherwise the method falls through
                    // and returns null.
                    var team = wr.cf_bp_instance_approvers.FirstOrDefault()?.team;
                    if (wr.cf_bp_instance_approvers.Count == 1 && team != null)
                    {
                        var nextUserToAssign = GetNextUserToAssign(roundRobin, team);
                        wr.status = WorkerInstanceToResumeStatus.Ready;
                        wr.task_owner_snapshot = nextUserToAssign.cf_users.GetLatestSnapshot();
                        wr.team = team;

                        var newHistory = wr.cf_bp_worker_instances.AddNewHistory(RoutingHistoryStatus.AssignedByRoundRobin, null, null, "", wr, 0);
                        newHistory.task_target_snapshot = wr.task_owner_snapshot;
                        newHistory.team = roundRobin.team;
                        var completedHistory = wr.cf_bp_worker_instances.CompleteLastHistory(RoutingHistoryStatus.AssignedByRoundRobin, null, wr);
                        wr.cf_bp_worker_instances.UpdateTaskMetricsMappingLastAssigned(new List<cf_bp_worker_instance_history> { completedHistory });
                        return newHistory.task_target_snapshot;
                    }
                }
            }

            return null;
        }

        private cf_bp_instance_approvers GetNextUserToAssign(round_robin_distribution roundRobin, List<cf_bp_instance_approvers> assignment_candidates)
        {
            // Keeps approvers that are in the round-robin team and whose user is loaded and
            // activated.
            var assignmentUsers = assignment_candidates.Where(a => a.team_id == roundRobin.team_id && a.cf_user_snapshot != null && a.cf_user_snapshot.cf_users != null && a.cf_user_snapshot.cf_users.IsActivated);
            // A null user id becomes 0 through GetValueOrDefault.
            var userToAssign = GetNextUserToAssign(roundRobin, assignmentUsers.Select(a => a.cf_user_snapshot.user_id.GetValueOrDefault()));
            return assignment_candidates.FirstOrDefault(a => a.cf_user_snapshot != null && a.cf_user_snapshot.user_id == userToAssign);
        }

        private TeamUserDC GetNextUserToAssign(round_robin_distribution roundRobin, team team)
        {
            var teamUsers = _TeamUserService.GetAllTeamUsersWithMemberRights(team, TeamMemberRights.PerformTask);
            // The team path throws a logged exception rather than return null when nobody in the
            // team holds PerformTask.
            if (teamUsers.Count() == 0)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.FilterTeamHasNoMembers, team.id);
            }

            int assignTargetId = GetNextUserToAssign(roundRobin, teamUsers.Select(t => t.UserId));
            return teamUsers.First(t => t.UserId == assignTargetId);
        }

        /// <summary>
        /// Works like a queue. Eligible users missing from distribution_order are added with order
        /// 0, so newcomers come first. The lowest order among eligible users wins and is set to the
        /// next counter value, which sends it to the back. Example: A=3, B=5, new C=0,
        /// prev_order=5, so C is chosen and becomes 6. On the next call A=3 is lowest and becomes
        /// 7.
        /// </summary>
        private int GetNextUserToAssign(round_robin_distribution roundRobin, IEnumerable<int> eligibleUserCandidates)
        {
            var userIdsWithOrder = new HashSet<int>();
            foreach (var order in roundRobin.distribution_order)
            {
                // Collects the users already in the rotation so that each new candidate gets
                // exactly one entry.
                userIdsWithOrder.Add(order.cf_users.user_id);
            }
            foreach (var newUserId in eligibleUserCandidates.Where(u => !userIdsWithOrder.Contains(u)))
            {
                var distOrder = new distribution_order
                {
                    round_robin_distribution = roundRobin,
                    user_id = newUserId,
                    order = 0
                };
                roundRobin.distribution_order.Add(distOrder);
            }

            // Entries for users who are no longer eligible stay in the collection but are left out
            // of this choice.
            var lowestOrder = _FindLowestOrder(roundRobin.distribution_order.Where(o => eligibleUserCandidates.Contains(o.user_id)).ToList());
            // The pre-increment raises the shared counter first, so the chosen entry always gets
            // the highest order so far.
            lowestOrder.order = ++roundRobin.prev_order;
            roundRobin.last_updated = DateTime.Now;
            // The chosen user and the time are stored on the distribution so that later calls
            // continue from here.
            roundRobin.prev_user_id = lowestOrder.user_id;
            return lowestOrder.user_id;
        }

        private distribution_order _FindLowestOrder(ICollection<distribution_order> candidateOrders)
        {
            int minOrder = candidateOrders.Min(o => o.order);
            List<distribution_order> selection = candidateOrders.Where(o => o.order == minOrder).ToList();
            // When several entries share the lowest order, one is picked at random; Next's upper
            // bound is exclusive, so idx always falls within the list.
            int idx = new System.Random().Next(0, selection.Count);
            return selection[idx];
        }

        /// <summary>
        /// For an unclaimed task, the first team-only approver entry's team name takes priority.
        /// Otherwise the named users' display names are joined with a bare comma, and no approvers
        /// gives an empty string.
        /// </summary>
        public string GetUserTaskAssignedTo(cf_bp_worker_instnc_to_resume resume)
        {
            if (resume.task_owner_snapshot == null)
            {
                var assignmentCandidatesList = resume.cf_bp_instance_approvers.ToList();
                var assignmentTeams = assignmentCandidatesList.FirstOrDefault(b => b.user_snapshot_id == null && b.team != null);
                if (assignmentTeams != null)
                {
                    return assignmentTeams.team.name;
                }
                var displayNames = assignmentCandidatesList.Where(a => a.cf_user_snapshot != null).Select(b => b.cf_user_snapshot.GetDisplayName());
                return string.Join(",", displayNames);
            }

            return resume.task_owner_snapshot.GetDisplayName();
        }

        public string GetUserTaskAssignedTo(cf_bp_worker_instnc_to_resume_archive resume)
        {
            if (resume.task_owner_snapshot == null)
            {
                // Archived approvers are queried by resume_id from the persistence context rather
                // than read from a navigation collection; after that the rules match the live
                // version.
                var assignmentCandidatesList = _appContext.GetPersistenceContext().cf_bp_instance_approvers_archive.Where(a => a.resume_id == resume.resume_id).ToList();
                var assignmentTeams = assignmentCandidatesList.FirstOrDefault(b => b.user_snapshot_id == null && b.team != null);
                if (assignmentTeams != null)
                {
                    return assignmentTeams.team.name;
                }
                var displayNames = assignmentCandidatesList.Where(a => a.cf_user_snapshot != null).Select(b => b.cf_user_snapshot.GetDisplayName());
                return string.Join(",", displayNames);
            }

            return resume.task_owner_snapshot.GetDisplayName();
        }
    }
}
