/*
 * The same EventSource continues here with one-line event methods for the bases 4117 to 4123 and
 * 5000 to 5015, using the same offsets: N is Error on Operational, N+20000 is Warning on
 * Operational, N+10000 is Error on Admin and N+30000 is Warning on Admin. Each method hands its
 * string straight to WriteEvent under its fixed id, and the "{0}" template makes that string the
 * whole message. Base 5015 appears only in its two Operational forms. The methods keep no state
 * and need no particular call order.
 */
using System.Diagnostics.Tracing;

namespace WebCommonCtrls
{
    public sealed partial class CymeTixLogger : EventSource, IApplicationLogger
    {
        /// <summary>
        /// 4117 is the base, at Error on Operational. The one-line body calls the same inherited
        /// EventSource.WriteEvent that the other part reaches through "this.", so it logs the same
        /// way.
        /// </summary>
        [Event(4117, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void FailedToGeneratePage(string message) { WriteEvent(4117, message); }

        /// <summary>
        /// 24117 is 4117 plus 20000, Warning on Operational.
        /// </summary>
        [Event(24117, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void FailedToGeneratePageWarning(string message) { WriteEvent(24117, message); }

        /// <summary>
        /// 13603-style offset: 14117 is 4117 plus 10000, Error on Admin.
        /// </summary>
        [Event(14117, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void FailedToGeneratePageErrorAdmin(string message) { WriteEvent(14117, message); }

        /// <summary>
        /// 34117 is 4117 plus 30000, Warning on Admin.
        /// </summary>
        [Event(34117, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void FailedToGeneratePageWarningAdmin(string message) { WriteEvent(34117, message); }

        /// <summary>
        /// Base 4118, Error/Operational. A listener at EventLevel.Error receives 4118 and 14118 but
        /// not 24118 or 34118.
        /// </summary>
        [Event(4118, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InstancesWithDeletedStepExist(string message) { WriteEvent(4118, message); }

        /// <summary>
        /// 24118, the Warning/Operational form of 4118.
        /// </summary>
        [Event(24118, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InstancesWithDeletedStepExistWarning(string message) { WriteEvent(24118, message); }

        [Event(14118, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InstancesWithDeletedStepExistErrorAdmin(string message) { WriteEvent(14118, message); }

        [Event(34118, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InstancesWithDeletedStepExistWarningAdmin(string message) { WriteEvent(34118, message); }

        /// <summary>
        /// Base 4119, Error/Operational, with companions 24119, 14119 and 34119.
        /// </summary>
        [Event(4119, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DeleteStepsWithInstances(string message) { WriteEvent(4119, message); }

        [Event(24119, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DeleteStepsWithInstancesWarning(string message) { WriteEvent(24119, message); }

        [Event(14119, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DeleteStepsWithInstancesErrorAdmin(string message) { WriteEvent(14119, message); }

        [Event(34119, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DeleteStepsWithInstancesWarningAdmin(string message) { WriteEvent(34119, message); }

        /// <summary>
        /// Base 4120, Error/Operational. The event holds only the caller's text, so any detail of a
        /// failure must be put into that string.
        /// </summary>
        [Event(4120, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void ErrorOccurredDuringDownload(string message) { WriteEvent(4120, message); }

        [Event(24120, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void ErrorOccurredDuringDownloadWarning(string message) { WriteEvent(24120, message); }

        [Event(14120, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void ErrorOccurredDuringDownloadErrorAdmin(string message) { WriteEvent(14120, message); }

        [Event(34120, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void ErrorOccurredDuringDownloadWarningAdmin(string message) { WriteEvent(34120, message); }

        /// <summary>
        /// Base 4121, Error/Operational, with companions 24121, 14121 and 34121.
        /// </summary>
        [Event(4121, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void LookupRulesCopiedButDisabled(string message) { WriteEvent(4121, message); }

        [Event(24121, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void LookupRulesCopiedButDisabledWarning(string message) { WriteEvent(24121, message); }

        [Event(14121, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void LookupRulesCopiedButDisabledErrorAdmin(string message) { WriteEvent(14121, message); }

        [Event(34121, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void LookupRulesCopiedButDisabledWarningAdmin(string message) { WriteEvent(34121, message); }

        /// <summary>
        /// Base 4122, Error/Operational. Its Admin forms are 14122 and 34122.
        /// </summary>
        [Event(4122, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidTeams(string message) { WriteEvent(4122, message); }

        [Event(24122, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidTeamsWarning(string message) { WriteEvent(24122, message); }

        [Event(14122, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidTeamsErrorAdmin(string message) { WriteEvent(14122, message); }

        [Event(34122, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidTeamsWarningAdmin(string message) { WriteEvent(34122, message); }

        /// <summary>
        /// Base 4123, the last of the 4100 block in this part, at Error on Operational.
        /// </summary>
        [Event(4123, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void FailedToGetFile(string message) { WriteEvent(4123, message); }

        [Event(24123, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void FailedToGetFileWarning(string message) { WriteEvent(24123, message); }

        [Event(14123, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void FailedToGetFileErrorAdmin(string message) { WriteEvent(14123, message); }

        /// <summary>
        /// 34123 is 4123 plus 30000, Warning on Admin.
        /// </summary>
        [Event(34123, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void FailedToGetFileWarningAdmin(string message) { WriteEvent(34123, message); }

        /// <summary>
        /// 5000 begins another block of bases. The offsets are unchanged, giving 25000, 15000 and
        /// 35000 for its other three forms.
        /// </summary>
        [Event(5000, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void LicenseFingerprintMismatch(string message) { WriteEvent(5000, message); }

        /// <summary>
        /// 25000 is 5000 plus 20000, Warning on Operational.
        /// </summary>
        [Event(25000, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void LicenseFingerprintMismatchWarning(string message) { WriteEvent(25000, message); }

        /// <summary>
        /// 15000 is 5000 plus 10000, Error on Admin.
        /// </summary>
        [Event(15000, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void LicenseFingerprintMismatchErrorAdmin(string message) { WriteEvent(15000, message); }

        /// <summary>
        /// 35000 is 5000 plus 30000, Warning on Admin.
        /// </summary>
        [Event(35000, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void LicenseFingerprintMismatchWarningAdmin(string message) { WriteEvent(35000, message); }

        /// <summary>
        /// Base 5001, Error/Operational. A listener at EventLevel.Warning receives 5001, 25001,
        /// 15001 and 35001, and one at EventLevel.Error receives only 5001 and 15001.
        /// </summary>
        [Event(5001, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void LicenseExpired(string message) { WriteEvent(5001, message); }

        [Event(25001, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void LicenseExpiredWarning(string message) { WriteEvent(25001, message); }

        [Event(15001, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void LicenseExpiredErrorAdmin(string message) { WriteEvent(15001, message); }

        [Event(35001, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void LicenseExpiredWarningAdmin(string message) { WriteEvent(35001, message); }

        /// <summary>
        /// Base 5002, Error/Operational, with companions 25002, 15002 and 35002.
        /// </summary>
        [Event(5002, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void LicenseFileNotFound(string message) { WriteEvent(5002, message); }

        [Event(25002, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void LicenseFileNotFoundWarning(string message) { WriteEvent(25002, message); }

        [Event(15002, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void LicenseFileNotFoundErrorAdmin(string message) { WriteEvent(15002, message); }

        [Event(35002, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void LicenseFileNotFoundWarningAdmin(string message) { WriteEvent(35002, message); }

        /// <summary>
        /// Base 5003, Error/Operational. The method does not look at any path; a path appears in
        /// the log only if the caller's text contains it.
        /// </summary>
        [Event(5003, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void LicenseFileNotAtPath(string message) { WriteEvent(5003, message); }

        [Event(25003, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void LicenseFileNotAtPathWarning(string message) { WriteEvent(25003, message); }

        [Event(15003, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void LicenseFileNotAtPathErrorAdmin(string message) { WriteEvent(15003, message); }

        [Event(35003, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void LicenseFileNotAtPathWarningAdmin(string message) { WriteEvent(35003, message); }

        /// <summary>
        /// Base 5004, Error/Operational, with companions 25004, 15004 and 35004.
        /// </summary>
        [Event(5004, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void MaxDemoSubmissions(string message) { WriteEvent(5004, message); }

        [Event(25004, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void MaxDemoSubmissionsWarning(string message) { WriteEvent(25004, message); }

        [Event(15004, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void MaxDemoSubmissionsErrorAdmin(string message) { WriteEvent(15004, message); }

        [Event(35004, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void MaxDemoSubmissionsWarningAdmin(string message) { WriteEvent(35004, message); }

        /// <summary>
        /// Base 5005, Error/Operational. Adding a new id nearby means picking an unused base and
        /// checking that none of its three offsets clashes with an existing event.
        /// </summary>
        [Event(5005, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void ClassicUnsupported(string message) { WriteEvent(5005, message); }

        [Event(25005, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void ClassicUnsupportedWarning(string message) { WriteEvent(25005, message); }

        [Event(15005, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void ClassicUnsupportedErrorAdmin(string message) { WriteEvent(15005, message); }

        [Event(35005, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void ClassicUnsupportedWarningAdmin(string message) { WriteEvent(35005, message); }

        /// <summary>
        /// Base 5006, Error/Operational, with companions 25006, 15006 and 35006.
        /// </summary>
        [Event(5006, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void LFServerNotLicensed(string message) { WriteEvent(5006, message); }

        [Event(25006, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void LFServerNotLicensedWarning(string message) { WriteEvent(25006, message); }

        [Event(15006, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void LFServerNotLicensedErrorAdmin(string message) { WriteEvent(15006, message); }

        [Event(35006, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void LFServerNotLicensedWarningAdmin(string message) { WriteEvent(35006, message); }

        /// <summary>
        /// Base 5007, Error/Operational. The event carries no version fields of its own; any
        /// versions must be in the message.
        /// </summary>
        [Event(5007, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NewerLFServerVersionRequired(string message) { WriteEvent(5007, message); }

        [Event(25007, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NewerLFServerVersionRequiredWarning(string message) { WriteEvent(25007, message); }

        [Event(15007, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NewerLFServerVersionRequiredErrorAdmin(string message) { WriteEvent(15007, message); }

        [Event(35007, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NewerLFServerVersionRequiredWarningAdmin(string message) { WriteEvent(35007, message); }

        /// <summary>
        /// Base 5008, Error/Operational, with companions 25008, 15008 and 35008.
        /// </summary>
        [Event(5008, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidVersionFormat(string message) { WriteEvent(5008, message); }

        [Event(25008, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidVersionFormatWarning(string message) { WriteEvent(25008, message); }

        [Event(15008, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidVersionFormatErrorAdmin(string message) { WriteEvent(15008, message); }

        [Event(35008, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidVersionFormatWarningAdmin(string message) { WriteEvent(35008, message); }

        /// <summary>
        /// Base 5009, Error/Operational. Its Admin forms are 15009 and 35009.
        /// </summary>
        [Event(5009, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidLicenseVersion(string message) { WriteEvent(5009, message); }

        [Event(25009, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidLicenseVersionWarning(string message) { WriteEvent(25009, message); }

        [Event(15009, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidLicenseVersionErrorAdmin(string message) { WriteEvent(15009, message); }

        [Event(35009, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidLicenseVersionWarningAdmin(string message) { WriteEvent(35009, message); }

        /// <summary>
        /// Base 5010, Error/Operational, with companions 25010, 15010 and 35010.
        /// </summary>
        [Event(5010, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NotFullNamedUser(string message) { WriteEvent(5010, message); }

        [Event(25010, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NotFullNamedUserWarning(string message) { WriteEvent(25010, message); }

        [Event(15010, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NotFullNamedUserErrorAdmin(string message) { WriteEvent(15010, message); }

        [Event(35010, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NotFullNamedUserWarningAdmin(string message) { WriteEvent(35010, message); }

        /// <summary>
        /// Base 5011, Error/Operational. The name is used as it stands; the method only forwards
        /// the text.
        /// </summary>
        [Event(5011, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void UnauthorizedLfdsUser(string message) { WriteEvent(5011, message); }

        [Event(25011, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void UnauthorizedLfdsUserWarning(string message) { WriteEvent(25011, message); }

        [Event(15011, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void UnauthorizedLfdsUserErrorAdmin(string message) { WriteEvent(15011, message); }

        [Event(35011, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void UnauthorizedLfdsUserWarningAdmin(string message) { WriteEvent(35011, message); }

        /// <summary>
        /// Base 5012, Error/Operational, with companions 25012, 15012 and 35012.
        /// </summary>
        [Event(5012, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void LFDSServiceAccountNotFound(string message) { WriteEvent(5012, message); }

        [Event(25012, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void LFDSServiceAccountNotFoundWarning(string message) { WriteEvent(25012, message); }

        [Event(15012, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void LFDSServiceAccountNotFoundErrorAdmin(string message) { WriteEvent(15012, message); }

        [Event(35012, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void LFDSServiceAccountNotFoundWarningAdmin(string message) { WriteEvent(35012, message); }

        /// <summary>
        /// Base 5013, Error/Operational. The Warning/Operational form below is 5013 plus 20000,
        /// which is 25013.
        /// </summary>
        [Event(5013, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void UserNotPartOfAuthorizedGroup(string message) { WriteEvent(5013, message); }

        [Event(25013, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void UserNotPartOfAuthorizedGroupWarning(string message) { WriteEvent(25013, message); }

        [Event(15013, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void UserNotPartOfAuthorizedGroupErrorAdmin(string message) { WriteEvent(15013, message); }

        [Event(35013, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void UserNotPartOfAuthorizedGroupWarningAdmin(string message) { WriteEvent(35013, message); }

        /// <summary>
        /// Base 5014, Error/Operational, with companions 25014, 15014 and 35014.
        /// </summary>
        [Event(5014, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void LFDSNoSigningKey(string message) { WriteEvent(5014, message); }

        [Event(25014, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void LFDSNoSigningKeyWarning(string message) { WriteEvent(25014, message); }

        [Event(15014, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void LFDSNoSigningKeyErrorAdmin(string message) { WriteEvent(15014, message); }

        /// <summary>
        /// 35014 is 5014 plus 30000, the largest id in this part, and still below ETW's 65535 limit
        /// for event ids.
        /// </summary>
        [Event(35014, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void LFDSNoSigningKeyWarningAdmin(string message) { WriteEvent(35014, message); }

        /// <summary>
        /// 5015 is the last base, at Error on Operational. Its only companion here is the
        /// Warning/Operational form, 25015.
        /// </summary>
        [Event(5015, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InitialSysAdminNotInGroupWithAccess(string message) { WriteEvent(5015, message); }

        /// <summary>
        /// 25015 is 5015 plus 20000. An Admin form for 5015 would use 15015 or 35015, which no
        /// event here takes.
        /// </summary>
        [Event(25015, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InitialSysAdminNotInGroupWithAccessWarning(string message) { WriteEvent(25015, message); }
    }
}
