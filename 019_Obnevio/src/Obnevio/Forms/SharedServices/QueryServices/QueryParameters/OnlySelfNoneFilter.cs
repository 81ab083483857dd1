namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    /// <summary>
    /// A user filter of a task query as its text names it: "self" (the signed-in user, replaced by the user's SID) or "none".
    /// </summary>
    public enum OnlySelfNoneFilter
    {
        none,
        self
    }
}
