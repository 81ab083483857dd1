/*
 * Each setter stores one value in the exception's Data under a LogKey entry and returns the same
 * exception typed as the caller's own type, so calls chain and the concrete exception type is kept
 * for throw. Each getter reads the entry back and gives a default when it is missing or of another
 * type.
 */
using System;
using WebCommonCtrls;

namespace Obnevio.Forms.CommonUtils.Exceptions
{
    /// <summary>
    /// Reads and writes the details an exception carries in its Data for the log.
    /// </summary>
    public static class ExceptionExtensions
    {
        private const string _MoreDetailsKey = "MoreDetails";

        public static FormsErrorCode GetErrorCode(this Exception error)
        {
            object code = error?.Data[LogKey.Error];
            // A null exception, or one without the entry, counts as GenericError; otherwise the
            // stored int is cast back to the enum.
            return code == null ? FormsErrorCode.GenericError : (FormsErrorCode)(int)code;
        }

        public static T SetInstanceId<T>(this T error, int instanceId) where T : Exception
        {
            error.Data[LogKey.InstanceId] = instanceId;
            return error;
        }

        public static int GetInstanceId(this Exception error)
        {
            // An absent or non-int entry gives 0, which is also what the factory stores for a null
            // id.
            return error.Data[LogKey.InstanceId] as int? ?? 0;
        }

        public static T SetBpId<T>(this T error, int bpId) where T : Exception
        {
            error.Data[LogKey.BpId] = bpId;
            return error;
        }

        public static int GetBpId(this Exception error)
        {
            return error.Data[LogKey.BpId] as int? ?? 0;
        }

        public static T SetTaskName<T>(this T error, string taskName) where T : Exception
        {
            error.Data[LogKey.TaskName] = taskName;
            return error;
        }

        public static string GetTaskName(this Exception error)
        {
            // A missing entry or a non-string value gives null.
            return error.Data[LogKey.TaskName] as string;
        }

        public static T SetMainInstanceName<T>(this T error, string mainInstanceName) where T : Exception
        {
            error.Data[LogKey.MainInstanceName] = mainInstanceName;
            return error;
        }

        public static string GetMainInstanceName(this Exception error)
        {
            return error.Data[LogKey.MainInstanceName] as string;
        }

        public static T SetBusinessProcessName<T>(this T error, string businessProcessName) where T : Exception
        {
            error.Data[LogKey.BpName] = businessProcessName;
            return error;
        }

        public static string GetBusinessProcessName(this Exception error)
        {
            return error.Data[LogKey.BpName] as string;
        }

        /// <summary>
        /// Adds a line to the exception's further details, which the log prints under "Other".
        /// </summary>
        public static T AddDataToError<T>(this T error, object moreDetails) where T : Exception
        {
            object existing = error.Data[_MoreDetailsKey];
            // Appends rather than replaces: adding "A" and then "B" leaves "A", a newline and "B"
            // under MoreDetails.
            error.Data[_MoreDetailsKey] = existing == null ? moreDetails : existing + Environment.NewLine + moreDetails;
            return error;
        }

        public static T AddDataToError<T>(this T error, string key, object value) where T : Exception
        {
            // Unlike the single-argument overload, this overwrites any earlier value under the
            // key.
            error.Data[key] = value;
            return error;
        }
    }
}
