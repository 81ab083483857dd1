/*
 * Defines event-writing methods on an EventSource. Each one sends a single text message to the
 * tracing pipeline under a fixed event ID, severity level and event-log channel. Callers choose a
 * method by condition and audience. The plain name writes an Error to the Operational channel, the
 * Warning suffix a Warning to Operational, ErrorAdmin an Error to Admin, and WarningAdmin a
 * Warning to Admin. The ID encodes that choice by adding 0, 20000, 10000 or 30000 to a four-digit
 * base. No state is kept, and a call emits nothing unless a listener or session has enabled the
 * source at that level.
 */
using System.Diagnostics.Tracing;

namespace WebCommonCtrls
{
    public sealed partial class CymeTixLogger : EventSource, IApplicationLogger
    {
        #region DocumentServices

        /// <summary>
        /// As a public void method on an EventSource this is treated as an event. The attribute
        /// supplies its metadata. 32006 decodes as base 2006 plus 30000, the Warning/Admin pairing,
        /// but the offset is only a numbering convention: the runtime takes level and channel from
        /// the Level and Channel arguments, so both must be changed together with the ID.
        /// </summary>
        [Event(32006, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void EmailTestFailedWarningAdmin(string message)
        {
            // The ID passed to WriteEvent must equal the ID in the attribute on the same method,
            // because EventSource ties the written payload to the metadata declared under that ID.
            WriteEvent(32006, message);
        }

        /// <summary>
        /// Base 2007 with no offset gives Error level on the Operational channel. The "{0}"
        /// template renders the single string argument unchanged, so the caller does any formatting
        /// before the call.
        /// </summary>
        [Event(2007, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void EmailSubmissionFailure1(string message)
        {
            // WriteEvent(int, string) is the overload for exactly one string payload, which
            // matches the one string parameter this method declares.
            WriteEvent(2007, message);
        }

        /// <summary>
        /// 22007 is 2007 plus 20000, the Operational Warning variant. It shares its base with the
        /// method above, so it records the same condition at a lower severity.
        /// </summary>
        [Event(22007, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void EmailSubmissionFailure1Warning(string message)
        {
            WriteEvent(22007, message);
        }

        /// <summary>
        /// 12007 is 2007 plus 10000, which routes an Error to the Admin channel. In the Windows
        /// Event Log, that channel holds events meant for an administrator to act on.
        /// </summary>
        [Event(12007, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void EmailSubmissionFailure1ErrorAdmin(string message)
        {
            WriteEvent(12007, message);
        }

        /// <summary>
        /// 32007 is 2007 plus 30000, combining both offsets: Warning level on the Admin channel.
        /// </summary>
        [Event(32007, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void EmailSubmissionFailure1WarningAdmin(string message)
        {
            WriteEvent(32007, message);
        }

        /// <summary>
        /// Base 2008 starts the next condition, and bases in this region rise by one. A new
        /// condition would take the next free base and its three offset IDs. All four IDs must be
        /// unused across the whole source, since EventSource requires distinct event IDs.
        /// </summary>
        [Event(2008, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void EmailRecipientNotFound(string message)
        {
            WriteEvent(2008, message);
        }

        /// <summary>
        /// 22008 is 2008 plus 20000. It is the Warning form for callers that continue after the
        /// condition instead of failing.
        /// </summary>
        [Event(22008, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void EmailRecipientNotFoundWarning(string message)
        {
            WriteEvent(22008, message);
        }

        /// <summary>
        /// 12008 is 2008 plus 10000, so the Error lands in the Admin channel rather than
        /// Operational.
        /// </summary>
        [Event(12008, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void EmailRecipientNotFoundErrorAdmin(string message)
        {
            WriteEvent(12008, message);
        }

        [Event(32008, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void EmailRecipientNotFoundWarningAdmin(string message)
        {
            WriteEvent(32008, message);
        }

        /// <summary>
        /// Base 2009. The four methods for this base differ only in ID, Level and Channel, and each
        /// passes the caller's finished text as its only payload field.
        /// </summary>
        [Event(2009, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void EmailOAuth2GetTokenFailed(string message)
        {
            WriteEvent(2009, message);
        }

        [Event(22009, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void EmailOAuth2GetTokenFailedWarning(string message)
        {
            WriteEvent(22009, message);
        }

        /// <summary>
        /// 12009 is 2009 plus 10000: Error on the Admin channel for this base.
        /// </summary>
        [Event(12009, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void EmailOAuth2GetTokenFailedErrorAdmin(string message)
        {
            WriteEvent(12009, message);
        }

        [Event(32009, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void EmailOAuth2GetTokenFailedWarningAdmin(string message)
        {
            WriteEvent(32009, message);
        }

        /// <summary>
        /// Base 2010. Following the offset rule, its Warning/Admin variant below is 2010 + 30000 =
        /// 32010.
        /// </summary>
        [Event(2010, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void EmailThresholdReached(string message)
        {
            WriteEvent(2010, message);
        }

        [Event(22010, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void EmailThresholdReachedWarning(string message)
        {
            WriteEvent(22010, message);
        }

        /// <summary>
        /// 12010 is 2010 plus 10000. The Level stays Error, and only the channel differs from the
        /// 2010 event.
        /// </summary>
        [Event(12010, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void EmailThresholdReachedErrorAdmin(string message)
        {
            WriteEvent(12010, message);
        }

        [Event(32010, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void EmailThresholdReachedWarningAdmin(string message)
        {
            WriteEvent(32010, message);
        }

        /// <summary>
        /// Base 2011 repeats the same four-way split, so the severity and audience of a log entry
        /// are fixed by which method the caller picks, not by any argument.
        /// </summary>
        [Event(2011, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DraftEmailResendFailure(string message)
        {
            WriteEvent(2011, message);
        }

        [Event(22011, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DraftEmailResendFailureWarning(string message)
        {
            WriteEvent(22011, message);
        }

        /// <summary>
        /// 12011 is 2011 plus 10000: Error, Admin channel.
        /// </summary>
        [Event(12011, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DraftEmailResendFailureErrorAdmin(string message)
        {
            WriteEvent(12011, message);
        }

        [Event(32011, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DraftEmailResendFailureWarningAdmin(string message)
        {
            WriteEvent(32011, message);
        }

        /// <summary>
        /// Base 2012. No size or limit value is passed as a separate field, so any figures must
        /// already be inside the message text.
        /// </summary>
        [Event(2012, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void EmailMaxAttachmentSizeExceededLimit(string message)
        {
            WriteEvent(2012, message);
        }

        [Event(22012, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void EmailMaxAttachmentSizeExceededLimitWarning(string message)
        {
            WriteEvent(22012, message);
        }

        /// <summary>
        /// 12012 is 2012 plus 10000: the Admin-channel Error form of this condition.
        /// </summary>
        [Event(12012, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void EmailMaxAttachmentSizeExceededLimitErrorAdmin(string message)
        {
            WriteEvent(12012, message);
        }

        [Event(32012, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void EmailMaxAttachmentSizeExceededLimitWarningAdmin(string message)
        {
            WriteEvent(32012, message);
        }

        /// <summary>
        /// Worked example of the scheme: the Admin Error variant of base 2013 is 2013 + 10000 =
        /// 12013, and the Operational Warning is 2013 + 20000 = 22013.
        /// </summary>
        [Event(2013, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void SMTPServerConnection(string message)
        {
            WriteEvent(2013, message);
        }

        [Event(22013, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void SMTPServerConnectionWarning(string message)
        {
            WriteEvent(22013, message);
        }

        /// <summary>
        /// 12013, the Admin Error form computed above for base 2013.
        /// </summary>
        [Event(12013, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void SMTPServerConnectionErrorAdmin(string message)
        {
            WriteEvent(12013, message);
        }

        [Event(32013, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void SMTPServerConnectionWarningAdmin(string message)
        {
            WriteEvent(32013, message);
        }

        /// <summary>
        /// Base 2014, Error on Operational. Its three siblings follow at 22014, 12014 and 32014.
        /// </summary>
        [Event(2014, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void EmailOAuth2Connection(string message)
        {
            WriteEvent(2014, message);
        }

        [Event(22014, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void EmailOAuth2ConnectionWarning(string message)
        {
            WriteEvent(22014, message);
        }

        /// <summary>
        /// 12014 is 2014 plus 10000: Error on the Admin channel.
        /// </summary>
        [Event(12014, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void EmailOAuth2ConnectionErrorAdmin(string message)
        {
            WriteEvent(12014, message);
        }

        [Event(32014, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void EmailOAuth2ConnectionWarningAdmin(string message)
        {
            WriteEvent(32014, message);
        }

        /// <summary>
        /// Base 2015. A listener that filters by event ID can pick out all four variants as 2015
        /// modulo 10000.
        /// </summary>
        [Event(2015, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void EmailLabelNotFound(string message)
        {
            WriteEvent(2015, message);
        }

        [Event(22015, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void EmailLabelNotFoundWarning(string message)
        {
            WriteEvent(22015, message);
        }

        /// <summary>
        /// 12015 is 2015 plus 10000: Admin-channel Error.
        /// </summary>
        [Event(12015, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void EmailLabelNotFoundErrorAdmin(string message)
        {
            WriteEvent(12015, message);
        }

        [Event(32015, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void EmailLabelNotFoundWarningAdmin(string message)
        {
            WriteEvent(32015, message);
        }

        /// <summary>
        /// Base 2016, which is kept distinct from base 2014 above, so the two conditions can be
        /// filtered apart by ID even though both carry only free text.
        /// </summary>
        [Event(2016, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void EmailOAuth2ConnectionGoogleApi(string message)
        {
            WriteEvent(2016, message);
        }

        [Event(22016, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void EmailOAuth2ConnectionGoogleApiWarning(string message)
        {
            WriteEvent(22016, message);
        }

        /// <summary>
        /// 12016 is 2016 plus 10000: Error routed to Admin.
        /// </summary>
        [Event(12016, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void EmailOAuth2ConnectionGoogleApiErrorAdmin(string message)
        {
            WriteEvent(12016, message);
        }

        [Event(32016, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void EmailOAuth2ConnectionGoogleApiWarningAdmin(string message)
        {
            WriteEvent(32016, message);
        }

        /// <summary>
        /// Base 2017, Error on Operational. A null or empty message still produces an event with
        /// that ID, because no check is made here.
        /// </summary>
        [Event(2017, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void EmailNoExistForLFUser(string message)
        {
            WriteEvent(2017, message);
        }

        [Event(22017, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void EmailNoExistForLFUserWarning(string message)
        {
            WriteEvent(22017, message);
        }

        /// <summary>
        /// 12017 is 2017 plus 10000: the Admin Error variant.
        /// </summary>
        [Event(12017, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void EmailNoExistForLFUserErrorAdmin(string message)
        {
            WriteEvent(12017, message);
        }

        [Event(32017, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void EmailNoExistForLFUserWarningAdmin(string message)
        {
            WriteEvent(32017, message);
        }

        /// <summary>
        /// Base 2018 is the highest base in this region. Its Warning/Admin variant, 32018,
        /// therefore closes the region's 30000 series.
        /// </summary>
        [Event(2018, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void AttributeValueAsEmailRecipientNotProvided(string message)
        {
            WriteEvent(2018, message);
        }

        [Event(22018, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void AttributeValueAsEmailRecipientNotProvidedWarning(string message)
        {
            WriteEvent(22018, message);
        }

        [Event(12018, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void AttributeValueAsEmailRecipientNotProvidedErrorAdmin(string message)
        {
            WriteEvent(12018, message);
        }

        /// <summary>
        /// 32018 is 2018 plus 30000: Warning on Admin, the last event of this region.
        /// </summary>
        [Event(32018, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void AttributeValueAsEmailRecipientNotProvidedWarningAdmin(string message)
        {
            WriteEvent(32018, message);
        }

        #endregion
        #region Forms

        /// <summary>
        /// The Forms region takes bases from 2101 upward, apart from the 2006–2018 range above, so
        /// the offset series of the two regions cannot collide. For example, 2101 + 30000 = 32101,
        /// which is well clear of 32018.
        /// </summary>
        [Event(2101, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void BPNotPublished(string message)
        {
            WriteEvent(2101, message);
        }

        /// <summary>
        /// 22101 is 2101 plus 20000: Operational Warning for this base.
        /// </summary>
        [Event(22101, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void BPNotPublishedWarning(string message)
        {
            WriteEvent(22101, message);
        }

        /// <summary>
        /// 12101 is 2101 plus 10000: Admin Error.
        /// </summary>
        [Event(12101, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void BPNotPublishedErrorAdmin(string message)
        {
            WriteEvent(12101, message);
        }

        [Event(32101, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void BPNotPublishedWarningAdmin(string message)
        {
            WriteEvent(32101, message);
        }

        /// <summary>
        /// Base 2102, with its Warning, Admin Error and Admin Warning forms at 22102, 12102 and
        /// 32102.
        /// </summary>
        [Event(2102, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void BPNotFound(string message)
        {
            WriteEvent(2102, message);
        }

        [Event(22102, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void BPNotFoundWarning(string message)
        {
            WriteEvent(22102, message);
        }

        /// <summary>
        /// 12102 is 2102 plus 10000: Error on Admin.
        /// </summary>
        [Event(12102, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void BPNotFoundErrorAdmin(string message)
        {
            WriteEvent(12102, message);
        }

        [Event(32102, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void BPNotFoundWarningAdmin(string message)
        {
            WriteEvent(32102, message);
        }

        /// <summary>
        /// Base 2103, Error on Operational, with the same single-string payload as every other
        /// event here.
        /// </summary>
        [Event(2103, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void ProcessDeleted(string message)
        {
            WriteEvent(2103, message);
        }

        [Event(22103, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void ProcessDeletedWarning(string message)
        {
            WriteEvent(22103, message);
        }

        /// <summary>
        /// 12103 is 2103 plus 10000: Admin-channel Error.
        /// </summary>
        [Event(12103, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void ProcessDeletedErrorAdmin(string message)
        {
            WriteEvent(12103, message);
        }

        [Event(32103, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void ProcessDeletedWarningAdmin(string message)
        {
            WriteEvent(32103, message);
        }

        /// <summary>
        /// Base 2104. The choice between Error and Warning is made by the caller through the method
        /// name, and nothing here inspects the message.
        /// </summary>
        [Event(2104, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidRequestSubmissionExists(string message)
        {
            WriteEvent(2104, message);
        }

        [Event(22104, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidRequestSubmissionExistsWarning(string message)
        {
            WriteEvent(22104, message);
        }

        /// <summary>
        /// 12104 is 2104 plus 10000: Admin Error.
        /// </summary>
        [Event(12104, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidRequestSubmissionExistsErrorAdmin(string message)
        {
            WriteEvent(12104, message);
        }

        [Event(32104, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidRequestSubmissionExistsWarningAdmin(string message)
        {
            WriteEvent(32104, message);
        }

        /// <summary>
        /// Base 2105. The ErrorError doubling in one name below comes from appending the ErrorAdmin
        /// suffix to a base name that already ends in Error.
        /// </summary>
        [Event(2105, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void FormLoadingError(string message)
        {
            WriteEvent(2105, message);
        }

        [Event(22105, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void FormLoadingErrorWarning(string message)
        {
            WriteEvent(22105, message);
        }

        /// <summary>
        /// 12105 is 2105 plus 10000: Error on the Admin channel.
        /// </summary>
        [Event(12105, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void FormLoadingErrorErrorAdmin(string message)
        {
            WriteEvent(12105, message);
        }

        [Event(32105, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void FormLoadingErrorWarningAdmin(string message)
        {
            WriteEvent(32105, message);
        }

        /// <summary>
        /// Base 2106. It is a separate base from 2110 further down, so the two conditions keep
        /// separate IDs in every channel.
        /// </summary>
        [Event(2106, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidDataSent(string message)
        {
            WriteEvent(2106, message);
        }

        [Event(22106, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidDataSentWarning(string message)
        {
            WriteEvent(22106, message);
        }

        /// <summary>
        /// 12106 is 2106 plus 10000: Admin Error.
        /// </summary>
        [Event(12106, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidDataSentErrorAdmin(string message)
        {
            WriteEvent(12106, message);
        }

        [Event(32106, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidDataSentWarningAdmin(string message)
        {
            WriteEvent(32106, message);
        }

        /// <summary>
        /// Base 2107, Error on Operational. Its three variants follow at 22107, 12107 and 32107.
        /// </summary>
        [Event(2107, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void SubmissionError(string message)
        {
            WriteEvent(2107, message);
        }

        [Event(22107, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void SubmissionErrorWarning(string message)
        {
            WriteEvent(22107, message);
        }

        /// <summary>
        /// 12107 is 2107 plus 10000. The name again doubles Error because the base name ends in
        /// Error.
        /// </summary>
        [Event(12107, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void SubmissionErrorErrorAdmin(string message)
        {
            WriteEvent(12107, message);
        }

        [Event(32107, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void SubmissionErrorWarningAdmin(string message)
        {
            WriteEvent(32107, message);
        }

        /// <summary>
        /// Base 2108. Like every base here, it is logged at Error by default and at Warning only
        /// through the Warning-suffixed methods.
        /// </summary>
        [Event(2108, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void TaskReassigned(string message)
        {
            WriteEvent(2108, message);
        }

        [Event(22108, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void TaskReassignedWarning(string message)
        {
            WriteEvent(22108, message);
        }

        /// <summary>
        /// 12108 is 2108 plus 10000: Admin Error.
        /// </summary>
        [Event(12108, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void TaskReassignedErrorAdmin(string message)
        {
            WriteEvent(12108, message);
        }

        [Event(32108, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void TaskReassignedWarningAdmin(string message)
        {
            WriteEvent(32108, message);
        }

        /// <summary>
        /// Base 2109, Error on Operational.
        /// </summary>
        [Event(2109, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void FriendlyNameNotAccessible(string message)
        {
            WriteEvent(2109, message);
        }

        [Event(22109, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void FriendlyNameNotAccessibleWarning(string message)
        {
            WriteEvent(22109, message);
        }

        /// <summary>
        /// 12109 is 2109 plus 10000: Error routed to Admin.
        /// </summary>
        [Event(12109, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void FriendlyNameNotAccessibleErrorAdmin(string message)
        {
            WriteEvent(12109, message);
        }

        [Event(32109, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void FriendlyNameNotAccessibleWarningAdmin(string message)
        {
            WriteEvent(32109, message);
        }

        /// <summary>
        /// Base 2110, which is distinct from base 2106 above. Renumbering either one would change
        /// the IDs of all four of its variants, because each variant is derived from the base.
        /// </summary>
        [Event(2110, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidDataSent1(string message)
        {
            WriteEvent(2110, message);
        }

        [Event(22110, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidDataSent1Warning(string message)
        {
            WriteEvent(22110, message);
        }

        /// <summary>
        /// 12110 is 2110 plus 10000: Admin-channel Error.
        /// </summary>
        [Event(12110, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidDataSent1ErrorAdmin(string message)
        {
            WriteEvent(12110, message);
        }

        [Event(32110, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidDataSent1WarningAdmin(string message)
        {
            WriteEvent(32110, message);
        }

        /// <summary>
        /// Base 2111. This region declares only its Operational variants, 2111 and 22111.
        /// </summary>
        [Event(2111, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void RequestValidationException(string message)
        {
            WriteEvent(2111, message);
        }

        /// <summary>
        /// 22111 is 2111 plus 20000: Warning on Operational, the last event declared in this
        /// region.
        /// </summary>
        [Event(22111, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void RequestValidationExceptionWarning(string message)
        {
            WriteEvent(22111, message);
        }

        #endregion
    }
}
