namespace Obnevio.Forms.EntityModels.QueryObjects
{
    /// <summary>
    /// The parts of a task (worker resume) that a query over tasks loads eagerly; null loads none ahead.
    /// </summary>
    public class WorkerResumePreLoadingComponents
    {
    }
}
