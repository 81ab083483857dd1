namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// A role that a user holds for the whole system (granted with no business process, bizprocess_applied -1).
    /// </summary>
    public enum FormsSystemRole
    {
        FormsAdmin,
        SnapshotAdmin,
        SolutionDateQueryUser
    }
}
