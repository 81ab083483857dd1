/*
 * Three draft kinds; UserDraft, value 0, is the default of DraftType.
 */
namespace Forms.Auditing.Model
{
    public enum AuditDraftType
    {
        UserDraft,
        AnonymousDraft,
        UserTaskDraft
    }
}
