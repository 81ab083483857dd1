using System;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using MySql.Data.MySqlClient;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// Runs a query on a database and hands back its rows as a table. The Forms database (MSSQL) is MariaDB here, so its
    /// plain connection string opens through the MariaDB provider; the other kinds of database go through ODBC.
    /// </summary>
    public class OdbcConnector : IDisposable
    {
        private readonly DbConnection _Connection;

        public OdbcConnector(DataBaseType dataBaseType, string connectionString)
        {
            _Connection = dataBaseType == DataBaseType.MSSQL
                ? new MySqlConnection(connectionString)
                : (DbConnection)new OdbcConnection(connectionString);
        }

        public DataTable GetTable(string query)
        {
            if (_Connection.State != ConnectionState.Open)
            {
                _Connection.Open();
            }
            using (DbCommand command = _Connection.CreateCommand())
            {
                command.CommandText = query;
                using (DbDataReader reader = command.ExecuteReader())
                {
                    var table = new DataTable();
                    table.Load(reader);
                    return table;
                }
            }
        }

        public void Dispose()
        {
            _Connection.Dispose();
        }
    }
}
