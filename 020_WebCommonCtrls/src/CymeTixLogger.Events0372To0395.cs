/*
 * Declares a block of events on the CymeTixLogger event source. Each is a public method that takes
 * one message string and passes it to EventSource.WriteEvent under a fixed numeric ID. For a
 * condition with base number N, N itself is the Operational-channel error, 20000+N the Operational
 * warning, 10000+N the Admin-channel error and 30000+N the Admin warning, so base 380 yields 380,
 * 20380, 10380 and 30380. Because the class is partial, these IDs share one ID space with the
 * events declared in its other parts. Callers pick severity and audience by picking the method;
 * the text passes through unchanged, since each Message template is just "{0}".
 */
using System.Diagnostics.Tracing;

namespace WebCommonCtrls
{
    public sealed partial class CymeTixLogger : EventSource, IApplicationLogger
    {
        /// <summary>
        /// Admin error for base 372, placed in the 10000 band as 10000 + 372. Because it goes to
        /// the Admin channel, a consumer reading only the Operational channel does not see it.
        /// </summary>
        [Event(10372, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void ParticipantUserNameInUseErrorAdmin(string message)
        {
            // The literal passed to WriteEvent is what identifies the event to listeners, so it
            // must match the attribute's ID. A mismatch would record the message under another
            // event's name, level and channel.
            WriteEvent(10372, message);
        }

        /// <summary>
        /// Admin warning for base 372 is 30000 + 372. Taking ID modulo 10000 gives 372 for both
        /// Admin variants, which is how the variants of one condition line up.
        /// </summary>
        [Event(30372, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void ParticipantUserNameInUseWarningAdmin(string message)
        {
            WriteEvent(30372, message);
        }

        /// <summary>
        /// Base 373 starts a full set of four. The Operational error takes the bare base number
        /// with no band offset, so its ID is simply 373.
        /// </summary>
        [Event(373, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void ParticipantUserNameAlreadyEnabled(string message)
        {
            // WriteEvent writes only when a session has enabled the source at a matching level.
            // With no listener, the call does almost nothing, but the caller has already built the
            // message string before calling.
            WriteEvent(373, message);
        }

        /// <summary>
        /// Operational warning for 373 is 20000 + 373 = 20373. A session enabled at Warning level
        /// also receives the Error variants, because Error is the more severe level; a session
        /// enabled at Error receives only those.
        /// </summary>
        [Event(20373, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void ParticipantUserNameAlreadyEnabledWarning(string message)
        {
            WriteEvent(20373, message);
        }

        /// <summary>
        /// Admin error for 373 is 10373. It shares the base with the Operational pair above but
        /// differs in channel, so both can be raised for one occurrence if the caller wants both
        /// audiences.
        /// </summary>
        [Event(10373, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void ParticipantUserNameAlreadyEnabledErrorAdmin(string message)
        {
            WriteEvent(10373, message);
        }

        /// <summary>
        /// Admin warning for 373 is 30373, the last of its four.
        /// </summary>
        [Event(30373, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void ParticipantUserNameAlreadyEnabledWarningAdmin(string message)
        {
            WriteEvent(30373, message);
        }

        /// <summary>
        /// Base 374. The method name becomes the event name listeners see, so renaming any of these
        /// methods changes the event's identity for consumers even though the ID stays the same.
        /// </summary>
        [Event(374, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoMainInstanceFound(string message)
        {
            // The single string argument becomes the event's only payload field, named after the
            // parameter. Adding a parameter would change both the payload schema and the
            // WriteEvent overload needed.
            WriteEvent(374, message);
        }

        [Event(20374, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoMainInstanceFoundWarning(string message)
        {
            WriteEvent(20374, message);
        }

        /// <summary>
        /// Admin error for 374 is 10374, and 374 modulo 10000 still gives the base.
        /// </summary>
        [Event(10374, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoMainInstanceFoundErrorAdmin(string message)
        {
            WriteEvent(10374, message);
        }

        [Event(30374, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoMainInstanceFoundWarningAdmin(string message)
        {
            WriteEvent(30374, message);
        }

        /// <summary>
        /// Base 375. The four IDs are 375, 20375, 10375 and 30375, which differ only in the leading
        /// band digit.
        /// </summary>
        [Event(375, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void CannotDownloadAsPublicUser(string message)
        {
            WriteEvent(375, message);
        }

        [Event(20375, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void CannotDownloadAsPublicUserWarning(string message)
        {
            WriteEvent(20375, message);
        }

        /// <summary>
        /// Admin error for 375. Level and channel come only from this attribute, not from the
        /// method's suffix, so the name and the attribute have to be kept in agreement by hand.
        /// </summary>
        [Event(10375, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void CannotDownloadAsPublicUserErrorAdmin(string message)
        {
            WriteEvent(10375, message);
        }

        [Event(30375, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void CannotDownloadAsPublicUserWarningAdmin(string message)
        {
            WriteEvent(30375, message);
        }

        /// <summary>
        /// Base 376. Each ID here has to be unique across the whole class. EventSource reports an
        /// ID reused by a second method when it builds its manifest, so a new base must not overlap
        /// any existing one in any band.
        /// </summary>
        [Event(376, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void FormNoLongerExists(string message)
        {
            WriteEvent(376, message);
        }

        [Event(20376, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void FormNoLongerExistsWarning(string message)
        {
            WriteEvent(20376, message);
        }

        /// <summary>
        /// Admin error for 376 is 10376.
        /// </summary>
        [Event(10376, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void FormNoLongerExistsErrorAdmin(string message)
        {
            WriteEvent(10376, message);
        }

        [Event(30376, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void FormNoLongerExistsWarningAdmin(string message)
        {
            WriteEvent(30376, message);
        }

        /// <summary>
        /// Base 377, the Operational error at ID 377.
        /// </summary>
        [Event(377, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void CannotChangeRoleOfSelf(string message)
        {
            WriteEvent(377, message);
        }

        [Event(20377, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void CannotChangeRoleOfSelfWarning(string message)
        {
            WriteEvent(20377, message);
        }

        /// <summary>
        /// Admin error for 377 is 10377, paired with the Admin warning 30377 below.
        /// </summary>
        [Event(10377, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void CannotChangeRoleOfSelfErrorAdmin(string message)
        {
            WriteEvent(10377, message);
        }

        [Event(30377, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void CannotChangeRoleOfSelfWarningAdmin(string message)
        {
            WriteEvent(30377, message);
        }

        /// <summary>
        /// Base 378. Its variants carry the same name stem with Warning, ErrorAdmin and
        /// WarningAdmin suffixes, like every other set here.
        /// </summary>
        [Event(378, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void Lookupfailed(string message)
        {
            WriteEvent(378, message);
        }

        [Event(20378, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void LookupfailedWarning(string message)
        {
            WriteEvent(20378, message);
        }

        /// <summary>
        /// Admin error for 378 is 10378.
        /// </summary>
        [Event(10378, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void LookupfailedErrorAdmin(string message)
        {
            WriteEvent(10378, message);
        }

        [Event(30378, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void LookupfailedWarningAdmin(string message)
        {
            WriteEvent(30378, message);
        }

        /// <summary>
        /// Base 379, with IDs 379, 20379, 10379 and 30379.
        /// </summary>
        [Event(379, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void CannotChangeRoleOfLfdsAdmin(string message)
        {
            WriteEvent(379, message);
        }

        [Event(20379, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void CannotChangeRoleOfLfdsAdminWarning(string message)
        {
            WriteEvent(20379, message);
        }

        /// <summary>
        /// The ErrorAdmin suffix always pairs Level Error with the Admin channel and the 10000
        /// band; here that gives 10379.
        /// </summary>
        [Event(10379, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void CannotChangeRoleOfLfdsAdminErrorAdmin(string message)
        {
            WriteEvent(10379, message);
        }

        [Event(30379, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void CannotChangeRoleOfLfdsAdminWarningAdmin(string message)
        {
            WriteEvent(30379, message);
        }

        /// <summary>
        /// Base 380, the worked case in the numbering scheme: 380 Operational error, 20380
        /// Operational warning, 10380 Admin error and 30380 Admin warning.
        /// </summary>
        [Event(380, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void ValidateNoStep(string message)
        {
            WriteEvent(380, message);
        }

        [Event(20380, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void ValidateNoStepWarning(string message)
        {
            WriteEvent(20380, message);
        }

        [Event(10380, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void ValidateNoStepErrorAdmin(string message)
        {
            WriteEvent(10380, message);
        }

        [Event(30380, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void ValidateNoStepWarningAdmin(string message)
        {
            WriteEvent(30380, message);
        }

        /// <summary>
        /// Base 381. The Message template "{0}" puts the caller's text in as the whole rendered
        /// message, so any wording, context or identifiers must already be in the string passed in.
        /// </summary>
        [Event(381, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void EmptyDraftName(string message)
        {
            WriteEvent(381, message);
        }

        [Event(20381, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void EmptyDraftNameWarning(string message)
        {
            WriteEvent(20381, message);
        }

        [Event(10381, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void EmptyDraftNameErrorAdmin(string message)
        {
            WriteEvent(10381, message);
        }

        [Event(30381, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void EmptyDraftNameWarningAdmin(string message)
        {
            WriteEvent(30381, message);
        }

        /// <summary>
        /// Base 382, the Operational error at 382.
        /// </summary>
        [Event(382, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoWorkerInstanceFound(string message)
        {
            WriteEvent(382, message);
        }

        [Event(20382, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoWorkerInstanceFoundWarning(string message)
        {
            WriteEvent(20382, message);
        }

        /// <summary>
        /// Admin error for 382 is 10382.
        /// </summary>
        [Event(10382, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoWorkerInstanceFoundErrorAdmin(string message)
        {
            WriteEvent(10382, message);
        }

        [Event(30382, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoWorkerInstanceFoundWarningAdmin(string message)
        {
            WriteEvent(30382, message);
        }

        /// <summary>
        /// Base 383. Its warning variants at 20383 and 30383 use Level Warning, so they are
        /// filtered differently from the errors while keeping the same base.
        /// </summary>
        [Event(383, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void CannotUpgradeVersionNumber(string message)
        {
            WriteEvent(383, message);
        }

        [Event(20383, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void CannotUpgradeVersionNumberWarning(string message)
        {
            WriteEvent(20383, message);
        }

        [Event(10383, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void CannotUpgradeVersionNumberErrorAdmin(string message)
        {
            WriteEvent(10383, message);
        }

        [Event(30383, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void CannotUpgradeVersionNumberWarningAdmin(string message)
        {
            WriteEvent(30383, message);
        }

        /// <summary>
        /// Base 384, giving 384, 20384, 10384 and 30384.
        /// </summary>
        [Event(384, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void NameLimitReached(string message)
        {
            WriteEvent(384, message);
        }

        [Event(20384, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void NameLimitReachedWarning(string message)
        {
            WriteEvent(20384, message);
        }

        /// <summary>
        /// Admin error for 384 is 10384.
        /// </summary>
        [Event(10384, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void NameLimitReachedErrorAdmin(string message)
        {
            WriteEvent(10384, message);
        }

        [Event(30384, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void NameLimitReachedWarningAdmin(string message)
        {
            WriteEvent(30384, message);
        }

        /// <summary>
        /// Base 385. It is a separate condition from base 386 below, so listeners can tell the two
        /// apart by ID alone, without parsing the message.
        /// </summary>
        [Event(385, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void DuplicateProcessName(string message)
        {
            WriteEvent(385, message);
        }

        [Event(20385, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void DuplicateProcessNameWarning(string message)
        {
            WriteEvent(20385, message);
        }

        /// <summary>
        /// Admin error for 385 is 10385.
        /// </summary>
        [Event(10385, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void DuplicateProcessNameErrorAdmin(string message)
        {
            WriteEvent(10385, message);
        }

        [Event(30385, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void DuplicateProcessNameWarningAdmin(string message)
        {
            WriteEvent(30385, message);
        }

        /// <summary>
        /// Base 386, with variants at 20386, 10386 and 30386.
        /// </summary>
        [Event(386, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void DuplicateProcessNameInList(string message)
        {
            WriteEvent(386, message);
        }

        [Event(20386, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void DuplicateProcessNameInListWarning(string message)
        {
            WriteEvent(20386, message);
        }

        /// <summary>
        /// Admin error for 386 is 10386.
        /// </summary>
        [Event(10386, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void DuplicateProcessNameInListErrorAdmin(string message)
        {
            WriteEvent(10386, message);
        }

        [Event(30386, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void DuplicateProcessNameInListWarningAdmin(string message)
        {
            WriteEvent(30386, message);
        }

        /// <summary>
        /// Base 387, the Operational error at 387.
        /// </summary>
        [Event(387, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void DueDateBeforeNow(string message)
        {
            WriteEvent(387, message);
        }

        [Event(20387, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void DueDateBeforeNowWarning(string message)
        {
            WriteEvent(20387, message);
        }

        /// <summary>
        /// Admin error for 387 is 10387.
        /// </summary>
        [Event(10387, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void DueDateBeforeNowErrorAdmin(string message)
        {
            WriteEvent(10387, message);
        }

        [Event(30387, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void DueDateBeforeNowWarningAdmin(string message)
        {
            WriteEvent(30387, message);
        }

        /// <summary>
        /// Base 388. Its Operational pair is 388 and 20388, and its Admin pair is 10388 and 30388.
        /// </summary>
        [Event(388, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void WorkerInstanceNotSuspended(string message)
        {
            WriteEvent(388, message);
        }

        [Event(20388, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void WorkerInstanceNotSuspendedWarning(string message)
        {
            WriteEvent(20388, message);
        }

        /// <summary>
        /// Admin error for 388 is 10388.
        /// </summary>
        [Event(10388, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void WorkerInstanceNotSuspendedErrorAdmin(string message)
        {
            WriteEvent(10388, message);
        }

        [Event(30388, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void WorkerInstanceNotSuspendedWarningAdmin(string message)
        {
            WriteEvent(30388, message);
        }

        /// <summary>
        /// Base 389, the Operational error at 389.
        /// </summary>
        [Event(389, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void FileNoLongerExists(string message)
        {
            WriteEvent(389, message);
        }

        [Event(20389, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void FileNoLongerExistsWarning(string message)
        {
            WriteEvent(20389, message);
        }

        /// <summary>
        /// Admin error for 389 is 10389.
        /// </summary>
        [Event(10389, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void FileNoLongerExistsErrorAdmin(string message)
        {
            WriteEvent(10389, message);
        }

        [Event(30389, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void FileNoLongerExistsWarningAdmin(string message)
        {
            WriteEvent(30389, message);
        }

        /// <summary>
        /// Base 390. These methods hold no state and only forward to WriteEvent, so whether
        /// concurrent calls are safe depends on EventSource, not on this class.
        /// </summary>
        [Event(390, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void TaskBeingStartedByAnotherThread(string message)
        {
            WriteEvent(390, message);
        }

        [Event(20390, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void TaskBeingStartedByAnotherThreadWarning(string message)
        {
            WriteEvent(20390, message);
        }

        /// <summary>
        /// Admin error for 390 is 10390.
        /// </summary>
        [Event(10390, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void TaskBeingStartedByAnotherThreadErrorAdmin(string message)
        {
            WriteEvent(10390, message);
        }

        [Event(30390, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void TaskBeingStartedByAnotherThreadWarningAdmin(string message)
        {
            WriteEvent(30390, message);
        }

        /// <summary>
        /// Base 391, giving 391, 20391, 10391 and 30391.
        /// </summary>
        [Event(391, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void DuplicateVariableNames(string message)
        {
            WriteEvent(391, message);
        }

        [Event(20391, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void DuplicateVariableNamesWarning(string message)
        {
            WriteEvent(20391, message);
        }

        /// <summary>
        /// Admin error for 391 is 10391.
        /// </summary>
        [Event(10391, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void DuplicateVariableNamesErrorAdmin(string message)
        {
            WriteEvent(10391, message);
        }

        [Event(30391, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void DuplicateVariableNamesWarningAdmin(string message)
        {
            WriteEvent(30391, message);
        }

        /// <summary>
        /// Base 392, the Operational error at 392.
        /// </summary>
        [Event(392, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void InactiveUser(string message)
        {
            WriteEvent(392, message);
        }

        [Event(20392, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void InactiveUserWarning(string message)
        {
            WriteEvent(20392, message);
        }

        /// <summary>
        /// Admin error for 392 is 10392.
        /// </summary>
        [Event(10392, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void InactiveUserErrorAdmin(string message)
        {
            WriteEvent(10392, message);
        }

        [Event(30392, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void InactiveUserWarningAdmin(string message)
        {
            WriteEvent(30392, message);
        }

        /// <summary>
        /// Base 393, with its Operational warning at 20393.
        /// </summary>
        [Event(393, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void FileSameNameAsFolder(string message)
        {
            WriteEvent(393, message);
        }

        [Event(20393, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void FileSameNameAsFolderWarning(string message)
        {
            WriteEvent(20393, message);
        }

        /// <summary>
        /// Admin error for 393 is 10393.
        /// </summary>
        [Event(10393, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void FileSameNameAsFolderErrorAdmin(string message)
        {
            WriteEvent(10393, message);
        }

        [Event(30393, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void FileSameNameAsFolderWarningAdmin(string message)
        {
            WriteEvent(30393, message);
        }

        /// <summary>
        /// Base 394, the last complete set of four in this file: 394, 20394, 10394 and 30394.
        /// </summary>
        [Event(394, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void DupWorkflowServerName(string message)
        {
            WriteEvent(394, message);
        }

        [Event(20394, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void DupWorkflowServerNameWarning(string message)
        {
            WriteEvent(20394, message);
        }

        /// <summary>
        /// Admin error for 394 is 10394.
        /// </summary>
        [Event(10394, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void DupWorkflowServerNameErrorAdmin(string message)
        {
            WriteEvent(10394, message);
        }

        [Event(30394, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void DupWorkflowServerNameWarningAdmin(string message)
        {
            WriteEvent(30394, message);
        }

        /// <summary>
        /// Base 395. Only the Operational error, at ID 395, is declared for this base in this file,
        /// so raising it reaches only the Operational channel at Error level.
        /// </summary>
        [Event(395, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void InvalidFieldInRule(string message)
        {
            // As with every method here, the ID passed to WriteEvent repeats the attribute's 395
            // exactly.
            WriteEvent(395, message);
        }
    }
}
