/*
 * A parameter of a script that IDBConnector runs (ExecuteScript, GetTable). IDBConnector has no
 * implementation and no caller, so no member of this class is read.
 */
namespace Obnevio.Forms.EntityModels
{
    public class ParameterDB
    {
    }
}
