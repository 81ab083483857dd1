/*
 * Lets callers log a single text message as a Windows event through EventSource, with one public
 * method for each combination of condition, severity and Event Log channel. Every method passes
 * its message straight to WriteEvent under the same numeric id that its Event attribute declares,
 * and EventSource renders the "{0}" template as that message. The ids follow one scheme: a base
 * code such as 9400 is Error level on the Operational channel, base + 10000 is Error on Admin,
 * base + 20000 is Warning on Operational, and base + 30000 is Warning on Admin. The methods share
 * no state and need no call order; a caller just picks the method whose severity and channel fit.
 */
using System.Diagnostics.Tracing;

namespace WebCommonCtrls
{
    public sealed partial class CymeTixLogger : EventSource, IApplicationLogger
    {
        // Specify unique event IDs.

        // Error Codes

        [Event(29333, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void UnexpectedErrorDuringFieldValidationWarning(string message)
        {
            // The first argument must equal the id in this method's Event attribute (29333 here),
            // because EventSource pairs the two when it builds its manifest and reports a mismatch
            // as an error.
            WriteEvent(29333, message);
        }

        /// <summary>
        /// 19333 is 9333 + 10000, so this is the Error-level variant written to the Admin channel
        /// rather than Operational.
        /// </summary>
        [Event(19333, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void UnexpectedErrorDuringFieldValidationErrorAdmin(string message)
        {
            // WriteEvent first checks whether any session or listener has enabled this source at
            // this level, so the call costs little when nobody is listening.
            WriteEvent(19333, message);
        }

        /// <summary>
        /// 39333 is 9333 + 30000, which selects Warning on the Admin channel. Even with the largest
        /// offset, the highest id in this file (39600) fits in the 16-bit event id that ETW
        /// descriptors carry.
        /// </summary>
        [Event(39333, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void UnexpectedErrorDuringFieldValidationWarningAdmin(string message)
        {
            // Event ids must be unique across every part of this partial class. A new variant
            // would need an offset that collides with none of the four used here, and any new base
            // code must avoid clashing with existing base + offset values.
            WriteEvent(39333, message);
        }

        // Payment Service (body): 9400-9499

        [Event(9400, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentAuthorizationExpired(string message)
        {
            // 9400 opens the 9400-9499 block. No Keywords are assigned in these attributes, so a
            // listener enabling the source selects these events by level, not by keyword mask.
            WriteEvent(9400, message);
        }

        /// <summary>
        /// 29400 = 9400 + 20000 gives the same condition at Warning level, still on the Operational
        /// channel.
        /// </summary>
        [Event(29400, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentAuthorizationExpiredWarning(string message)
        {
            // Because the Message template is just "{0}", the rendered event text is exactly the
            // caller's string. The event carries no other fields to explain it.
            WriteEvent(29400, message);
        }

        /// <summary>
        /// 19400 = 9400 + 10000 sends the Error-level copy to the Admin channel.
        /// </summary>
        [Event(19400, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentAuthorizationExpiredErrorAdmin(string message)
        {
            WriteEvent(19400, message);
        }

        /// <summary>
        /// 39400 = 9400 + 30000 is Warning on Admin and completes the four variants for code 9400.
        /// </summary>
        [Event(39400, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentAuthorizationExpiredWarningAdmin(string message)
        {
            WriteEvent(39400, message);
        }

        /// <summary>
        /// Code 9401 follows the same pattern: 9401, 29401, 19401 and 39401 differ only in level
        /// and channel, and each passes its own id to WriteEvent.
        /// </summary>
        [Event(9401, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentFailed(string message)
        {
            WriteEvent(9401, message);
        }

        /// <summary>
        /// EventSource takes each event's name from its method name, so this event reaches
        /// listeners as PaymentFailedWarning with id 29401.
        /// </summary>
        [Event(29401, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentFailedWarning(string message)
        {
            WriteEvent(29401, message);
        }

        /// <summary>
        /// Renaming a method changes the event name that consumers see but keeps its id. Changing
        /// the id in the attribute without changing it in WriteEvent breaks the required match.
        /// </summary>
        [Event(19401, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentFailedErrorAdmin(string message)
        {
            WriteEvent(19401, message);
        }

        /// <summary>
        /// 39401 = 9401 + 30000, the Warning-level Admin variant.
        /// </summary>
        [Event(39401, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentFailedWarningAdmin(string message)
        {
            WriteEvent(39401, message);
        }

        [Event(9402, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentGateWayRejected(string message)
        {
            // The method's parameter list is the event's payload schema: one string field named
            // message.
            WriteEvent(9402, message);
        }

        /// <summary>
        /// 29402 = 9402 + 20000. The method only writes the event, and no exception or return value
        /// tells the caller whether a listener received it.
        /// </summary>
        [Event(29402, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentGateWayRejectedWarning(string message)
        {
            WriteEvent(29402, message);
        }

        /// <summary>
        /// 19402 = 9402 + 10000. Admin and Operational channels are separate logs in the Windows
        /// Event Log, so the same code lands in different places depending on which variant is
        /// called.
        /// </summary>
        [Event(19402, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentGateWayRejectedErrorAdmin(string message)
        {
            WriteEvent(19402, message);
        }

        [Event(39402, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentGateWayRejectedWarningAdmin(string message)
        {
            // 39402 mirrors 9402 at Warning level on Admin.
            WriteEvent(39402, message);
        }

        [Event(9403, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentProcessorDeclined(string message)
        {
            // 9403 is the Error/Operational base code. Its three variants below add 20000, 10000
            // and 30000 in that order.
            WriteEvent(9403, message);
        }

        [Event(29403, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentProcessorDeclinedWarning(string message)
        {
            // Warning on Operational: 9403 + 20000 = 29403.
            WriteEvent(29403, message);
        }

        [Event(19403, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentProcessorDeclinedErrorAdmin(string message)
        {
            // Error on Admin: 9403 + 10000 = 19403.
            WriteEvent(19403, message);
        }

        [Event(39403, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentProcessorDeclinedWarningAdmin(string message)
        {
            // Warning on Admin: 9403 + 30000 = 39403.
            WriteEvent(39403, message);
        }


        /// <summary>
        /// Code 9404 starts the next group of four, still within the 9400-9499 range given above.
        /// </summary>
        [Event(9404, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentSettlementDeclined(string message)
        {
            WriteEvent(9404, message);
        }

        [Event(29404, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentSettlementDeclinedWarning(string message)
        {
            // 29404 keeps the Warning level and Operational channel used by every 2xxxx id in this
            // file.
            WriteEvent(29404, message);
        }

        [Event(19404, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentSettlementDeclinedErrorAdmin(string message)
        {
            // 19404, like every 1xxxx id here, pairs Error level with the Admin channel.
            WriteEvent(19404, message);
        }

        [Event(39404, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentSettlementDeclinedWarningAdmin(string message)
        {
            // 39404, like every 3xxxx id here, pairs Warning level with the Admin channel.
            WriteEvent(39404, message);
        }

        [Event(9405, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentUnrecognized(string message)
        {
            // 9405 is an Error-level Operational event. Its id, level and channel come only from
            // the attribute, not from anything in the message.
            WriteEvent(9405, message);
        }

        [Event(29405, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentUnrecognizedWarning(string message)
        {
            // 29405 = 9405 + 20000.
            WriteEvent(29405, message);
        }

        [Event(19405, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentUnrecognizedErrorAdmin(string message)
        {
            // 19405 = 9405 + 10000.
            WriteEvent(19405, message);
        }

        [Event(39405, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentUnrecognizedWarningAdmin(string message)
        {
            // 39405 = 9405 + 30000.
            WriteEvent(39405, message);
        }

        [Event(9406, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentVoided(string message)
        {
            // 9406 begins another group of four that follows the same offset scheme.
            WriteEvent(9406, message);
        }

        [Event(29406, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentVoidedWarning(string message)
        {
            // Passing the same text to this method rather than PaymentVoided changes only the
            // level (Warning instead of Error) and the id (29406 instead of 9406).
            WriteEvent(29406, message);
        }

        [Event(19406, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentVoidedErrorAdmin(string message)
        {
            // 19406 writes at Error level to the Admin channel.
            WriteEvent(19406, message);
        }

        [Event(39406, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentVoidedWarningAdmin(string message)
        {
            // 39406 writes at Warning level to the Admin channel.
            WriteEvent(39406, message);
        }

        [Event(9407, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentValidationError(string message)
        {
            // 9407 is the Error/Operational base for this group.
            WriteEvent(9407, message);
        }

        [Event(29407, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentValidationErrorWarning(string message)
        {
            // 29407 = 9407 + 20000. The "Error" in the method name does not change the level,
            // which is Warning here.
            WriteEvent(29407, message);
        }

        [Event(19407, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentValidationErrorErrorAdmin(string message)
        {
            // 19407 = 9407 + 10000, Error on Admin.
            WriteEvent(19407, message);
        }

        [Event(39407, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentValidationErrorWarningAdmin(string message)
        {
            // 39407 = 9407 + 30000, Warning on Admin.
            WriteEvent(39407, message);
        }

        [Event(9408, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentAuthenticationError(string message)
        {
            // 9408 continues the 9400-9499 block with the same four-way layout.
            WriteEvent(9408, message);
        }

        [Event(29408, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentAuthenticationErrorWarning(string message)
        {
            // 29408 is the Warning/Operational variant.
            WriteEvent(29408, message);
        }

        [Event(19408, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentAuthenticationErrorErrorAdmin(string message)
        {
            // 19408 is the Error/Admin variant.
            WriteEvent(19408, message);
        }

        [Event(39408, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentAuthenticationErrorWarningAdmin(string message)
        {
            // 39408 is the Warning/Admin variant.
            WriteEvent(39408, message);
        }

        [Event(9409, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentBrowserVersionNotSupported(string message)
        {
            // 9409 is logged at Error level. The level in the attribute is fixed when the manifest
            // is built, and callers cannot raise or lower it per call.
            WriteEvent(9409, message);
        }

        [Event(29409, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentBrowserVersionNotSupportedWarning(string message)
        {
            // 29409 = 9409 + 20000.
            WriteEvent(29409, message);
        }

        [Event(19409, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentBrowserVersionNotSupportedErrorAdmin(string message)
        {
            // 19409 = 9409 + 10000.
            WriteEvent(19409, message);
        }

        [Event(39409, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentBrowserVersionNotSupportedWarningAdmin(string message)
        {
            // 39409 = 9409 + 30000.
            WriteEvent(39409, message);
        }

        [Event(9410, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentAuthorizationError(string message)
        {
            // 9410 is the first two-digit suffix in this block. The same offsets still apply,
            // giving 29410, 19410 and 39410 below.
            WriteEvent(9410, message);
        }

        [Event(29410, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentAuthorizationErrorWarning(string message)
        {
            // 29410: Warning, Operational.
            WriteEvent(29410, message);
        }

        [Event(19410, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentAuthorizationErrorErrorAdmin(string message)
        {
            // 19410: Error, Admin.
            WriteEvent(19410, message);
        }

        [Event(39410, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentAuthorizationErrorWarningAdmin(string message)
        {
            // 39410: Warning, Admin.
            WriteEvent(39410, message);
        }

        [Event(9411, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentCompatilibityViewNotSupported(string message)
        {
            // The spelling of the method name is used as the event name, so renaming it changes
            // what consumers filter on, even though id 9411 stays the same.
            WriteEvent(9411, message);
        }

        [Event(29411, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentCompatilibityViewNotSupportedWarning(string message)
        {
            // 29411 = 9411 + 20000.
            WriteEvent(29411, message);
        }

        [Event(19411, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentCompatilibityViewNotSupportedErrorAdmin(string message)
        {
            // 19411 = 9411 + 10000.
            WriteEvent(19411, message);
        }

        [Event(39411, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentCompatilibityViewNotSupportedWarningAdmin(string message)
        {
            // 39411 = 9411 + 30000.
            WriteEvent(39411, message);
        }

        [Event(9412, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentRequiresHTTPSConnection(string message)
        {
            // 9412 is the Error/Operational base for this group.
            WriteEvent(9412, message);
        }

        [Event(29412, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentRequiresHTTPSConnectionWarning(string message)
        {
            // 29412: the same condition at Warning level.
            WriteEvent(29412, message);
        }

        [Event(19412, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentRequiresHTTPSConnectionErrorAdmin(string message)
        {
            // 19412: the Error copy on the Admin channel.
            WriteEvent(19412, message);
        }

        [Event(39412, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentRequiresHTTPSConnectionWarningAdmin(string message)
        {
            // 39412: the Warning copy on the Admin channel.
            WriteEvent(39412, message);
        }

        [Event(9413, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentGatewayNameDuplicated(string message)
        {
            // 9413 is the last code in the payment block here. New payment codes up to 9499 keep
            // the 1xxxx, 2xxxx and 3xxxx variants inside matching ranges.
            WriteEvent(9413, message);
        }

        [Event(29413, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void PaymentGatewayNameDuplicatedWarning(string message)
        {
            // 29413 = 9413 + 20000.
            WriteEvent(29413, message);
        }

        [Event(19413, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentGatewayNameDuplicatedErrorAdmin(string message)
        {
            // 19413 = 9413 + 10000.
            WriteEvent(19413, message);
        }

        [Event(39413, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void PaymentGatewayNameDuplicatedWarningAdmin(string message)
        {
            // 39413 = 9413 + 30000.
            WriteEvent(39413, message);
        }

        // Error Service (body): 9500-9599

        [Event(9500, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void InvalidErrorName(string message)
        {
            // 9500 starts the 9500-9599 block. Its variants 19500, 29500 and 39500 sit in ranges
            // that cannot collide with the payment block's 194xx, 294xx and 394xx ids.
            WriteEvent(9500, message);
        }

        /// <summary>
        /// 29500 is the Warning/Operational variant of 9500.
        /// </summary>
        [Event(29500, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void InvalidErrorNameWarning(string message)
        {
            WriteEvent(29500, message);
        }

        /// <summary>
        /// 19500 is the Error/Admin variant of 9500.
        /// </summary>
        [Event(19500, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void InvalidErrorNameErrorAdmin(string message)
        {
            WriteEvent(19500, message);
        }

        /// <summary>
        /// 39500 is the Warning/Admin variant of 9500.
        /// </summary>
        [Event(39500, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void InvalidErrorNameWarningAdmin(string message)
        {
            WriteEvent(39500, message);
        }

        [Event(9501, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void ErrorNameAlreadyExists(string message)
        {
            // 9501 follows the base code pattern: Error level, Operational channel.
            WriteEvent(9501, message);
        }

        [Event(29501, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void ErrorNameAlreadyExistsWarning(string message)
        {
            // 29501 = 9501 + 20000.
            WriteEvent(29501, message);
        }

        [Event(19501, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void ErrorNameAlreadyExistsErrorAdmin(string message)
        {
            // 19501 = 9501 + 10000.
            WriteEvent(19501, message);
        }

        [Event(39501, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void ErrorNameAlreadyExistsWarningAdmin(string message)
        {
            // 39501 = 9501 + 30000.
            WriteEvent(39501, message);
        }

        [Event(9502, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void ErrorDoesNotBelongToProcess(string message)
        {
            // 9502 is written at Error level on the Operational channel.
            WriteEvent(9502, message);
        }

        [Event(29502, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void ErrorDoesNotBelongToProcessWarning(string message)
        {
            // 29502 is the Warning/Operational variant.
            WriteEvent(29502, message);
        }

        [Event(19502, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void ErrorDoesNotBelongToProcessErrorAdmin(string message)
        {
            // 19502 is the Error/Admin variant.
            WriteEvent(19502, message);
        }

        [Event(39502, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void ErrorDoesNotBelongToProcessWarningAdmin(string message)
        {
            // 39502 is the Warning/Admin variant.
            WriteEvent(39502, message);
        }

        [Event(9503, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void InvalidErrorId(string message)
        {
            // 9503 begins the next group of four.
            WriteEvent(9503, message);
        }

        [Event(29503, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void InvalidErrorIdWarning(string message)
        {
            // 29503 = 9503 + 20000.
            WriteEvent(29503, message);
        }

        [Event(19503, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void InvalidErrorIdErrorAdmin(string message)
        {
            // 19503 = 9503 + 10000.
            WriteEvent(19503, message);
        }

        [Event(39503, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void InvalidErrorIdWarningAdmin(string message)
        {
            // 39503 = 9503 + 30000.
            WriteEvent(39503, message);
        }

        [Event(9504, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void UnhandledErrorThrowEvent(string message)
        {
            // 9504 only writes an event, like every method here. It neither throws nor catches
            // anything, despite its name.
            WriteEvent(9504, message);
        }

        [Event(29504, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void UnhandledErrorThrowEventWarning(string message)
        {
            // 29504 is the Warning/Operational variant.
            WriteEvent(29504, message);
        }

        [Event(19504, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void UnhandledErrorThrowEventErrorAdmin(string message)
        {
            // 19504 is the Error/Admin variant.
            WriteEvent(19504, message);
        }

        [Event(39504, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void UnhandledErrorThrowEventWarningAdmin(string message)
        {
            // 39504 is the Warning/Admin variant.
            WriteEvent(39504, message);
        }

        [Event(9505, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoErrorThrown(string message)
        {
            // 9505 still logs at Error level, whatever its name suggests. Only the attribute sets
            // the level.
            WriteEvent(9505, message);
        }

        [Event(29505, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoErrorThrownWarning(string message)
        {
            // 29505 = 9505 + 20000.
            WriteEvent(29505, message);
        }

        [Event(19505, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoErrorThrownErrorAdmin(string message)
        {
            // 19505 = 9505 + 10000.
            WriteEvent(19505, message);
        }

        [Event(39505, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoErrorThrownWarningAdmin(string message)
        {
            // 39505 = 9505 + 30000.
            WriteEvent(39505, message);
        }

        // Form Service (body): 9600-9699

        [Event(9600, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void StaticReportExists(string message)
        {
            // 9600 starts the 9600-9699 block with the same four-way id layout.
            WriteEvent(9600, message);
        }

        [Event(29600, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void StaticReportExistsWarning(string message)
        {
            // 29600 is Warning on Operational.
            WriteEvent(29600, message);
        }

        [Event(19600, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void StaticReportExistsErrorAdmin(string message)
        {
            // 19600 is Error on Admin.
            WriteEvent(19600, message);
        }

        [Event(39600, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void StaticReportExistsWarningAdmin(string message)
        {
            // 39600 is Warning on Admin and the largest id declared in this file.
            WriteEvent(39600, message);
        }

        [Event(9601, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void StaticReportDoesNotExist(string message)
        {
            // 9601 is the Error/Operational base for the final group.
            WriteEvent(9601, message);
        }

        [Event(29601, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void StaticReportDoesNotExistWarning(string message)
        {
            // 29601 = 9601 + 20000, Warning on Operational.
            WriteEvent(29601, message);
        }

        [Event(19601, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void StaticReportDoesNotExistErrorAdmin(string message)
        {
            // 19601 = 9601 + 10000, Error on Admin. As in every method here, the id passed to
            // WriteEvent matches the attribute.
            WriteEvent(19601, message);
        }
	}
}
