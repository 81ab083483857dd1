/*
 * The stored procedures the Forms context calls by name; HintInterceptor leaves their commands alone.
 */
namespace Obnevio.Forms.EntityModels
{
    /// <summary>
    /// Members have implicit values that count up from 0 in declaration order, so
    /// CalculateStepStageCycleTimes is 0 and GetCycleTimeOverduePrediction is 20. Inserting or
    /// reordering a member shifts the number of every later one, and only code that uses the names
    /// is unaffected.
    /// </summary>
    public enum StoredProcedureName
    {
        CalculateStepStageCycleTimes,
        GetUserPerformanceMetrics,
        Forms_EditTaskProperty,
        Forms_RenameDraft,
        Forms_DeleteMainInstances,
        Forms_DeleteBPDataAttachment,
        Forms_MigrationDeleteMainInstances,
        Forms_DeleteDraftSubmissions,
        Forms_InsertGroupUserMapping,
        Forms_UpdateTaskForm,
        Forms_UpdateSubmissionForm,
        FixMilestoneIds,
        FixMilestoneEndsAt,
        FixMilestoneDuplicate,
        getDatefirst,
        UpdateTenantModifiedByAndWhen,
        RemapUserSids,
        PrepareEntriesForFileMigration,
        AddNewConvergingInfo,
        CheckToResetConvergingInfo,
        GetCycleTimeOverduePrediction
    }
}
