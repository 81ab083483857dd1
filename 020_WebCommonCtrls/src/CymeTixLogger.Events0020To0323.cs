/*
 * Defines event methods of an EventSource-based application logger, each writing one string
 * message under a fixed event id. Most conditions come in four forms that share their last three
 * digits. The plain id is an Error on the Operational channel, 20000 plus it a Warning on
 * Operational, 10000 plus it an Error on Admin, and 30000 plus it a Warning on Admin. Every method
 * passes its message straight to WriteEvent with the same id its Event attribute carries. The
 * attribute's "{0}" template renders that string as the whole event text.
 */
using System.Diagnostics.Tracing;
using WebCommonCtrls;

namespace WebCommonCtrls
{
    public sealed partial class CymeTixLogger : EventSource, IApplicationLogger
    {
        /// <summary>
        /// Admin-channel warning for condition 20: 30000 + 20 = 30020.
        /// </summary>
        [Event(30020, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void AccountExpiredButSaveDraftWarningAdmin(string message)
        {
            // This id must stay equal to the attribute's 30020, since EventSource matches the
            // method to its event metadata by that number.
            WriteEvent(30020, message);
        }

        /// <summary>
        /// Base form of condition 21, an Error on the Operational channel with the bare id 21.
        /// </summary>
        [Event(21, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void ParticipantWithNoLicense(string message)
        {
            // Same id as the attribute; the message string is the single payload that "{0}"
            // renders.
            WriteEvent(21, message);
        }

        /// <summary>
        /// Operational warning for 21: 20000 + 21 = 20021.
        /// </summary>
        [Event(20021, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void ParticipantWithNoLicenseWarning(string message)
        {
            WriteEvent(20021, message);
        }
        /// <summary>
        /// Admin error for 21: 10000 + 21 = 10021.
        /// </summary>
        [Event(10021, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void ParticipantWithNoLicenseErrorAdmin(string message)
        {
            WriteEvent(10021, message);
        }
        /// <summary>
        /// Admin warning for 21: 30000 + 21 = 30021. A listener enabled only at EventLevel.Error
        /// receives the 21 and 10021 forms, but not this one or 20021.
        /// </summary>
        [Event(30021, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void ParticipantWithNoLicenseWarningAdmin(string message)
        {
            WriteEvent(30021, message);
        }

        /// <summary>
        /// Condition 300, base Error on Operational; the next three methods reuse 300 with the
        /// offsets 20000, 10000 and 30000.
        /// </summary>
        [Event(300, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void InvalidUri(string message)
        {
            // Writes event 300 with the message as its only payload; the argument has to equal the
            // attribute's id.
            WriteEvent(300, message);
        }

        /// <summary>
        /// 20300 = 20000 + 300, a Warning on Operational.
        /// </summary>
        [Event(20300, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void InvalidUriWarning(string message)
        {
            WriteEvent(20300, message);
        }
        /// <summary>
        /// 10300 = 10000 + 300, an Error on Admin.
        /// </summary>
        [Event(10300, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void InvalidUriErrorAdmin(string message)
        {
            WriteEvent(10300, message);
        }
        /// <summary>
        /// 30300 = 30000 + 300, a Warning on Admin.
        /// </summary>
        [Event(30300, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void InvalidUriWarningAdmin(string message)
        {
            WriteEvent(30300, message);
        }

        /// <summary>
        /// Condition 302, base Error on Operational. Event ids must be unique across the whole
        /// EventSource, so a new condition needs a fresh three-digit number and all four offset
        /// ids.
        /// </summary>
        [Event(302, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoSuchVersion(string message)
        {
            WriteEvent(302, message);
        }

        /// <summary>
        /// Operational warning for 302, id 20302.
        /// </summary>
        [Event(20302, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoSuchVersionWarning(string message)
        {
            WriteEvent(20302, message);
        }
        /// <summary>
        /// Admin error for 302, id 10302.
        /// </summary>
        [Event(10302, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoSuchVersionErrorAdmin(string message)
        {
            WriteEvent(10302, message);
        }
        /// <summary>
        /// Admin warning for 302, id 30302.
        /// </summary>
        [Event(30302, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoSuchVersionWarningAdmin(string message)
        {
            WriteEvent(30302, message);
        }

        /// <summary>
        /// Condition 303, base Error on Operational with id 303.
        /// </summary>
        [Event(303, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoFormName(string message)
        {
            WriteEvent(303, message);
        }

        /// <summary>
        /// Warning form on Operational: 20000 + 303.
        /// </summary>
        [Event(20303, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoFormNameWarning(string message)
        {
            WriteEvent(20303, message);
        }
        /// <summary>
        /// Error form on Admin: 10000 + 303.
        /// </summary>
        [Event(10303, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoFormNameErrorAdmin(string message)
        {
            WriteEvent(10303, message);
        }
        /// <summary>
        /// Warning form on Admin: 30000 + 303.
        /// </summary>
        [Event(30303, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoFormNameWarningAdmin(string message)
        {
            WriteEvent(30303, message);
        }

        /// <summary>
        /// Condition 304, Operational error. Renumbering any of its four methods means changing the
        /// attribute and the WriteEvent argument together.
        /// </summary>
        [Event(304, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void DuplicateFormName(string message)
        {
            WriteEvent(304, message);
        }

        /// <summary>
        /// 20304, the Operational warning of 304.
        /// </summary>
        [Event(20304, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void DuplicateFormNameWarning(string message)
        {
            WriteEvent(20304, message);
        }
        /// <summary>
        /// 10304, the Admin error of 304.
        /// </summary>
        [Event(10304, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void DuplicateFormNameErrorAdmin(string message)
        {
            WriteEvent(10304, message);
        }
        /// <summary>
        /// 30304, the Admin warning of 304.
        /// </summary>
        [Event(30304, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void DuplicateFormNameWarningAdmin(string message)
        {
            WriteEvent(30304, message);
        }

        /// <summary>
        /// Condition 305 in its base Error form on Operational.
        /// </summary>
        [Event(305, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void DuplicateFriendlyName(string message)
        {
            WriteEvent(305, message);
        }

        /// <summary>
        /// Operational warning: 20305.
        /// </summary>
        [Event(20305, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void DuplicateFriendlyNameWarning(string message)
        {
            WriteEvent(20305, message);
        }
        /// <summary>
        /// Admin error: 10305.
        /// </summary>
        [Event(10305, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void DuplicateFriendlyNameErrorAdmin(string message)
        {
            WriteEvent(10305, message);
        }
        /// <summary>
        /// Admin warning: 30305.
        /// </summary>
        [Event(30305, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void DuplicateFriendlyNameWarningAdmin(string message)
        {
            WriteEvent(30305, message);
        }

        /// <summary>
        /// Condition 306. As in every method here, Message "{0}" makes the caller's string the
        /// entire event text.
        /// </summary>
        [Event(306, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void HoneyPotCapture(string message)
        {
            WriteEvent(306, message);
        }

        /// <summary>
        /// Warning on Operational for 306, id 20306.
        /// </summary>
        [Event(20306, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void HoneyPotCaptureWarning(string message)
        {
            WriteEvent(20306, message);
        }
        /// <summary>
        /// Error on Admin for 306, id 10306.
        /// </summary>
        [Event(10306, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void HoneyPotCaptureErrorAdmin(string message)
        {
            WriteEvent(10306, message);
        }
        /// <summary>
        /// Warning on Admin for 306, id 30306.
        /// </summary>
        [Event(30306, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void HoneyPotCaptureWarningAdmin(string message)
        {
            WriteEvent(30306, message);
        }

        /// <summary>
        /// Condition 307, base Error on Operational with id 307.
        /// </summary>
        [Event(307, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoBpName(string message)
        {
            WriteEvent(307, message);
        }

        /// <summary>
        /// Its Operational warning, 20000 + 307 = 20307.
        /// </summary>
        [Event(20307, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoBpNameWarning(string message)
        {
            WriteEvent(20307, message);
        }
        /// <summary>
        /// Its Admin error, 10000 + 307 = 10307.
        /// </summary>
        [Event(10307, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoBpNameErrorAdmin(string message)
        {
            WriteEvent(10307, message);
        }
        /// <summary>
        /// Its Admin warning, 30000 + 307 = 30307.
        /// </summary>
        [Event(30307, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoBpNameWarningAdmin(string message)
        {
            WriteEvent(30307, message);
        }

        /// <summary>
        /// Condition 308 in the base Error form on Operational.
        /// </summary>
        [Event(308, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void PageExpired(string message)
        {
            WriteEvent(308, message);
        }

        /// <summary>
        /// 20308: Warning, Operational.
        /// </summary>
        [Event(20308, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void PageExpiredWarning(string message)
        {
            WriteEvent(20308, message);
        }
        /// <summary>
        /// 10308: Error, Admin.
        /// </summary>
        [Event(10308, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void PageExpiredErrorAdmin(string message)
        {
            WriteEvent(10308, message);
        }
        /// <summary>
        /// 30308: Warning, Admin.
        /// </summary>
        [Event(30308, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void PageExpiredWarningAdmin(string message)
        {
            WriteEvent(30308, message);
        }

        /// <summary>
        /// Condition 309, base Error on Operational. The level decides which listeners see an
        /// event, while the channel decides which event log channel it is written to.
        /// </summary>
        [Event(309, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoBpFound(string message)
        {
            WriteEvent(309, message);
        }

        /// <summary>
        /// Warning copy on Operational, 20309.
        /// </summary>
        [Event(20309, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoBpFoundWarning(string message)
        {
            WriteEvent(20309, message);
        }
        /// <summary>
        /// Error copy on Admin, 10309.
        /// </summary>
        [Event(10309, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoBpFoundErrorAdmin(string message)
        {
            WriteEvent(10309, message);
        }
        /// <summary>
        /// Warning copy on Admin, 30309.
        /// </summary>
        [Event(30309, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoBpFoundWarningAdmin(string message)
        {
            WriteEvent(30309, message);
        }

        /// <summary>
        /// Condition 310, base Error on Operational.
        /// </summary>
        [Event(310, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoFormFound(string message)
        {
            WriteEvent(310, message);
        }

        /// <summary>
        /// 20000 + 310 = 20310, Operational warning.
        /// </summary>
        [Event(20310, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoFormFoundWarning(string message)
        {
            WriteEvent(20310, message);
        }
        /// <summary>
        /// 10000 + 310 = 10310, Admin error.
        /// </summary>
        [Event(10310, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoFormFoundErrorAdmin(string message)
        {
            WriteEvent(10310, message);
        }
        /// <summary>
        /// 30000 + 310 = 30310, Admin warning.
        /// </summary>
        [Event(30310, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoFormFoundWarningAdmin(string message)
        {
            WriteEvent(30310, message);
        }

        /// <summary>
        /// Condition 311, base Error on Operational with id 311.
        /// </summary>
        [Event(311, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoStartingFormFound(string message)
        {
            WriteEvent(311, message);
        }

        /// <summary>
        /// Operational warning for 311 with id 20311.
        /// </summary>
        [Event(20311, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoStartingFormFoundWarning(string message)
        {
            WriteEvent(20311, message);
        }
        /// <summary>
        /// Admin error for 311 with id 10311.
        /// </summary>
        [Event(10311, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoStartingFormFoundErrorAdmin(string message)
        {
            WriteEvent(10311, message);
        }
        /// <summary>
        /// Admin warning for 311 with id 30311.
        /// </summary>
        [Event(30311, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoStartingFormFoundWarningAdmin(string message)
        {
            WriteEvent(30311, message);
        }

        /// <summary>
        /// Condition 313, base Error on Operational with id 313.
        /// </summary>
        [Event(313, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoSubmissionFound(string message)
        {
            WriteEvent(313, message);
        }

        /// <summary>
        /// 20313, its Operational warning.
        /// </summary>
        [Event(20313, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoSubmissionFoundWarning(string message)
        {
            WriteEvent(20313, message);
        }
        /// <summary>
        /// 10313, its Admin error.
        /// </summary>
        [Event(10313, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoSubmissionFoundErrorAdmin(string message)
        {
            WriteEvent(10313, message);
        }
        /// <summary>
        /// 30313, its Admin warning.
        /// </summary>
        [Event(30313, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoSubmissionFoundWarningAdmin(string message)
        {
            WriteEvent(30313, message);
        }

        /// <summary>
        /// Condition 314 in the base Error form; each of its four methods passes only the message,
        /// with no further payload.
        /// </summary>
        [Event(314, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void UnableToRetrieveSubmission(string message)
        {
            WriteEvent(314, message);
        }

        /// <summary>
        /// Operational warning, 20000 + 314.
        /// </summary>
        [Event(20314, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void UnableToRetrieveSubmissionWarning(string message)
        {
            WriteEvent(20314, message);
        }
        /// <summary>
        /// Admin error, 10000 + 314.
        /// </summary>
        [Event(10314, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void UnableToRetrieveSubmissionErrorAdmin(string message)
        {
            WriteEvent(10314, message);
        }
        /// <summary>
        /// Admin warning, 30000 + 314.
        /// </summary>
        [Event(30314, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void UnableToRetrieveSubmissionWarningAdmin(string message)
        {
            WriteEvent(30314, message);
        }

        /// <summary>
        /// Condition 315, base Error on Operational.
        /// </summary>
        [Event(315, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoProcessFoundByForm(string message)
        {
            WriteEvent(315, message);
        }

        /// <summary>
        /// Id 20315: the Warning form on Operational.
        /// </summary>
        [Event(20315, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoProcessFoundByFormWarning(string message)
        {
            WriteEvent(20315, message);
        }
        /// <summary>
        /// Id 10315: the Error form on Admin.
        /// </summary>
        [Event(10315, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoProcessFoundByFormErrorAdmin(string message)
        {
            WriteEvent(10315, message);
        }
        /// <summary>
        /// Id 30315: the Warning form on Admin.
        /// </summary>
        [Event(30315, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoProcessFoundByFormWarningAdmin(string message)
        {
            WriteEvent(30315, message);
        }

        /// <summary>
        /// Condition 316, base Error on Operational with id 316.
        /// </summary>
        [Event(316, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void NotRootProcess(string message)
        {
            WriteEvent(316, message);
        }

        /// <summary>
        /// Operational warning: 20316.
        /// </summary>
        [Event(20316, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void NotRootProcessWarning(string message)
        {
            WriteEvent(20316, message);
        }
        /// <summary>
        /// Admin error: 10316.
        /// </summary>
        [Event(10316, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void NotRootProcessErrorAdmin(string message)
        {
            WriteEvent(10316, message);
        }
        /// <summary>
        /// Admin warning: 30316.
        /// </summary>
        [Event(30316, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void NotRootProcessWarningAdmin(string message)
        {
            WriteEvent(30316, message);
        }

        /// <summary>
        /// Condition 317 in its base Error form on Operational.
        /// </summary>
        [Event(317, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void UnableToReadXml(string message)
        {
            WriteEvent(317, message);
        }

        /// <summary>
        /// Warning on Operational, 20317.
        /// </summary>
        [Event(20317, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void UnableToReadXmlWarning(string message)
        {
            WriteEvent(20317, message);
        }
        /// <summary>
        /// Error on Admin, 10317.
        /// </summary>
        [Event(10317, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void UnableToReadXmlErrorAdmin(string message)
        {
            WriteEvent(10317, message);
        }
        /// <summary>
        /// Warning on Admin, 30317.
        /// </summary>
        [Event(30317, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void UnableToReadXmlWarningAdmin(string message)
        {
            WriteEvent(30317, message);
        }

        /// <summary>
        /// Condition 318, base Error on Operational with id 318.
        /// </summary>
        [Event(318, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoUserWithSID(string message)
        {
            WriteEvent(318, message);
        }

        /// <summary>
        /// 20000 + 318 = 20318, a Warning on Operational.
        /// </summary>
        [Event(20318, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoUserWithSIDWarning(string message)
        {
            WriteEvent(20318, message);
        }
        /// <summary>
        /// 10000 + 318 = 10318, an Error on Admin.
        /// </summary>
        [Event(10318, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoUserWithSIDErrorAdmin(string message)
        {
            WriteEvent(10318, message);
        }
        /// <summary>
        /// 30000 + 318 = 30318, a Warning on Admin.
        /// </summary>
        [Event(30318, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoUserWithSIDWarningAdmin(string message)
        {
            WriteEvent(30318, message);
        }

        /// <summary>
        /// Condition 319, base Error on Operational.
        /// </summary>
        [Event(319, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoProcessFoundByInstance(string message)
        {
            WriteEvent(319, message);
        }

        /// <summary>
        /// Operational warning with id 20319.
        /// </summary>
        [Event(20319, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoProcessFoundByInstanceWarning(string message)
        {
            WriteEvent(20319, message);
        }
        /// <summary>
        /// Admin error with id 10319.
        /// </summary>
        [Event(10319, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoProcessFoundByInstanceErrorAdmin(string message)
        {
            WriteEvent(10319, message);
        }
        /// <summary>
        /// Admin warning with id 30319.
        /// </summary>
        [Event(30319, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoProcessFoundByInstanceWarningAdmin(string message)
        {
            WriteEvent(30319, message);
        }

        /// <summary>
        /// Condition 320, base Error on Operational with id 320.
        /// </summary>
        [Event(320, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoMainInstanceFoundBySubmission(string message)
        {
            WriteEvent(320, message);
        }

        /// <summary>
        /// Its Warning form on Operational, 20320.
        /// </summary>
        [Event(20320, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoMainInstanceFoundBySubmissionWarning(string message)
        {
            WriteEvent(20320, message);
        }
        /// <summary>
        /// Its Error form on Admin, 10320.
        /// </summary>
        [Event(10320, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoMainInstanceFoundBySubmissionErrorAdmin(string message)
        {
            WriteEvent(10320, message);
        }
        /// <summary>
        /// Its Warning form on Admin, 30320.
        /// </summary>
        [Event(30320, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoMainInstanceFoundBySubmissionWarningAdmin(string message)
        {
            WriteEvent(30320, message);
        }

        /// <summary>
        /// Condition 321, base Error on Operational.
        /// </summary>
        [Event(321, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoBusinessProcessFoundByInstance(string message)
        {
            WriteEvent(321, message);
        }

        /// <summary>
        /// 20321, Warning on Operational.
        /// </summary>
        [Event(20321, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void NoBusinessProcessFoundByInstanceWarning(string message)
        {
            WriteEvent(20321, message);
        }
        /// <summary>
        /// 10321, Error on Admin.
        /// </summary>
        [Event(10321, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoBusinessProcessFoundByInstanceErrorAdmin(string message)
        {
            WriteEvent(10321, message);
        }
        /// <summary>
        /// 30321, Warning on Admin.
        /// </summary>
        [Event(30321, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void NoBusinessProcessFoundByInstanceWarningAdmin(string message)
        {
            WriteEvent(30321, message);
        }

        /// <summary>
        /// Condition 322, base Error on Operational with id 322.
        /// </summary>
        [Event(322, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void AttachmentNotFound(string message)
        {
            WriteEvent(322, message);
        }

        /// <summary>
        /// Operational warning: 20000 + 322 = 20322.
        /// </summary>
        [Event(20322, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void AttachmentNotFoundWarning(string message)
        {
            WriteEvent(20322, message);
        }
        /// <summary>
        /// Admin error: 10000 + 322 = 10322.
        /// </summary>
        [Event(10322, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void AttachmentNotFoundErrorAdmin(string message)
        {
            WriteEvent(10322, message);
        }
        /// <summary>
        /// Admin warning: 30000 + 322 = 30322.
        /// </summary>
        [Event(30322, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void AttachmentNotFoundWarningAdmin(string message)
        {
            WriteEvent(30322, message);
        }

        /// <summary>
        /// Condition 323, base Error on Operational with id 323. This group has three forms: the
        /// base, its Operational warning and its Admin error.
        /// </summary>
        [Event(323, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void InvalidXML(string message)
        {
            WriteEvent(323, message);
        }

        /// <summary>
        /// Operational warning for 323: 20000 + 323 = 20323.
        /// </summary>
        [Event(20323, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void InvalidXMLWarning(string message)
        {
            WriteEvent(20323, message);
        }
        /// <summary>
        /// Admin error for 323: 10000 + 323 = 10323.
        /// </summary>
        [Event(10323, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void InvalidXMLErrorAdmin(string message)
        {
            // As in every method here, the argument mirrors the attribute's id, here 10323.
            WriteEvent(10323, message);
        }
    }
}
