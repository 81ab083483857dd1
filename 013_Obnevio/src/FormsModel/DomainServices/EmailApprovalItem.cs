/*
 * Supplies approval inputs that arrive from an approval email (sender address, resume id, action
 * and comment, set by the caller), resolving the submitter from the sender address and resume id.
 */
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Services;
using System;

namespace FormsModel.DomainServices
{
    public class EmailApprovalItem : IApprovalItem
    {
        public string SubmitterEmail { get; set; }
        public string ResumeId { get; set; }
        public string Action { get; set; }
        public string Comment { get; set; }

        /// <summary>
        /// An empty resume id fails with ClickInvalidEmailButton and the action; otherwise the user
        /// is looked up by email and resume id, and no match fails with LoginFailed and the email.
        /// </summary>
        public cf_user_snapshot GetSubmitter(IEntityContext appContext = null)
        {
            if (String.IsNullOrEmpty(ResumeId))
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ClickInvalidEmailButton, Action);
            var submitter = cf_user_snapshot.GetNormalUserByEmailAndResumeId(appContext, SubmitterEmail, ResumeId);
            if(submitter == null)
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.LoginFailed, SubmitterEmail);
            return submitter;
        }

        public string GetAction()
        {
            return Action;
        }

        public string GetComment()
        {
            return Comment;
        }

        public string GetResumeId()
        {
            return ResumeId;
        }

        public bool IsDirectApproval()
        {
            return true;
        }

        /// <summary>
        /// Never requests recovery, so concurrency errors from routing propagate on this path.
        /// </summary>
        public bool DoSubmissionRecoveryIfFail()
        {
            return false;
        }
    }
}
