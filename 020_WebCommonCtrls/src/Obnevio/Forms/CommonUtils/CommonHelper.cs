/*
 * Thin static helpers: IgnoreExceptions hands the action on to CommonUtility.IgnoreExceptions, and
 * EnsureNotNull, an extension on any object, turns a null into the factory's unexpected-error
 * exception.
 */
using System;
using Obnevio.Forms.CommonUtils.Exceptions;
using WebCommonCtrls;

namespace Obnevio.Forms.CommonUtils
{
    public static class CommonHelper
    {
        public static void IgnoreExceptions(Action action)
        {
            CommonUtility.IgnoreExceptions(action);
        }

        /// <summary>
        /// Throws an unexpected error when the value is null.
        /// </summary>
        public static void EnsureNotNull(this object value)
        {
            if (value == null)
            {
                throw CymeTixExceptionFactory.Current.UnexpectedError("An expected value is null.");
            }
        }
    }
}
