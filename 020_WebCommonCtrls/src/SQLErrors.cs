using System.Data.SqlClient;
using System.Linq;
using MySql.Data.MySqlClient;

namespace WebCommonCtrls
{
    /// <summary>
    /// The database errors that pass when the statement is tried again: deadlocks, lock and
    /// command timeouts, and lost or refused connections.
    /// </summary>
    public static class SQLErrors
    {
        /// <summary>SQL Server error numbers.</summary>
        private static readonly int[] _SqlServerRetryErrors =
        {
            -2,     // command timeout
            64, 233, 10053, 10054, 10060, // connection dropped or refused
            1205,   // chosen as deadlock victim
            1222,   // lock request timeout
            4060,   // database not available
            10928, 10929, 40197, 40501, 40613, 49918, 49919, 49920 // server busy
        };

        /// <summary>MariaDB/MySQL error numbers.</summary>
        private static readonly int[] _MariaDbRetryErrors =
        {
            1040,   // too many connections
            1205,   // lock wait timeout
            1213,   // deadlock found
            2006,   // server has gone away
            2013    // lost connection during query
        };

        public static bool RetrySqlErrors(SqlException exception)
        {
            return exception != null
                && exception.Errors.Cast<SqlError>().Any(e => _SqlServerRetryErrors.Contains(e.Number));
        }

        public static bool RetrySqlErrors(MySqlException exception)
        {
            return exception != null
                && (_MariaDbRetryErrors.Contains(exception.Number) || (exception.InnerException is MySqlException inner && RetrySqlErrors(inner)));
        }
    }
}
