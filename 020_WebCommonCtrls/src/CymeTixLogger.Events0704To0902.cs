/*
 * Declares the logger's strongly typed EventSource events for codes 704 to 902. Each method
 * forwards its single string to WriteEvent under the ID given in its Event attribute, and the
 * "{0}" template makes that string the whole event text. Events are grouped by a base code, and
 * each group repeats it in up to four variants that differ only in level and channel. The base
 * number is the Operational error, base plus 20000 the Operational warning, base plus 10000 the
 * Admin error and base plus 30000 the Admin warning. The methods hold no state and never call one
 * another, so the caller's choice of method alone sets how the event is filtered and where it is
 * routed.
 */
using System.Diagnostics.Tracing;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace WebCommonCtrls
{
  public sealed partial class CymeTixLogger : EventSource, IApplicationLogger, IDisposable
  {


    #region Draft not found for publisher.
    /// <summary>
    /// Codes in this group derive from base 704. The Operational warning takes 704 + 20000 = 20704,
    /// and the two Admin variants below take 10704 and 30704; this group declares those three
    /// variants.
    /// </summary>
    [Event(20704, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void DraftNotFoundWarning(string message)
    {
      // The number passed here must equal the EventId in the attribute above. EventSource reads
      // both when it builds its manifest and treats a mismatch as a manifest error, so changing
      // one without the other breaks the event.
      WriteEvent(20704, message);
    }
    /// <summary>
    /// Admin and Operational are Windows event log channels. They route the event into the event
    /// log only when the source's manifest is registered there; EventListener instances and ETW
    /// trace sessions receive the event either way.
    /// </summary>
    [Event(10704, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void DraftNotFoundErrorAdmin(string message)
    {
      // With Level set to Error, a session enabled at Error or at any more verbose level receives
      // this event.
      WriteEvent(10704, message);
    }
    /// <summary>
    /// Warning is less severe than Error, so a session enabled only at Error filters this variant
    /// out while still receiving the Error variants of the same group.
    /// </summary>
    [Event(30704, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void DraftNotFoundWarningAdmin(string message)
    {
      // The parameter list must keep matching the WriteEvent arguments in count and type.
      // EventSource builds the event's payload schema from the method signature, so a new or
      // reordered parameter changes what listeners see.
      WriteEvent(30704, message);
    }
    #endregion

    #region Invalid Redirect URL
    /// <summary>
    /// The group on code 705 has all four variants. This one uses the bare code, so the Operational
    /// error carries the lowest of the group's IDs.
    /// </summary>
    [Event(705, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void InvalidRedirectUrl(string message)
    {
      // Because the attribute's Message is "{0}", the rendered event text is exactly this string.
      // Any context, such as identifiers or values, has to be formatted into it by the caller
      // before the call.
      WriteEvent(705, message);
    }
    /// <summary>
    /// Operational warning ID: 705 + 20000 = 20705. For any base below 10000, the ten-thousands
    /// digit of an ID gives its variant: 0 is the Operational error, 1 the Admin error, 2 the
    /// Operational warning and 3 the Admin warning.
    /// </summary>
    [Event(20705, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void InvalidRedirectUrlWarning(string message)
    {
      WriteEvent(20705, message);
    }
    /// <summary>
    /// Admin error ID: 705 + 10000 = 10705. Its ten-thousands digit of 1 matches every ErrorAdmin
    /// method in these declarations.
    /// </summary>
    [Event(10705, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void InvalidRedirectUrlErrorAdmin(string message)
    {
      WriteEvent(10705, message);
    }
    /// <summary>
    /// Admin warning ID: 705 + 30000 = 30705. This is the one variant that differs from the
    /// Operational error in both level and channel.
    /// </summary>
    [Event(30705, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void InvalidRedirectUrlWarningAdmin(string message)
    {
      WriteEvent(30705, message);
    }
    #endregion

    #region Unable to trigger router.
    /// <summary>
    /// A new group must take a base code whose four derived IDs are all unused, because EventSource
    /// treats two methods with the same EventId as an error. Code 706 yields 706, 20706, 10706 and
    /// 30706.
    /// </summary>
    [Event(706, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void UnableToTriggerRouting(string message)
    {
      WriteEvent(706, message);
    }
    /// <summary>
    /// Operational warning ID: 706 + 20000 = 20706.
    /// </summary>
    [Event(20706, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void UnableToTriggerRoutingWarning(string message)
    {
      WriteEvent(20706, message);
    }
    [Event(10706, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void UnableToTriggerRoutingErrorAdmin(string message)
    {
      WriteEvent(10706, message);
    }
    [Event(30706, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void UnableToTriggerRoutingWarningAdmin(string message)
    {
      WriteEvent(30706, message);
    }
    #endregion


    #region Draft not found or not a draft.
    /// <summary>
    /// The group on code 707 follows 706 without a gap, though the scheme needs only unique IDs,
    /// not consecutive ones.
    /// </summary>
    [Event(707, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void NotADraft(string message)
    {
      // The message is passed as is, with no check or change here, so whatever string the caller
      // supplies becomes the payload.
      WriteEvent(707, message);
    }
    [Event(20707, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void NotADraftWarning(string message)
    {
      WriteEvent(20707, message);
    }
    [Event(10707, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void NotADraftErrorAdmin(string message)
    {
      WriteEvent(10707, message);
    }
    [Event(30707, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void NotADraftWarningAdmin(string message)
    {
      WriteEvent(30707, message);
    }
    #endregion


    #region Submission data invalid.
    /// <summary>
    /// The group on code 708 uses IDs 708, 20708, 10708 and 30708. They are declared in the same
    /// order as in the other groups, but EventSource does not depend on the order of declaration.
    /// </summary>
    [Event(708, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void SubmissionDataIsInvalid(string message)
    {
      WriteEvent(708, message);
    }
    [Event(20708, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void SubmissionDataIsInvalidWarning(string message)
    {
      WriteEvent(20708, message);
    }
    [Event(10708, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void SubmissionDataIsInvalidErrorAdmin(string message)
    {
      WriteEvent(10708, message);
    }
    [Event(30708, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void SubmissionDataIsInvalidWarningAdmin(string message)
    {
      WriteEvent(30708, message);
    }
    #endregion


    #region Variable value is not valid.
    /// <summary>
    /// The group on code 709 is declared like the others. Each variant sends only the message
    /// string, so no structured fields reach a listener beyond this one value.
    /// </summary>
    [Event(709, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void VariableValueUpdateError(string message)
    {
      WriteEvent(709, message);
    }
    [Event(20709, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void VariableValueUpdateErrorWarning(string message)
    {
      WriteEvent(20709, message);
    }
    [Event(10709, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void VariableValueUpdateErrorErrorAdmin(string message)
    {
      WriteEvent(10709, message);
    }
    [Event(30709, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void VariableValueUpdateErrorWarningAdmin(string message)
    {
      WriteEvent(30709, message);
    }
    #endregion

    #region No valid variable to set.
    /// <summary>
    /// The group on code 710 has IDs 710, 20710, 10710 and 30710. These sit next to the IDs of
    /// codes 709 and 711, so renumbering any group has to be checked against its neighbours.
    /// </summary>
    [Event(710, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void NoValidVariableForUpdate(string message)
    {
      WriteEvent(710, message);
    }
    [Event(20710, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void NoValidVariableForUpdateWarning(string message)
    {
      WriteEvent(20710, message);
    }
    [Event(10710, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void NoValidVariableForUpdateErrorAdmin(string message)
    {
      WriteEvent(10710, message);
    }
    [Event(30710, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void NoValidVariableForUpdateWarningAdmin(string message)
    {
      WriteEvent(30710, message);
    }
    #endregion

    #region No valid variable for file upload.
    /// <summary>
    /// The group on code 711 is the last 700-series code in this file; the next group jumps to 800.
    /// </summary>
    [Event(711, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void NoValidVariableForUploadFile(string message)
    {
      WriteEvent(711, message);
    }
    [Event(20711, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void NoValidVariableForUploadFileWarning(string message)
    {
      WriteEvent(20711, message);
    }
    [Event(10711, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void NoValidVariableForUploadFileErrorAdmin(string message)
    {
      WriteEvent(10711, message);
    }
    [Event(30711, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void NoValidVariableForUploadFileWarningAdmin(string message)
    {
      WriteEvent(30711, message);
    }
    #endregion



    #region User Task Runtime Error
    /// <summary>
    /// Base codes are sparse, jumping from 711 to 800. New groups can use the codes in between as
    /// long as every derived ID stays unused.
    /// </summary>
    [Event(800, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void UserTaskRuntimeError(string message)
    {
      // Operational error variant: ID 800, with no offset.
      WriteEvent(800, message);
    }
    [Event(20800, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void UserTaskRuntimeErrorWarning(string message)
    {
      WriteEvent(20800, message);
    }
    [Event(10800, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void UserTaskRuntimeErrorErrorAdmin(string message)
    {
      WriteEvent(10800, message);
    }
    [Event(30800, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void UserTaskRuntimeErrorWarningAdmin(string message)
    {
      WriteEvent(30800, message);
    }
    #endregion


    #region Team Not Valid
    /// <summary>
    /// The group on code 801 uses IDs 801, 20801, 10801 and 30801, so each variant stays exactly
    /// 10000 apart from the next by ID.
    /// </summary>
    [Event(801, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void TeamNotValid(string message)
    {
      WriteEvent(801, message);
    }
    [Event(20801, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void TeamNotValidWarning(string message)
    {
      WriteEvent(20801, message);
    }
    [Event(10801, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void TeamNotValidErrorAdmin(string message)
    {
      WriteEvent(10801, message);
    }
    [Event(30801, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void TeamNotValidWarningAdmin(string message)
    {
      WriteEvent(30801, message);
    }
    #endregion


    #region Team Task Not Assigned To A Team
    /// <summary>
    /// The group on code 802 follows the same four-variant pattern. A caller that logs the same
    /// condition at different levels picks among these methods rather than passing a level.
    /// </summary>
    [Event(802, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void TeamTaskNotAssignedTeam(string message)
    {
      WriteEvent(802, message);
    }
    [Event(20802, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void TeamTaskNotAssignedTeamWarning(string message)
    {
      WriteEvent(20802, message);
    }
    [Event(10802, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void TeamTaskNotAssignedTeamErrorAdmin(string message)
    {
      WriteEvent(10802, message);
    }
    [Event(30802, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void TeamTaskNotAssignedTeamWarningAdmin(string message)
    {
      WriteEvent(30802, message);
    }
    #endregion


    #region Team Task Not Claimed
    /// <summary>
    /// The group on code 803 has four methods. Each is public and takes one string, and EventSource
    /// builds the event's schema and dispatch from exactly that signature.
    /// </summary>
    [Event(803, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void TeamTaskNotClaimed(string message)
    {
      WriteEvent(803, message);
    }
    [Event(20803, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void TeamTaskNotClaimedWarning(string message)
    {
      WriteEvent(20803, message);
    }
    [Event(10803, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void TeamTaskNotClaimedErrorAdmin(string message)
    {
      WriteEvent(10803, message);
    }
    [Event(30803, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void TeamTaskNotClaimedWarningAdmin(string message)
    {
      WriteEvent(30803, message);
    }
    #endregion

    #region Task Already Claimed
    /// <summary>
    /// The group on code 804 has four variants sharing one payload shape. Listeners distinguish
    /// them only by ID, level and channel.
    /// </summary>
    [Event(804, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void TaskAlreadyClaimed(string message)
    {
      WriteEvent(804, message);
    }
    [Event(20804, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void TaskAlreadyClaimedWarning(string message)
    {
      WriteEvent(20804, message);
    }
    [Event(10804, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void TaskAlreadyClaimedErrorAdmin(string message)
    {
      WriteEvent(10804, message);
    }
    [Event(30804, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void TaskAlreadyClaimedWarningAdmin(string message)
    {
      WriteEvent(30804, message);
    }
    #endregion


    #region Task reassign to same owner.
    /// <summary>
    /// The group on code 805: the largest offset is 30000, and ETW event IDs are 16-bit. Any base
    /// up to 35535 therefore keeps the Admin warning in range; here 805 + 30000 = 30805.
    /// </summary>
    [Event(805, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void ReassignToSameOwner(string message)
    {
      WriteEvent(805, message);
    }
    [Event(20805, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void ReassignToSameOwnerWarning(string message)
    {
      WriteEvent(20805, message);
    }
    [Event(10805, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void ReassignToSameOwnerErrorAdmin(string message)
    {
      WriteEvent(10805, message);
    }
    [Event(30805, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void ReassignToSameOwnerWarningAdmin(string message)
    {
      WriteEvent(30805, message);
    }
    #endregion

    #region Task reassign not enabled.
    /// <summary>
    /// The group on code 806 has IDs 806, 20806, 10806 and 30806.
    /// </summary>
    [Event(806, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void ReassignNotEnabled(string message)
    {
      WriteEvent(806, message);
    }
    [Event(20806, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void ReassignNotEnabledWarning(string message)
    {
      WriteEvent(20806, message);
    }
    [Event(10806, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void ReassignNotEnabledErrorAdmin(string message)
    {
      WriteEvent(10806, message);
    }
    [Event(30806, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void ReassignNotEnabledWarningAdmin(string message)
    {
      WriteEvent(30806, message);
    }
    #endregion

    #region Release to single approver from team.
    /// <summary>
    /// The group on code 807 has Error variants at 807 and 10807 and Warning variants at 20807 and
    /// 30807.
    /// </summary>
    [Event(807, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void ReleaseToSingleApprover(string message)
    {
      WriteEvent(807, message);
    }
    [Event(20807, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void ReleaseToSingleApproverWarning(string message)
    {
      WriteEvent(20807, message);
    }
    [Event(10807, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void ReleaseToSingleApproverErrorAdmin(string message)
    {
      WriteEvent(10807, message);
    }
    [Event(30807, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void ReleaseToSingleApproverWarningAdmin(string message)
    {
      WriteEvent(30807, message);
    }
    #endregion

    #region Team name not found.
    /// <summary>
    /// The group on code 808 follows the same scheme: 808, 20808, 10808, 30808.
    /// </summary>
    [Event(808, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void TeamNameNotFound(string message)
    {
      WriteEvent(808, message);
    }
    [Event(20808, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void TeamNameNotFoundWarning(string message)
    {
      WriteEvent(20808, message);
    }
    [Event(10808, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void TeamNameNotFoundErrorAdmin(string message)
    {
      WriteEvent(10808, message);
    }
    [Event(30808, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void TeamNameNotFoundWarningAdmin(string message)
    {
      WriteEvent(30808, message);
    }
    #endregion

    #region Task has draft. No direct approval from the single task.
    /// <summary>
    /// The group on code 809: its Admin channel variants are 10809 and 30809.
    /// </summary>
    [Event(809, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void TaskHasDraftNoDirectApproval(string message)
    {
      WriteEvent(809, message);
    }
    [Event(20809, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void TaskHasDraftNoDirectApprovalWarning(string message)
    {
      WriteEvent(20809, message);
    }
    [Event(10809, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void TaskHasDraftNoDirectApprovalErrorAdmin(string message)
    {
      WriteEvent(10809, message);
    }
    [Event(30809, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void TaskHasDraftNoDirectApprovalWarningAdmin(string message)
    {
      WriteEvent(30809, message);
    }
    #endregion

    #region Email notification is not enabled.
    /// <summary>
    /// The group on code 810 keeps the pattern, with the Operational error at 810 and the
    /// Operational warning at 20810.
    /// </summary>
    [Event(810, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void EmailNotificationNotEnabled(string message)
    {
      WriteEvent(810, message);
    }
    [Event(20810, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void EmailNotificationNotEnabledWarning(string message)
    {
      WriteEvent(20810, message);
    }
    [Event(10810, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void EmailNotificationNotEnabledErrorAdmin(string message)
    {
      WriteEvent(10810, message);
    }
    [Event(30810, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void EmailNotificationNotEnabledWarningAdmin(string message)
    {
      WriteEvent(30810, message);
    }
    #endregion

    #region Suspended option is not enabled in task email notification.
    /// <summary>
    /// The group on code 811 is the last 800-series code in this file; the Admin warning is 811 +
    /// 30000 = 30811.
    /// </summary>
    [Event(811, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void EmailNotificationNoSuspended(string message)
    {
      WriteEvent(811, message);
    }
    [Event(20811, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void EmailNotificationNoSuspendedWarning(string message)
    {
      WriteEvent(20811, message);
    }
    [Event(10811, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void EmailNotificationNoSuspendedErrorAdmin(string message)
    {
      WriteEvent(10811, message);
    }
    [Event(30811, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void EmailNotificationNoSuspendedWarningAdmin(string message)
    {
      WriteEvent(30811, message);
    }
    #endregion


    #region User has no team privilege
    /// <summary>
    /// The group on code 900 opens the 900 series, with IDs 900, 20900, 10900 and 30900.
    /// </summary>
    [Event(900, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void NoTeamAccessRights(string message)
    {
      WriteEvent(900, message);
    }
    [Event(20900, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void NoTeamAccessRightsWarning(string message)
    {
      WriteEvent(20900, message);
    }
    [Event(10900, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void NoTeamAccessRightsErrorAdmin(string message)
    {
      WriteEvent(10900, message);
    }
    [Event(30900, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void NoTeamAccessRightsWarningAdmin(string message)
    {
      WriteEvent(30900, message);
    }
    #endregion

    #region User is not a member of a team
    /// <summary>
    /// The group on code 901 follows the same scheme: 901, 20901, 10901, 30901.
    /// </summary>
    [Event(901, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void NotAMember(string message)
    {
      WriteEvent(901, message);
    }
    [Event(20901, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void NotAMemberWarning(string message)
    {
      WriteEvent(20901, message);
    }
    [Event(10901, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void NotAMemberErrorAdmin(string message)
    {
      WriteEvent(10901, message);
    }
    [Event(30901, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void NotAMemberWarningAdmin(string message)
    {
      WriteEvent(30901, message);
    }
    #endregion

    #region User has no privilege to assign task
    /// <summary>
    /// The group on code 902 is the last group in this file; the 1000 and 2000 series are declared
    /// in CymeTixLogger.Events1000To2006.cs.
    /// </summary>
    [Event(902, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void NoAssignTaskPrivilege(string message)
    {
      WriteEvent(902, message);
    }
    [Event(20902, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void NoAssignTaskPrivilegeWarning(string message)
    {
      WriteEvent(20902, message);
    }
    [Event(10902, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void NoAssignTaskPrivilegeErrorAdmin(string message)
    {
      WriteEvent(10902, message);
    }
    [Event(30902, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void NoAssignTaskPrivilegeWarningAdmin(string message)
    {
      // ID 30902 = 902 + 30000, the highest EventId declared in this file.
      WriteEvent(30902, message);
    }
    #endregion

  }
}
