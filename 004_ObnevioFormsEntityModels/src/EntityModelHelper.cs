/*
 * Gets the persistence context from an application context, keeps two flags in the logical call
 * context, and finds a SqlException in an exception chain. The flags travel with the logical call
 * context, so a value set before an await or a new task is seen by the code that runs under it.
 */
using System.Data.SqlClient;
using System;
using System.Runtime.Remoting.Messaging;

namespace Obnevio.Forms.EntityModels
{
    public class EntityModelHelper
    {
        public static IFormsEntities GetEntityContext(IEntityContext appContext)
        {
            return GetEntityContext(appContext, false);
        }

        public static IFormsEntities GetEntityContextAllowNull(IEntityContext appContext)
        {
            return GetEntityContext(appContext, true);
        }

        private static IFormsEntities GetEntityContext(IEntityContext appContext, bool allowNull = false)
        {
            return appContext.GetPersistenceContext();
        }

        public static bool SuspendExecutionStrategy
        {
            get
            {
                // Reads false when the flag was never set in this logical flow.
                return (bool)(CallContext.LogicalGetData("SuspendExecutionStrategy") ?? false);
            }
            set
            {
                CallContext.LogicalSetData("SuspendExecutionStrategy", value);
            }
        }

        public static bool InATransaction
        {
            get
            {
                return (bool)(CallContext.LogicalGetData("InATransaction") ?? false);
            }
            set
            {
                CallContext.LogicalSetData("InATransaction", value);
            }
        }

        /// <summary>
        /// Follows InnerException links and returns the first SqlException found, so a wrapper
        /// whose inner exception is a SqlException yields that inner one. Returns null when the
        /// chain holds none.
        /// </summary>
        public static SqlException GetSQLException(Exception ex)
        {
            if(ex is SqlException)
            {
                return (SqlException) ex;
            }
            if (ex.InnerException != null)
            {
                return GetSQLException(ex.InnerException);
            }
            return null;
        }
    }
}
