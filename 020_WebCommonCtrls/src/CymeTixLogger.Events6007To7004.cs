/*
 * Declares EventSource events, one per method, and each method passes one message string to
 * WriteEvent under the fixed ID, level and channel from its Event attribute. The events come in
 * groups of four around a base ID. The base itself is an Error on the Operational channel. Base
 * plus 20000 is a Warning on Operational, base plus 10000 is an Error on Admin, and base plus
 * 30000 is a Warning on Admin. Every template is "{0}", so the logged text is exactly the caller's
 * string. The methods share no state and need no call order.
 */
using System.Diagnostics.Tracing;
using System.Diagnostics.CodeAnalysis;

namespace WebCommonCtrls
{
    public sealed partial class CymeTixLogger : EventSource, IApplicationLogger
    {
        /// <summary>
        /// Only the Admin pair of the 6007 group is declared here: 6007 + 10000 = 16007 is its
        /// Error form and 6007 + 30000 = 36007 is its Warning form. The ID in the attribute and the
        /// ID passed to WriteEvent must be the same number, because EventSource pairs them when it
        /// builds its manifest, so changing one without the other breaks the event.
        /// </summary>
        [Event(16007, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidUserTasksArrayOverwrittenErrorAdmin(string message) => WriteEvent(16007, message);

        /// <summary>
        /// Warning is a lower severity than Error. A listener enabled at EventLevel.Error receives
        /// 16007 but not 36007, while a listener enabled at Warning receives both.
        /// </summary>
        [Event(36007, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidUserTasksArrayOverwrittenWarningAdmin(string message) => WriteEvent(36007, message);

        /// <summary>
        /// The 6008 group shows the full layout: the bare name for the Operational error, a Warning
        /// suffix for 26008, ErrorAdmin for 16008 and WarningAdmin for 36008. Offsets and suffixes
        /// line up in each group, so one ID can be worked out from another, for example 6008 +
        /// 30000 = 36008 for the Admin warning.
        /// </summary>
        [Event(6008, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void TaskNotBeforeCurrentStep(string message) => WriteEvent(6008, message);

        /// <summary>
        /// Operational warnings add only "Warning" to the base name. Renaming a method changes the
        /// event name EventSource publishes but not its ID, level or channel, which come only from
        /// the attribute.
        /// </summary>
        [Event(26008, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void TaskNotBeforeCurrentStepWarning(string message) => WriteEvent(26008, message);

        /// <summary>
        /// The channel decides which Windows Event Log channel the event is written to once the
        /// generated manifest is registered. In-process EventListeners still see the event by its
        /// ID and level whatever its channel.
        /// </summary>
        [Event(16008, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void TaskNotBeforeCurrentStepErrorAdmin(string message) => WriteEvent(16008, message);

        /// <summary>
        /// The single string parameter becomes payload item 0, which the "{0}" template renders as
        /// is. The method's parameters and the arguments passed to WriteEvent must match in order
        /// and type, so a new parameter has to be added to both.
        /// </summary>
        [Event(36008, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void TaskNotBeforeCurrentStepWarningAdmin(string message) => WriteEvent(36008, message);

        /// <summary>
        /// The 6009 group and the later 6111 and 6112 groups share the InvalidXPathSyntax prefix
        /// but use separate IDs. A consumer filtering on 6009 therefore receives none of the
        /// WithFieldInfo or WithStepInfo events.
        /// </summary>
        [Event(6009, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidXPathSyntax(string message) => WriteEvent(6009, message);

        /// <summary>
        /// 26009 = 6009 + 20000. That offset keeps every Operational warning here in the 26000s and
        /// 27000s, apart from the errors, which sit in the 6000s and 7000s.
        /// </summary>
        [Event(26009, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidXPathSyntaxWarning(string message) => WriteEvent(26009, message);

        /// <summary>
        /// Every Admin error ID here is its base plus 10000, so the 16xxx and 17xxx ranges hold
        /// only Admin errors.
        /// </summary>
        [Event(16009, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidXPathSyntaxErrorAdmin(string message) => WriteEvent(16009, message);
        
        /// <summary>
        /// IDs must be unique within the EventSource, and a repeated ID is reported as an error
        /// when EventSource builds its manifest, so any new group needs a base whose four derived
        /// IDs are all free.
        /// </summary>
        [Event(36009, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidXPathSyntaxWarningAdmin(string message) => WriteEvent(36009, message);

        /// <summary>
        /// The base name of the 6010 group already ends in Error, so its suffixed forms read
        /// ErrorWarning, ErrorErrorAdmin and ErrorWarningAdmin. The attribute alone sets the level,
        /// so 26010 is still a Warning.
        /// </summary>
        [Event(6010, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void FilterReturnedScriptError(string message) => WriteEvent(6010, message);

        [Event(26010, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void FilterReturnedScriptErrorWarning(string message) => WriteEvent(26010, message);

        /// <summary>
        /// When no session or listener has this source enabled, WriteEvent returns without sending
        /// anything, so these calls cost little in that state.
        /// </summary>
        [Event(16010, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void FilterReturnedScriptErrorErrorAdmin(string message) => WriteEvent(16010, message);

        [Event(36010, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void FilterReturnedScriptErrorWarningAdmin(string message) => WriteEvent(36010, message);

        /// <summary>
        /// 6011 is the last base of the first run. The bases resume at 6100 and then run one after
        /// another up to 6112.
        /// </summary>
        [Event(6011, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidJavaScriptFilter(string message) => WriteEvent(6011, message);

        [Event(26011, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidJavaScriptFilterWarning(string message) => WriteEvent(26011, message);

        [Event(16011, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidJavaScriptFilterErrorAdmin(string message) => WriteEvent(16011, message);

        [Event(36011, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidJavaScriptFilterWarningAdmin(string message) => WriteEvent(36011, message);

        /// <summary>
        /// The 6100 to 6112 run gives thirteen groups, whose IDs fill 6100–6112, 16100–16112,
        /// 26100–26112 and 36100–36112.
        /// </summary>
        [Event(6100, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void EmptyRuleLabel(string message) => WriteEvent(6100, message);

        [Event(26100, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void EmptyRuleLabelWarning(string message) => WriteEvent(26100, message);

        [Event(16100, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void EmptyRuleLabelErrorAdmin(string message) => WriteEvent(16100, message);

        [Event(36100, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void EmptyRuleLabelWarningAdmin(string message) => WriteEvent(36100, message);

        /// <summary>
        /// 6101 follows the same four-way scheme: 26101 is the Operational warning, 16101 the Admin
        /// error and 36101 the Admin warning.
        /// </summary>
        [Event(6101, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void EmptyRuleScript(string message) => WriteEvent(6101, message);

        [Event(26101, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void EmptyRuleScriptWarning(string message) => WriteEvent(26101, message);

        [Event(16101, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void EmptyRuleScriptErrorAdmin(string message) => WriteEvent(16101, message);

        [Event(36101, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void EmptyRuleScriptWarningAdmin(string message) => WriteEvent(36101, message);

        /// <summary>
        /// Each derived ID of the 6102 group is 6102 plus 0, 20000, 10000 or 30000, and the level
        /// and channel in each attribute pair with that offset.
        /// </summary>
        [Event(6102, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidRule(string message) => WriteEvent(6102, message);

        [Event(26102, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidRuleWarning(string message) => WriteEvent(26102, message);

        [Event(16102, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidRuleErrorAdmin(string message) => WriteEvent(16102, message);

        [Event(36102, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidRuleWarningAdmin(string message) => WriteEvent(36102, message);

        /// <summary>
        /// NonStringElementInArray (6103), NonNumberElementInArray (6106) and
        /// NonIntegerNumberInArray (6107) are separate groups. Each case can therefore be filtered
        /// or counted on its own ID rather than sharing one.
        /// </summary>
        [Event(6103, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NonStringElementInArray(string message) => WriteEvent(6103, message);

        [Event(26103, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NonStringElementInArrayWarning(string message) => WriteEvent(26103, message);

        [Event(16103, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NonStringElementInArrayErrorAdmin(string message) => WriteEvent(16103, message);

        [Event(36103, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NonStringElementInArrayWarningAdmin(string message) => WriteEvent(36103, message);

        /// <summary>
        /// RuleNotFoundById (6104) and RuleNotFoundByName (6108) are distinct groups, so consumers
        /// can tell the two lookups apart by ID alone, without parsing the message text.
        /// </summary>
        [Event(6104, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void RuleNotFoundById(string message) => WriteEvent(6104, message);

        [Event(26104, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void RuleNotFoundByIdWarning(string message) => WriteEvent(26104, message);

        [Event(16104, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void RuleNotFoundByIdErrorAdmin(string message) => WriteEvent(16104, message);

        [Event(36104, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void RuleNotFoundByIdWarningAdmin(string message) => WriteEvent(36104, message);

        /// <summary>
        /// 6105 + 30000 = 36105 for the Admin warning and 6105 + 10000 = 16105 for the Admin error,
        /// the same offsets as every other group.
        /// </summary>
        [Event(6105, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void RuleAssociatedWithDifferentTeam(string message) => WriteEvent(6105, message);

        [Event(26105, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void RuleAssociatedWithDifferentTeamWarning(string message) => WriteEvent(26105, message);

        [Event(16105, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void RuleAssociatedWithDifferentTeamErrorAdmin(string message) => WriteEvent(16105, message);

        [Event(36105, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void RuleAssociatedWithDifferentTeamWarningAdmin(string message) => WriteEvent(36105, message);

        /// <summary>
        /// The Admin warning of the 6106 group, 36106, differs from its Operational error only by
        /// the 30000 offset, and its attribute switches both the level and the channel.
        /// </summary>
        [Event(6106, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NonNumberElementInArray(string message) => WriteEvent(6106, message);

        [Event(26106, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NonNumberElementInArrayWarning(string message) => WriteEvent(26106, message);

        [Event(16106, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NonNumberElementInArrayErrorAdmin(string message) => WriteEvent(16106, message);

        [Event(36106, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NonNumberElementInArrayWarningAdmin(string message) => WriteEvent(36106, message);

        [Event(6107, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NonIntegerNumberInArray(string message) => WriteEvent(6107, message);

        [Event(26107, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NonIntegerNumberInArrayWarning(string message) => WriteEvent(26107, message);

        [Event(16107, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NonIntegerNumberInArrayErrorAdmin(string message) => WriteEvent(16107, message);

        [Event(36107, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NonIntegerNumberInArrayWarningAdmin(string message) => WriteEvent(36107, message);

        /// <summary>
        /// The 6108 group keeps the order used throughout: Operational error, Operational warning,
        /// Admin error, Admin warning. The order of the methods has no effect on their IDs.
        /// </summary>
        [Event(6108, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void RuleNotFoundByName(string message) => WriteEvent(6108, message);

        [Event(26108, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void RuleNotFoundByNameWarning(string message) => WriteEvent(26108, message);

        [Event(16108, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void RuleNotFoundByNameErrorAdmin(string message) => WriteEvent(16108, message);

        [Event(36108, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void RuleNotFoundByNameWarningAdmin(string message) => WriteEvent(36108, message);

        /// <summary>
        /// The two StreamReader groups, 6109 and 6110, are separate bases, so each of the two
        /// conditions has its own four IDs.
        /// </summary>
        [Event(6109, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void StreamReaderMaxCharLimitExceeded(string message) => WriteEvent(6109, message);

        [Event(26109, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void StreamReaderMaxCharLimitExceededWarning(string message) => WriteEvent(26109, message);

        [Event(16109, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void StreamReaderMaxCharLimitExceededErrorAdmin(string message) => WriteEvent(16109, message);

        [Event(36109, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void StreamReaderMaxCharLimitExceededWarningAdmin(string message) => WriteEvent(36109, message);

        /// <summary>
        /// 6110 + 20000 = 26110 for the Operational warning; the highest ID in this group is its
        /// Admin warning, 36110.
        /// </summary>
        [Event(6110, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void StreamReaderUnknownError(string message) => WriteEvent(6110, message);

        [Event(26110, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void StreamReaderUnknownErrorWarning(string message) => WriteEvent(26110, message);

        [Event(16110, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void StreamReaderUnknownErrorErrorAdmin(string message) => WriteEvent(16110, message);

        [Event(36110, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void StreamReaderUnknownErrorWarningAdmin(string message) => WriteEvent(36110, message);

        /// <summary>
        /// InvalidXPathSyntaxWithFieldInfo takes base 6111, apart from plain InvalidXPathSyntax at
        /// 6009, so its Admin error is 16111 rather than 16009.
        /// </summary>
        [Event(6111, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidXPathSyntaxWithFieldInfo(string message) => WriteEvent(6111, message);

        [Event(26111, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidXPathSyntaxWithFieldInfoWarning(string message) => WriteEvent(26111, message);

        [Event(16111, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidXPathSyntaxWithFieldInfoErrorAdmin(string message) => WriteEvent(16111, message);

        [Event(36111, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidXPathSyntaxWithFieldInfoWarningAdmin(string message) => WriteEvent(36111, message);

        /// <summary>
        /// 6112 is the last base in the 6100 run, and its four IDs, 6112, 26112, 16112 and 36112,
        /// close that run.
        /// </summary>
        [Event(6112, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidXPathSyntaxWithStepInfo(string message) => WriteEvent(6112, message);

        [Event(26112, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidXPathSyntaxWithStepInfoWarning(string message) => WriteEvent(26112, message);

        [Event(16112, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidXPathSyntaxWithStepInfoErrorAdmin(string message) => WriteEvent(16112, message);

        [Event(36112, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidXPathSyntaxWithStepInfoWarningAdmin(string message) => WriteEvent(36112, message);

        /// <summary>
        /// The bases restart at 7000 for five consecutive groups through 7004, so their Admin
        /// errors fill 17000–17004 and their Admin warnings fill 37000–37004.
        /// </summary>
        [Event(7000, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NoTeamFound(string message) => WriteEvent(7000, message);

        [Event(27000, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NoTeamFoundWarning(string message) => WriteEvent(27000, message);

        [Event(17000, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NoTeamFoundErrorAdmin(string message) => WriteEvent(17000, message);

        [Event(37000, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NoTeamFoundWarningAdmin(string message) => WriteEvent(37000, message);

        /// <summary>
        /// 7001 + 10000 = 17001 for the Admin error. The level and channel still come from the
        /// attribute, not from the Team prefix the 7000 groups share.
        /// </summary>
        [Event(7001, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NoTeamMemberFound(string message) => WriteEvent(7001, message);

        [Event(27001, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NoTeamMemberFoundWarning(string message) => WriteEvent(27001, message);

        [Event(17001, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NoTeamMemberFoundErrorAdmin(string message) => WriteEvent(17001, message);

        [Event(37001, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NoTeamMemberFoundWarningAdmin(string message) => WriteEvent(37001, message);

        /// <summary>
        /// NoTeamRoleFound at 7002 keeps the same layout: Operational error 7002, Operational
        /// warning 27002, Admin error 17002, Admin warning 37002.
        /// </summary>
        [Event(7002, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NoTeamRoleFound(string message) => WriteEvent(7002, message);

        [Event(27002, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NoTeamRoleFoundWarning(string message) => WriteEvent(27002, message);

        [Event(17002, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NoTeamRoleFoundErrorAdmin(string message) => WriteEvent(17002, message);

        [Event(37002, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NoTeamRoleFoundWarningAdmin(string message) => WriteEvent(37002, message);

        /// <summary>
        /// The 7003 group takes the next consecutive base, so its Admin warning is 7003 + 30000 =
        /// 37003.
        /// </summary>
        [Event(7003, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidActionOnDeletedTeamMember(string message) => WriteEvent(7003, message);

        [Event(27003, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidActionOnDeletedTeamMemberWarning(string message) => WriteEvent(27003, message);

        [Event(17003, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidActionOnDeletedTeamMemberErrorAdmin(string message) => WriteEvent(17003, message);

        [Event(37003, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidActionOnDeletedTeamMemberWarningAdmin(string message) => WriteEvent(37003, message);

        /// <summary>
        /// 7004 is the last base declared here.
        /// </summary>
        [Event(7004, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NoTeamNameProvided(string message) => WriteEvent(7004, message);

        [Event(27004, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NoTeamNameProvidedWarning(string message) => WriteEvent(27004, message);

        [Event(17004, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NoTeamNameProvidedErrorAdmin(string message) => WriteEvent(17004, message);

        /// <summary>
        /// 37004 = 7004 + 30000 is the highest ID declared here, and it fits the 16-bit event ID
        /// that ETW uses, whose limit is 65535.
        /// </summary>
        [Event(37004, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NoTeamNameProvidedWarningAdmin(string message) => WriteEvent(37004, message);
    }
}
