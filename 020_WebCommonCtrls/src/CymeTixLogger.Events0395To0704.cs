using System;
using System.Linq;
using System.Diagnostics.Tracing;

//nug: Microsoft.Diagnostics.Tracing.EventSource

namespace WebCommonCtrls
{
    public sealed partial class CymeTixLogger : EventSource, IApplicationLogger
    {
        /// <summary>
        /// Use this for warning messages that result from an improperly configured form.
        /// </summary>
        /// <param name="message"></param>
        [Event(20395, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void InvalidFieldInRuleWarning(string message)
        {
            WriteEvent(20395, message);
        }

        /// <summary>
        /// Use this for error messages that result from an improperly configured form.
        /// </summary>
        /// <param name="message"></param>
        [Event(10395, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void InvalidFieldInRuleErrorAdmin(string message)
        {
            WriteEvent(10395, message);
        }

        /// <summary>
        /// Use this for warning messages that result from an improperly configured form.
        /// </summary>
        /// <param name="message"></param>
        [Event(30395, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void InvalidFieldInRuleWarningAdmin(string message)
        {
            WriteEvent(30395, message);
        }

        /// <summary>
        /// Use this for configuration related errors that wouldn't allow a form to launch.
        /// </summary>
        /// <param name="message"></param>
        [Event(396, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void InvalidTheme(string message)
        {
            WriteEvent(396, message);
        }

        /// <summary>
        /// Use this for configuration warnings where the form would still launch.
        /// </summary>
        /// <param name="message"></param>
        [Event(20396, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void InvalidThemeWarning(string message)
        {
            WriteEvent(20396, message);
        }

        /// <summary>
        /// Use this for configuration errors as a result of an improperly configured form. This error would prevent a form from launching.
        /// </summary>
        /// <param name="message"></param>
        [Event(10396, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void InvalidThemeErrorAdmin(string message)
        {
            WriteEvent(10396, message);
        }

        /// <summary>
        /// Use this for warning messages that result from an improperly configured form.
        /// </summary>
        /// <param name="message"></param>
        [Event(30396, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void InvalidThemeWarningAdmin(string message)
        {
            WriteEvent(30396, message);
        }

        /// <summary>
        /// Use this for configuration related errors that wouldn't allow a form to launch.
        /// </summary>
        /// <param name="message"></param>
        [Event(397, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void LogoInUse(string message)
        {
            WriteEvent(397, message);
        }

        /// <summary>
        /// Use this for configuration warnings where the form would still launch.
        /// </summary>
        /// <param name="message"></param>
        [Event(20397, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void LogoInUseWarning(string message)
        {
            WriteEvent(20397, message);
        }

        /// <summary>
        /// Use this for configuration errors as a result of an improperly configured form. This error would prevent a form from launching.
        /// </summary>
        /// <param name="message"></param>
        [Event(10397, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void LogoInUseErrorAdmin(string message)
        {
            WriteEvent(10397, message);
        }

        /// <summary>
        /// Use this for warning messages that result from an improperly configured form.
        /// </summary>
        /// <param name="message"></param>
        [Event(30397, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void LogoInUseWarningAdmin(string message)
        {
            WriteEvent(30397, message);
        }

        /// <summary>
        /// Use this for configuration related errors that wouldn't allow a form to launch.
        /// </summary>
        /// <param name="message"></param>
        [Event(398, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void IncorrectFormType(string message)
        {
            WriteEvent(398, message);
        }

        /// <summary>
        /// Use this for configuration warnings where the form would still launch.
        /// </summary>
        /// <param name="message"></param>
        [Event(20398, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void IncorrectFormTypeWarning(string message)
        {
            WriteEvent(20398, message);
        }

        /// <summary>
        /// Use this for configuration errors as a result of an improperly configured form. This error would prevent a form from launching.
        /// </summary>
        /// <param name="message"></param>
        [Event(10398, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void IncorrectFormTypeErrorAdmin(string message)
        {
            WriteEvent(10398, message);
        }

        /// <summary>
        /// Use this for warning messages that result from an improperly configured form.
        /// </summary>
        /// <param name="message"></param>
        [Event(30398, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void IncorrectFormTypeWarningAdmin(string message)
        {
            WriteEvent(30398, message);
        }

        /// <summary>
        /// Use this for configuration related errors that wouldn't allow a form to launch.
        /// </summary>
        /// <param name="message"></param>
        [Event(399, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void ConvertFormGeneralError(string message)
        {
            WriteEvent(399, message);
        }

        /// <summary>
        /// Use this for configuration warnings where the form would still launch.
        /// </summary>
        /// <param name="message"></param>
        [Event(20399, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void ConvertFormGeneralErrorWarning(string message)
        {
            WriteEvent(20399, message);
        }

        /// <summary>
        /// Use this for configuration errors as a result of an improperly configured form. This error would prevent a form from launching.
        /// </summary>
        /// <param name="message"></param>
        [Event(10399, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void ConvertFormGeneralErrorErrorAdmin(string message)
        {
            WriteEvent(10399, message);
        }

        /// <summary>
        /// Use this for warning messages that result from an improperly configured form.
        /// </summary>
        /// <param name="message"></param>
        [Event(30399, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void ConvertFormGeneralErrorWarningAdmin(string message)
        {
            WriteEvent(30399, message);
        }

        /// <summary>
        /// Use this for configuration related errors that wouldn't allow a form to launch.
        /// </summary>
        /// <param name="message"></param>
        [Event(400, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void MissingOrNullArgument(string message)
        {
            WriteEvent(400, message);
        }

        /// <summary>
        /// Use this for configuration warnings where the form would still launch.
        /// </summary>
        /// <param name="message"></param>
        [Event(20400, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void MissingOrNullArgumentWarning(string message)
        {
            WriteEvent(20400, message);
        }

        /// <summary>
        /// Use this for configuration errors as a result of an improperly configured form. This error would prevent a form from launching.
        /// </summary>
        /// <param name="message"></param>
        [Event(10400, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void MissingOrNullArgumentErrorAdmin(string message)
        {
            WriteEvent(10400, message);
        }

        /// <summary>
        /// Use this for warning messages that result from an improperly configured form.
        /// </summary>
        /// <param name="message"></param>
        [Event(30400, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void MissingOrNullArgumentWarningAdmin(string message)
        {
            WriteEvent(30400, message);
        }

        /// <summary>
        /// Use this for configuration related errors that wouldn't allow a form to launch.
        /// </summary>
        /// <param name="message"></param>
        [Event(401, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void BadArgument(string message)
        {
            WriteEvent(401, message);
        }

        /// <summary>
        /// Use this for configuration warnings where the form would still launch.
        /// </summary>
        /// <param name="message"></param>
        [Event(20401, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void BadArgumentWarning(string message)
        {
            WriteEvent(20401, message);
        }

        /// <summary>
        /// Use this for configuration errors as a result of an improperly configured form. This error would prevent a form from launching.
        /// </summary>
        /// <param name="message"></param>
        [Event(10401, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void BadArgumentErrorAdmin(string message)
        {
            WriteEvent(10401, message);
        }

        /// <summary>
        /// Use this for warning messages that result from an improperly configured form.
        /// </summary>
        /// <param name="message"></param>
        [Event(30401, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void BadArgumentWarningAdmin(string message)
        {
            WriteEvent(30401, message);
        }

        /// <summary>
        /// Use this for configuration related errors that wouldn't allow a form to launch.
        /// </summary>
        /// <param name="message"></param>
        [Event(404, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void ResourceNotFound(string message)
        {
            WriteEvent(404, message);
        }

        /// <summary>
        /// Use this for configuration warnings where the form would still launch.
        /// </summary>
        /// <param name="message"></param>
        [Event(20404, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void ResourceNotFoundWarning(string message)
        {
            WriteEvent(20404, message);
        }

        /// <summary>
        /// Use this for configuration errors as a result of an improperly configured form. This error would prevent a form from launching.
        /// </summary>
        /// <param name="message"></param>
        [Event(10404, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void ResourceNotFoundErrorAdmin(string message)
        {
            WriteEvent(10404, message);
        }

        /// <summary>
        /// Use this for warning messages that result from an improperly configured form.
        /// </summary>
        /// <param name="message"></param>
        [Event(30404, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void ResourceNotFoundWarningAdmin(string message)
        {
            WriteEvent(30404, message);
        }

        /// <summary>
        /// Use this for unexpected errors. Examples: NHibernateExceptions like UnableToLoadResourceException or NullPropertyValueException.
        /// </summary>
        /// <param name="message"></param>
        [Event(DEFAULT_EVENT_ID, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void InternalError(string message)
        {
            WriteEvent(DEFAULT_EVENT_ID, message);
        }

        /// <summary>
        /// Use this for warning messages related to unexpected errors. Examples: NHibernateExceptions like UnableToLoadResourceException or NullPropertyValueException.
        /// </summary>
        /// <param name="message"></param>
        [Event(20500, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void InternalErrorWarning(string message)
        {
            WriteEvent(20500, message);
        }

        /// <summary>
        /// Use this for unexpected errors. Examples: NHibernateExceptions like UnableToLoadResourceException or NullPropertyValueException.
        /// </summary>
        /// <param name="message"></param>
        [Event(10500, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void InternalErrorErrorAdmin(string message)
        {
            WriteEvent(10500, message);
        }

        /// <summary>
        /// Use this for warning messages related to unexpected errors. Examples: NHibernateExceptions like UnableToLoadResourceException or NullPropertyValueException.
        /// </summary>
        /// <param name="message"></param>
        [Event(30500, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void InternalErrorWarningAdmin(string message)
        {
            WriteEvent(30500, message);
        }

        /// <summary>
        /// Use this for routing engine service communication error.
        /// </summary>
        /// <param name="message"></param>
        [Event(501, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void RoutingEngineDown(string message)
        {
            WriteEvent(501, message);
        }

        /// <summary>
        /// Use this for warning messages regarding routing engine service communication error.
        /// </summary>
        /// <param name="message"></param>
        [Event(20501, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void RoutingEngineDownWarning(string message)
        {
            WriteEvent(20501, message);
        }

        /// <summary>
        /// Use this for routing engine service communication error.
        /// </summary>
        /// <param name="message"></param>
        [Event(10501, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void RoutingEngineDownErrorAdmin(string message)
        {
            WriteEvent(10501, message);
        }

        /// <summary>
        /// Use this for warning messages regarding routing engine service communication error.
        /// </summary>
        /// <param name="message"></param>
        [Event(30501, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void RoutingEngineDownWarningAdmin(string message)
        {
            WriteEvent(30501, message);
        }

        /// <summary>
        /// Use this for database errors that "soft" error out. These should be investigate immediately.
        /// </summary>
        /// <param name="message"></param>
        [Event(502, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void UnexpectedError(string message)
        {
            WriteEvent(502, message);
        }

        /// <summary>
        /// Use this for warning messages on database errors that "soft" error out. These should be investigate immediately.
        /// </summary>
        /// <param name="message"></param>
        [Event(20502, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void UnexpectedErrorWarning(string message)
        {
            WriteEvent(20502, message);
        }

        /// <summary>
        /// Use this for database errors that "soft" error out. These should be investigate immediately.
        /// </summary>
        /// <param name="message"></param>
        [Event(10502, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void UnexpectedErrorErrorAdmin(string message)
        {
            WriteEvent(10502, message);
        }

        /// <summary>
        /// Use this for warning messages on database errors that "soft" error out. These should be investigate immediately.
        /// </summary>
        /// <param name="message"></param>
        [Event(30502, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void UnexpectedErrorWarningAdmin(string message)
        {
            WriteEvent(30502, message);
        }

        /// <summary>
        /// Use this for security errors
        /// </summary>
        /// <param name="message"></param>
        [Event(503, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void UnauthorizedAjaxCall(string message)
        {
            WriteEvent(503, message);
        }

        /// <summary>
        /// Use this for warning messages on security errors
        /// </summary>
        /// <param name="message"></param>
        [Event(20503, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void UnauthorizedAjaxCallWarning(string message)
        {
            WriteEvent(20503, message);
        }

        /// <summary>
        /// Use this for security errors
        /// </summary>
        /// <param name="message"></param>
        [Event(10503, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void UnauthorizedAjaxCallErrorAdmin(string message)
        {
            WriteEvent(10503, message);
        }

        /// <summary>
        /// Use this for warning messages on security errors
        /// </summary>
        /// <param name="message"></param>
        [Event(30503, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void UnauthorizedAjaxCallWarningAdmin(string message)
        {
            WriteEvent(30503, message);
        }

        /// <summary>
        /// Use this when user's cannot authenticate through active directory. 
        /// </summary>
        /// <param name="message"></param>
        [Event(504, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void DirectoryServiceNotWorking(string message)
        {
            WriteEvent(504, message);
        }

        /// <summary>
        /// Use this for warning messages when user's cannot authenticate through active directory. 
        /// </summary>
        /// <param name="message"></param>
        [Event(20504, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void DirectoryServiceNotWorkingWarning(string message)
        {
            WriteEvent(20504, message);
        }

        /// <summary>
        /// Use this when user's cannot authenticate through active directory. 
        /// </summary>
        /// <param name="message"></param>
        [Event(10504, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void DirectoryServiceNotWorkingErrorAdmin(string message)
        {
            WriteEvent(10504, message);
        }

        /// <summary>
        /// Use this for warning messages when user's cannot authenticate through active directory. 
        /// </summary>
        /// <param name="message"></param>
        [Event(30504, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void DirectoryServiceNotWorkingWarningAdmin(string message)
        {
            WriteEvent(30504, message);
        }

        /// <summary>
        /// Use this for resuming submission failures due to a null context object.
        /// </summary>
        /// <param name="message"></param>
        [Event(505, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void ContextIsNull(string message)
        {
            WriteEvent(505, message);
        }

        /// <summary>
        /// Use this for warning messages on resuming submission failures due to a null context object.
        /// </summary>
        /// <param name="message"></param>
        [Event(20505, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void ContextIsNullWarning(string message)
        {
            WriteEvent(20505, message);
        }

        /// <summary>
        /// Use this for resuming submission failures due to a null context object.
        /// </summary>
        /// <param name="message"></param>
        [Event(10505, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void ContextIsNullErrorAdmin(string message)
        {
            WriteEvent(10505, message);
        }

        /// <summary>
        /// Use this for warning messages on resuming submission failures due to a null context object.
        /// </summary>
        /// <param name="message"></param>
        [Event(30505, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void ContextIsNullWarningAdmin(string message)
        {
            WriteEvent(30505, message);
        }

        /// <summary>
        /// Use this for session timeouts. Examples: NHibernateExceptions of type ObjectDisposedException. Also used for timeouts on submission by an Ajax call.
        /// </summary>
        /// <param name="message"></param>
        [Event(506, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void SessionTimeout(string message)
        {
            WriteEvent(506, message);
        }

        /// <summary>
        /// Use this for warning messages related to session timeouts. Examples: NHibernateExceptions of type ObjectDisposedException. Also used for timeouts on submission by an Ajax call.
        /// </summary>
        /// <param name="message"></param>
        [Event(20506, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void SessionTimeoutWarning(string message)
        {
            WriteEvent(20506, message);
        }

        /// <summary>
        /// Use this for session timeouts. Examples: NHibernateExceptions of type ObjectDisposedException. Also used for timeouts on submission by an Ajax call.
        /// </summary>
        /// <param name="message"></param>
        [Event(10506, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void SessionTimeoutErrorAdmin(string message)
        {
            WriteEvent(10506, message);
        }

        /// <summary>
        /// Use this for warning messages related to session timeouts. Examples: NHibernateExceptions of type ObjectDisposedException. Also used for timeouts on submission by an Ajax call.
        /// </summary>
        /// <param name="message"></param>
        [Event(30506, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void SessionTimeoutWarningAdmin(string message)
        {
            WriteEvent(30506, message);
        }

        /// <summary>
        /// Use this for routing engine service halted.
        /// </summary>
        /// <param name="message"></param>
        [Event(507, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void RoutingEngineHalted(string message)
        {
            WriteEvent(507, message);
        }

        /// <summary>
        /// Use this for warning messages regarding routing engine service halted.
        /// </summary>
        /// <param name="message"></param>
        [Event(20507, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void RoutingEngineHaltedWarning(string message)
        {
            WriteEvent(20507, message);
        }

        /// <summary>
        /// Use this for routing engine service halted.
        /// </summary>
        /// <param name="message"></param>
        [Event(10507, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void RoutingEngineHaltedErrorAdmin(string message)
        {
            WriteEvent(10507, message);
        }

        /// <summary>
        /// Use this for warning messages regarding routing engine service halted.
        /// </summary>
        /// <param name="message"></param>
        [Event(30507, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void RoutingEngineHaltedWarningAdmin(string message)
        {
            WriteEvent(30507, message);
        }

        /// <summary>
        /// Use this for database errors that "soft" error out. These should be investigate immediately.
        /// </summary>
        /// <param name="message"></param>
        [Event(508, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void MainInstanceFailedToArchive(string message)
        {
            WriteEvent(508, message);
        }

        /// <summary>
        /// Use this for warning messages on database errors that "soft" error out. These should be investigate immediately.
        /// </summary>
        /// <param name="message"></param>
        [Event(20508, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void MainInstanceFailedToArchiveWarning(string message)
        {
            WriteEvent(20508, message);
        }

        /// <summary>
        /// Use this for database errors that "soft" error out. These should be investigate immediately.
        /// </summary>
        /// <param name="message"></param>
        [Event(10508, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void MainInstanceFailedToArchiveErrorAdmin(string message)
        {
            WriteEvent(10508, message);
        }

        /// <summary>
        /// Use this for warning messages on database errors that "soft" error out. These should be investigate immediately.
        /// </summary>
        /// <param name="message"></param>
        [Event(30508, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void MainInstanceFailedToArchiveWarningAdmin(string message)
        {
            WriteEvent(30508, message);
        }

        /// <summary>
        /// Use this for WCFService errors.
        /// </summary>
        /// <param name="message"></param>
        [Event(509, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void WCFServiceError(string message)
        {
            WriteEvent(509, message);
        }

        /// <summary>
        /// Use this for warning messages on WCFService errors.
        /// </summary>
        /// <param name="message"></param>
        [Event(20509, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void WCFServiceErrorWarning(string message)
        {
            WriteEvent(20509, message);
        }

        /// <summary>
        /// Use this for WCFService errors.
        /// </summary>
        /// <param name="message"></param>
        [Event(10509, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void WCFServiceErrorErrorAdmin(string message)
        {
            WriteEvent(10509, message);
        }

        /// <summary>
        /// Use this for warning messages on WCFService errors.
        /// </summary>
        /// <param name="message"></param>
        [Event(30509, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void WCFServiceErrorWarningAdmin(string message)
        {
            WriteEvent(30509, message);
        }

        /// <summary>
        /// Use this for prediction engine service communication error.
        /// </summary>
        /// <param name="message"></param>
        [Event(510, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void PredictionServiceDown(string message)
        {
            WriteEvent(510, message);
        }

        /// <summary>
        /// Use this for warning messages regarding prediction engine service communication error.
        /// </summary>
        /// <param name="message"></param>
        [Event(20510, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void PredictionServiceDownWarning(string message)
        {
            WriteEvent(20510, message);
        }

        /// <summary>
        /// Use this for prediction engine service communication error.
        /// </summary>
        /// <param name="message"></param>
        [Event(10510, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void PredictionServiceDownErrorAdmin(string message)
        {
            WriteEvent(10510, message);
        }

        /// <summary>
        /// Use this for warning messages regarding prediction engine service communication error.
        /// </summary>
        /// <param name="message"></param>
        [Event(30510, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void PredictionServiceDownWarningAdmin(string message)
        {
            WriteEvent(30510, message);
        }

        /// <summary>
        /// Use this for direfct approval request errors.
        /// </summary>
        /// <param name="message"></param>
        [Event(511, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void DirectApprovalRequestError(string message)
        {
            WriteEvent(511, message);
        }

        /// <summary>
        /// Use this for warning messages regarding direct approval request errors.
        /// </summary>
        /// <param name="message"></param>
        [Event(20511, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void DirectApprovalRequestErrorWarning(string message)
        {
            WriteEvent(20511, message);
        }

        /// <summary>
        /// Use this for direfct approval request errors.
        /// </summary>
        /// <param name="message"></param>
        [Event(10511, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void DirectApprovalRequestErrorErrorAdmin(string message)
        {
            WriteEvent(10511, message);
        }

        /// <summary>
        /// Use this for warning messages regarding direct approval request errors.
        /// </summary>
        /// <param name="message"></param>
        [Event(30511, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void DirectApprovalRequestErrorWarningAdmin(string message)
        {
            WriteEvent(30511, message);
        }

        /// <summary>
        /// Use this for submission already submitted errors.
        /// </summary>
        /// <param name="message"></param>
        [Event(701, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void SubmissionAlreadySubmitted(string message)
        {
            WriteEvent(701, message);
        }

        /// <summary>
        /// Use this for warning messages regarding submission already submitted errors.
        /// </summary>
        /// <param name="message"></param>
        [Event(20701, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void SubmissionAlreadySubmittedWarning(string message)
        {
            WriteEvent(20701, message);
        }

        /// <summary>
        /// Use this for submission already submitted errors.
        /// </summary>
        /// <param name="message"></param>
        [Event(10701, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void SubmissionAlreadySubmittedErrorAdmin(string message)
        {
            WriteEvent(10701, message);
        }

        /// <summary>
        /// Use this for warning messages regarding submission already submitted errors.
        /// </summary>
        /// <param name="message"></param>
        [Event(30701, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void SubmissionAlreadySubmittedWarningAdmin(string message)
        {
            WriteEvent(30701, message);
        }

        /// <summary>
        /// Use this for draft deleted errors.
        /// </summary>
        /// <param name="message"></param>
        [Event(702, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void DraftDeleted(string message)
        {
            WriteEvent(702, message);
        }

        /// <summary>
        /// Use this for warning messages regarding draft deleted errors.
        /// </summary>
        /// <param name="message"></param>
        [Event(20702, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void DraftDeletedWarning(string message)
        {
            WriteEvent(20702, message);
        }

        /// <summary>
        /// Use this for draft deleted errors.
        /// </summary>
        /// <param name="message"></param>
        [Event(10702, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void DraftDeletedErrorAdmin(string message)
        {
            WriteEvent(10702, message);
        }

        /// <summary>
        /// Use this for warning messages regarding draft deleted errors.
        /// </summary>
        /// <param name="message"></param>
        [Event(30702, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void DraftDeletedWarningAdmin(string message)
        {
            WriteEvent(30702, message);
        }

        /// <summary>
        /// Use this for duplicate members in routing xml errors.
        /// </summary>
        /// <param name="message"></param>
        [Event(703, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void DuplicateMembersInRoutingXml(string message)
        {
            WriteEvent(703, message);
        }

        /// <summary>
        /// Use this for warning messages regarding duplicate members in routing xml errors.
        /// </summary>
        /// <param name="message"></param>
        [Event(20703, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void DuplicateMembersInRoutingXmlWarning(string message)
        {
            WriteEvent(20703, message);
        }

        /// <summary>
        /// Use this for duplicate members in routing xml errors.
        /// </summary>
        /// <param name="message"></param>
        [Event(10703, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void DuplicateMembersInRoutingXmlErrorAdmin(string message)
        {
            WriteEvent(10703, message);
        }

        /// <summary>
        /// Use this for warning messages regarding duplicate members in routing xml errors.
        /// </summary>
        /// <param name="message"></param>
        [Event(30703, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void DuplicateMembersInRoutingXmlWarningAdmin(string message)
        {
            WriteEvent(30703, message);
        }

        /// <summary>
        /// Use this for draft not found errors.
        /// </summary>
        /// <param name="message"></param>
        [Event(704, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void DraftNotFound(string message)
        {
            WriteEvent(704, message);
        }
    }
}
