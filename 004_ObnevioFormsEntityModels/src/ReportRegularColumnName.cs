/*
 * The built-in report columns that a report can show, sort or group by, besides process variables. The callers name
 * some columns under two spellings, which share the column's value. The exports key a column's values by the name
 * that ToString answers (TITLE, MAIN_STATUS, APPROVER_LIST, BP_INSTANCE_ID, START_DATE, STEP_NAME): Mono answers a
 * shared value with the name its binary search over the values, in the order declared, meets first, and the order
 * below lets it meet those names.
 */
namespace Obnevio.Forms.EntityModels
{
    public enum ReportRegularColumnName
    {
        APPROVER,
        APPROVER_LIST = APPROVER,
        BP_ID,
        BP_INSTANCE_ID,
        INSTANCE_GUID = BP_INSTANCE_ID,
        CYCLE_TIME,
        Duration,
        END_DATE,
        end_date = END_DATE,
        END_STEP,
        END_STEP_NAME,
        EntryId,
        FORM_NAME,
        INITIATOR,
        INITIATOR_IP_ADDRESS,
        LAST_UPDATED,
        STATUS,
        MAIN_STATUS = STATUS,
        MilestoneName,
        PROCESS_NAME,
        STAGE_NAME,
        START_DATE,
        StartDate = START_DATE,
        STEP_NAME,
        StepName = STEP_NAME,
        TITLE,
        INSTANCE_NAME = TITLE,
        Tags,
        TaskName,
        TaskStatus,
        UPDATE_DATE
    }
}
