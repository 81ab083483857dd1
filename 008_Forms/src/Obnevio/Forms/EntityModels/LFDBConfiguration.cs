/*
 * Configures Entity Framework for this assembly's models: SQL Server execution strategies and
 * transaction handling chosen from two app settings, plus MySQL provider services, strategy,
 * connection factory, interceptors and a log formatter. The constructor first calls the two Check
 * methods, which fill static nullable fields under double-checked locks, so later constructions
 * reuse the cached values instead of reading configuration again. Each strategy factory reads
 * EntityModelHelper.SuspendExecutionStrategy when a strategy is requested, returning the
 * non-retrying DefaultExecutionStrategy while it is set.
 */
using System;
using System.Configuration;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace Obnevio.Forms.EntityModels
{
    internal class LFDBConfiguration : DbConfiguration
    {
        /// <summary>
        /// Null means configuration has not been read yet; the Check methods replace it with a
        /// value and it is never reset.
        /// </summary>
        private static bool? TurnOffCommitFailureFeature = null;
        private static int? MaxRetryCount = null;
        private static object TurnOffCommitFailureFeatureLock = new object();
        private static object MaxRetryCountLock = new object();
        private const int DEFAULT_MAX_RETRY_COUNT = 5;
        public LFDBConfiguration()
        {
            this.CheckTurnOffCommitFailureFeature();
            this.CheckMaxRetryCount();

            // True selects RetryExecutionStrategy with no transaction handler; false or unset
            // selects SqlAzureRetryExecutionStrategy together with CommitFailureHandler.
            if (TurnOffCommitFailureFeature == true)
            {
                SetExecutionStrategy(
                    "System.Data.SqlClient", () =>
                       EntityModelHelper.SuspendExecutionStrategy
                       ? (IDbExecutionStrategy)new DefaultExecutionStrategy()
                       : new RetryExecutionStrategy(MaxRetryCount.HasValue? MaxRetryCount.Value: DEFAULT_MAX_RETRY_COUNT));
            }
            else
            {
                SetExecutionStrategy(
                    "System.Data.SqlClient", () =>
                       EntityModelHelper.SuspendExecutionStrategy
                       ? (IDbExecutionStrategy)new DefaultExecutionStrategy()
                       : new SqlAzureRetryExecutionStrategy(MaxRetryCount.HasValue? MaxRetryCount.Value : DEFAULT_MAX_RETRY_COUNT));
                SetTransactionHandler("System.Data.SqlClient", () => new CommitFailureHandler());
            }

            // MariaDB through MySql.Data.Entity: its provider, a retry strategy as for SQL Server, the
            // interceptor that buffers every result (MariaDB has no multiple active result sets) and the one that
            // keeps the server's MSSQL sql_mode on the connections.
            SetProviderServices("MySql.Data.MySqlClient", new MySql.Data.MySqlClient.MySqlProviderServices());
            SetProviderFactory("MySql.Data.MySqlClient", new MySql.Data.MySqlClient.MySqlClientFactory());
            SetExecutionStrategy(
                "MySql.Data.MySqlClient", () =>
                   EntityModelHelper.SuspendExecutionStrategy
                   ? (IDbExecutionStrategy)new DefaultExecutionStrategy()
                   : new MySql.Data.Entity.MySqlExecutionStrategy());
            SetDefaultConnectionFactory(new MySql.Data.Entity.MySqlConnectionFactory());
            AddInterceptor(new BufferingReaderInterceptor());
            AddInterceptor(new SqlModeInterceptor());
            SetDatabaseLogFormatter((context, writeAction) => new FormsDatabaseLogFormatter(context, writeAction));
        }
        private void CheckTurnOffCommitFailureFeature()
        {
            try
            {
                if (TurnOffCommitFailureFeature.HasValue == false)
                {
                    lock (TurnOffCommitFailureFeatureLock)
                    {
                        // TryParse writes false to the out value when the setting is missing or
                        // not a boolean, so for example an absent key or "yes" leaves the
                        // commit-failure feature on, while "True" turns it off.
                        bool turnOffCommitFailureFeature = TurnOffCommitFailureFeature ?? false;

                        // Checked again inside the lock so a thread that waited behind another
                        // keeps the value that thread already stored.
                        if (TurnOffCommitFailureFeature.HasValue == false)
                        {
                            bool.TryParse(ConfigurationManager.AppSettings.Get("TurnOffCommitFailureFeature"), out turnOffCommitFailureFeature);
                        }

                        TurnOffCommitFailureFeature = turnOffCommitFailureFeature;

                    }
                }
            }
            catch (Exception)
            {
                // Any failure while reading configuration turns the commit-failure feature off
                // rather than letting the constructor throw.
                TurnOffCommitFailureFeature = true;
            }
        }

        private void CheckMaxRetryCount()
        {
            try
            {
                if (MaxRetryCount.HasValue == false)
                {
                    lock (MaxRetryCountLock)
                    {
                        if (MaxRetryCount.HasValue == false)
                        {
                            int maxRetryCount;
                            // A parsed value is stored as is, for example "3" gives three retries;
                            // a missing or non-numeric setting falls back to 5.
                            if (int.TryParse(ConfigurationManager.AppSettings.Get("SQLServerMaxRetryCount"), out maxRetryCount))
                            {
                                MaxRetryCount = maxRetryCount;
                            }
                            else
                            {
                                MaxRetryCount = DEFAULT_MAX_RETRY_COUNT;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A configuration failure also falls back to the default count, so the constructor
                // always finds a value here.
                MaxRetryCount = DEFAULT_MAX_RETRY_COUNT;
            }
        }
    }
}
