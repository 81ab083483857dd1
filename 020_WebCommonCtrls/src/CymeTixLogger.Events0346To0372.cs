/*
 * Continues the partial logger's event table, each method passing its one string to WriteEvent
 * under a fixed ID that encodes level and channel: the base for an Operational error, base plus
 * 20000 for an Operational warning, base plus 10000 for an Admin error and base plus 30000 for an
 * Admin warning. It opens with the two Admin events of base 346, whose Operational pair is
 * declared in the other part of the class, and ends with the two Operational events of base 372.
 * No state is shared, so the methods can be called in any order. The attributes list Message
 * before Level here; named arguments may come in any order, so this has no effect.
 */
using System.Diagnostics.Tracing;

namespace WebCommonCtrls
{
    public sealed partial class CymeTixLogger : EventSource, IApplicationLogger
    {
        /// <summary>
        /// This Admin error and the Admin warning after it complete base 346, whose Operational
        /// error and warning close the other partial file; all four keep base 346 so each ID maps
        /// back to one condition.
        /// </summary>
        [Event(10346, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidSecretAuthenticationKeyErrorAdmin(string message) { WriteEvent(10346, message); }
        /// <summary>
        /// 30346 sits in the highest band; ETW event IDs are 16-bit, so 30000 plus a base must stay
        /// at or below 65535, a limit the below-10000 rule for bases already keeps.
        /// </summary>
        [Event(30346, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidSecretAuthenticationKeyWarningAdmin(string message) { WriteEvent(30346, message); }

        /// <summary>
        /// Each group is declared as Operational error, Operational warning, Admin error, Admin
        /// warning; EventSource ignores that order, but keeping it makes each group easy to check
        /// against the four offsets.
        /// </summary>
        [Event(347, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidAnswersUrl(string message) { WriteEvent(347, message); }
        /// <summary>
        /// 20347 − 20000 = 347: removing the band offset gives the base, which relates this warning
        /// to event 347.
        /// </summary>
        [Event(20347, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidAnswersUrlWarning(string message) { WriteEvent(20347, message); }
        /// <summary>
        /// 10347 = 347 + 10000: the same Error level as 347, moved to the Admin channel.
        /// </summary>
        [Event(10347, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidAnswersUrlErrorAdmin(string message) { WriteEvent(10347, message); }
        [Event(30347, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidAnswersUrlWarningAdmin(string message) { WriteEvent(30347, message); }


        /// <summary>
        /// The single string is the event's only payload field, and the "{0}" template renders it
        /// unchanged as the event message.
        /// </summary>
        [Event(348, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void MemberNotChild(string message) { WriteEvent(348, message); }
        [Event(20348, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void MemberNotChildWarning(string message) { WriteEvent(20348, message); }
        /// <summary>
        /// 10348 differs from 348 only by channel; a consumer reading the Admin log sees this one,
        /// and one reading Operational sees 348.
        /// </summary>
        [Event(10348, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void MemberNotChildErrorAdmin(string message) { WriteEvent(10348, message); }
        [Event(30348, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void MemberNotChildWarningAdmin(string message) { WriteEvent(30348, message); }


        /// <summary>
        /// A session enabled at EventLevel.Error receives 349 and 10349 but not 20349 or 30349;
        /// enabling at Warning delivers all four.
        /// </summary>
        [Event(349, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void CannotModifySystemDefaults(string message) { WriteEvent(349, message); }
        [Event(20349, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void CannotModifySystemDefaultsWarning(string message) { WriteEvent(20349, message); }
        [Event(10349, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void CannotModifySystemDefaultsErrorAdmin(string message) { WriteEvent(10349, message); }
        [Event(30349, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void CannotModifySystemDefaultsWarningAdmin(string message) { WriteEvent(30349, message); }


        /// <summary>
        /// Keep 350 identical in the attribute and the WriteEvent call; EventSource requires the
        /// two to match for the event to be written as declared.
        /// </summary>
        [Event(350, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void BpNameInUse(string message) { WriteEvent(350, message); }
        [Event(20350, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void BpNameInUseWarning(string message) { WriteEvent(20350, message); }
        [Event(10350, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void BpNameInUseErrorAdmin(string message) { WriteEvent(10350, message); }
        [Event(30350, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void BpNameInUseWarningAdmin(string message) { WriteEvent(30350, message); }


        /// <summary>
        /// No method here writes to both channels; a caller wanting an administrator record and an
        /// operational record of one refusal makes two calls, for instance 351 and 10351.
        /// </summary>
        [Event(351, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void RequireManageUserAccess(string message) { WriteEvent(351, message); }
        [Event(20351, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void RequireManageUserAccessWarning(string message) { WriteEvent(20351, message); }
        /// <summary>
        /// The Admin variants carry exactly the same string as their Operational twins; only the
        /// channel and ID differ, not the payload shape.
        /// </summary>
        [Event(10351, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void RequireManageUserAccessErrorAdmin(string message) { WriteEvent(10351, message); }
        [Event(30351, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void RequireManageUserAccessWarningAdmin(string message) { WriteEvent(30351, message); }


        /// <summary>
        /// Level and channel are fixed by each attribute and cannot be chosen at call time, which
        /// is why one condition needs four methods and four IDs.
        /// </summary>
        [Event(352, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidStepNameLength(string message) { WriteEvent(352, message); }
        [Event(20352, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidStepNameLengthWarning(string message) { WriteEvent(20352, message); }
        [Event(10352, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidStepNameLengthErrorAdmin(string message) { WriteEvent(10352, message); }
        [Event(30352, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidStepNameLengthWarningAdmin(string message) { WriteEvent(30352, message); }


        /// <summary>
        /// Channel settings take effect in Windows Event Log once the provider's manifest is
        /// registered; EventListeners and ETW sessions receive the events either way, by ID and
        /// level.
        /// </summary>
        [Event(353, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void FormsAgentNotConfigured(string message) { WriteEvent(353, message); }
        [Event(20353, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void FormsAgentNotConfiguredWarning(string message) { WriteEvent(20353, message); }
        [Event(10353, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void FormsAgentNotConfiguredErrorAdmin(string message) { WriteEvent(10353, message); }
        [Event(30353, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void FormsAgentNotConfiguredWarningAdmin(string message) { WriteEvent(30353, message); }


        /// <summary>
        /// The method name is the event name in traces, so the Warning, ErrorAdmin and WarningAdmin
        /// suffixes tell variants apart for a reader who does not know the offset scheme.
        /// </summary>
        [Event(354, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void StartStepNotFound(string message) { WriteEvent(354, message); }
        [Event(20354, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void StartStepNotFoundWarning(string message) { WriteEvent(20354, message); }
        [Event(10354, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void StartStepNotFoundErrorAdmin(string message) { WriteEvent(10354, message); }
        [Event(30354, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void StartStepNotFoundWarningAdmin(string message) { WriteEvent(30354, message); }


        /// <summary>
        /// Nothing is stored between calls; each method emits one independent event, so call order
        /// and repetition carry no meaning to the logger.
        /// </summary>
        [Event(355, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DatasourceNotFound(string message) { WriteEvent(355, message); }
        [Event(20355, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DatasourceNotFoundWarning(string message) { WriteEvent(20355, message); }
        [Event(10355, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DatasourceNotFoundErrorAdmin(string message) { WriteEvent(10355, message); }
        [Event(30355, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DatasourceNotFoundWarningAdmin(string message) { WriteEvent(30355, message); }


        /// <summary>
        /// Base 356 yields 356, 20356, 10356 and 30356; a search for 356 finds all four definitions
        /// of this condition.
        /// </summary>
        [Event(356, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void StepHistoryNotFound(string message) { WriteEvent(356, message); }
        [Event(20356, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void StepHistoryNotFoundWarning(string message) { WriteEvent(20356, message); }
        [Event(10356, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void StepHistoryNotFoundErrorAdmin(string message) { WriteEvent(10356, message); }
        [Event(30356, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void StepHistoryNotFoundWarningAdmin(string message) { WriteEvent(30356, message); }


        /// <summary>
        /// WriteEvent does nothing unless a session or listener has enabled the source, so these
        /// calls are cheap while tracing is off.
        /// </summary>
        [Event(357, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NoUserTaskFound(string message) { WriteEvent(357, message); }
        [Event(20357, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NoUserTaskFoundWarning(string message) { WriteEvent(20357, message); }
        [Event(10357, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NoUserTaskFoundErrorAdmin(string message) { WriteEvent(10357, message); }
        [Event(30357, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NoUserTaskFoundWarningAdmin(string message) { WriteEvent(30357, message); }


        /// <summary>
        /// Renaming this method changes the event name consumers filter on while 358 stays the
        /// same; changing 358 instead breaks filters by ID.
        /// </summary>
        [Event(358, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NoFormFoundByStep(string message) { WriteEvent(358, message); }
        [Event(20358, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NoFormFoundByStepWarning(string message) { WriteEvent(20358, message); }
        [Event(10358, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NoFormFoundByStepErrorAdmin(string message) { WriteEvent(10358, message); }
        [Event(30358, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NoFormFoundByStepWarningAdmin(string message) { WriteEvent(30358, message); }


        /// <summary>
        /// The logger adds no context of its own; any identifier for the user that was looked up
        /// must already be in message.
        /// </summary>
        [Event(359, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void LdapUserNotFound(string message) { WriteEvent(359, message); }
        [Event(20359, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void LdapUserNotFoundWarning(string message) { WriteEvent(20359, message); }
        [Event(10359, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void LdapUserNotFoundErrorAdmin(string message) { WriteEvent(10359, message); }
        [Event(30359, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void LdapUserNotFoundWarningAdmin(string message) { WriteEvent(30359, message); }


        [Event(360, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void LDAPFailValidation(string message) { WriteEvent(360, message); }
        /// <summary>
        /// 360 and 362 are distinct bases, so a validation failure and a missing configuration stay
        /// separable by ID.
        /// </summary>
        [Event(20360, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void LDAPFailValidationWarning(string message) { WriteEvent(20360, message); }
        [Event(10360, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void LDAPFailValidationErrorAdmin(string message) { WriteEvent(10360, message); }
        [Event(30360, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void LDAPFailValidationWarningAdmin(string message) { WriteEvent(30360, message); }


        /// <summary>
        /// Every public void method on this EventSource becomes an event, so a helper added beside
        /// these needs [NonEvent] to stay out of the event set.
        /// </summary>
        [Event(361, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void CannotDeleteYourself(string message) { WriteEvent(361, message); }
        [Event(20361, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void CannotDeleteYourselfWarning(string message) { WriteEvent(20361, message); }
        [Event(10361, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void CannotDeleteYourselfErrorAdmin(string message) { WriteEvent(10361, message); }
        [Event(30361, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void CannotDeleteYourselfWarningAdmin(string message) { WriteEvent(30361, message); }


        /// <summary>
        /// An added parameter has to appear in the WriteEvent call in the same order as in the
        /// signature, or the payload no longer lines up with the declared fields.
        /// </summary>
        [Event(362, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void LDAPNotConfigured(string message) { WriteEvent(362, message); }
        [Event(20362, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void LDAPNotConfiguredWarning(string message) { WriteEvent(20362, message); }
        [Event(10362, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void LDAPNotConfiguredErrorAdmin(string message) { WriteEvent(10362, message); }
        [Event(30362, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void LDAPNotConfiguredWarningAdmin(string message) { WriteEvent(30362, message); }


        /// <summary>
        /// After base 363 the next group uses 365: bases need not be consecutive, only unique in
        /// the whole partial class and below 10000.
        /// </summary>
        [Event(363, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DocRelNotConfigured(string message) { WriteEvent(363, message); }
        [Event(20363, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DocRelNotConfiguredWarning(string message) { WriteEvent(20363, message); }
        [Event(10363, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DocRelNotConfiguredErrorAdmin(string message) { WriteEvent(10363, message); }
        [Event(30363, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DocRelNotConfiguredWarningAdmin(string message) { WriteEvent(30363, message); }


        /// <summary>
        /// Base 365's four IDs are 365, 20365, 10365 and 30365; a base of 10365 would collide with
        /// this condition's Admin error, which is why bases stay under 10000.
        /// </summary>
        [Event(365, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DuplicateVariableName(string message) { WriteEvent(365, message); }
        [Event(20365, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DuplicateVariableNameWarning(string message) { WriteEvent(20365, message); }
        [Event(10365, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DuplicateVariableNameErrorAdmin(string message) { WriteEvent(10365, message); }
        [Event(30365, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DuplicateVariableNameWarningAdmin(string message) { WriteEvent(30365, message); }

        /// <summary>
        /// EventSource treats a duplicate of 366, or of any of its offset IDs, anywhere in the
        /// class as an error when it builds the source's metadata.
        /// </summary>
        [Event(366, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NoFormFoundById(string message) { WriteEvent(366, message); }
        [Event(20366, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NoFormFoundByIdWarning(string message) { WriteEvent(20366, message); }
        [Event(10366, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NoFormFoundByIdErrorAdmin(string message) { WriteEvent(10366, message); }
        [Event(30366, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NoFormFoundByIdWarningAdmin(string message) { WriteEvent(30366, message); }

        /// <summary>
        /// Groups run in rising base order for readers only; EventSource keys events by ID, so
        /// position in the file has no effect.
        /// </summary>
        [Event(369, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidSTLAccountName(string message) { WriteEvent(369, message); }
        [Event(20369, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidSTLAccountNameWarning(string message) { WriteEvent(20369, message); }
        [Event(10369, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidSTLAccountNameErrorAdmin(string message) { WriteEvent(10369, message); }
        [Event(30369, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidSTLAccountNameWarningAdmin(string message) { WriteEvent(30369, message); }

        /// <summary>
        /// 370's Admin warning is 370 + 10000 + 20000 = 30370: the Admin and Warning offsets simply
        /// add.
        /// </summary>
        [Event(370, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DocumentAlreadyCheckedOut(string message) { WriteEvent(370, message); }
        [Event(20370, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DocumentAlreadyCheckedOutWarning(string message) { WriteEvent(20370, message); }
        [Event(10370, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DocumentAlreadyCheckedOutErrorAdmin(string message) { WriteEvent(10370, message); }
        [Event(30370, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DocumentAlreadyCheckedOutWarningAdmin(string message) { WriteEvent(30370, message); }

        /// <summary>
        /// Error (371) passes a stricter level filter than Warning (20371), since Error is the more
        /// severe level.
        /// </summary>
        [Event(371, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NoFolderFound(string message) { WriteEvent(371, message); }
        [Event(20371, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NoFolderFoundWarning(string message) { WriteEvent(20371, message); }
        [Event(10371, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NoFolderFoundErrorAdmin(string message) { WriteEvent(10371, message); }
        [Event(30371, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NoFolderFoundWarningAdmin(string message) { WriteEvent(30371, message); }

        /// <summary>
        /// Base 372 ends this block with its Operational error here and its Operational warning
        /// next.
        /// </summary>
        [Event(372, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void ParticipantUserNameInUse(string message) { WriteEvent(372, message); }
        /// <summary>
        /// 20372 − 372 = 20000, placing this in the Operational-warning band.
        /// </summary>
        [Event(20372, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void ParticipantUserNameInUseWarning(string message) { WriteEvent(20372, message); }
    }
}
