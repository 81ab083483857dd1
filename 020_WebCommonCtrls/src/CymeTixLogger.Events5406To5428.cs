/*
 * One part of the partial EventSource logger: it declares four events for each condition with base
 * IDs 5406 to 5427, plus the base Error event for 5428. Each method passes the caller's message
 * string unchanged to WriteEvent, using the ID from its own Event attribute. Every condition gets
 * an Error and a Warning event on the Operational channel and the same pair on the Admin channel.
 * Their IDs are formed by adding 0, 20000, 10000 or 30000 to the base. The caller must format the
 * whole text, because each Message template is just "{0}". No state is kept, and the other three
 * variants of 5428 are declared in the second partial file.
 */
namespace WebCommonCtrls
{
    using System.Diagnostics.Tracing;

    public sealed partial class CymeTixLogger : EventSource, IApplicationLogger
    {
        #region Nonexistent Parent Worker Instance

        /// <summary>
        /// Base ID 5406, with Level Error on the Operational channel, is the first of four
        /// variants. The others add 20000, 10000 and 30000 to it, giving 25406, 15406 and 35406. So
        /// id / 10000 picks the variant (0 Error/Operational, 1 Error/Admin, 2 Warning/Operational,
        /// 3 Warning/Admin) and id % 10000 gives back 5406.
        /// </summary>
        [Event(5406, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NonexistentParentWorkerInstance(string message)
        {
            // The ID passed to WriteEvent is expected to equal the ID in the Event attribute
            // above. EventSource builds its manifest from the attribute and checks the two against
            // each other, so changing one number without the other produces a definition error for
            // this event.
            WriteEvent(5406, message);
        }

        /// <summary>
        /// This is the same condition at Warning level. A listener enabled only at EventLevel.Error
        /// skips this event, while one enabled at Warning or a more verbose level receives both it
        /// and Error event 5406.
        /// </summary>
        [Event(25406, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NonexistentParentWorkerInstanceWarning(string message)
        {
            WriteEvent(25406, message);
        }

        /// <summary>
        /// Admin-channel twin of 5406: 5406 + 10000 = 15406. Channel only decides which Windows
        /// Event Log channel shows the event once the manifest is registered. EventListener
        /// subscribers receive it whatever the channel.
        /// </summary>
        [Event(15406, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NonexistentParentWorkerInstanceErrorAdmin(string message)
        {
            WriteEvent(15406, message);
        }

        /// <summary>
        /// Warning on Admin takes the 30000 offset, so 5406 + 30000 = 35406, the highest of the
        /// four IDs for this condition.
        /// </summary>
        [Event(35406, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NonexistentParentWorkerInstanceWarningAdmin(string message)
        {
            WriteEvent(35406, message);
        }

        #endregion Nonexistent Parent Worker Instance

        #region No Process End Event

        /// <summary>
        /// The next condition uses base 5407, one above the previous group. All bases stay below
        /// 10000, so adding an offset can never land on another group's ID: 5407 + 10000 = 15407
        /// cannot equal any base or any other base's offset form.
        /// </summary>
        [Event(5407, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NoProcessEndEvent(string message)
        {
            // Message is a single string, so the WriteEvent(int, string) overload is used. Its one
            // payload becomes argument {0} of the template, so the rendered text is exactly the
            // caller's string.
            WriteEvent(5407, message);
        }

        /// <summary>
        /// Warning variant: 5407 + 20000 = 25407. Warning is one step less severe than Error, so
        /// this event reaches a listener enabled at Warning but not one limited to Error.
        /// </summary>
        [Event(25407, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NoProcessEndEventWarning(string message)
        {
            WriteEvent(25407, message);
        }

        /// <summary>
        /// The ErrorAdmin suffix is kept in step with Level Error and Channel Admin by hand. The
        /// method name becomes the event name in the manifest, so changing the attribute alone
        /// would leave a misleading name.
        /// </summary>
        [Event(15407, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NoProcessEndEventErrorAdmin(string message)
        {
            WriteEvent(15407, message);
        }

        [Event(35407, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NoProcessEndEventWarningAdmin(string message)
        {
            WriteEvent(35407, message);
        }

        #endregion No Process End Event

        #region Routing Condition May Fail

        /// <summary>
        /// Base 5408. Decoding any ID of this group, for example 35408, gives 35408 / 10000 = 3
        /// (Warning, Admin) and 35408 % 10000 = 5408.
        /// </summary>
        [Event(5408, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void RoutingConditionMayFail(string message)
        {
            WriteEvent(5408, message);
        }

        [Event(25408, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void RoutingConditionMayFailWarning(string message)
        {
            WriteEvent(25408, message);
        }

        [Event(15408, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void RoutingConditionMayFailErrorAdmin(string message)
        {
            WriteEvent(15408, message);
        }

        [Event(35408, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void RoutingConditionMayFailWarningAdmin(string message)
        {
            WriteEvent(35408, message);
        }

        #endregion Routing Condition May Fail

        #region Cannot Cancel Completed Instance

        /// <summary>
        /// Base 5409. The method does not check level or enablement itself; WriteEvent does that,
        /// so the call emits nothing while no session or listener has the source enabled.
        /// </summary>
        [Event(5409, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void CannotCancelCompletedInstance(string message)
        {
            WriteEvent(5409, message);
        }

        [Event(25409, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void CannotCancelCompletedInstanceWarning(string message)
        {
            WriteEvent(25409, message);
        }

        /// <summary>
        /// Error/Admin for 5409: 5409 + 10000 = 15409, the variant shown in the Admin log at Error
        /// level.
        /// </summary>
        [Event(15409, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void CannotCancelCompletedInstanceErrorAdmin(string message)
        {
            WriteEvent(15409, message);
        }

        [Event(35409, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void CannotCancelCompletedInstanceWarningAdmin(string message)
        {
            WriteEvent(35409, message);
        }

        #endregion Cannot Cancel Completed Instance

        #region Webhook URL Not Provided

        /// <summary>
        /// Base 5410. Like every method here it takes the message unchanged, so identifiers or
        /// context must already be formatted into it by the caller, because the template adds
        /// nothing around {0}.
        /// </summary>
        [Event(5410, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void WebhookURLNotProvided(string message)
        {
            WriteEvent(5410, message);
        }

        [Event(25410, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void WebhookURLNotProvidedWarning(string message)
        {
            WriteEvent(25410, message);
        }

        /// <summary>
        /// Error on Admin, 15410. Error-level events are accepted by any listener enabled at Error
        /// or at a more verbose level, so this one is the hardest of the four to filter out.
        /// </summary>
        [Event(15410, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void WebhookURLNotProvidedErrorAdmin(string message)
        {
            WriteEvent(15410, message);
        }

        [Event(35410, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void WebhookURLNotProvidedWarningAdmin(string message)
        {
            WriteEvent(35410, message);
        }

        #endregion Webhook URL Not Provided

        #region Direct Approval Not Allowed

        /// <summary>
        /// Base 5411. Each public method not marked NonEvent becomes one event named after the
        /// method, so method names must be unique in the source. The four variants are told apart
        /// by suffix: none, Warning, ErrorAdmin, WarningAdmin.
        /// </summary>
        [Event(5411, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DirectApprovalNotAllowed(string message)
        {
            WriteEvent(5411, message);
        }

        [Event(25411, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DirectApprovalNotAllowedWarning(string message)
        {
            WriteEvent(25411, message);
        }

        [Event(15411, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DirectApprovalNotAllowedErrorAdmin(string message)
        {
            WriteEvent(15411, message);
        }

        [Event(35411, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DirectApprovalNotAllowedWarningAdmin(string message)
        {
            WriteEvent(35411, message);
        }

        #endregion Direct Approval Not Allowed

        #region Invalid Submission Action

        /// <summary>
        /// Base 5412, with offset forms 25412, 15412 and 35412. The attribute ID, not declaration
        /// order, identifies each event to consumers. Moving these methods is harmless, but
        /// changing a number changes what any consumer filtering by ID will see.
        /// </summary>
        [Event(5412, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidSubmissionAction(string message)
        {
            WriteEvent(5412, message);
        }

        [Event(25412, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidSubmissionActionWarning(string message)
        {
            WriteEvent(25412, message);
        }

        [Event(15412, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidSubmissionActionErrorAdmin(string message)
        {
            WriteEvent(15412, message);
        }

        [Event(35412, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidSubmissionActionWarningAdmin(string message)
        {
            WriteEvent(35412, message);
        }

        #endregion Invalid Submission Action

        #region No Actual Participants Assigned For Task

        /// <summary>
        /// Base 5413. The payload here is a single string, as it is for its three variants, so a
        /// consumer can read all four events the same way.
        /// </summary>
        [Event(5413, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NoActualParticipantsAssignedForTask(string message)
        {
            WriteEvent(5413, message);
        }

        [Event(25413, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NoActualParticipantsAssignedForTaskWarning(string message)
        {
            WriteEvent(25413, message);
        }

        [Event(15413, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NoActualParticipantsAssignedForTaskErrorAdmin(string message)
        {
            WriteEvent(15413, message);
        }

        [Event(35413, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NoActualParticipantsAssignedForTaskWarningAdmin(string message)
        {
            WriteEvent(35413, message);
        }

        #endregion No Actual Participants Assigned For Task

        #region No Participants Assigned For Task

        /// <summary>
        /// Base 5414 follows 5413, whose name differs by one word, yet the two are separate events.
        /// A listener filtering by ID must list both bases and their offset forms to see either
        /// condition in full.
        /// </summary>
        [Event(5414, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NoParticipantsAssignedForTask(string message)
        {
            WriteEvent(5414, message);
        }

        [Event(25414, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NoParticipantsAssignedForTaskWarning(string message)
        {
            WriteEvent(25414, message);
        }

        [Event(15414, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NoParticipantsAssignedForTaskErrorAdmin(string message)
        {
            WriteEvent(15414, message);
        }

        [Event(35414, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NoParticipantsAssignedForTaskWarningAdmin(string message)
        {
            WriteEvent(35414, message);
        }

        #endregion No Participants Assigned For Task

        #region No Form Assigned For Task

        /// <summary>
        /// Base 5415. A new condition must take a base not already used in either partial file,
        /// because 5428 to 5439, 5700 to 5702 and 6000 to 6007 are taken in the second one.
        /// </summary>
        [Event(5415, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NoFormAssignedForTask(string message)
        {
            WriteEvent(5415, message);
        }

        [Event(25415, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NoFormAssignedForTaskWarning(string message)
        {
            WriteEvent(25415, message);
        }

        [Event(15415, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NoFormAssignedForTaskErrorAdmin(string message)
        {
            WriteEvent(15415, message);
        }

        [Event(35415, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NoFormAssignedForTaskWarningAdmin(string message)
        {
            WriteEvent(35415, message);
        }

        #endregion No Form Assigned For Task

        #region Configuration Required

        /// <summary>
        /// Base 5416. Severity comes only from the Level in the attribute. The same text logged
        /// through ConfigurationRequiredWarning at 25416 is therefore filtered as a warning,
        /// whatever its wording says.
        /// </summary>
        [Event(5416, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void ConfigurationRequired(string message)
        {
            WriteEvent(5416, message);
        }

        [Event(25416, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void ConfigurationRequiredWarning(string message)
        {
            WriteEvent(25416, message);
        }

        [Event(15416, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void ConfigurationRequiredErrorAdmin(string message)
        {
            WriteEvent(15416, message);
        }

        [Event(35416, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void ConfigurationRequiredWarningAdmin(string message)
        {
            WriteEvent(35416, message);
        }

        #endregion Configuration Required

        #region Process Not Found By Id

        /// <summary>
        /// Base 5417. ETW event descriptors carry a 16-bit ID, so base plus offset must stay at or
        /// below 65535. The largest ID declared in this file, 35427, is within that limit.
        /// </summary>
        [Event(5417, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void ProcessNotFoundById(string message)
        {
            WriteEvent(5417, message);
        }

        [Event(25417, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void ProcessNotFoundByIdWarning(string message)
        {
            WriteEvent(25417, message);
        }

        [Event(15417, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void ProcessNotFoundByIdErrorAdmin(string message)
        {
            WriteEvent(15417, message);
        }

        [Event(35417, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void ProcessNotFoundByIdWarningAdmin(string message)
        {
            WriteEvent(35417, message);
        }

        #endregion Process Not Found By Id

        #region Inclusive Merge Parent Or Root Not Found

        /// <summary>
        /// Base 5418. The Admin events 15418 and 35418 appear in the Admin log, while 5418 and
        /// 25418 go to Operational, so one condition can reach two audiences, each with its own
        /// severity.
        /// </summary>
        [Event(5418, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InclusiveMergeParentOrRootNotFound(string message)
        {
            WriteEvent(5418, message);
        }

        [Event(25418, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InclusiveMergeParentOrRootNotFoundWarning(string message)
        {
            WriteEvent(25418, message);
        }

        [Event(15418, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InclusiveMergeParentOrRootNotFoundErrorAdmin(string message)
        {
            WriteEvent(15418, message);
        }

        [Event(35418, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InclusiveMergeParentOrRootNotFoundWarningAdmin(string message)
        {
            WriteEvent(35418, message);
        }

        #endregion Inclusive Merge Parent Or Root Not Found

        #region Root Instance Cannot Converge

        /// <summary>
        /// Base 5419. Worked decode: 25419 / 10000 = 2 and 25419 % 10000 = 5419, which points to
        /// RootInstanceCannotConvergeWarning, the Warning event on the Operational channel.
        /// </summary>
        [Event(5419, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void RootInstanceCannotConverge(string message)
        {
            WriteEvent(5419, message);
        }

        [Event(25419, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void RootInstanceCannotConvergeWarning(string message)
        {
            WriteEvent(25419, message);
        }

        [Event(15419, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void RootInstanceCannotConvergeErrorAdmin(string message)
        {
            WriteEvent(15419, message);
        }

        [Event(35419, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void RootInstanceCannotConvergeWarningAdmin(string message)
        {
            WriteEvent(35419, message);
        }

        #endregion Root Instance Cannot Converge

        #region Previous Instance Not Found

        /// <summary>
        /// Base 5420. Each call writes at most one event and returns nothing, so the caller gets no
        /// signal about whether any session recorded it.
        /// </summary>
        [Event(5420, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void PreviousInstanceNotFound(string message)
        {
            WriteEvent(5420, message);
        }

        [Event(25420, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void PreviousInstanceNotFoundWarning(string message)
        {
            WriteEvent(25420, message);
        }

        [Event(15420, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void PreviousInstanceNotFoundErrorAdmin(string message)
        {
            WriteEvent(15420, message);
        }

        [Event(35420, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void PreviousInstanceNotFoundWarningAdmin(string message)
        {
            WriteEvent(35420, message);
        }

        #endregion Previous Instance Not Found

        #region Intermediate Event Multiple Outflows

        /// <summary>
        /// Base 5421. No attribute in this file sets Keywords, Opcode or Task, so a keyword mask
        /// does not narrow which of these events a session receives; level and ID are the usable
        /// filters.
        /// </summary>
        [Event(5421, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void IntermediateEventMultipleOutflows(string message)
        {
            WriteEvent(5421, message);
        }

        [Event(25421, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void IntermediateEventMultipleOutflowsWarning(string message)
        {
            WriteEvent(25421, message);
        }

        [Event(15421, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void IntermediateEventMultipleOutflowsErrorAdmin(string message)
        {
            WriteEvent(15421, message);
        }

        [Event(35421, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void IntermediateEventMultipleOutflowsWarningAdmin(string message)
        {
            WriteEvent(35421, message);
        }

        #endregion Intermediate Event Multiple Outflows

        #region Business Process Deleted

        /// <summary>
        /// Base 5422. The four IDs 5422, 25422, 15422 and 35422 are written by four separate
        /// methods, so a caller picks level and channel by choosing the method, not by passing a
        /// parameter.
        /// </summary>
        [Event(5422, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void BusinessProcessDeleted(string message)
        {
            WriteEvent(5422, message);
        }

        [Event(25422, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void BusinessProcessDeletedWarning(string message)
        {
            WriteEvent(25422, message);
        }

        [Event(15422, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void BusinessProcessDeletedErrorAdmin(string message)
        {
            WriteEvent(15422, message);
        }

        [Event(35422, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void BusinessProcessDeletedWarningAdmin(string message)
        {
            WriteEvent(35422, message);
        }

        #endregion Business Process Deleted

        #region All Participant With No License Not Assigned For Task

        /// <summary>
        /// Base 5423. It pairs with 5425 further down, whose name differs only in its first word,
        /// and each keeps its own four IDs.
        /// </summary>
        [Event(5423, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void AllParticipantWithNoLicenseNotAssignedForTask(string message)
        {
            WriteEvent(5423, message);
        }

        [Event(25423, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void AllParticipantWithNoLicenseNotAssignedForTaskWarning(string message)
        {
            WriteEvent(25423, message);
        }

        [Event(15423, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void AllParticipantWithNoLicenseNotAssignedForTaskErrorAdmin(string message)
        {
            WriteEvent(15423, message);
        }

        [Event(35423, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void AllParticipantWithNoLicenseNotAssignedForTaskWarningAdmin(string message)
        {
            WriteEvent(35423, message);
        }

        #endregion All Participant With No License Not Assigned For Task

        #region No Start SubProcess

        /// <summary>
        /// Base 5424. The offsets give 25424 for Warning/Operational, 15424 for Error/Admin and
        /// 35424 for Warning/Admin, in the same declaration order every group in this file follows.
        /// </summary>
        [Event(5424, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NoStartSubProcess(string message)
        {
            WriteEvent(5424, message);
        }

        [Event(25424, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NoStartSubProcessWarning(string message)
        {
            WriteEvent(25424, message);
        }

        [Event(15424, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NoStartSubProcessErrorAdmin(string message)
        {
            WriteEvent(15424, message);
        }

        [Event(35424, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NoStartSubProcessWarningAdmin(string message)
        {
            WriteEvent(35424, message);
        }

        #endregion No Start SubProcess

        #region Some Participant With No License Not Assigned For Task

        [Event(5425, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void SomeParticipantWithNoLicenseNotAssignedForTask(string message)
        {
            WriteEvent(5425, message);
        }

        [Event(25425, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void SomeParticipantWithNoLicenseNotAssignedForTaskWarning(string message)
        {
            WriteEvent(25425, message);
        }

        [Event(15425, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void SomeParticipantWithNoLicenseNotAssignedForTaskErrorAdmin(string message)
        {
            WriteEvent(15425, message);
        }

        [Event(35425, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void SomeParticipantWithNoLicenseNotAssignedForTaskWarningAdmin(string message)
        {
            WriteEvent(35425, message);
        }

        #endregion Some Participant With No License Not Assigned For Task

        #region Error Execute STR

        /// <summary>
        /// Base 5426. Error and Warning on one channel are separate IDs rather than one ID with a
        /// variable level, because an EventSource event's level is fixed by its attribute.
        /// </summary>
        [Event(5426, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void ErrorExecuteSTR(string message)
        {
            WriteEvent(5426, message);
        }

        [Event(25426, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void ErrorExecuteSTRWarning(string message)
        {
            WriteEvent(25426, message);
        }

        [Event(15426, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void ErrorExecuteSTRErrorAdmin(string message)
        {
            WriteEvent(15426, message);
        }

        [Event(35426, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void ErrorExecuteSTRWarningAdmin(string message)
        {
            WriteEvent(35426, message);
        }

        #endregion Error Execute STR

        #region Process Infinite Loop Exhausts CPU

        /// <summary>
        /// Base 5427 is the last condition in this file that declares all four variants; its
        /// WarningAdmin event, 35427, is the highest ID declared here.
        /// </summary>
        [Event(5427, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void ProcessInfiniteLoopExhaustsCPU(string message)
        {
            WriteEvent(5427, message);
        }

        [Event(25427, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void ProcessInfiniteLoopExhaustsCPUWarning(string message)
        {
            WriteEvent(25427, message);
        }

        [Event(15427, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void ProcessInfiniteLoopExhaustsCPUErrorAdmin(string message)
        {
            WriteEvent(15427, message);
        }

        [Event(35427, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void ProcessInfiniteLoopExhaustsCPUWarningAdmin(string message)
        {
            WriteEvent(35427, message);
        }

        #endregion Process Infinite Loop Exhausts CPU

        #region Error Authenticate STR

        /// <summary>
        /// Only the Operational Error event for base 5428 is declared here. Its variants 25428,
        /// 15428 and 35428 are declared in the second partial file, and the compiler merges all
        /// four into the one class.
        /// </summary>
        [Event(5428, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void ErrorAuthenticateSTR(string message)
        {
            WriteEvent(5428, message);
        }

        #endregion Error Authenticate STR
    }
}
