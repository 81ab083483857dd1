/*
 * The task states that the user's task counts ask for, as values of the task rows' status: a task in progress is one
 * its owner claimed (UserTaskService.ClaimTask writes ClaimTask), a suspended one waits unclaimed for whoever takes it
 * (releasing a task writes Available).
 */
namespace Obnevio.Forms.EntityModels
{
    public enum WebTaskStatus
    {
        InProgress = WorkerInstanceToResumeStatus.ClaimTask,
        Suspended = WorkerInstanceToResumeStatus.Available
    }
}
