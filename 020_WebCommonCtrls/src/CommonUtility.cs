using System;

namespace WebCommonCtrls
{
    public static class CommonUtility
    {
        /// <summary>
        /// Runs the action and swallows any exception it throws.
        /// </summary>
        public static void IgnoreExceptions(Action action)
        {
            try
            {
                action();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs the action, trying again up to retryTimes times when it throws. Returns true when a
        /// try succeeds; otherwise false, with the last error's message in errorMessage.
        /// </summary>
        public static bool Execute(Action action, int retryTimes, ref string errorMessage)
        {
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    action();
                    return true;
                }
                catch (Exception ex)
                {
                    errorMessage = ex.Message;
                    if (attempt >= retryTimes)
                    {
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the function; when it fails with an AggregateException (as an awaited task does), the first inner
        /// exception is thrown in its place.
        /// </summary>
        public static T UnwrapAggregateException<T>(Func<T> function)
        {
            try
            {
                return function();
            }
            catch (AggregateException ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.Flatten().InnerExceptions[0]).Throw();
                throw;
            }
        }
    }
}
