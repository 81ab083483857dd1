/*
 * Each method here logs one event: it passes its text to WriteEvent under a fixed id, and its
 * [Event] attribute gives that id a level, a channel and the template "{0}", so the caller's text
 * becomes the whole logged message. The ids follow one offset scheme from a base number N: N is
 * Error on Operational, N+20000 is Warning on Operational, N+10000 is Error on Admin and N+30000
 * is Warning on Admin. For example, 3604 pairs with 23604, 13604 and 33604. The methods share no
 * state, so they need no set-up or call order, and a caller picks level and channel by picking the
 * method.
 */
using System.Diagnostics.Tracing;
using System;
using System.Linq;

namespace WebCommonCtrls
{
    public sealed partial class CymeTixLogger : EventSource, IApplicationLogger // IDisposable member from EventSource
    {
        #region Error Library

        /// <summary>
        /// 23603 is base 3603 plus 20000, the Warning/Operational slot. EventLevel.Warning is
        /// numerically above Error, so a listener enabled at Warning receives this event and the
        /// Error ones too, while a listener enabled at Error alone skips it.
        /// </summary>
        [Event(23603, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void OracleNotInstalledWarning(String message)
        {
            // The id passed here must equal the attribute's id. EventSource checks the two against
            // each other when it builds its manifest and treats a mismatch as an error in the
            // event's definition, so change both together or neither.
            this.WriteEvent(23603, message);
        }

        /// <summary>
        /// 13603 is 3603 plus 10000, the Error/Admin slot. The text is the same as in the
        /// Operational form, but it goes to the Admin channel, the administrator-facing log.
        /// </summary>
        [Event(13603, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void OracleNotInstalledErrorAdmin(string message)
        {
            // Event ids must be unique across the whole EventSource, every partial part included.
            // A copy of this method made for a new event needs a fresh id in both the attribute
            // and this call.
            this.WriteEvent(13603, message);
        }

        /// <summary>
        /// 33603 is 3603 plus 30000, the Warning/Admin slot and the largest offset the scheme uses.
        /// </summary>
        [Event(33603, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void OracleNotInstalledWarningAdmin(string message)
        {
            // No formatting or checking happens here, so whatever text the caller builds is the
            // entire logged message.
            this.WriteEvent(33603, message);
        }


        //// Server Name
        [Event(3604, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidSQLServerName(String message)
        {
            // 3604 is the base id of this set, at Error on Operational. The three methods after it
            // reuse 3604 with the offsets 20000, 10000 and 30000.
            this.WriteEvent(3604, message);
        }

        /// <summary>
        /// 23604 is 3604 plus 20000. It logs the same condition at Warning and stays on
        /// Operational, so a caller chooses severity only by choosing the method.
        /// </summary>
        [Event(23604, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidSQLServerNameWarning(String message)
        {
            this.WriteEvent(23604, message);
        }

        /// <summary>
        /// 13604 is 3604 plus 10000. The level is Error again, but the event is routed to the Admin
        /// channel.
        /// </summary>
        [Event(13604, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidSQLServerNameErrorAdmin(string message)
        {
            this.WriteEvent(13604, message);
        }

        /// <summary>
        /// 33604 is 3604 plus 30000, the Warning form on the Admin channel.
        /// </summary>
        [Event(33604, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidSQLServerNameWarningAdmin(string message)
        {
            this.WriteEvent(33604, message);
        }


        //// DB Name
        [Event(3605, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidDBName(String message)
        {
            // Base 3605, Error/Operational. A listener enabled at EventLevel.Error receives this
            // event and 13605, but not 23605 or 33605.
            this.WriteEvent(3605, message);
        }

        /// <summary>
        /// Offset 20000 marks the Warning/Operational form, so 3605 becomes 23605.
        /// </summary>
        [Event(23605, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidDBNameWarning(String message)
        {
            this.WriteEvent(23605, message);
        }

        /// <summary>
        /// Offset 10000 marks the Error/Admin form, so 3605 becomes 13605.
        /// </summary>
        [Event(13605, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidDBNameErrorAdmin(string message)
        {
            this.WriteEvent(13605, message);
        }

        /// <summary>
        /// Offset 30000 marks the Warning/Admin form, so 3605 becomes 33605.
        /// </summary>
        [Event(33605, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidDBNameWarningAdmin(string message)
        {
            this.WriteEvent(33605, message);
        }


        //// Connection Creds
        [Event(3607,
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidAccountInfo(String message)
        {
            // Base 3607, Error/Operational. The parameter is typed String here and string in the
            // Admin methods; both name System.String, so every form of this event carries the same
            // payload type.
            this.WriteEvent(3607, message);
        }

        /// <summary>
        /// 23607 is 3607 plus 20000, Warning on Operational.
        /// </summary>
        [Event(23607, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidAccountInfoWarning(String message)
        {
            this.WriteEvent(23607, message);
        }

        /// <summary>
        /// 13607 is 3607 plus 10000, Error on Admin.
        /// </summary>
        [Event(13607, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidAccountInfoErrorAdmin(string message)
        {
            this.WriteEvent(13607, message);
        }

        /// <summary>
        /// 33607 is 3607 plus 30000, Warning on Admin.
        /// </summary>
        [Event(33607, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidAccountInfoWarningAdmin(string message)
        {
            this.WriteEvent(33607, message);
        }


        //// TNS Name
        [Event(3608, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidTNSName(String message)
        {
            // Base 3608, Error/Operational. It uses the WriteEvent(int, string) overload, which
            // writes the id and one string payload without packing the argument into an object
            // array.
            this.WriteEvent(3608, message);
        }

        /// <summary>
        /// 23608 is 3608 plus 20000, the Warning/Operational form of 3608.
        /// </summary>
        [Event(23608, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidTNSNameWarning(String message)
        {
            this.WriteEvent(23608, message);
        }

        /// <summary>
        /// 13608 is 3608 plus 10000, the Error/Admin form.
        /// </summary>
        [Event(13608, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidTNSNameErrorAdmin(string message)
        {
            this.WriteEvent(13608, message);
        }

        /// <summary>
        /// 33608 is 3608 plus 30000, the Warning/Admin form.
        /// </summary>
        [Event(33608, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidTNSNameWarningAdmin(string message)
        {
            this.WriteEvent(33608, message);
        }


        /// <summary>
        /// Base 3609, Error/Operational. The method only records the text it is given and inspects
        /// no connection string itself.
        /// </summary>
        [Event(3609,
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void EntityConnectionStringEmptyOrNull(String message)
        {
            this.WriteEvent(3609, message);
        }

        /// <summary>
        /// 23609 is 3609 plus 20000, Warning on Operational.
        /// </summary>
        [Event(23609, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void EntityConnectionStringEmptyOrNullWarning(String message)
        {
            this.WriteEvent(23609, message);
        }

        /// <summary>
        /// 13609 is 3609 plus 10000, Error on Admin.
        /// </summary>
        [Event(13609, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void EntityConnectionStringEmptyOrNullErrorAdmin(string message)
        {
            this.WriteEvent(13609, message);
        }

        /// <summary>
        /// 33609 is 3609 plus 30000, Warning on Admin.
        /// </summary>
        [Event(33609, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void EntityConnectionStringEmptyOrNullWarningAdmin(string message)
        {
            this.WriteEvent(33609, message);
        }


        /// <summary>
        /// Base 3610, Error/Operational. The message goes verbatim to every listener that has
        /// enabled this source, with nothing removed from it.
        /// </summary>
        [Event(3610, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidPasswordContainsQuote(String message)
        {
            this.WriteEvent(3610, message);
        }

        /// <summary>
        /// 23610 is 3610 plus 20000, Warning on Operational.
        /// </summary>
        [Event(23610, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidPasswordContainsQuoteWarning(String message)
        {
            this.WriteEvent(23610, message);
        }

        /// <summary>
        /// 13610 is 3610 plus 10000, Error on Admin.
        /// </summary>
        [Event(13610, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidPasswordContainsQuoteErrorAdmin(string message)
        {
            this.WriteEvent(13610, message);
        }

        /// <summary>
        /// 33610 is 3610 plus 30000, Warning on Admin.
        /// </summary>
        [Event(33610, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidPasswordContainsQuoteWarningAdmin(string message)
        {
            this.WriteEvent(33610, message);
        }


        /// <summary>
        /// Base 4100 is declared at EventLevel.Error on Operational, so level filters treat it as
        /// an error whatever the method is called. The Warning-level form of this id is 24100.
        /// </summary>
        [Event(4100, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void BlankPdfWarning(String message)
        {
            this.WriteEvent(4100, message);
        }

        /// <summary>
        /// 24100 is 4100 plus 20000, logged at Warning on Operational.
        /// </summary>
        [Event(24100, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void BlankPdfWarningWarning(String message)
        {
            this.WriteEvent(24100, message);
        }

        /// <summary>
        /// 14100 is 4100 plus 10000, Error on Admin.
        /// </summary>
        [Event(14100, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void BlankPdfWarningErrorAdmin(string message)
        {
            this.WriteEvent(14100, message);
        }

        /// <summary>
        /// 34100 is 4100 plus 30000, Warning on Admin.
        /// </summary>
        [Event(34100, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void BlankPdfWarningWarningAdmin(string message)
        {
            this.WriteEvent(34100, message);
        }


        /// <summary>
        /// Base 4101, Error/Operational. The 4100s form a second block of bases after the 3600s,
        /// and the offsets stay the same, so 4101 maps to 24101, 14101 and 34101.
        /// </summary>
        [Event(4101, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void FailedToUploadFile(String message)
        {
            this.WriteEvent(4101, message);
        }

        /// <summary>
        /// 24101, the Warning/Operational form of 4101.
        /// </summary>
        [Event(24101, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void FailedToUploadFileWarning(String message)
        {
            this.WriteEvent(24101, message);
        }

        /// <summary>
        /// 14101, the Error/Admin form of 4101.
        /// </summary>
        [Event(14101, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void FailedToUploadFileErrorAdmin(string message)
        {
            this.WriteEvent(14101, message);
        }

        /// <summary>
        /// 34101, the Warning/Admin form of 4101.
        /// </summary>
        [Event(34101, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void FailedToUploadFileWarningAdmin(string message)
        {
            this.WriteEvent(34101, message);
        }


        /// <summary>
        /// Base 4103, Error/Operational. Its three companions below are 24103, 14103 and 34103.
        /// </summary>
        [Event(4103, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void ResponsivenessOff(String message)
        {
            this.WriteEvent(4103, message);
        }

        [Event(24103, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void ResponsivenessOffWarning(String message)
        {
            this.WriteEvent(24103, message);
        }

        [Event(14103, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void ResponsivenessOffErrorAdmin(string message)
        {
            this.WriteEvent(14103, message);
        }

        [Event(34103, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void ResponsivenessOffWarningAdmin(string message)
        {
            this.WriteEvent(34103, message);
        }


        /// <summary>
        /// Base 4104, Error/Operational. A listener at EventLevel.Warning gets all four forms of
        /// 4104, and one at EventLevel.Error gets only 4104 and 14104.
        /// </summary>
        [Event(4104, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void LookupNoAutosuggest(String message)
        {
            this.WriteEvent(4104, message);
        }

        [Event(24104, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void LookupNoAutosuggestWarning(String message)
        {
            this.WriteEvent(24104, message);
        }

        [Event(14104, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void LookupNoAutosuggestErrorAdmin(string message)
        {
            this.WriteEvent(14104, message);
        }

        [Event(34104, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void LookupNoAutosuggestWarningAdmin(string message)
        {
            this.WriteEvent(34104, message);
        }


        /// <summary>
        /// Base 4105, Error/Operational. Its Warning forms are 24105 and 34105, and its Admin forms
        /// are 14105 and 34105.
        /// </summary>
        [Event(4105, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void RepoProfileCredentialReset(String message)
        {
            this.WriteEvent(4105, message);
        }

        [Event(24105, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void RepoProfileCredentialResetWarning(String message)
        {
            this.WriteEvent(24105, message);
        }

        [Event(14105, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void RepoProfileCredentialResetErrorAdmin(string message)
        {
            this.WriteEvent(14105, message);
        }

        [Event(34105, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void RepoProfileCredentialResetWarningAdmin(string message)
        {
            this.WriteEvent(34105, message);
        }


        /// <summary>
        /// Base 4106, Error/Operational, with companions 24106, 14106 and 34106.
        /// </summary>
        [Event(4106, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidParticipants(String message)
        {
            this.WriteEvent(4106, message);
        }

        [Event(24106, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidParticipantsWarning(String message)
        {
            this.WriteEvent(24106, message);
        }

        [Event(14106, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidParticipantsErrorAdmin(string message)
        {
            this.WriteEvent(14106, message);
        }

        [Event(34106, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidParticipantsWarningAdmin(string message)
        {
            this.WriteEvent(34106, message);
        }


        /// <summary>
        /// Base 4107, Error/Operational. The attribute is spread over three lines, but it is
        /// equivalent to the one-line form used in the other part of the class.
        /// </summary>
        [Event(4107,
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void LookupRulesNotCopied(String message)
        {
            this.WriteEvent(4107, message);
        }

        [Event(24107, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void LookupRulesNotCopiedWarning(String message)
        {
            this.WriteEvent(24107, message);
        }

        [Event(14107, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void LookupRulesNotCopiedErrorAdmin(string message)
        {
            this.WriteEvent(14107, message);
        }

        /// <summary>
        /// 34107 is 4107 plus 30000, Warning on Admin.
        /// </summary>
        [Event(34107,
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void LookupRulesNotCopiedWarningAdmin(string message)
        {
            this.WriteEvent(34107, message);
        }


        /// <summary>
        /// Base 4108, Error/Operational, with companions 24108, 14108 and 34108.
        /// </summary>
        [Event(4108,
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void LogoNotCopied(String message)
        {
            this.WriteEvent(4108, message);
        }

        [Event(24108, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void LogoNotCopiedWarning(String message)
        {
            this.WriteEvent(24108, message);
        }

        [Event(14108, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void LogoNotCopiedErrorAdmin(string message)
        {
            this.WriteEvent(14108, message);
        }

        [Event(34108, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void LogoNotCopiedWarningAdmin(string message)
        {
            this.WriteEvent(34108, message);
        }


        /// <summary>
        /// Base 4109, Error/Operational. The method only logs; it does not itself drop or filter
        /// any names.
        /// </summary>
        [Event(4109, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidParticipantNamesIgnored(String message)
        {
            this.WriteEvent(4109, message);
        }

        [Event(24109, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidParticipantNamesIgnoredWarning(String message)
        {
            this.WriteEvent(24109, message);
        }

        [Event(14109, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidParticipantNamesIgnoredErrorAdmin(string message)
        {
            this.WriteEvent(14109, message);
        }

        [Event(34109, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidParticipantNamesIgnoredWarningAdmin(string message)
        {
            this.WriteEvent(34109, message);
        }


        /// <summary>
        /// Base 4110, Error/Operational, with companions 24110, 14110 and 34110.
        /// </summary>
        [Event(4110, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void ImportFileNotXML(String message)
        {
            this.WriteEvent(4110, message);
        }

        [Event(24110, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void ImportFileNotXMLWarning(String message)
        {
            this.WriteEvent(24110, message);
        }

        [Event(14110, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void ImportFileNotXMLErrorAdmin(string message)
        {
            this.WriteEvent(14110, message);
        }

        [Event(34110, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void ImportFileNotXMLWarningAdmin(string message)
        {
            this.WriteEvent(34110, message);
        }


        /// <summary>
        /// Base 4111, Error/Operational. Because the id is a literal, renumbering it means editing
        /// this attribute and the WriteEvent call below together.
        /// </summary>
        [Event(4111, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void PdfGeneratorFailed(String message)
        {
            this.WriteEvent(4111, message);
        }

        [Event(24111, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void PdfGeneratorFailedWarning(String message)
        {
            this.WriteEvent(24111, message);
        }

        [Event(14111, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void PdfGeneratorFailedErrorAdmin(string message)
        {
            this.WriteEvent(14111, message);
        }

        [Event(34111, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void PdfGeneratorFailedWarningAdmin(string message)
        {
            this.WriteEvent(34111, message);
        }


        /// <summary>
        /// Base 4112, Error/Operational, with companions 24112, 14112 and 34112.
        /// </summary>
        [Event(4112, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void PdfNetworkError(String message)
        {
            this.WriteEvent(4112, message);
        }

        [Event(24112, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void PdfNetworkErrorWarning(String message)
        {
            this.WriteEvent(24112, message);
        }

        [Event(14112, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void PdfNetworkErrorErrorAdmin(string message)
        {
            this.WriteEvent(14112, message);
        }

        [Event(34112, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void PdfNetworkErrorWarningAdmin(string message)
        {
            this.WriteEvent(34112, message);
        }


        /// <summary>
        /// Base 4113, Error/Operational. Any size figure must already be in the message text, since
        /// the event carries no numeric payload.
        /// </summary>
        [Event(4113, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void FileTooLargeMB(String message)
        {
            this.WriteEvent(4113, message);
        }

        [Event(24113,
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void FileTooLargeMBWarning(String message)
        {
            this.WriteEvent(24113, message);
        }

        [Event(14113, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void FileTooLargeMBErrorAdmin(string message)
        {
            this.WriteEvent(14113, message);
        }

        [Event(34113, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void FileTooLargeMBWarningAdmin(string message)
        {
            this.WriteEvent(34113, message);
        }


        /// <summary>
        /// Base 4114, Error/Operational, with companions 24114, 14114 and 34114.
        /// </summary>
        [Event(4114, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void FileTooLargeKB(String message)
        {
            this.WriteEvent(4114, message);
        }

        [Event(24114, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void FileTooLargeKBWarning(String message)
        {
            this.WriteEvent(24114, message);
        }

        [Event(14114,
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void FileTooLargeKBErrorAdmin(string message)
        {
            this.WriteEvent(14114, message);
        }

        [Event(34114, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void FileTooLargeKBWarningAdmin(string message)
        {
            this.WriteEvent(34114, message);
        }


        /// <summary>
        /// Base 4115, Error/Operational. Its Warning/Operational form is 24115 and its Admin forms
        /// are 14115 and 34115.
        /// </summary>
        [Event(4115, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidFileName(String message)
        {
            this.WriteEvent(4115, message);
        }

        [Event(24115, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidFileNameWarning(String message)
        {
            this.WriteEvent(24115, message);
        }

        [Event(14115, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidFileNameErrorAdmin(string message)
        {
            this.WriteEvent(14115, message);
        }

        [Event(34115, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidFileNameWarningAdmin(string message)
        {
            this.WriteEvent(34115, message);
        }


        /// <summary>
        /// Base 4116, Error/Operational, the last base in this part.
        /// </summary>
        [Event(4116, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidFileType(String message)
        {
            this.WriteEvent(4116, message);
        }

        [Event(24116, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidFileTypeWarning(String message)
        {
            this.WriteEvent(24116, message);
        }

        [Event(14116, 
            Message = "{0}", 
            Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidFileTypeErrorAdmin(string message)
        {
            this.WriteEvent(14116, message);
        }

        /// <summary>
        /// 34116 is 4116 plus 30000, the largest id in this part. It is well under 65535, the
        /// ceiling set by ETW's 16-bit event id.
        /// </summary>
        [Event(34116, 
            Message = "{0}", 
            Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidFileTypeWarningAdmin(string message)
        {
            this.WriteEvent(34116, message);
        }

        #endregion
    }
}
