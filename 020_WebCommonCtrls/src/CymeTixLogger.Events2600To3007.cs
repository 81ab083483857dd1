/*
 * Continues the same CymeTixLogger event source with more event methods that each take one string,
 * starting with the remaining forms of the 2600 family. Every method forwards message to
 * WriteEvent under the id in its Event attribute. Ids again use base N for the Operational Error,
 * N+10000 for the Admin Error, N+20000 for the Operational Warning and N+30000 for the Admin
 * Warning. No fields are declared here, and each call is independent of the others and of call
 * order.
 */
using System.Diagnostics.Tracing;

namespace WebCommonCtrls
{
    public sealed partial class CymeTixLogger : EventSource, IApplicationLogger
    {
        /// <summary>
        /// 22600 = 2600 + 20000, the Operational Warning of the 2600 family. The class header above
        /// does not list IDisposable, but partial declarations merge their base lists, so the type
        /// still has every base and interface named in any part.
        /// </summary>
        [Event(22600, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NoInstanceDeletePermissionWarning(string message)
        {
            WriteEvent(22600, message);
        }

        /// <summary>
        /// This is 12600, the Admin Error form. The Admin and Operational variants of a family
        /// carry the same kind of message text and differ only in the channel that event log
        /// consumers read.
        /// </summary>
        [Event(12600, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NoInstanceDeletePermissionErrorAdmin(string message)
        {
            WriteEvent(12600, message);
        }

        /// <summary>
        /// 32600, the Admin Warning, closes the 2600 family; the next family starts at 2602.
        /// </summary>
        [Event(32600, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NoInstanceDeletePermissionWarningAdmin(string message)
        {
            WriteEvent(32600, message);
        }

        /// <summary>
        /// ProcessDataSavingError has base 2602 and is written at Error level on Operational. Its
        /// Warning and Admin forms follow at 22602, 12602 and 32602.
        /// </summary>
        [Event(2602, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void ProcessDataSavingError(string message)
        {
            WriteEvent(2602, message);
        }
        
        [Event(22602, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void ProcessDataSavingErrorWarning(string message)
        {
            WriteEvent(22602, message);
        }
        
        [Event(12602, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void ProcessDataSavingErrorErrorAdmin(string message)
        {
            WriteEvent(12602, message);
        }
        
        [Event(32602, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void ProcessDataSavingErrorWarningAdmin(string message)
        {
            WriteEvent(32602, message);
        }

        [Event(2603, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void UserRetrievalError(string message)
        {
            WriteEvent(2603, message);
        }
        
        [Event(22603, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void UserRetrievalErrorWarning(string message)
        {
            WriteEvent(22603, message);
        }
        
        [Event(12603, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void UserRetrievalErrorErrorAdmin(string message)
        {
            WriteEvent(12603, message);
        }
        
        [Event(32603, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void UserRetrievalErrorWarningAdmin(string message)
        {
            WriteEvent(32603, message);
        }

        /// <summary>
        /// This is the NoCustomErrorMessageToExport family, base 2604. Level and Channel are
        /// attribute values fixed at compile time, so severity cannot be raised or lowered per
        /// call; callers choose among the four methods.
        /// </summary>
        [Event(2604, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NoCustomErrorMessageToExport(string message)
        {
            WriteEvent(2604, message);
        }
        
        [Event(22604, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NoCustomErrorMessageToExportWarning(string message)
        {
            WriteEvent(22604, message);
        }
        
        [Event(12604, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NoCustomErrorMessageToExportErrorAdmin(string message)
        {
            WriteEvent(12604, message);
        }
        
        [Event(32604, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NoCustomErrorMessageToExportWarningAdmin(string message)
        {
            WriteEvent(32604, message);
        }

        [Event(2605, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidFriendlyName(string message)
        {
            WriteEvent(2605, message);
        }
        
        [Event(22605, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidFriendlyNameWarning(string message)
        {
            WriteEvent(22605, message);
        }
        
        [Event(12605, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidFriendlyNameErrorAdmin(string message)
        {
            WriteEvent(12605, message);
        }
        
        [Event(32605, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidFriendlyNameWarningAdmin(string message)
        {
            WriteEvent(32605, message);
        }

        /// <summary>
        /// CannotDownloadFileFromBPL has base 2606, and CannotImportProcessFromBPL follows at 2607.
        /// Each keeps the same four-id layout, for example 2606, 22606, 12606 and 32606.
        /// </summary>
        [Event(2606, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void CannotDownloadFileFromBPL(string message)
        {
            WriteEvent(2606, message);
        }
        
        [Event(22606, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void CannotDownloadFileFromBPLWarning(string message)
        {
            WriteEvent(22606, message);
        }
        
        [Event(12606, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void CannotDownloadFileFromBPLErrorAdmin(string message)
        {
            WriteEvent(12606, message);
        }
        
        [Event(32606, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void CannotDownloadFileFromBPLWarningAdmin(string message)
        {
            WriteEvent(32606, message);
        }

        [Event(2607, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void CannotImportProcessFromBPL(string message)
        {
            WriteEvent(2607, message);
        }
        
        [Event(22607, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void CannotImportProcessFromBPLWarning(string message)
        {
            WriteEvent(22607, message);
        }
        
        [Event(12607, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void CannotImportProcessFromBPLErrorAdmin(string message)
        {
            WriteEvent(12607, message);
        }
        
        [Event(32607, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void CannotImportProcessFromBPLWarningAdmin(string message)
        {
            WriteEvent(32607, message);
        }

        /// <summary>
        /// The payload goes through WriteEvent(int, string), EventSource's overload for one string.
        /// It avoids the boxing and array allocation of the params object[] overload, which matters
        /// only when a listener is enabled.
        /// </summary>
        [Event(2608, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void TimeoutExportCanvas(string message)
        {
            WriteEvent(2608, message);
        }
        
        [Event(22608, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void TimeoutExportCanvasWarning(string message)
        {
            WriteEvent(22608, message);
        }
        
        [Event(12608, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void TimeoutExportCanvasErrorAdmin(string message)
        {
            WriteEvent(12608, message);
        }
        
        [Event(32608, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void TimeoutExportCanvasWarningAdmin(string message)
        {
            WriteEvent(32608, message);
        }

        [Event(2609, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void FailToGenerateProcessImage(string message)
        {
            WriteEvent(2609, message);
        }
        
        [Event(22609, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void FailToGenerateProcessImageWarning(string message)
        {
            WriteEvent(22609, message);
        }
        
        [Event(12609, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void FailToGenerateProcessImageErrorAdmin(string message)
        {
            WriteEvent(12609, message);
        }
        
        [Event(32609, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void FailToGenerateProcessImageWarningAdmin(string message)
        {
            WriteEvent(32609, message);
        }

        /// <summary>
        /// MainInstanceNotFound has base 2610, Admin Error 12610, Operational Warning 22610 and
        /// Admin Warning 32610.
        /// </summary>
        [Event(2610, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void MainInstanceNotFound(string message)
        {
            WriteEvent(2610, message);
        }
        
        [Event(22610, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void MainInstanceNotFoundWarning(string message)
        {
            WriteEvent(22610, message);
        }
        
        [Event(12610, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void MainInstanceNotFoundErrorAdmin(string message)
        {
            WriteEvent(12610, message);
        }
        
        [Event(32610, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void MainInstanceNotFoundWarningAdmin(string message)
        {
            WriteEvent(32610, message);
        }

        [Event(2611, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void EmptyBusinessProcessList(string message)
        {
            WriteEvent(2611, message);
        }
        
        [Event(22611, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void EmptyBusinessProcessListWarning(string message)
        {
            WriteEvent(22611, message);
        }
        
        [Event(12611, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void EmptyBusinessProcessListErrorAdmin(string message)
        {
            WriteEvent(12611, message);
        }
        
        [Event(32611, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void EmptyBusinessProcessListWarningAdmin(string message)
        {
            WriteEvent(32611, message);
        }

        /// <summary>
        /// ParticipantNameCannotBeEmpty has base 2612. The method does not itself check any name;
        /// it only records the message it is given, whatever its content.
        /// </summary>
        [Event(2612, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void ParticipantNameCannotBeEmpty(string message)
        {
            WriteEvent(2612, message);
        }
        
        [Event(22612, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void ParticipantNameCannotBeEmptyWarning(string message)
        {
            WriteEvent(22612, message);
        }
        
        [Event(12612, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void ParticipantNameCannotBeEmptyErrorAdmin(string message)
        {
            WriteEvent(12612, message);
        }
        
        [Event(32612, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void ParticipantNameCannotBeEmptyWarningAdmin(string message)
        {
            WriteEvent(32612, message);
        }

        /// <summary>
        /// ProcessSizeTooLarge, base 2613, is the last family in the 2600 range; the numbering then
        /// moves to 2700.
        /// </summary>
        [Event(2613, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void ProcessSizeTooLarge(string message)
        {
            WriteEvent(2613, message);
        }
        
        [Event(22613, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void ProcessSizeTooLargeWarning(string message)
        {
            WriteEvent(22613, message);
        }
        
        [Event(12613, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void ProcessSizeTooLargeErrorAdmin(string message)
        {
            WriteEvent(12613, message);
        }
        
        [Event(32613, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void ProcessSizeTooLargeWarningAdmin(string message)
        {
            WriteEvent(32613, message);
        }

        /// <summary>
        /// The 2700 range holds RepositoryNameEmptyOrWhiteSpace at 2700 and
        /// ErrorProfileVerification at 2701, each with the usual three offset forms.
        /// </summary>
        [Event(2700, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void RepositoryNameEmptyOrWhiteSpace(string message)
        {
            WriteEvent(2700, message);
        }
        
        [Event(22700, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void RepositoryNameEmptyOrWhiteSpaceWarning(string message)
        {
            WriteEvent(22700, message);
        }
        
        [Event(12700, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void RepositoryNameEmptyOrWhiteSpaceErrorAdmin(string message)
        {
            WriteEvent(12700, message);
        }
        
        [Event(32700, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void RepositoryNameEmptyOrWhiteSpaceWarningAdmin(string message)
        {
            WriteEvent(32700, message);
        }

        [Event(2701, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void ErrorProfileVerification(string message)
        {
            WriteEvent(2701, message);
        }
        
        [Event(22701, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void ErrorProfileVerificationWarning(string message)
        {
            WriteEvent(22701, message);
        }
        
        [Event(12701, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void ErrorProfileVerificationErrorAdmin(string message)
        {
            WriteEvent(12701, message);
        }
        
        [Event(32701, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void ErrorProfileVerificationWarningAdmin(string message)
        {
            WriteEvent(32701, message);
        }

        /// <summary>
        /// The 3000 range starts here. Traced for base 3000: 3000 is the Operational Error, 13000
        /// the Admin Error, 23000 the Operational Warning and 33000 the Admin Warning, matching the
        /// four EmailServerNotConfigured methods.
        /// </summary>
        [Event(3000, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void EmailServerNotConfigured(string message)
        {
            WriteEvent(3000, message);
        }
        
        [Event(23000, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void EmailServerNotConfiguredWarning(string message)
        {
            WriteEvent(23000, message);
        }
        
        [Event(13000, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void EmailServerNotConfiguredErrorAdmin(string message)
        {
            WriteEvent(13000, message);
        }
        
        [Event(33000, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void EmailServerNotConfiguredWarningAdmin(string message)
        {
            WriteEvent(33000, message);
        }

        /// <summary>
        /// WCFServiceEndpointMissing has base 3001. Each call goes both to any EventListener in the
        /// process and to any ETW session that has enabled the source at a matching level.
        /// </summary>
        [Event(3001, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void WCFServiceEndpointMissing(string message)
        {
            WriteEvent(3001, message);
        }
        
        [Event(23001, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void WCFServiceEndpointMissingWarning(string message)
        {
            WriteEvent(23001, message);
        }
        
        [Event(13001, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void WCFServiceEndpointMissingErrorAdmin(string message)
        {
            WriteEvent(13001, message);
        }
        
        [Event(33001, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void WCFServiceEndpointMissingWarningAdmin(string message)
        {
            WriteEvent(33001, message);
        }

        /// <summary>
        /// InvalidLFDSDatabaseName has base 3002; its Admin Warning, 33002, stays within the 16-bit
        /// id range.
        /// </summary>
        [Event(3002, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidLFDSDatabaseName(string message)
        {
            WriteEvent(3002, message);
        }
        
        [Event(23002, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidLFDSDatabaseNameWarning(string message)
        {
            WriteEvent(23002, message);
        }
        
        [Event(13002, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidLFDSDatabaseNameErrorAdmin(string message)
        {
            WriteEvent(13002, message);
        }
        
        [Event(33002, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidLFDSDatabaseNameWarningAdmin(string message)
        {
            WriteEvent(33002, message);
        }

        [Event(3003, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void FormsServerNotConfigured(string message)
        {
            WriteEvent(3003, message);
        }
        
        [Event(23003, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void FormsServerNotConfiguredWarning(string message)
        {
            WriteEvent(23003, message);
        }
        
        [Event(13003, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void FormsServerNotConfiguredErrorAdmin(string message)
        {
            WriteEvent(13003, message);
        }
        
        [Event(33003, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void FormsServerNotConfiguredWarningAdmin(string message)
        {
            WriteEvent(33003, message);
        }

        /// <summary>
        /// UnableToOpenServiceProxy at 3004 and UnableToConnectToLFServer at 3005 are consecutive
        /// families that share the same offsets.
        /// </summary>
        [Event(3004, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void UnableToOpenServiceProxy(string message)
        {
            WriteEvent(3004, message);
        }
        
        [Event(23004, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void UnableToOpenServiceProxyWarning(string message)
        {
            WriteEvent(23004, message);
        }
        
        [Event(13004, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void UnableToOpenServiceProxyErrorAdmin(string message)
        {
            WriteEvent(13004, message);
        }
        
        [Event(33004, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void UnableToOpenServiceProxyWarningAdmin(string message)
        {
            WriteEvent(33004, message);
        }

        [Event(3005, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void UnableToConnectToLFServer(string message)
        {
            WriteEvent(3005, message);
        }
        
        [Event(23005, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void UnableToConnectToLFServerWarning(string message)
        {
            WriteEvent(23005, message);
        }
        
        [Event(13005, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void UnableToConnectToLFServerErrorAdmin(string message)
        {
            WriteEvent(13005, message);
        }
        
        [Event(33005, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void UnableToConnectToLFServerWarningAdmin(string message)
        {
            WriteEvent(33005, message);
        }

        /// <summary>
        /// InvalidLFDSServer has base 3006. Its Admin Warning, 33006, is the largest id declared in
        /// this file.
        /// </summary>
        [Event(3006, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidLFDSServer(string message)
        {
            WriteEvent(3006, message);
        }
        
        [Event(23006, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidLFDSServerWarning(string message)
        {
            WriteEvent(23006, message);
        }
        
        [Event(13006, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidLFDSServerErrorAdmin(string message)
        {
            WriteEvent(13006, message);
        }
        
        [Event(33006, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidLFDSServerWarningAdmin(string message)
        {
            WriteEvent(33006, message);
        }

        /// <summary>
        /// InvalidLFDSCredential has base 3007. Its Operational Warning, 23007, and Admin Error,
        /// 13007, follow below.
        /// </summary>
        [Event(3007, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidLFDSCredential(string message)
        {
            WriteEvent(3007, message);
        }
        
        [Event(23007, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidLFDSCredentialWarning(string message)
        {
            WriteEvent(23007, message);
        }
        
        /// <summary>
        /// 13007 = 3007 + 10000, the Admin Error form. Like every method here, it has no return
        /// value, so callers get no signal of whether any listener received the event.
        /// </summary>
        [Event(13007, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidLFDSCredentialErrorAdmin(string message)
        {
            WriteEvent(13007, message);
        }
    }
}
