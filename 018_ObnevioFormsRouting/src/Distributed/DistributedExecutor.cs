using System;
using System.Data.Common;
using System.Threading;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.Routing.Distributed
{
    /// <summary>
    /// Engines in a cluster: the lock of a main instance is a named lock of the Forms database, held on one
    /// connection while the instance routes, so an engine on another machine waits for it.
    /// </summary>
    public class DistributedExecutor : IInstanceExecutor
    {
        private const int WaitSeconds = 5;

        public void ExecuteWithinLock(int mainInstanceId, Action action, CancellationToken cancellationToken = default)
        {
            using (var entities = new CymeTixEntities())
            {
                DbConnection connection = entities.Database.Connection;
                connection.Open();
                string name = "forms_instance_" + mainInstanceId;
                while (!TryLock(connection, name))
                {
                    cancellationToken.ThrowIfCancellationRequested();
                }
                try
                {
                    action();
                }
                finally
                {
                    Run(connection, "SELECT RELEASE_LOCK(@name)", name);
                }
            }
        }

        public void RemoveFromRotatingLocks(int mainInstanceId)
        {
            // The database lock is released when its run ends; nothing stays behind.
        }

        private static bool TryLock(DbConnection connection, string name)
        {
            return Convert.ToInt32(Run(connection, "SELECT GET_LOCK(@name, " + WaitSeconds + ")", name) ?? 0) == 1;
        }

        private static object Run(DbConnection connection, string sql, string name)
        {
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@name";
                parameter.Value = name;
                command.Parameters.Add(parameter);
                object value = command.ExecuteScalar();
                return value is DBNull ? null : value;
            }
        }
    }
}
