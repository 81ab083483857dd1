/*
 * A parameter of a stored procedure that IDBConnector.GetStoredProcedure runs. IDBConnector has no
 * implementation and no caller, so no member of this class is read.
 */
namespace Obnevio.Forms.EntityModels
{
    public class StoredProcData
    {
    }
}
