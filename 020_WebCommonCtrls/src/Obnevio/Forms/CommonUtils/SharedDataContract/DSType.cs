namespace Obnevio.Forms.CommonUtils.SharedDataContract
{
    /// <summary>
    /// The kind of external data source a lookup rule reads: a table of an external database, or a stored procedure.
    /// </summary>
    public enum DSType
    {
        Database = 0,
        StoredProcedure = 1
    }
}
