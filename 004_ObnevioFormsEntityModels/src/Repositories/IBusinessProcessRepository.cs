/*
 * The contract of BusinessProcessRepository (008), as its callers use it.
 */
using Forms.Persistence.EntityFramework.QueryObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.EntityModels.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Linq;
using System.Linq.Expressions;
using WebCommonCtrls;

namespace Obnevio.Forms.EntityModels.Repositories
{
    /// <summary>
    /// Besides the shared set, keyed lookups and writes for cf_business_processes, its members take
    /// ids of instances, processes, submissions, forms, steps and workers and return the related
    /// business process, process, step, form or settings rows, or id lists, so callers can move
    /// between these tables.
    /// </summary>
    public interface IBusinessProcessRepository : IEntityRepository<cf_business_processes>
    {
        /// <summary>
        /// mode defaults to InstancePreloadingMode.none, so a call with only instanceId passes that
        /// value.
        /// </summary>
        cf_bp_main_instances FindInstanceByInstanceId( int instanceId, InstancePreloadingMode mode = InstancePreloadingMode.none);

        cf_bp_processes FindProcessByProcessId(int pId);

        cf_submissions FindSubmissionBySubmissionId(int submissionId);

        cf_submissions FindSubmissionBySubmissionIdMemoize(int submissionId);

        cf_submissions FindFormSubmissionBySubmissionId(int submissionId);

        /// <summary>
        /// Returns an IQueryable, so a caller can add more operators before the result is
        /// enumerated; includeProperties is a params array, so it may be given no strings, one or
        /// several.
        /// </summary>
        IQueryable<cf_submissions> FilterFormSubmissions(Expression<Func<cf_submissions, bool>> filter, params string[] includeProperties);

        cf_business_processes FindByFormId(int formId);

        cf_business_processes FindByFormIdMemoize(int formId);

        IEnumerable<cf_bp_processes> FindTopLevelProcessesByBusinessProcessId(int bpId);

        List<int> GetAllNoDeleteBPIdList();

        /// <summary>
        /// Pairs with GetAllNoDeleteBPIdListForLanding below, which takes the same (empty)
        /// arguments but returns List&lt;int&gt; instead of entities; the public and no-public
        /// landing lists further down come in the same two forms.
        /// </summary>
        List<cf_business_processes> GetAllNoDeleteBPListForLanding();

        List<int> GetAllNoDeleteBPIdListForLanding();

        List<cf_business_processes> GetAllBPActiveList();

        List<cf_business_processes> GetAllBPNoActiveList();

        List<cf_business_processes> GetAllPublicBPListForLanding();

        List<int> GetAllPublicBPIdListForLanding();

        List<cf_business_processes> GetBPListByListOfId(List<int> processIds);

        List<cf_business_processes> GetBPListWithMsgStartEvt();

        /// <summary>
        /// Both this and GetBPWithMsgOrNormalStartEvtByBpIds accept any IEnumerable&lt;int&gt; of
        /// business process ids, such as an array or a list, and return BPWithStartEvt items rather
        /// than cf_business_processes entities.
        /// </summary>
        IEnumerable<BPWithStartEvt> GetBPWithMsgStartEvtByBpIds(IEnumerable<int> bpIds);

        IEnumerable<BPWithStartEvt> GetBPWithMsgOrNormalStartEvtByBpIds(IEnumerable<int> bpIds);

        bool ContainsAnyInternalWithinBPIdList(List<int> processIds);

        List<cf_business_processes> GetAllNoPublicBPListForLanding();

        List<int> GetAllNoPublicBPIdListForLanding();

        bool DoesInternalExist();

        void DeleteStartTriggerByProcessId(List<int> processIds);

        List<int> GetFavList(string SID);

        /// <summary>
        /// bpId is a string here, while the other business process ids in this interface are int,
        /// so callers pass the id in its text form; SID is also a string, as in GetFavList.
        /// </summary>
        void UpdataFavStatus(string SID, string bpId, ActionForFavoriteStatus action);

        /// <summary>
        /// Takes the process id together with the step id, so the same step id can be looked up
        /// under different processes.
        /// </summary>
        cf_bp_steps GetStepById(int processId, int stepId);

        cf_bp_steps GetStepByIdMemoize(int processId, int stepId);

        cf_bp_steps GetFirstMessageStartEventByTriggerFormId(int processId, int formId);

        cf_bp_steps GetFirstMessageStartEventByTriggerFormIdMemoize(int processId, int formId);

        IEnumerable<cf_bp_steps> GetStepsByIds(int bpid, int[] stepIds);

        cf_settings GetSettingsConfig();

        cf_settings GetSettingsConfigMemoize();

        cf_templates GetEmailTemplate(EmailTemplateType type);

        cf_templates GetEmailTemplateMemoize(EmailTemplateType type);

        /// <summary>
        /// condition defaults to null; when given, it is an expression tree over
        /// cf_business_processes rather than a compiled delegate, so a LINQ provider can translate
        /// it.
        /// </summary>
        cf_business_processes GetBusinessProcessByBpId(int bpId, Expression<Func<cf_business_processes, bool>> condition = null);

        /// <summary>
        /// memoize methods have optimized memory usage and run-time performance, but are not thread-safe, caution when used in asynchronous code.
        /// </summary>
        /// <param name="bpId"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        cf_business_processes GetBusinessProcessByBpIdMemoize(int bpId, Expression<Func<cf_business_processes, bool>> condition = null);

        /// <summary>
        /// Has the same parameters and defaults as GetBusinessProcessByBpId but returns an
        /// IQueryable, so a caller can compose further operators before the query is enumerated.
        /// </summary>
        IQueryable<cf_business_processes> _GetBusinessProcessByBpId(int bpId, Expression<Func<cf_business_processes, bool>> condition = null);

        cf_business_processes GetBusinessProcessByProcessId(int processId, Expression<Func<cf_business_processes, bool>> condition = null);

        cf_business_processes GetBusinessProcessByProcessIdMemoize(int processId, Expression<Func<cf_business_processes, bool>> condition = null);

        /// <summary>
        /// Returns int, not int?, so unlike GetBusinessProcessIdByFormId it has no null value with
        /// which to answer for a process id that has no business process.
        /// </summary>
        int GetBusinessProcessIdByProcessId(int processId, Expression<Func<cf_business_processes, bool>> condition = null);

        cf_business_processes GetBusinessProcessByFormId(int formId);

        /// <summary>
        /// Returns int?, so a caller must handle null before using the value as an id.
        /// </summary>
        int? GetBusinessProcessIdByFormId(int formId);

        cf_business_processes GetBusinessProcessByFormIdMemoize(int formId);

        /// <summary>
        /// Takes an int array and returns an IQueryable&lt;int&gt;, which stays composable until it
        /// is enumerated.
        /// </summary>
        IQueryable<int> GetAllBPIdsByBPInstanceIds(int[] bpInstanceIds);

        cf_business_processes GetBusinessProcessBySubmissionId(int submissionId);

        IEnumerable<cf_forms> GetBusinessProcessFormList(int bpId);

        List<cf_bp_processes> GetProcessesByBusinessProcessId(int bpId);

        DateTime? GetMostRecentInstanceUpdateDate(int bpId);

        List<cf_bp_processes> GetRootProcessesByBusinessProcessId(int bpId);

        List<cf_business_processes> GetAllBPList();

        /// <summary>
        /// tableSpIdListInDataSource is a HashSet&lt;int&gt;, so each id appears in it at most once
        /// however many times a caller adds it.
        /// </summary>
        int CountOfFormsUsingDataSource(int bpId, HashSet<int> tableSpIdListInDataSource);

        /// <summary>
        /// tenantId defaults to 0 when omitted; CreatedBy is a cf_users entity here, while the
        /// other Create overload below takes the creator as a string.
        /// </summary>
        cf_business_processes Create(string Name, string Description, cf_users CreatedBy, bool IsPublic, int tenantId = 0);

        string GetNextValidName(string HintName, int tenantId);

        bool isValidNewName(int ID, string NewName);

        DateTime? LastupdatedBPByProcess(int processId);

        DateTime? LastupdatedBPByProcessMemoize(int processId);

        DateTime? LastupdatedBP(int bpid);

        DateTime? LastupdatedBPMemoize(int bpid);

        /// <summary>
        /// bpId is int?, so a null id can be passed; opt defaults to
        /// cf_business_processes.UpdateOption.None.
        /// </summary>
        cf_business_processes UpdateBpMetaData(int? bpId, int user_id, cf_business_processes.UpdateOption opt = cf_business_processes.UpdateOption.None);

        List<cf_v_user_group_in_role> GetAllNamedUsers(int tid);

        /// <summary>
        /// option defaults to 0, as it does in GetAuthorizedGroups.
        /// </summary>
        List<cf_v_user_group_in_role> GetAuthorizedUsers(int bpid, int option = 0);

        List<cf_v_user_group_in_role> GetLDAPAndParticipantAccounts();

        /// <summary>
        /// Overload of the parameterless GetLDAPAndParticipantAccounts that takes filter, sort,
        /// offset and limit and reports totalNum and activatedNum through out parameters, which
        /// every implementing method must assign before it returns.
        /// </summary>
        List<cf_v_user_group_in_role> GetLDAPAndParticipantAccounts(string filter, string sort, int offset, int limit, out int totalNum, out int activatedNum);

        List<cf_v_user_group_in_role> GetNamedAccounts();

        /// <summary>
        /// Like the overload above, but with a single out count, totalNum.
        /// </summary>
        List<cf_v_user_group_in_role> GetNamedAccounts(string filter, string sort, int offset, int limit, out int totalNum);

        /// <summary>
        /// tenantId defaults to 0 when omitted.
        /// </summary>
        List<cf_v_user_group_in_role> GetSystemAuthorizedUsers(int tenantId = 0);

        List<cf_v_user_group_in_role> GetAuthorizedGroups(int bpid, int option = 0);

        /// <summary>
        /// The four date bounds are nullable; retryCount defaults to 0 and isInprogress to 2, and
        /// currentUtcTime defaults to default(DateTime?), which is null, so a call that omits it
        /// passes null.
        /// </summary>
        IEnumerable<v_total_cycle_by_milestone> GetStepStageCycleTimes(int bpid, int step_id, DateTime? startDateFrom, DateTime? startDateTo, DateTime? endDateFrom, DateTime? endDateTo, int timezoneOffset, bool excludeWeekends, bool backgroundQuery, int retryCount = 0, int isInprogress = 2, DateTime? currentUtcTime = default(DateTime?) );

        BPInstanceAttrItem ConvertToBPInstanceAttrItem(cf_bp_dataset d);

        /// <summary>
        /// Returns an expression tree rather than a result set, so callers can hand it to Where on
        /// an IQueryable&lt;cf_bp_main_instances&gt; and have it become part of that query.
        /// </summary>
        Expression<Func<cf_bp_main_instances, bool>> GetFilterByCriteria(List<int> bpIdList, bool includeArchivedInstance, BPInstancesFilter filter);

        List<BPStepDef> GetValidStepsByBPInstanceID(int bpid);

        IQueryable<cf_forms> GetFormsByBpId(int bpid);

        void SetAuthenticationMode(bool ispublic, int bpid);

        /// <summary>
        /// Returns the cf_forms entity, while GetFirstTriggerForm below takes the same bpId and
        /// returns an int.
        /// </summary>
        cf_forms GetFirstTriggerFormInfo(int bpId);

        int GetFirstTriggerForm(int bpId);

        int GetFirstTriggerFormMemoize(int bpId);

        List<cf_business_processes> GetBPIdByFriendlyName(string bpFriendlyName);

        bool HasDuplicateFriendlyName(int currentBpId, string bpFriendlyName);

        IEnumerable<int> GetAllBPIdListByWorkerId(int[] workerIdList);

        void AddFormProcessRelationship(int processId, int userId, cf_forms form);

        cf_bp_processes GetMainProcessOfBp(int bpId);

        cf_bp_processes GetProcessByFormId(int formId);

        cf_bp_processes GetProcessByFormIdMemoize(int formId);

        /// <summary>
        /// Overload of GetProcessByFormId that adds a ProcessPreLoading mode; a call with only
        /// formId resolves to the single-argument overload above.
        /// </summary>
        cf_bp_processes GetProcessByFormId(int formId, ProcessPreLoading preLoadingMode);

        cf_bp_processes GetProcessByAttributeId(int attributeId, ProcessPreLoading preLoadingMode);

        /// <summary>
        /// preLoadingMode defaults to ProcessPreLoading.None, which is 11, not 0;
        /// default(ProcessPreLoading) would be All (0), so omitting the argument and passing
        /// default are not the same.
        /// </summary>
        cf_bp_processes GetProcessById(int processId, ProcessPreLoading preLoadingMode = ProcessPreLoading.None);

        cf_bp_processes GetProcessByInstanceId(int instanceId);

        cf_bp_processes GetProcessBySubmissionId(int submissionId);

        cf_business_processes GetBPBySubmissionId(int submissionId);

        IQueryable<int> GetProcessIdListById(int processId);

        IEnumerable<cf_bp_processes> GetUsefulEventSubProcess(int processId);

        IEnumerable<cf_bp_processes> GetInlineSubProcessListOfProcess(int processId);

        IEnumerable<cf_bp_step_form_mapping> GetProcessStepFormMappings(int processId);

        IEnumerable<int> GetProcessFormList(int processId);

        Dictionary<string, cf_forms> GetProcessFormInfo(int processId);

        /// <summary>
        /// This Create takes the creator as a string and the owning cf_business_processes entity,
        /// and returns a cf_bp_processes, unlike the Create above that returns a business process.
        /// </summary>
        cf_bp_processes Create(cf_business_processes newBP, string Name, string CreatedBy, bool isGlobal, int ParentProcessId);

        string GetTimeZoneByProcessId(int processId);

        string GetTimeZoneByProcessIdMemoize(int processId);

        int GetRootProcessId(int parentProcessId);

        void UpdateTimeZoneByProcessId(int processId, string tz);

        void UpdateTimeZoneByBPId(int bp_id, string tz);

        void UpdateInstanceNameByBPId(int bp_id, string instanceName);

        bool ExistValidBusinessProcess(int bpId);

        bool ExistValidBusinessProcessByProcessId(int processId);

        IEnumerable<cf_bp_milestones> GetMileStonesByProcessId(int processId);

        cf_bp_milestones GetMileStoneByIdInProcess(int processId, int milestoneId);

        void ClearCache(cf_business_processes bp);

        /// <summary>
        /// deleteSchedules defaults to true when a caller omits it.
        /// </summary>
        void DeleteProcess(cf_business_processes bp, cf_users deleter, bool deleteSchedules = true);

        IEnumerable<int> GetActiveStepIdsFromAllInstances(int bpId);

        /// <summary>
        /// The bool hide is passed unchanged in both this and the participant variant below, and
        /// each takes only the business process id.
        /// </summary>
        void SetActionHistoryAccessRightForInitiator(int bpId, bool hide);

        void SetActionHistoryAccessRightForParticipant(int bpId, bool hide);
    }
}
