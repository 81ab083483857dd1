/*
 * Declares typed events on an EventSource-based logger, each forwarding its one string to
 * WriteEvent under a fixed ID that encodes level and channel. Every condition gets four events:
 * the base number for an Operational error, base plus 20000 for an Operational warning, base plus
 * 10000 for an Admin error and base plus 30000 for an Admin warning. Callers pick the variant by
 * choosing a method. No state is shared, so calls may come in any order. The class is partial, so
 * IDs here must not clash with those declared in its other parts.
 */
using System.Diagnostics.Tracing;

namespace WebCommonCtrls
{
    public sealed partial class CymeTixLogger : EventSource, IApplicationLogger
    {
        /// <summary>
        /// 30323 is base 323 plus 30000, the Admin-warning band. The literal in the attribute and
        /// the one passed to WriteEvent must stay identical, because EventSource relates each
        /// payload to its method's metadata by that ID.
        /// </summary>
        [Event(30323, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void InvalidXMLWarningAdmin(string message) { WriteEvent(30323, message); }

        /// <summary>
        /// Base ID 324 marks an Error on the Operational channel; the next three methods reuse it
        /// with offsets 20000, 10000 and 30000, giving 20324, 10324 and 30324.
        /// </summary>
        [Event(324, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void LFServerNotConfigured(string message) { WriteEvent(324, message); }

        /// <summary>
        /// Level decides which sessions see the event: one enabled at EventLevel.Error receives 324
        /// and 10324 but not this event or 30324, while one enabled at Warning receives all four.
        /// </summary>
        [Event(20324, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void LFServerNotConfiguredWarning(string message) { WriteEvent(20324, message); }

        /// <summary>
        /// Only the channel differs from event 324; when the provider's manifest is registered with
        /// Windows Event Log, the same text lands in the Admin log instead of the Operational one.
        /// </summary>
        [Event(10324, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void LFServerNotConfiguredErrorAdmin(string message) { WriteEvent(10324, message); }

        /// <summary>
        /// The two offsets add up: 10000 for Admin plus 20000 for Warning gives 30000, so base 324
        /// becomes 30324 here.
        /// </summary>
        [Event(30324, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void LFServerNotConfiguredWarningAdmin(string message) { WriteEvent(30324, message); }

        /// <summary>
        /// The bands stay apart only while every base is below 10000; a base of 10325 would collide
        /// with this condition's Admin error, 10325, and EventSource treats duplicate IDs as an
        /// error.
        /// </summary>
        [Event(325, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void STLAccountNotConfigured(string message) { WriteEvent(325, message); }

        /// <summary>
        /// Message "{0}" renders the event text as the argument alone, so any detail, such as which
        /// account, must already be formatted into message by the caller.
        /// </summary>
        [Event(20325, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void STLAccountNotConfiguredWarning(string message) { WriteEvent(20325, message); }

        /// <summary>
        /// Every public void method on an EventSource subclass is taken as an event; a helper added
        /// to this class without [NonEvent] would be treated as one too.
        /// </summary>
        [Event(10325, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void STLAccountNotConfiguredErrorAdmin(string message) { WriteEvent(10325, message); }

        /// <summary>
        /// The method name becomes the event name trace consumers see, so renaming it changes what
        /// name-based filters match even though ID 30325 stays the same.
        /// </summary>
        [Event(30325, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void STLAccountNotConfiguredWarningAdmin(string message) { WriteEvent(30325, message); }

        /// <summary>
        /// Signature and WriteEvent arguments must line up: one string parameter, passed once in
        /// the same position; a new parameter has to be added to the WriteEvent call in the same
        /// order.
        /// </summary>
        [Event(326, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void HTMLtoPDFDirectoryNotFound(string message) { WriteEvent(326, message); }

        /// <summary>
        /// WriteEvent writes nothing when no session or listener has enabled this source, so calls
        /// cost little while tracing is off.
        /// </summary>
        [Event(20326, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void HTMLtoPDFDirectoryNotFoundWarning(string message) { WriteEvent(20326, message); }

        /// <summary>
        /// 10326 = 326 + 10000. Changing the ID in the attribute without the literal below, or the
        /// reverse, breaks the match between metadata and payload for this event.
        /// </summary>
        [Event(10326, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void HTMLtoPDFDirectoryNotFoundErrorAdmin(string message) { WriteEvent(10326, message); }

        [Event(30326, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void HTMLtoPDFDirectoryNotFoundWarningAdmin(string message) { WriteEvent(30326, message); }

        /// <summary>
        /// Every unsuffixed method in this file is the Error on the Operational channel at its base
        /// ID; the suffixes name the other three variants.
        /// </summary>
        [Event(327, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void ValidateNoForm(string message) { WriteEvent(327, message); }

        [Event(20327, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void ValidateNoFormWarning(string message) { WriteEvent(20327, message); }

        [Event(10327, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void ValidateNoFormErrorAdmin(string message) { WriteEvent(10327, message); }

        [Event(30327, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void ValidateNoFormWarningAdmin(string message) { WriteEvent(30327, message); }

        /// <summary>
        /// Each method writes exactly one event, so logging one failure to both channels takes two
        /// calls, for example 328 and 10328.
        /// </summary>
        [Event(328, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void FailedToLaunchWkHTMLToPDF(string message) { WriteEvent(328, message); }

        [Event(20328, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void FailedToLaunchWkHTMLToPDFWarning(string message) { WriteEvent(20328, message); }

        [Event(10328, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void FailedToLaunchWkHTMLToPDFErrorAdmin(string message) { WriteEvent(10328, message); }

        [Event(30328, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void FailedToLaunchWkHTMLToPDFWarningAdmin(string message) { WriteEvent(30328, message); }

        /// <summary>
        /// Launch failures (328) and timeouts (329) have separate bases, so a listener can tell
        /// them apart by ID without parsing the text.
        /// </summary>
        [Event(329, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void TimeoutWkHTMLToPDF(string message) { WriteEvent(329, message); }

        [Event(20329, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void TimeoutWkHTMLToPDFWarning(string message) { WriteEvent(20329, message); }

        [Event(10329, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void TimeoutWkHTMLToPDFErrorAdmin(string message) { WriteEvent(10329, message); }

        [Event(30329, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void TimeoutWkHTMLToPDFWarningAdmin(string message) { WriteEvent(30329, message); }

        /// <summary>
        /// Bases in this file rise by one per condition, from 323 to 346; a new condition needs a
        /// base unused anywhere in the partial class, plus its three offset IDs.
        /// </summary>
        [Event(330, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void RoutingNotTriggered(string message) { WriteEvent(330, message); }

        [Event(20330, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void RoutingNotTriggeredWarning(string message) { WriteEvent(20330, message); }

        [Event(10330, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void RoutingNotTriggeredErrorAdmin(string message) { WriteEvent(10330, message); }

        [Event(30330, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void RoutingNotTriggeredWarningAdmin(string message) { WriteEvent(30330, message); }

        /// <summary>
        /// IDs must be unique across every part of the partial class; EventSource treats two
        /// methods declaring 331 as an error when it builds the source's metadata.
        /// </summary>
        [Event(331, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void CorruptedConfigFile(string message) { WriteEvent(331, message); }

        [Event(20331, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void CorruptedConfigFileWarning(string message) { WriteEvent(20331, message); }

        [Event(10331, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void CorruptedConfigFileErrorAdmin(string message) { WriteEvent(10331, message); }

        [Event(30331, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void CorruptedConfigFileWarningAdmin(string message) { WriteEvent(30331, message); }

        /// <summary>
        /// Position in the file carries no meaning; EventSource keys events by ID, so the groups
        /// could be reordered without changing any output.
        /// </summary>
        [Event(332, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void SchemaAlreadyExists(string message) { WriteEvent(332, message); }

        [Event(20332, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void SchemaAlreadyExistsWarning(string message) { WriteEvent(20332, message); }

        [Event(10332, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void SchemaAlreadyExistsErrorAdmin(string message) { WriteEvent(10332, message); }

        [Event(30332, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void SchemaAlreadyExistsWarningAdmin(string message) { WriteEvent(30332, message); }

        /// <summary>
        /// The payload is just the message string; the logger adds no fields of its own, so the
        /// caller decides what text is recorded.
        /// </summary>
        [Event(333, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void CannotUpgradePassword(string message) { WriteEvent(333, message); }

        [Event(20333, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void CannotUpgradePasswordWarning(string message) { WriteEvent(20333, message); }

        [Event(10333, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void CannotUpgradePasswordErrorAdmin(string message) { WriteEvent(10333, message); }

        [Event(30333, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void CannotUpgradePasswordWarningAdmin(string message) { WriteEvent(30333, message); }

        /// <summary>
        /// A copied group must have its base changed in all eight places, four attributes and four
        /// WriteEvent calls; leaving one 334 behind duplicates an ID.
        /// </summary>
        [Event(334, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void InvalidUrl(string message) { WriteEvent(334, message); }

        [Event(20334, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void InvalidUrlWarning(string message) { WriteEvent(20334, message); }

        [Event(10334, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void InvalidUrlErrorAdmin(string message) { WriteEvent(10334, message); }

        [Event(30334, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void InvalidUrlWarningAdmin(string message) { WriteEvent(30334, message); }

        /// <summary>
        /// Subtracting the band offset recovers the base: 20335 − 20000 and 10335 − 10000 both give
        /// 335, which ties each variant back to this Operational error.
        /// </summary>
        [Event(335, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void CannotRegisterLFRepo(string message) { WriteEvent(335, message); }

        [Event(20335, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void CannotRegisterLFRepoWarning(string message) { WriteEvent(20335, message); }

        [Event(10335, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void CannotRegisterLFRepoErrorAdmin(string message) { WriteEvent(10335, message); }

        [Event(30335, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void CannotRegisterLFRepoWarningAdmin(string message) { WriteEvent(30335, message); }

        /// <summary>
        /// Error and Warning differ only in the level a listener compares against its enabled
        /// level; Error is the more severe, so it passes the stricter filter.
        /// </summary>
        [Event(336, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void CannotConfigureSTR(string message) { WriteEvent(336, message); }

        [Event(20336, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void CannotConfigureSTRWarning(string message) { WriteEvent(20336, message); }

        [Event(10336, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void CannotConfigureSTRErrorAdmin(string message) { WriteEvent(10336, message); }

        [Event(30336, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void CannotConfigureSTRWarningAdmin(string message) { WriteEvent(30336, message); }

        /// <summary>
        /// The Admin-channel variants reach Windows Event Log only through a registered manifest;
        /// without one, EventListeners and ETW sessions still receive them by ID and level.
        /// </summary>
        [Event(337, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoTableorStoredProcedureAssigned(string message) { WriteEvent(337, message); }

        [Event(20337, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoTableorStoredProcedureAssignedWarning(string message) { WriteEvent(20337, message); }

        [Event(10337, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoTableorStoredProcedureAssignedErrorAdmin(string message) { WriteEvent(10337, message); }

        [Event(30337, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoTableorStoredProcedureAssignedWarningAdmin(string message) { WriteEvent(30337, message); }

        [Event(338, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoAuthorityToDownloadAttachment(string message) { WriteEvent(338, message); }

        [Event(20338, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoAuthorityToDownloadAttachmentWarning(string message) { WriteEvent(20338, message); }

        [Event(10338, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoAuthorityToDownloadAttachmentErrorAdmin(string message) { WriteEvent(10338, message); }

        [Event(30338, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoAuthorityToDownloadAttachmentWarningAdmin(string message) { WriteEvent(30338, message); }

        /// <summary>
        /// 339 and 340 are separate conditions, so a listener can count one without the other by
        /// filtering on ID.
        /// </summary>
        [Event(339, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void TaskAlreadyPerformed(string message) { WriteEvent(339, message); }

        [Event(20339, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void TaskAlreadyPerformedWarning(string message) { WriteEvent(20339, message); }

        [Event(10339, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void TaskAlreadyPerformedErrorAdmin(string message) { WriteEvent(10339, message); }

        [Event(30339, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void TaskAlreadyPerformedWarningAdmin(string message) { WriteEvent(30339, message); }

        [Event(340, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void TaskAlreadyCanceled(string message) { WriteEvent(340, message); }

        [Event(20340, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void TaskAlreadyCanceledWarning(string message) { WriteEvent(20340, message); }

        [Event(10340, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void TaskAlreadyCanceledErrorAdmin(string message) { WriteEvent(10340, message); }

        [Event(30340, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void TaskAlreadyCanceledWarningAdmin(string message) { WriteEvent(30340, message); }

        /// <summary>
        /// No field or state is touched: each call emits one independent event, and the methods can
        /// be called in any order.
        /// </summary>
        [Event(341, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void RoutingStepDeleted(string message) { WriteEvent(341, message); }

        [Event(20341, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void RoutingStepDeletedWarning(string message) { WriteEvent(20341, message); }

        [Event(10341, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void RoutingStepDeletedErrorAdmin(string message) { WriteEvent(10341, message); }

        [Event(30341, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void RoutingStepDeletedWarningAdmin(string message) { WriteEvent(30341, message); }

        /// <summary>
        /// Base 342 gives 342, 20342, 10342 and 30342; searching for the last three digits finds
        /// every variant of one condition.
        /// </summary>
        [Event(342, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void ThemeInUse(string message) { WriteEvent(342, message); }

        [Event(20342, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void ThemeInUseWarning(string message) { WriteEvent(20342, message); }

        [Event(10342, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void ThemeInUseErrorAdmin(string message) { WriteEvent(10342, message); }

        [Event(30342, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void ThemeInUseWarningAdmin(string message) { WriteEvent(30342, message); }

        [Event(343, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void FormOutofDate(string message) { WriteEvent(343, message); }

        [Event(20343, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void FormOutofDateWarning(string message) { WriteEvent(20343, message); }

        [Event(10343, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void FormOutofDateErrorAdmin(string message) { WriteEvent(10343, message); }

        [Event(30343, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void FormOutofDateWarningAdmin(string message) { WriteEvent(30343, message); }

        /// <summary>
        /// The Warning methods are separate events, not an Error with a flag; callers pick the
        /// severity by choosing the method, since level and channel are fixed by each attribute.
        /// </summary>
        [Event(344, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void UserNameAlreadyExists(string message) { WriteEvent(344, message); }

        [Event(20344, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void UserNameAlreadyExistsWarning(string message) { WriteEvent(20344, message); }

        [Event(10344, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void UserNameAlreadyExistsErrorAdmin(string message) { WriteEvent(10344, message); }

        [Event(30344, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void UserNameAlreadyExistsWarningAdmin(string message) { WriteEvent(30344, message); }
        /// <summary>
        /// Base 345 follows the same pattern: 345, 20345, 10345 and 30345, in that order of
        /// declaration.
        /// </summary>
        [Event(345, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void CannotDeleteFormInUse(string message) { WriteEvent(345, message); }

        [Event(20345, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void CannotDeleteFormInUseWarning(string message) { WriteEvent(20345, message); }

        [Event(10345, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void CannotDeleteFormInUseErrorAdmin(string message) { WriteEvent(10345, message); }

        [Event(30345, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void CannotDeleteFormInUseWarningAdmin(string message) { WriteEvent(30345, message); }

        /// <summary>
        /// Base 346 ends this file with its Operational error and warning; its Admin error 10346
        /// and Admin warning 30346 open the other partial file, and all four must keep 346.
        /// </summary>
        [Event(346, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void InvalidSecretAuthenticationKey(string message) { WriteEvent(346, message); }

        /// <summary>
        /// 20346 = 346 + 20000, the Operational-warning band.
        /// </summary>
        [Event(20346, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void InvalidSecretAuthenticationKeyWarning(string message) { WriteEvent(20346, message); }
    }
}
