/*
 * Builds the Forms database context: the connection string comes through
 * ClandestineConfigItem.DecryptConnectionString, and the command timeout comes from app settings.
 * An optional overload sends Entity Framework's SQL log to an operation log.
 */
using System;
using System.Configuration;
using WebCommonCtrls;

namespace Obnevio.Forms.EntityModels
{
    public class CymeTixEntities : FormsEntities
    {
        /// <summary>
        /// Passed by reference to DecryptConnectionString below, so whatever that helper writes
        /// here is shared by every instance of the class.
        /// </summary>
        static string ConnectionString = null;

        public CymeTixEntities() :
            base(ClandestineConfigItem.DecryptConnectionString(ref ConnectionString, "FormsEntities", "ConnectionStringSettings"))
        {
            string commandTimeout = System.Configuration.ConfigurationManager.AppSettings.Get("SQLServerCommandTimeout");

            // Default used when SQLServerCommandTimeout is missing, empty or not an integer: "120"
            // gives 120 seconds, while "abc" keeps 30.
            int timeoutValue = 30;

            if(!string.IsNullOrEmpty(commandTimeout))
            {
                int parsedTimeout;
                if (Int32.TryParse(commandTimeout, out parsedTimeout))
                {
                    timeoutValue = parsedTimeout;
                }
            }

            base.Database.CommandTimeout = timeoutValue;
        }

        /// <summary>
        /// A context whose database commands go to the operation's log when query logging is on
        /// (FormsDatabaseLogFormatter writes them).
        /// </summary>
        public CymeTixEntities(OperationLogger operationLogger) : this()
        {
            // this() has already run at this point, so the timeout is set whether or not logging
            // is attached.
            if (Obnevio.Forms.EntityModels.Services.EnvironmentSettingService.ShouldLogDatabaseQuery)
            {
                this.Database.Log = message => operationLogger.Log(message, LogPolicy.Debug);
            }
        }
    }
}
