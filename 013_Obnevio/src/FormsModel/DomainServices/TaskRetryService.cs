using System;
using Obnevio.Forms.EntityModels;
using FormsModel.SharedContracts;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.CommonUtils.Exceptions;

namespace FormsModel.DomainServices
{
    public class TaskRetryService : Obnevio.Forms.Routing.BaseModel
    {
        #region properties

        /// <summary>
        /// The resume id of the resumes need to retried
        /// </summary>
        private string _ResumeId { get; set; }
        private bool _ResumeIdIsLocked = false;

        /// <summary>
        /// the Forms User Id who submitted the task
        /// </summary>
        private int _CurrentLogonUser { get; set; }

        /// <summary>
        /// The current form host
        /// </summary>
        private string _FormHost { get; set; }
        /// <summary>
        /// The bp_worker_instnc_to_resume entity item return by the service when TryLockInstanceToResume is called
        /// </summary>
        private cf_bp_worker_instnc_to_resume _WorkerInstanceToResume { get; set; }
        #endregion
        #region constructor

        public TaskRetryService()
            : base()
        { }

        public TaskRetryService(int currentLogonUser, string formHost)
            : this()
        {
            _CurrentLogonUser = currentLogonUser;
            _FormHost = formHost;
        }
        #endregion

        /// <summary>
        /// Resume the task of the given worker instance
        /// </summary>
        /// <param name="workerInstanceId"></param>
        /// <returns></returns>
        public bool CheckAndResume(int workerInstanceId)
        {
            cf_bp_worker_instnc_to_resume workerToResume = cf_bp_worker_instnc_to_resume.GetInstanceResumedByWorkerIntanceId(this._AppContext, workerInstanceId);
            if (workerToResume == null)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.WORKERINSTANCERESUMEFETCHFAILED, workerInstanceId);
            }
            if (workerToResume.cf_bp_worker_instances.status != RoutingInstanceStatus.ERROR && workerToResume.cf_bp_worker_instances.status != RoutingInstanceStatus.COMPLETE_WITH_ERROR) 
           // if idnot in (error, complete_with_error) raise an exception
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.RESUMENOTERROR, workerInstanceId);
            }
            return this.CheckAndResume(workerToResume.resume_id);
        }
        public bool CheckAndResume(string resumeId)
        {
            try
            {
                this._ResumeId = resumeId;
                this.TryLockInstanceToResume();
                if (!this._ResumeIdIsLocked)
                {
                    return false;
                }
                this.ResumeInstance();
                return true;
            }
            catch (Exception)
            {
                if (this._ResumeIdIsLocked)
                {
                    this.TryReleaseInstanceToResume();
                    this._ResumeIdIsLocked = false;
                }
                throw;
            }
        }


        /// <summary>
        /// Try lock the task  error pass such as "it is being used, retry later"
        /// </summary>
        protected void TryLockInstanceToResume()
        {
            cf_bp_worker_instnc_to_resume resume;
            this._ResumeIdIsLocked = cf_bp_worker_instnc_to_resume.TryClaimWorkerInstanceToResume(this._AppContext,
                _ResumeId, null, out resume, InstanceToResumePreLoading.WithInstanceAndWorkerInstance);
            _WorkerInstanceToResume = resume;
        }

        /// <summary>
        /// Try release the resume item if there's exception during lock / unlock on resume item, call this method
        /// </summary>
        protected void TryReleaseInstanceToResume()
        {
            cf_bp_worker_instnc_to_resume.TryUnlockWorkerInstanceToResume(this._AppContext,
                _ResumeId);
        }


        /// <summary>
        /// Validate the task input and resume the task
        /// </summary>
        protected void ResumeInstance()
        {
            try
            {
                RoutingRequestParameters parameter = new RoutingRequestParameters()
                {
                    ProcessWorkerInstanceId = this._WorkerInstanceToResume.worker_instance_id,
                    ProcessDataSet = null,
                    MainProcessInstanceId = this._WorkerInstanceToResume.cf_bp_worker_instances.bp_instance_id,
                    LastSubmissionId = this._WorkerInstanceToResume.last_submission_id ?? 0,
                    FormsHost = this._FormHost,
                    CurrentLogonUser = this._CurrentLogonUser,
                    CurrentStepId = this._WorkerInstanceToResume.cf_bp_worker_instances.current_step_id
                };

                IInstanceProcessingProxy proxy = new InstanceProcessingProxy();
                proxy.TriggerRouting(parameter, true);

            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
