/*
 * Declares a block of strongly typed events on a logger derived from EventSource. Each public
 * method takes one message string and passes it straight to WriteEvent under the id in its Event
 * attribute. Ids follow a pattern around a base number N: N is an Error on the Operational
 * channel, N+10000 an Error on the Admin channel, N+20000 a Warning on Operational and N+30000 a
 * Warning on Admin, so the 2112 family uses 2112, 12112, 22112 and 32112. The methods share no
 * state beyond the EventSource itself, and calls can come in any order.
 */
using System;
using System.Diagnostics.Tracing;

namespace WebCommonCtrls
{
    public sealed partial class CymeTixLogger : EventSource, IApplicationLogger, IDisposable
    {
        /// <summary>
        /// This is the Admin-channel Error member of the 2111 family, with id 2111 + 10000 = 12111.
        /// The Message template "{0}" makes the rendered event text exactly the caller's string, so
        /// any context must already be formatted into message before the call.
        /// </summary>
        [Event(12111, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void RequestValidationExceptionErrorAdmin(string message)
        {
            // The id passed here must be the same number as in the Event attribute above.
            // EventSource looks up the event's level, channel and message template by this id, so
            // changing one number without the other detaches the payload from this method's
            // metadata.
            WriteEvent(12111, message);
        }

        /// <summary>
        /// This is the Admin-channel Warning member: 2111 + 30000 = 32111. Ids must stay unique
        /// across every partial declaration of CymeTixLogger, because EventSource treats all of
        /// them as one type with one id table.
        /// </summary>
        [Event(32111, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void RequestValidationExceptionWarningAdmin(string message)
        {
            WriteEvent(32111, message);
        }

        /// <summary>
        /// This is the base id of the 2112 family, written as an Error on the Operational channel.
        /// The Operational and Admin variants of a family differ only in Channel, so event log
        /// consumers can read one channel without the other.
        /// </summary>
        [Event(2112, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void TaskLocked(string message)
        {
            // A listener receives this only if it has enabled the source at a level that includes
            // Error. When nothing has enabled the source, the call records nothing.
            WriteEvent(2112, message);
        }

        /// <summary>
        /// This is the Operational Warning variant: 2112 + 20000 = 22112. No method takes a level
        /// argument, so a caller chooses the severity by choosing the method.
        /// </summary>
        [Event(22112, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void TaskLockedWarning(string message)
        {
            WriteEvent(22112, message);
        }

        /// <summary>
        /// This is the Admin Error for 2112, with id 12112. Each variant writes exactly one event,
        /// so a caller that wants both an Operational and an Admin record must call two methods.
        /// </summary>
        [Event(12112, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void TaskLockedErrorAdmin(string message)
        {
            WriteEvent(12112, message);
        }

        /// <summary>
        /// 32112 is the Admin Warning. Its level is fixed by the attribute, so a listener that
        /// filters at Error level and above sees nothing from it.
        /// </summary>
        [Event(32112, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void TaskLockedWarningAdmin(string message)
        {
            WriteEvent(32112, message);
        }

        /// <summary>
        /// This is the NoReCaptchaFound family, base 2113, Operational Error. Like every method in
        /// this file, it does not check message and adds no fields, so the payload is exactly one
        /// string field.
        /// </summary>
        [Event(2113, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NoReCaptchaFound(string message)
        {
            WriteEvent(2113, message);
        }

        [Event(22113, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NoReCaptchaFoundWarning(string message)
        {
            WriteEvent(22113, message);
        }

        [Event(12113, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NoReCaptchaFoundErrorAdmin(string message)
        {
            WriteEvent(12113, message);
        }

        [Event(32113, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NoReCaptchaFoundWarningAdmin(string message)
        {
            WriteEvent(32113, message);
        }

        [Event(2114, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidDataWithFieldNotFoundError(string message)
        {
            WriteEvent(2114, message);
        }

        [Event(22114, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidDataWithFieldNotFoundErrorWarning(string message)
        {
            WriteEvent(22114, message);
        }

        /// <summary>
        /// The base name InvalidDataWithFieldNotFoundError already ends in Error, so the Admin
        /// variants read ErrorErrorAdmin and ErrorWarningAdmin. The ids still follow the same
        /// offsets: 2114, 22114, 12114 and 32114.
        /// </summary>
        [Event(12114, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidDataWithFieldNotFoundErrorErrorAdmin(string message)
        {
            WriteEvent(12114, message);
        }

        [Event(32114, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidDataWithFieldNotFoundErrorWarningAdmin(string message)
        {
            WriteEvent(32114, message);
        }

        /// <summary>
        /// ETW stores an event id in a 16-bit field of its event descriptor, so the +30000 offset
        /// works only while N+30000 stays at or below 65535. The largest id in this file, 32408,
        /// fits.
        /// </summary>
        [Event(2115, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidDataWithInvalidSession(string message)
        {
            WriteEvent(2115, message);
        }

        [Event(22115, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidDataWithInvalidSessionWarning(string message)
        {
            WriteEvent(22115, message);
        }

        [Event(12115, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidDataWithInvalidSessionErrorAdmin(string message)
        {
            WriteEvent(12115, message);
        }

        [Event(32115, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidDataWithInvalidSessionWarningAdmin(string message)
        {
            WriteEvent(32115, message);
        }

        /// <summary>
        /// This is the GetSubmitNotAllowed family with base 2116. Its Warning, Admin Error and
        /// Admin Warning forms follow at 22116, 12116 and 32116.
        /// </summary>
        [Event(2116, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void GetSubmitNotAllowed(string message)
        {
            WriteEvent(2116, message);
        }

        [Event(22116, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void GetSubmitNotAllowedWarning(string message)
        {
            WriteEvent(22116, message);
        }

        [Event(12116, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void GetSubmitNotAllowedErrorAdmin(string message)
        {
            WriteEvent(12116, message);
        }

        [Event(32116, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void GetSubmitNotAllowedWarningAdmin(string message)
        {
            WriteEvent(32116, message);
        }

        /// <summary>
        /// The numbering jumps here from the 2111 range to 2200. Ids need not be consecutive; they
        /// only have to be unique and match between the attribute and the WriteEvent call.
        /// </summary>
        [Event(2200, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NoAuthority2(string message)
        {
            WriteEvent(2200, message);
        }

        [Event(22200, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NoAuthority2Warning(string message)
        {
            WriteEvent(22200, message);
        }

        [Event(12200, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NoAuthority2ErrorAdmin(string message)
        {
            WriteEvent(12200, message);
        }

        [Event(32200, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NoAuthority2WarningAdmin(string message)
        {
            WriteEvent(32200, message);
        }

        /// <summary>
        /// This is the InvalidFormID family, base 2201. The four methods of a family are
        /// independent, and the one a caller uses fixes both the level and the channel the message
        /// lands on.
        /// </summary>
        [Event(2201, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidFormID(string message)
        {
            WriteEvent(2201, message);
        }

        [Event(22201, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidFormIDWarning(string message)
        {
            WriteEvent(22201, message);
        }

        [Event(12201, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidFormIDErrorAdmin(string message)
        {
            WriteEvent(12201, message);
        }

        [Event(32201, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidFormIDWarningAdmin(string message)
        {
            WriteEvent(32201, message);
        }

        /// <summary>
        /// For base 2202, the Admin Warning id is 2202 + 30000 = 32202, which matches
        /// LFIdentityWarningAdmin below. The Admin Error id is 2202 + 10000 = 12202.
        /// </summary>
        [Event(2202, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void LFIdentity(string message)
        {
            WriteEvent(2202, message);
        }

        [Event(22202, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void LFIdentityWarning(string message)
        {
            WriteEvent(22202, message);
        }

        [Event(12202, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void LFIdentityErrorAdmin(string message)
        {
            WriteEvent(12202, message);
        }

        [Event(32202, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void LFIdentityWarningAdmin(string message)
        {
            WriteEvent(32202, message);
        }

        /// <summary>
        /// NonexistentUser, base 2203, is the last family in the 2200 range before the numbering
        /// moves to 2300.
        /// </summary>
        [Event(2203, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NonexistentUser(string message)
        {
            WriteEvent(2203, message);
        }

        [Event(22203, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NonexistentUserWarning(string message)
        {
            WriteEvent(22203, message);
        }

        [Event(12203, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NonexistentUserErrorAdmin(string message)
        {
            WriteEvent(12203, message);
        }

        [Event(32203, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NonexistentUserWarningAdmin(string message)
        {
            WriteEvent(32203, message);
        }

        /// <summary>
        /// The 2300 range starts here. The Operational Error form carries the bare base id. In the
        /// five-digit ids, the leading digit 1, 2 or 3 marks the Admin Error, Operational Warning
        /// or Admin Warning variant of that base.
        /// </summary>
        [Event(2300, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void AuthenticationDisabled(string message)
        {
            WriteEvent(2300, message);
        }

        [Event(22300, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void AuthenticationDisabledWarning(string message)
        {
            WriteEvent(22300, message);
        }

        [Event(12300, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void AuthenticationDisabledErrorAdmin(string message)
        {
            WriteEvent(12300, message);
        }

        [Event(32300, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void AuthenticationDisabledWarningAdmin(string message)
        {
            WriteEvent(32300, message);
        }

        [Event(2301, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void UserValidationError(string message)
        {
            WriteEvent(2301, message);
        }

        [Event(22301, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void UserValidationErrorWarning(string message)
        {
            WriteEvent(22301, message);
        }

        [Event(12301, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void UserValidationErrorErrorAdmin(string message)
        {
            WriteEvent(12301, message);
        }

        [Event(32301, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void UserValidationErrorWarningAdmin(string message)
        {
            WriteEvent(32301, message);
        }

        /// <summary>
        /// TimeZoneIdNotFoundError has base 2302. As with 2114, the base name ends in Error, which
        /// gives names such as TimeZoneIdNotFoundErrorErrorAdmin for 12302.
        /// </summary>
        [Event(2302, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void TimeZoneIdNotFoundError(string message)
        {
            WriteEvent(2302, message);
        }

        [Event(22302, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void TimeZoneIdNotFoundErrorWarning(string message)
        {
            WriteEvent(22302, message);
        }

        [Event(12302, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void TimeZoneIdNotFoundErrorErrorAdmin(string message)
        {
            WriteEvent(12302, message);
        }

        [Event(32302, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void TimeZoneIdNotFoundErrorWarningAdmin(string message)
        {
            WriteEvent(32302, message);
        }

        [Event(2303, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidUrlLFDSEnabled(string message)
        {
            WriteEvent(2303, message);
        }

        [Event(22303, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidUrlLFDSEnabledWarning(string message)
        {
            WriteEvent(22303, message);
        }

        [Event(12303, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidUrlLFDSEnabledErrorAdmin(string message)
        {
            WriteEvent(12303, message);
        }

        [Event(32303, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidUrlLFDSEnabledWarningAdmin(string message)
        {
            WriteEvent(32303, message);
        }

        /// <summary>
        /// The 2400 range starts with DataSourceConnectionError. EventListener callbacks run on the
        /// calling thread during WriteEvent, so a slow in-process listener slows down the code that
        /// logs.
        /// </summary>
        [Event(2400, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DataSourceConnectionError(string message)
        {
            WriteEvent(2400, message);
        }

        [Event(22400, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DataSourceConnectionErrorWarning(string message)
        {
            WriteEvent(22400, message);
        }

        [Event(12400, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DataSourceConnectionErrorErrorAdmin(string message)
        {
            WriteEvent(12400, message);
        }

        [Event(32400, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DataSourceConnectionErrorWarningAdmin(string message)
        {
            WriteEvent(32400, message);
        }

        [Event(2401, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DataSourceSavingError(string message)
        {
            WriteEvent(2401, message);
        }

        [Event(22401, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DataSourceSavingErrorWarning(string message)
        {
            WriteEvent(22401, message);
        }

        [Event(12401, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DataSourceSavingErrorErrorAdmin(string message)
        {
            WriteEvent(12401, message);
        }

        [Event(32401, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DataSourceSavingErrorWarningAdmin(string message)
        {
            WriteEvent(32401, message);
        }

        /// <summary>
        /// This is DataSourceDeletionError with base 2402. Its Operational Warning is 22402, its
        /// Admin Error 12402 and its Admin Warning 32402.
        /// </summary>
        [Event(2402, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DataSourceDeletionError(string message)
        {
            WriteEvent(2402, message);
        }

        [Event(22402, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DataSourceDeletionErrorWarning(string message)
        {
            WriteEvent(22402, message);
        }

        [Event(12402, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DataSourceDeletionErrorErrorAdmin(string message)
        {
            WriteEvent(12402, message);
        }

        [Event(32402, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DataSourceDeletionErrorWarningAdmin(string message)
        {
            WriteEvent(32402, message);
        }

        [Event(2403, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DataSourceQueryError(string message)
        {
            WriteEvent(2403, message);
        }

        [Event(22403, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DataSourceQueryErrorWarning(string message)
        {
            WriteEvent(22403, message);
        }

        [Event(12403, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DataSourceQueryErrorErrorAdmin(string message)
        {
            WriteEvent(12403, message);
        }

        [Event(32403, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DataSourceQueryErrorWarningAdmin(string message)
        {
            WriteEvent(32403, message);
        }

        /// <summary>
        /// EventSource builds each event's metadata from the method's attribute and parameters.
        /// Adding a parameter here would require passing it to WriteEvent in the same order,
        /// through a matching overload.
        /// </summary>
        [Event(2404, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DataSourceProcessError(string message)
        {
            WriteEvent(2404, message);
        }

        [Event(22404, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DataSourceProcessErrorWarning(string message)
        {
            WriteEvent(22404, message);
        }

        [Event(12404, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DataSourceProcessErrorErrorAdmin(string message)
        {
            WriteEvent(12404, message);
        }

        [Event(32404, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DataSourceProcessErrorWarningAdmin(string message)
        {
            WriteEvent(32404, message);
        }

        [Event(2405, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DataSourceDoNotExist(string message)
        {
            WriteEvent(2405, message);
        }

        [Event(22405, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DataSourceDoNotExistWarning(string message)
        {
            WriteEvent(22405, message);
        }

        [Event(12405, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DataSourceDoNotExistErrorAdmin(string message)
        {
            WriteEvent(12405, message);
        }

        [Event(32405, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DataSourceDoNotExistWarningAdmin(string message)
        {
            WriteEvent(32405, message);
        }

        /// <summary>
        /// AddDataSourceSecurityError at 2406 and DeleteDataSourceSecurityError at 2407 form
        /// adjacent families, each with its own four ids.
        /// </summary>
        [Event(2406, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void AddDataSourceSecurityError(string message)
        {
            WriteEvent(2406, message);
        }

        [Event(22406, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void AddDataSourceSecurityErrorWarning(string message)
        {
            WriteEvent(22406, message);
        }

        [Event(12406, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void AddDataSourceSecurityErrorErrorAdmin(string message)
        {
            WriteEvent(12406, message);
        }

        [Event(32406, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void AddDataSourceSecurityErrorWarningAdmin(string message)
        {
            WriteEvent(32406, message);
        }

        [Event(2407, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DeleteDataSourceSecurityError(string message)
        {
            WriteEvent(2407, message);
        }

        [Event(22407, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DeleteDataSourceSecurityErrorWarning(string message)
        {
            WriteEvent(22407, message);
        }

        [Event(12407, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DeleteDataSourceSecurityErrorErrorAdmin(string message)
        {
            WriteEvent(12407, message);
        }

        [Event(32407, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DeleteDataSourceSecurityErrorWarningAdmin(string message)
        {
            WriteEvent(32407, message);
        }

        /// <summary>
        /// DataSourceProcessUpdateError, base 2408, is the last 2400-range family here; the next id
        /// used is 2600.
        /// </summary>
        [Event(2408, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DataSourceProcessUpdateError(string message)
        {
            WriteEvent(2408, message);
        }

        [Event(22408, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DataSourceProcessUpdateErrorWarning(string message)
        {
            WriteEvent(22408, message);
        }

        [Event(12408, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DataSourceProcessUpdateErrorErrorAdmin(string message)
        {
            WriteEvent(12408, message);
        }

        [Event(32408, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DataSourceProcessUpdateErrorWarningAdmin(string message)
        {
            WriteEvent(32408, message);
        }

        /// <summary>
        /// This is the Operational Error of the 2600 family. Its other forms, 22600, 12600 and
        /// 32600, are declared in the 2600-to-3007 partial declaration. That works because a
        /// partial class is one type, and ids only need to be unique within it.
        /// </summary>
        [Event(2600, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NoInstanceDeletePermission(string message)
        {
            WriteEvent(2600, message);
        }
    }
}
