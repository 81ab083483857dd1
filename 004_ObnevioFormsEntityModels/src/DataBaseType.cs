/*
 * Database kinds run from Sql = 1 to ODBC = 6, so the default value 0 names no member.
 */
namespace Obnevio.Forms.EntityModels
{
    public enum DataBaseType
    {
        Sql = 1,
        Oracle,
        MySql,
        Excel,
        Access,
        ODBC,
        MSSQL = Sql
    }
}
