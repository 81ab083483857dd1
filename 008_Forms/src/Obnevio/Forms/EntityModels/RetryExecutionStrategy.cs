/*
 * Decides which database errors Entity Framework retries. SharedLogicRetryExecutionStrategy holds
 * the test. The two strategies, one built on SqlAzureExecutionStrategy and one on
 * DbExecutionStrategy, both use that test and cap the delay between retries at five seconds.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.SqlServer;
using System.Data.SqlClient;
using WebCommonCtrls;

namespace Obnevio.Forms.EntityModels
{
    public static class SharedLogicRetryExecutionStrategy
    {
        public static bool ShouldRetryOn(Exception ex)
        {
            //Timeouts due to intial connection also needs to retry, since after some idle time the SQL Azure instance has been inactive, so it times out and needs to re-wake
            // https://msdn.microsoft.com/en-us/library/ee189247.aspx

            bool retry = false;

            // Only the exception itself is tested, not its inner exceptions; which SQL errors
            // qualify is decided by SQLErrors.RetrySqlErrors.
            SqlException sqlExecption = ex as SqlException;

            if (sqlExecption != null)
            {
                if (SQLErrors.RetrySqlErrors(sqlExecption))
                {
                    retry = true;
                }
            }

            // Checked independently of the SQL test, so a TimeoutException is retried on its own.
            if (ex is System.TimeoutException)
            {
                retry = true;
            }

            return retry;
        }
    }

    public class SqlAzureRetryExecutionStrategy : SqlAzureExecutionStrategy
    {
        /// <summary>
        /// maxRetryCount is passed through unchanged; retrying stops when that count is reached or
        /// when ShouldRetryOn returns false.
        /// </summary>
        public SqlAzureRetryExecutionStrategy(int maxRetryCount) :
            base(maxRetryCount, TimeSpan.FromSeconds(5))
        {
        }

        protected override bool ShouldRetryOn(Exception ex)
        {
            return SharedLogicRetryExecutionStrategy.ShouldRetryOn(ex);
        }
    }

    public class RetryExecutionStrategy : DbExecutionStrategy
    {
        public RetryExecutionStrategy(int maxRetryCount) :
            base(maxRetryCount, TimeSpan.FromSeconds(5))
        {
        }

        protected override bool ShouldRetryOn(Exception ex)
        {
            return SharedLogicRetryExecutionStrategy.ShouldRetryOn(ex);
        }
    }
}
