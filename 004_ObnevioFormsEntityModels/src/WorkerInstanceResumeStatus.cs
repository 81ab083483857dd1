/*
 * The team's task counts name the task rows' states TAKEN (claimed by a member: ClaimTask) and ACTIVE (released to the
 * team, unclaimed: Available), the same states as WebTaskStatus.
 */
namespace Obnevio.Forms.EntityModels
{
    public static class WorkerInstanceResumeStatus
    {
        public const WorkerInstanceToResumeStatus TAKEN = WorkerInstanceToResumeStatus.ClaimTask;
        public const WorkerInstanceToResumeStatus ACTIVE = WorkerInstanceToResumeStatus.Available;
    }
}
