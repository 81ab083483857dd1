using EntityModels = Obnevio.Forms.EntityModels;


namespace FormsModel.DomainServices
{
    public interface IApprovalItem
    {
        /// <summary>
        /// Get the instance submitter
        /// </summary>
        /// <returns></returns>
        EntityModels.cf_user_snapshot GetSubmitter(EntityModels.IEntityContext appContext = null);
        /// <summary>
        /// Get the resume id of the workItem
        /// </summary>
        /// <returns></returns>
        string GetResumeId();
        /// <summary>
        /// Get the submission action of the workItem
        /// </summary>
        /// <returns></returns>
        string GetAction();
        /// <summary>
        /// Get the Comment of the workItem
        /// </summary>
        /// <returns></returns>
        string GetComment();
        /// <summary>
        /// Determine whether a workItem is a direct approval
        /// </summary>
        /// <returns></returns>
        bool IsDirectApproval();
        /// <summary>
        /// Should server do submission recover if the workItem submission fail
        /// </summary>
        /// <returns></returns>
        bool DoSubmissionRecoveryIfFail();
    }
}
