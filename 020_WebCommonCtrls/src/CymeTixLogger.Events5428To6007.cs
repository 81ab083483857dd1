/*
 * Continues the same partial EventSource logger with one-line event methods that pass the caller's
 * message straight to WriteEvent under the ID in their attribute. It finishes the 5428 group
 * started in the first file. It then declares four-variant groups for bases 5429 to 5439, 5700 to
 * 5702 and 6000 to 6006, and only the Operational Error and Warning events for 6007. Variant IDs
 * use the same offsets: the base for Error/Operational, +20000 for Warning/Operational, +10000 for
 * Error/Admin and +30000 for Warning/Admin. The using directive sits outside the namespace here
 * but resolves EventSource the same way.
 */
using System.Diagnostics.Tracing;


namespace WebCommonCtrls
{
    public sealed partial class CymeTixLogger : EventSource, IApplicationLogger
    {
        /// <summary>
        /// Warning/Operational variant of 5428: 5428 + 20000 = 25428. Its base Error event is
        /// declared in the first partial file, and once both parts are merged EventSource sees all
        /// four events together.
        /// </summary>
        [Event(
        25428,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Operational)]
        public void ErrorAuthenticateSTRWarning(string message) { WriteEvent(25428, message); }

        /// <summary>
        /// 15428 is 5428 + 10000, the Error event for the Admin channel. Nothing derives this
        /// number from the base in the other file, so the two are kept in step by hand.
        /// </summary>
        [Event(
        15428,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Admin)]
        public void ErrorAuthenticateSTRErrorAdmin(string message) { WriteEvent(15428, message); }

        /// <summary>
        /// 35428 completes the 5428 set. A new event must avoid these IDs across both files,
        /// because EventSource treats a duplicate event ID within one source as a definition error.
        /// </summary>
        [Event(
        35428,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Admin)]
        public void ErrorAuthenticateSTRWarningAdmin(string message) { WriteEvent(35428, message); }

        /// <summary>
        /// Base 5429 begins the groups that exist only in this file. Bases continue without a gap
        /// from 5428 up to 5439.
        /// </summary>
        [Event(
        5429,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Operational)]
        public void ErrorGeolocationFormat(string message) { WriteEvent(5429, message); }

        /// <summary>
        /// Spreading the attribute over several lines is layout only. ID, Message, Level and
        /// Channel mean the same as in the single-line form used in the first file.
        /// </summary>
        [Event(
        25429,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Operational)]
        public void ErrorGeolocationFormatWarning(string message) { WriteEvent(25429, message); }

        [Event(
        15429,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Admin)]
        public void ErrorGeolocationFormatErrorAdmin(string message) { WriteEvent(15429, message); }

        [Event(
        35429,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Admin)]
        public void ErrorGeolocationFormatWarningAdmin(string message) { WriteEvent(35429, message); }

        /// <summary>
        /// Base 5430. The body is a single WriteEvent call, so the caller's main cost is building
        /// the message string, which happens even when no listener is enabled.
        /// </summary>
        [Event(
        5430,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Operational)]
        public void UserCommentExceedMaxLength(string message) { WriteEvent(5430, message); }

        [Event(
        25430,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Operational)]
        public void UserCommentExceedMaxLengthWarning(string message) { WriteEvent(25430, message); }

        [Event(
        15430,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Admin)]
        public void UserCommentExceedMaxLengthErrorAdmin(string message) { WriteEvent(15430, message); }

        [Event(
        35430,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Admin)]
        public void UserCommentExceedMaxLengthWarningAdmin(string message) { WriteEvent(35430, message); }

        /// <summary>
        /// Base 5431. Decoding 15431 gives 15431 / 10000 = 1, the Error/Admin slot, and 15431 %
        /// 10000 = 5431.
        /// </summary>
        [Event(
        5431,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Operational)]
        public void DateAlreadyPassed(string message) { WriteEvent(5431, message); }

        [Event(
        25431,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Operational)]
        public void DateAlreadyPassedWarning(string message) { WriteEvent(25431, message); }

        [Event(
        15431,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Admin)]
        public void DateAlreadyPassedErrorAdmin(string message) { WriteEvent(15431, message); }

        [Event(
        35431,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Admin)]
        public void DateAlreadyPassedWarningAdmin(string message) { WriteEvent(35431, message); }

        /// <summary>
        /// Base 5432. Each method writes one event to one channel, so a caller that wants an
        /// occurrence in both the Operational and Admin logs has to call two variants.
        /// </summary>
        [Event(
        5432,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Operational)]
        public void SubmissionUserNotFound(string message) { WriteEvent(5432, message); }

        [Event(
        25432,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Operational)]
        public void SubmissionUserNotFoundWarning(string message) { WriteEvent(25432, message); }

        [Event(
        15432,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Admin)]
        public void SubmissionUserNotFoundErrorAdmin(string message) { WriteEvent(15432, message); }

        [Event(
        35432,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Admin)]
        public void SubmissionUserNotFoundWarningAdmin(string message) { WriteEvent(35432, message); }

        /// <summary>
        /// Base 5433. Its Warning/Admin ID, 35433, stays below the 16-bit ETW limit of 65535, as
        /// does every ID in this file; the largest is 36006.
        /// </summary>
        [Event(
        5433,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Operational)]
        public void InvalidReminderTimerConfiguration(string message) { WriteEvent(5433, message); }

        [Event(
        25433,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Operational)]
        public void InvalidReminderTimerConfigurationWarning(string message) { WriteEvent(25433, message); }

        [Event(
        15433,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Admin)]
        public void InvalidReminderTimerConfigurationErrorAdmin(string message) { WriteEvent(15433, message); }
        [Event(
        35433,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Admin)]
        public void InvalidReminderTimerConfigurationWarningAdmin(string message) { WriteEvent(35433, message); }

        /// <summary>
        /// Base 5434. Because Message is "{0}", a log viewer shows only the caller's text, so which
        /// variant fired can be read only from the ID, level or channel.
        /// </summary>
        [Event(
        5434,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Operational)]
        public void EmptyWeeklyRepeatDay(string message) { WriteEvent(5434, message); }

        [Event(
        25434,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Operational)]
        public void EmptyWeeklyRepeatDayWarning(string message) { WriteEvent(25434, message); }

        [Event(
        15434,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Admin)]
        public void EmptyWeeklyRepeatDayErrorAdmin(string message) { WriteEvent(15434, message); }

        [Event(
        35434,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Admin)]
        public void EmptyWeeklyRepeatDayWarningAdmin(string message) { WriteEvent(35434, message); }

        /// <summary>
        /// Base 5435. A listener enabled at Warning for this source receives 5435 and 25435 alike,
        /// and can tell them apart by EventLevel or by the 20000 offset.
        /// </summary>
        [Event(
        5435,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Operational)]
        public void TriggerTimeOutOfRange(string message) { WriteEvent(5435, message); }

        [Event(
        25435,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Operational)]
        public void TriggerTimeOutOfRangeWarning(string message) { WriteEvent(25435, message); }

        [Event(
        15435,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Admin)]
        public void TriggerTimeOutOfRangeErrorAdmin(string message) { WriteEvent(15435, message); }

        [Event(
        35435,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Admin)]
        public void TriggerTimeOutOfRangeWarningAdmin(string message) { WriteEvent(35435, message); }

        /// <summary>
        /// Base 5436. Bases 5436 to 5438 share a name prefix but are independent events, so a
        /// filter covers them only by listing 5436 to 5438 plus the three matching offset ranges.
        /// </summary>
        [Event(
        5436,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Operational)]
        public void STRFolderPathInvalid(string message) { WriteEvent(5436, message); }

        [Event(
        25436,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Operational)]
        public void STRFolderPathInvalidWarning(string message) { WriteEvent(25436, message); }

        [Event(
        15436,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Admin)]
        public void STRFolderPathInvalidErrorAdmin(string message) { WriteEvent(15436, message); }

        [Event(
        35436,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Admin)]
        public void STRFolderPathInvalidWarningAdmin(string message) { WriteEvent(35436, message); }

        [Event(
        5437,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Operational)]
        public void STRErrorGeneratePage(string message) { WriteEvent(5437, message); }

        [Event(
        25437,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Operational)]
        public void STRErrorGeneratePageWarning(string message) { WriteEvent(25437, message); }

        [Event(
        15437,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Admin)]
        public void STRErrorGeneratePageErrorAdmin(string message) { WriteEvent(15437, message); }

        [Event(
        35437,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Admin)]
        public void STRErrorGeneratePageWarningAdmin(string message) { WriteEvent(35437, message); }

        /// <summary>
        /// Base 5438. As with every event in the class, the single string argument is the whole
        /// payload, so any structured detail is lost unless the caller writes it into the text.
        /// </summary>
        [Event(
        5438,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Operational)]
        public void STRAttachmentContentNotFound(string message) { WriteEvent(5438, message); }

        [Event(
        25438,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Operational)]
        public void STRAttachmentContentNotFoundWarning(string message) { WriteEvent(25438, message); }

        [Event(
        15438,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Admin)]
        public void STRAttachmentContentNotFoundErrorAdmin(string message) { WriteEvent(15438, message); }

        [Event(
        35438,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Admin)]
        public void STRAttachmentContentNotFoundWarningAdmin(string message) { WriteEvent(35438, message); }

        /// <summary>
        /// Base 5439 is the last of the 54xx bases. The next group jumps to 5700, and no ID from
        /// 5440 to 5699 is declared here or in the first partial file.
        /// </summary>
        [Event(
        5439,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Operational)]
        public void InstanceTerminatedAsStepDeleted(string message) { WriteEvent(5439, message); }

        [Event(
        25439,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Operational)]
        public void InstanceTerminatedAsStepDeletedWarning(string message) { WriteEvent(25439, message); }

        [Event(
        15439,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Admin)]
        public void InstanceTerminatedAsStepDeletedErrorAdmin(string message) { WriteEvent(15439, message); }

        [Event(
        35439,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Admin)]
        public void InstanceTerminatedAsStepDeletedWarningAdmin(string message) { WriteEvent(35439, message); }

        /// <summary>
        /// Base 5700. The offsets still apply, giving 25700, 15700 and 35700, which cannot collide
        /// with the 54xx sets because the bases differ and all stay below 10000.
        /// </summary>
        [Event(
        5700,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Operational)]
        public void InvalidVersion(string message) { WriteEvent(5700, message); }

        [Event(
        25700,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Operational)]
        public void InvalidVersionWarning(string message) { WriteEvent(25700, message); }

        [Event(
        15700,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Admin)]
        public void InvalidVersionErrorAdmin(string message) { WriteEvent(15700, message); }

        [Event(
        35700,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Admin)]
        public void InvalidVersionWarningAdmin(string message) { WriteEvent(35700, message); }

        /// <summary>
        /// Base 5701. These events carry only a string, so numeric details such as counts must be
        /// formatted into the message by the caller.
        /// </summary>
        [Event(
        5701,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Operational)]
        public void PerformanceCounterCategoryNotCreated(string message) { WriteEvent(5701, message); }

        [Event(
        25701,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Operational)]
        public void PerformanceCounterCategoryNotCreatedWarning(string message) { WriteEvent(25701, message); }

        [Event(
        15701,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Admin)]
        public void PerformanceCounterCategoryNotCreatedErrorAdmin(string message) { WriteEvent(15701, message); }

        [Event(
        35701,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Admin)]
        public void PerformanceCounterCategoryNotCreatedWarningAdmin(string message) { WriteEvent(35701, message); }

        /// <summary>
        /// Base 5702, the last of the 57xx block. Its four IDs, 5702, 25702, 15702 and 35702,
        /// follow the same order as every other group here.
        /// </summary>
        [Event(
        5702,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Operational)]
        public void PerformanceCounterNotWork(string message) { WriteEvent(5702, message); }

        [Event(
        25702,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Operational)]
        public void PerformanceCounterNotWorkWarning(string message) { WriteEvent(25702, message); }

        [Event(
        15702,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Admin)]
        public void PerformanceCounterNotWorkErrorAdmin(string message) { WriteEvent(15702, message); }

        [Event(
        35702,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Admin)]
        public void PerformanceCounterNotWorkWarningAdmin(string message) { WriteEvent(35702, message); }

        /// <summary>
        /// Base 6000 opens the 6000 to 6007 block. Its offset forms sit just above those of the
        /// 57xx block; for example, 16000 here against 15702 for the previous Error/Admin event.
        /// </summary>
        [Event(
        6000,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Operational)]
        public void FilterTeamHasNoMembers(string message) { WriteEvent(6000, message); }

        [Event(
        26000,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Operational)]
        public void FilterTeamHasNoMembersWarning(string message) { WriteEvent(26000, message); }

        [Event(
        16000,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Admin)]
        public void FilterTeamHasNoMembersErrorAdmin(string message) { WriteEvent(16000, message); }

        [Event(
        36000,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Admin)]
        public void FilterTeamHasNoMembersWarningAdmin(string message) { WriteEvent(36000, message); }

        [Event(
        6001,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Operational)]
        public void TeamFilterResultNotArray(string message) { WriteEvent(6001, message); }

        [Event(
        26001,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Operational)]
        public void TeamFilterResultNotArrayWarning(string message) { WriteEvent(26001, message); }

        [Event(
        16001,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Admin)]
        public void TeamFilterResultNotArrayErrorAdmin(string message) { WriteEvent(16001, message); }

        [Event(
        36001,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Admin)]
        public void TeamFilterResultNotArrayWarningAdmin(string message) { WriteEvent(36001, message); }

        /// <summary>
        /// Base 6002, next to 6001. The two are separate events, so consumers must handle each ID
        /// on its own even though their names differ by one word.
        /// </summary>
        [Event(
        6002,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Operational)]
        public void TeamFilterResultNotObject(string message) { WriteEvent(6002, message); }

        [Event(
        26002,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Operational)]
        public void TeamFilterResultNotObjectWarning(string message) { WriteEvent(26002, message); }

        [Event(
        16002,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Admin)]
        public void TeamFilterResultNotObjectErrorAdmin(string message) { WriteEvent(16002, message); }

        [Event(
        36002,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Admin)]
        public void TeamFilterResultNotObjectWarningAdmin(string message) { WriteEvent(36002, message); }

        [Event(
        6003,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Operational)]
        public void TeamFilterResultNoId(string message) { WriteEvent(6003, message); }

        [Event(
        26003,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Operational)]
        public void TeamFilterResultNoIdWarning(string message) { WriteEvent(26003, message); }

        [Event(
        16003,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Admin)]
        public void TeamFilterResultNoIdErrorAdmin(string message) { WriteEvent(16003, message); }

        [Event(
        36003,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Admin)]
        public void TeamFilterResultNoIdWarningAdmin(string message) { WriteEvent(36003, message); }

        /// <summary>
        /// Base 6004. Worked decode: 36004 / 10000 = 3 means Warning/Admin, and 36004 % 10000 =
        /// 6004 names this condition.
        /// </summary>
        [Event(
        6004,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Operational)]
        public void FilterProducedNoCandidates(string message) { WriteEvent(6004, message); }

        [Event(
        26004,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Operational)]
        public void FilterProducedNoCandidatesWarning(string message) { WriteEvent(26004, message); }

        [Event(
        16004,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Admin)]
        public void FilterProducedNoCandidatesErrorAdmin(string message) { WriteEvent(16004, message); }

        [Event(
        36004,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Admin)]
        public void FilterProducedNoCandidatesWarningAdmin(string message) { WriteEvent(36004, message); }

        [Event(
        6005,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Operational)]
        public void TeamDoesNotContainRole(string message) { WriteEvent(6005, message); }

        [Event(
        26005,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Operational)]
        public void TeamDoesNotContainRoleWarning(string message) { WriteEvent(26005, message); }

        [Event(
        16005,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Admin)]
        public void TeamDoesNotContainRoleErrorAdmin(string message) { WriteEvent(16005, message); }

        [Event(
        36005,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Admin)]
        public void TeamDoesNotContainRoleWarningAdmin(string message) { WriteEvent(36005, message); }

        /// <summary>
        /// Base 6006 is the last base with all four variants. Its Warning/Admin ID, 36006, is the
        /// largest ID in this file.
        /// </summary>
        [Event(
        6006,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Operational)]
        public void InvalidRolesArrayOverwritten(string message) { WriteEvent(6006, message); }

        [Event(
        26006,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Operational)]
        public void InvalidRolesArrayOverwrittenWarning(string message) { WriteEvent(26006, message); }

        [Event(
        16006,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Admin)]
        public void InvalidRolesArrayOverwrittenErrorAdmin(string message) { WriteEvent(16006, message); }

        [Event(
        36006,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Admin)]
        public void InvalidRolesArrayOverwrittenWarningAdmin(string message) { WriteEvent(36006, message); }

        /// <summary>
        /// Base 6007 is declared with only this Operational Error event and the Warning event
        /// below, at 26007; IDs 16007 and 36007 appear in neither file.
        /// </summary>
        [Event(
        6007,
        Message = "{0}",
        Level = EventLevel.Error,
        Channel = EventChannel.Operational)]
        public void InvalidUserTasksArrayOverwritten(string message) { WriteEvent(6007, message); }

        /// <summary>
        /// 26007 = 6007 + 20000, the last event declared across these two files. A new event needs
        /// an ID that does not match any existing base or any of its offset forms.
        /// </summary>
        [Event(
        26007,
        Message = "{0}",
        Level = EventLevel.Warning,
        Channel = EventChannel.Operational)]
        public void InvalidUserTasksArrayOverwrittenWarning(string message) { WriteEvent(26007, message); }
    }
}
