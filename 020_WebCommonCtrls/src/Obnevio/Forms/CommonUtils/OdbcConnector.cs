using System;
using System.Collections.Generic;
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

        /// <summary>
        /// The connection string of a MariaDB server: the server name may carry a port as "host,port" or "host:port".
        /// </summary>
        public static string MariaDBConnectionString(string serverName, string database, string userName, string password)
        {
            var builder = new MySqlConnectionStringBuilder { SslMode = MySqlSslMode.None };
            string[] hostAndPort = (serverName ?? string.Empty).Split(',', ':');
            builder.Server = hostAndPort[0].Trim();
            if (hostAndPort.Length > 1)
            {
                builder.Port = uint.Parse(hostAndPort[1].Trim());
            }
            if (!string.IsNullOrEmpty(database))
            {
                builder.Database = database;
            }
            builder.UserID = userName ?? string.Empty;
            builder.Password = password ?? string.Empty;
            return builder.ConnectionString;
        }

        /// <summary>
        /// The rows of a query, with its values given as parameters by name.
        /// </summary>
        public DataTable GetTable(string query, IDictionary<string, object> parameters = null)
        {
            if (_Connection.State != ConnectionState.Open)
            {
                _Connection.Open();
            }
            using (DbCommand command = _Connection.CreateCommand())
            {
                command.CommandText = query;
                foreach (var value in parameters ?? new Dictionary<string, object>())
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = value.Key;
                    parameter.Value = value.Value ?? DBNull.Value;
                    command.Parameters.Add(parameter);
                }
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
