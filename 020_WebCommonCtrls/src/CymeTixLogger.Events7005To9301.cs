/*
 * Defines EventSource events that do nothing but publish one caller-supplied string through
 * WriteEvent, with no other logic or shared state. Most conditions appear in four variants built
 * from one base ID N: Error on the Operational channel as N, Error on Admin as N+10000, Warning on
 * Operational as N+20000, and Warning on Admin as N+30000. Callers pick severity and channel only
 * by which method they call. The text is not reshaped, since the Message template is "{0}"
 * throughout. The ID in an attribute must equal the ID passed to WriteEvent and be unique within
 * the class, because EventSource matches writes to their attribute by that number.
 */
using System.Diagnostics.Tracing;

namespace WebCommonCtrls
{
    public sealed partial class CymeTixLogger : EventSource, IApplicationLogger
    {
        /// <summary>
        /// Base ID 7005 fixes this block's IDs: Error/Operational uses 7005 itself, and the
        /// variants below use 7005 + 20000 = 27005, 7005 + 10000 = 17005 and 7005 + 30000 = 37005.
        /// </summary>
        [Event(7005, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void TeamRoleAlreadyExists(string message) { WriteEvent(7005, message);}

        /// <summary>
        /// Warning sorts below Error in EventLevel, so a listener enabled at Warning level receives
        /// both 7005 and 27005. A listener enabled at Error level receives 7005 only.
        /// </summary>
        [Event(27005, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void TeamRoleAlreadyExistsWarning(string message) { WriteEvent(27005, message); }
        
        /// <summary>
        /// Only Channel differs from the 7005 event: the same text goes to the Admin channel under
        /// 17005 instead of the Operational channel under 7005.
        /// </summary>
        [Event(17005, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void TeamRoleAlreadyExistsErrorAdmin(string message) { WriteEvent(17005, message); }
        
        /// <summary>
        /// Both offsets are combined here: 7005 + 10000 + 20000 = 37005. For any base below 10000,
        /// the ten-thousands digit alone gives the variant: 0 is Error/Operational, 1 is
        /// Error/Admin, 2 is Warning/Operational and 3 is Warning/Admin.
        /// </summary>
        [Event(37005, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void TeamRoleAlreadyExistsWarningAdmin(string message) { WriteEvent(37005, message); }
        
        /// <summary>
        /// EventSource uses the method name as the event name. Renaming
        /// DemoteOrRemoveLastTeamManager changes the name consumers see, while ID 7006 stays the
        /// same.
        /// </summary>
        [Event(7006, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DemoteOrRemoveLastTeamManager(string message) {WriteEvent(7006, message);}

        [Event(27006, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DemoteOrRemoveLastTeamManagerWarning(string message) { WriteEvent(27006, message); }
        
        /// <summary>
        /// The parameter name message becomes the event's single payload field name. Renaming it
        /// changes the field name consumers read, but not the ID 17006.
        /// </summary>
        [Event(17006, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DemoteOrRemoveLastTeamManagerErrorAdmin(string message) { WriteEvent(17006, message); }
        
        [Event(37006, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DemoteOrRemoveLastTeamManagerWarningAdmin(string message) { WriteEvent(37006, message); }
        
        /// <summary>
        /// The template "{0}" renders the first payload value as the event text. For example,
        /// TeamAlreadyExists("x") produces event 7007 whose text is exactly "x".
        /// </summary>
        [Event(7007, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void TeamAlreadyExists(string message) {WriteEvent(7007, message);}

        [Event(27007, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void TeamAlreadyExistsWarning(string message) { WriteEvent(27007, message); }
        
        [Event(17007, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void TeamAlreadyExistsErrorAdmin(string message) { WriteEvent(17007, message); }
        
        [Event(37007, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void TeamAlreadyExistsWarningAdmin(string message) { WriteEvent(37007, message); }
        
        /// <summary>
        /// Nothing here checks that the condition occurred or that message has content. The method
        /// only forwards what the caller passes to WriteEvent under ID 7008.
        /// </summary>
        [Event(7008, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DuplicateTeamName(string message) {WriteEvent(7008, message);}

        [Event(27008, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DuplicateTeamNameWarning(string message) { WriteEvent(27008, message); }
        
        [Event(17008, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DuplicateTeamNameErrorAdmin(string message) { WriteEvent(17008, message); }
        
        [Event(37008, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DuplicateTeamNameWarningAdmin(string message) { WriteEvent(37008, message); }
        
        /// <summary>
        /// The WriteEvent(int, string) overload matches the method's single string parameter, so
        /// the payload written lines up with the layout EventSource derives from the signature.
        /// </summary>
        [Event(7009, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void ParticipantTeamSecurityRestriction(string message) {WriteEvent(7009, message);}

        [Event(27009, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void ParticipantTeamSecurityRestrictionWarning(string message) { WriteEvent(27009, message); }
        
        [Event(17009, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void ParticipantTeamSecurityRestrictionErrorAdmin(string message) { WriteEvent(17009, message); }
        
        [Event(37009, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void ParticipantTeamSecurityRestrictionWarningAdmin(string message) { WriteEvent(37009, message); }
        
        /// <summary>
        /// 7010 and 7011 stay separate events. If they shared an ID, a write could not be tied to
        /// one attribute, because EventSource looks events up by ID.
        /// </summary>
        [Event(7010, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DuplicateFilterName(string message) {WriteEvent(7010, message);}

        [Event(27010, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DuplicateFilterNameWarning(string message) { WriteEvent(27010, message); }
        
        [Event(17010, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DuplicateFilterNameErrorAdmin(string message) { WriteEvent(17010, message); }
        
        [Event(37010, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DuplicateFilterNameWarningAdmin(string message) { WriteEvent(37010, message); }
        
        [Event(7011, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DuplicateProfileName(string message) {WriteEvent(7011, message);}

        [Event(27011, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DuplicateProfileNameWarning(string message) { WriteEvent(27011, message); }
        
        [Event(17011, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DuplicateProfileNameErrorAdmin(string message) { WriteEvent(17011, message); }
        
        [Event(37011, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DuplicateProfileNameWarningAdmin(string message) { WriteEvent(37011, message); }
        
        /// <summary>
        /// 7012 is the last base in the 7000s here, and the next event jumps to 8000. A new base
        /// between them must also leave its +10000, +20000 and +30000 counterparts free; for
        /// example, 7013 would also take 17013, 27013 and 37013.
        /// </summary>
        [Event(7012, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void EmptyRoleName(string message) {WriteEvent(7012, message);}

        [Event(27012, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void EmptyRoleNameWarning(string message) { WriteEvent(27012, message); }
        
        [Event(17012, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void EmptyRoleNameErrorAdmin(string message) { WriteEvent(17012, message); }
        
        [Event(37012, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void EmptyRoleNameWarningAdmin(string message) { WriteEvent(37012, message); }
        
        /// <summary>
        /// The provided signal name is empty or null.
        /// </summary>
        [Event(8000, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void EmptySignalName(string message) {WriteEvent(8000, message);}

        /// <summary>
        /// The offset rule holds across the jump from 7012: 8000 + 20000 = 28000 is the Operational
        /// warning form.
        /// </summary>
        [Event(28000, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void EmptySignalNameWarning(string message) { WriteEvent(28000, message); }
        
        [Event(18000, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void EmptySignalNameErrorAdmin(string message) { WriteEvent(18000, message); }
        
        [Event(38000, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void EmptySignalNameWarningAdmin(string message) { WriteEvent(38000, message); }
        
        /// <summary>
        /// More than one signal with the same name was found.
        /// </summary>
        [Event(8001, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DuplicatedSignalName(string message) { WriteEvent(8001, message); }

        /// <summary>
        /// Consumers identify events by ID, not by method name. When a four-method block is copied,
        /// all four offsets must be kept exact, as in 28001 for base 8001.
        /// </summary>
        [Event(28001, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DuplicatedSignalNameWarning(string message) { WriteEvent(28001, message); }
        
        [Event(18001, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DuplicatedSignalNameErrorAdmin(string message) { WriteEvent(18001, message); }
        
        [Event(38001, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DuplicatedSignalNameWarningAdmin(string message) { WriteEvent(38001, message); }
        
        /// <summary>
        /// The derived IDs of 8002 and 8003 interleave with those of 8000 and 8001, so 18000 to
        /// 18003 are all Admin errors. A new 80xx base must be checked against all four ranges.
        /// </summary>
        [Event(8002, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NoSignalThrow(string message) { WriteEvent(8002, message); }

        [Event(28002, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NoSignalThrowWarning(string message) { WriteEvent(28002, message); }
        
        [Event(18002, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NoSignalThrowErrorAdmin(string message) { WriteEvent(18002, message); }
        
        [Event(38002, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NoSignalThrowWarningAdmin(string message) { WriteEvent(38002, message); }
        
        [Event(8003, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NoSignalCatch(string message) { WriteEvent(8003, message); }

        [Event(28003, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NoSignalCatchWarning(string message) { WriteEvent(28003, message); }
        
        [Event(18003, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NoSignalCatchErrorAdmin(string message) { WriteEvent(18003, message); }
        
        [Event(38003, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NoSignalCatchWarningAdmin(string message) { WriteEvent(38003, message); }
        
        /// <summary>
        /// After 8003 the next base is 8100, which leaves 8004 to 8099 unused. Its derived IDs
        /// 18100, 28100 and 38100 skip ahead by the same amount.
        /// </summary>
        [Event(8100, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NotificationServerConnectionDown(string message) { WriteEvent(8100, message); }

        [Event(28100, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NotificationServerConnectionDownWarning(string message) { WriteEvent(28100, message); }
        
        [Event(18100, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NotificationServerConnectionDownErrorAdmin(string message) { WriteEvent(18100, message); }
        
        /// <summary>
        /// 38100 = 8100 + 30000: the Warning/Admin form of the 8100 condition.
        /// </summary>
        [Event(38100, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NotificationServerConnectionDownWarningAdmin(string message) { WriteEvent(38100, message); }

        /// <summary>
        /// One or more of your fields does not have a parent form.
        /// </summary>
        [Event(9000, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void FieldWithNoForm(string message) { WriteEvent(9000, message); }

        /// <summary>
        /// 29000 = 9000 + 20000. Like the Error form, it writes only message.
        /// </summary>
        [Event(29000, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void FieldWithNoFormWarning(string message) { WriteEvent(29000, message); }
        
        [Event(19000, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void FieldWithNoFormErrorAdmin(string message) { WriteEvent(19000, message); }
        
        [Event(39000, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void FieldWithNoFormWarningAdmin(string message) { WriteEvent(39000, message); }

        /// <summary>
        /// 9200 starts a run of consecutive bases, 9200 to 9206. The gap after 9000 leaves 9001 to
        /// 9199 unused.
        /// </summary>
        [Event(9200, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NoLandingFriendlyNameProvided(string message) { WriteEvent(9200, message); }

        [Event(29200, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NoLandingFriendlyNameProvidedWarning(string message) { WriteEvent(29200, message); }
        
        [Event(19200, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NoLandingFriendlyNameProvidedErrorAdmin(string message) { WriteEvent(19200, message); }
        
        [Event(39200, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NoLandingFriendlyNameProvidedWarningAdmin(string message) { WriteEvent(39200, message); }
        
        [Event(9201, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NoLandingFound(string message) { WriteEvent(9201, message); }

        [Event(29201, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NoLandingFoundWarning(string message) { WriteEvent(29201, message); }
        
        [Event(19201, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NoLandingFoundErrorAdmin(string message) { WriteEvent(19201, message); }
        
        [Event(39201, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NoLandingFoundWarningAdmin(string message) { WriteEvent(39201, message); }
        
        /// <summary>
        /// Level here is Error. Changing it while keeping ID 9202 would change which level-filtered
        /// listeners receive the event, without changing the ID they see.
        /// </summary>
        [Event(9202, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidLandingID(string message) { WriteEvent(9202, message); }

        [Event(29202, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidLandingIDWarning(string message) { WriteEvent(29202, message); }
        
        [Event(19202, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidLandingIDErrorAdmin(string message) { WriteEvent(19202, message); }
        
        [Event(39202, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidLandingIDWarningAdmin(string message) { WriteEvent(39202, message); }
        
        [Event(9203, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DuplicateLandingFriendlyName(string message) { WriteEvent(9203, message); }

        [Event(29203, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DuplicateLandingFriendlyNameWarning(string message) { WriteEvent(29203, message); }
        
        [Event(19203, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DuplicateLandingFriendlyNameErrorAdmin(string message) { WriteEvent(19203, message); }
        
        [Event(39203, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DuplicateLandingFriendlyNameWarningAdmin(string message) { WriteEvent(39203, message); }
        
        /// <summary>
        /// 9203 and 9204 have the same shape and differ only in name and ID. The only thing that
        /// selects the condition is which method the caller invokes.
        /// </summary>
        [Event(9204, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DuplicateLandingName(string message) { WriteEvent(9204, message); }

        [Event(29204, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DuplicateLandingNameWarning(string message) { WriteEvent(29204, message); }
        
        [Event(19204, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DuplicateLandingNameErrorAdmin(string message) { WriteEvent(19204, message); }
        
        [Event(39204, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DuplicateLandingNameWarningAdmin(string message) { WriteEvent(39204, message); }
        
        [Event(9205, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NoLandingNameProvided(string message) { WriteEvent(9205, message); }

        [Event(29205, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NoLandingNameProvidedWarning(string message) { WriteEvent(29205, message); }
        
        [Event(19205, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NoLandingNameProvidedErrorAdmin(string message) { WriteEvent(19205, message); }
        
        [Event(39205, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NoLandingNameProvidedWarningAdmin(string message) { WriteEvent(39205, message); }
        
        /// <summary>
        /// 9206 ends the 92xx run. Its four IDs 9206, 19206, 29206 and 39206 close that block.
        /// </summary>
        [Event(9206, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NoLandingTypeProvided(string message) { WriteEvent(9206, message); }

        [Event(29206, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NoLandingTypeProvidedWarning(string message) { WriteEvent(29206, message); }
        
        [Event(19206, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NoLandingTypeProvidedErrorAdmin(string message) { WriteEvent(19206, message); }
        
        [Event(39206, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NoLandingTypeProvidedWarningAdmin(string message) { WriteEvent(39206, message); }
        /// <summary>
        /// Base 9300 begins the next run, and 9301 follows with the same offset scheme.
        /// </summary>
        [Event(9300, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void ValueRequired(string message) { WriteEvent(9300, message); }

        [Event(29300, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void ValueRequiredWarning(string message) { WriteEvent(29300, message); }
        
        [Event(19300, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void ValueRequiredErrorAdmin(string message) { WriteEvent(19300, message); }
        
        [Event(39300, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void ValueRequiredWarningAdmin(string message) { WriteEvent(39300, message); }
        /// <summary>
        /// This is the Error/Operational form of 9301. Its Warning/Admin counterpart, 39301, is
        /// declared as ValueDoesNotFallWithinRangeWarningAdmin in the same class.
        /// </summary>
        [Event(9301, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void ValueDoesNotFallWithinRange(string message) { WriteEvent(9301, message); }

        [Event(29301, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void ValueDoesNotFallWithinRangeWarning(string message) { WriteEvent(29301, message); }
        
        /// <summary>
        /// 19301 = 9301 + 10000: the Admin-channel Error form of the range condition.
        /// </summary>
        [Event(19301, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void ValueDoesNotFallWithinRangeErrorAdmin(string message) { WriteEvent(19301, message); }
    }
}
