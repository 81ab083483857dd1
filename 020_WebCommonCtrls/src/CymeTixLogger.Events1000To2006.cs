/*
 * Continues the same logger's EventSource event declarations for codes between 1000 and 1018 and
 * between 2000 and 2006. It uses the same offsets: the base is the Operational error, +20000 the
 * Operational warning, +10000 the Admin error and +30000 the Admin warning. Each one-line method
 * forwards its string to WriteEvent under the ID its attribute declares, and nothing here holds
 * state or calls another member. This partial declaration lists only IApplicationLogger, but the
 * parts of a partial class merge their interface lists, and the EventSource base named here must
 * agree with the other parts.
 */
using System.Diagnostics.Tracing;

namespace WebCommonCtrls
{
    public sealed partial class CymeTixLogger : EventSource, IApplicationLogger
    {
        /// <summary>
        /// The group on code 1000 is written one method per line. Its four variants carry 1000,
        /// 21000, 11000 and 31000, following the same offsets as the 700 to 900 codes.
        /// </summary>
        [Event(1000, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidExpression(string message) { this.WriteEvent(1000, message); }
        [Event(21000, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidExpressionWarning(string message) { this.WriteEvent(21000, message); }
        [Event(11000, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidExpressionErrorAdmin(string message) { this.WriteEvent(11000, message); }
        [Event(31000, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidExpressionWarningAdmin(string message) { this.WriteEvent(31000, message); }
        /// <summary>
        /// DivideByZero and DivideByZero2 are separate event groups on codes 1001 and 1002. Both
        /// carry the same message-only payload, so listeners tell them apart only by ID or event
        /// name.
        /// </summary>
        [Event(1001, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DivideByZero(string message) { this.WriteEvent(1001, message); }
        [Event(21001, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DivideByZeroWarning(string message) { this.WriteEvent(21001, message); }
        [Event(11001, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DivideByZeroErrorAdmin(string message) { this.WriteEvent(11001, message); }
        [Event(31001, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DivideByZeroWarningAdmin(string message) { this.WriteEvent(31001, message); }
        /// <summary>
        /// The second group, on code 1002, uses IDs 1002, 21002, 11002 and 31002, none of which
        /// overlap those of 1001.
        /// </summary>
        [Event(1002, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DivideByZero2(string message) { this.WriteEvent(1002, message); }
        [Event(21002, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DivideByZero2Warning(string message) { this.WriteEvent(21002, message); }
        [Event(11002, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DivideByZero2ErrorAdmin(string message) { this.WriteEvent(11002, message); }
        [Event(31002, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DivideByZero2WarningAdmin(string message) { this.WriteEvent(31002, message); }
        /// <summary>
        /// The codes skip from 1002 to 1004. EventSource accepts gaps because it requires only that
        /// each EventId be unique.
        /// </summary>
        [Event(1004, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidParameterValue(string message) { this.WriteEvent(1004, message); }
        [Event(21004, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidParameterValueWarning(string message) { this.WriteEvent(21004, message); }
        [Event(11004, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidParameterValueErrorAdmin(string message) { this.WriteEvent(11004, message); }
        [Event(31004, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidParameterValueWarningAdmin(string message) { this.WriteEvent(31004, message); }
        /// <summary>
        /// The group on code 1006 follows another gap; its Admin warning is 1006 + 30000 = 31006.
        /// </summary>
        [Event(1006, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidArgumentCount(string message) { this.WriteEvent(1006, message); }
        [Event(21006, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidArgumentCountWarning(string message) { this.WriteEvent(21006, message); }
        [Event(11006, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidArgumentCountErrorAdmin(string message) { this.WriteEvent(11006, message); }
        [Event(31006, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidArgumentCountWarningAdmin(string message) { this.WriteEvent(31006, message); }
        /// <summary>
        /// InvalidArgumentCount2 forms its own group on code 1007, apart from 1006. Its IDs are
        /// 1007, 21007, 11007 and 31007.
        /// </summary>
        [Event(1007, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidArgumentCount2(string message) { this.WriteEvent(1007, message); }
        [Event(21007, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidArgumentCount2Warning(string message) { this.WriteEvent(21007, message); }
        [Event(11007, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidArgumentCount2ErrorAdmin(string message) { this.WriteEvent(11007, message); }
        [Event(31007, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidArgumentCount2WarningAdmin(string message) { this.WriteEvent(31007, message); }
        /// <summary>
        /// The group on code 1008: the Operational warning is 1008 + 20000 = 21008 and the Admin
        /// error 1008 + 10000 = 11008.
        /// </summary>
        [Event(1008, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void ParserError(string message) { this.WriteEvent(1008, message); }
        [Event(21008, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void ParserErrorWarning(string message) { this.WriteEvent(21008, message); }
        [Event(11008, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void ParserErrorErrorAdmin(string message) { this.WriteEvent(11008, message); }
        [Event(31008, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void ParserErrorWarningAdmin(string message) { this.WriteEvent(31008, message); }
        /// <summary>
        /// The group on code 1009 follows the same scheme: 1009, 21009, 11009, 31009.
        /// </summary>
        [Event(1009, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void NoMemberFoundForFormulaField(string message) { this.WriteEvent(1009, message); }
        [Event(21009, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void NoMemberFoundForFormulaFieldWarning(string message) { this.WriteEvent(21009, message); }
        [Event(11009, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void NoMemberFoundForFormulaFieldErrorAdmin(string message) { this.WriteEvent(11009, message); }
        [Event(31009, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void NoMemberFoundForFormulaFieldWarningAdmin(string message) { this.WriteEvent(31009, message); }
        /// <summary>
        /// The codes skip 1010; this group uses 1011 and its offsets 21011, 11011 and 31011.
        /// </summary>
        [Event(1011, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidLogicalValue(string message) { this.WriteEvent(1011, message); }
        [Event(21011, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidLogicalValueWarning(string message) { this.WriteEvent(21011, message); }
        [Event(11011, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidLogicalValueErrorAdmin(string message) { this.WriteEvent(11011, message); }
        [Event(31011, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidLogicalValueWarningAdmin(string message) { this.WriteEvent(31011, message); }
        /// <summary>
        /// The group on code 1012 has Error variants at 1012 and 11012 and Warning variants at
        /// 21012 and 31012.
        /// </summary>
        [Event(1012, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidNumericValue(string message) { this.WriteEvent(1012, message); }
        [Event(21012, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidNumericValueWarning(string message) { this.WriteEvent(21012, message); }
        [Event(11012, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidNumericValueErrorAdmin(string message) { this.WriteEvent(11012, message); }
        [Event(31012, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidNumericValueWarningAdmin(string message) { this.WriteEvent(31012, message); }
        /// <summary>
        /// The group on code 1013 uses 1013, 21013, 11013 and 31013. The Operational error ID is
        /// four digits, so its ten-thousands digit is 0, as with the three-digit codes.
        /// </summary>
        [Event(1013, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidDateValue(string message) { this.WriteEvent(1013, message); }
        [Event(21013, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidDateValueWarning(string message) { this.WriteEvent(21013, message); }
        [Event(11013, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidDateValueErrorAdmin(string message) { this.WriteEvent(11013, message); }
        [Event(31013, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidDateValueWarningAdmin(string message) { this.WriteEvent(31013, message); }
        /// <summary>
        /// The group on code 1014; its Admin warning is 1014 + 30000 = 31014.
        /// </summary>
        [Event(1014, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidIntegerValue(string message) { this.WriteEvent(1014, message); }
        [Event(21014, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidIntegerValueWarning(string message) { this.WriteEvent(21014, message); }
        [Event(11014, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidIntegerValueErrorAdmin(string message) { this.WriteEvent(11014, message); }
        [Event(31014, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidIntegerValueWarningAdmin(string message) { this.WriteEvent(31014, message); }
        /// <summary>
        /// The group on code 1015 has the same four variants. Each passes only the message, so
        /// details of the case must already be in the string.
        /// </summary>
        [Event(1015, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void IndexOutOfRange(string message) { this.WriteEvent(1015, message); }
        [Event(21015, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void IndexOutOfRangeWarning(string message) { this.WriteEvent(21015, message); }
        [Event(11015, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void IndexOutOfRangeErrorAdmin(string message) { this.WriteEvent(11015, message); }
        [Event(31015, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void IndexOutOfRangeWarningAdmin(string message) { this.WriteEvent(31015, message); }
        /// <summary>
        /// The group on code 1016 uses IDs 1016, 21016, 11016 and 31016.
        /// </summary>
        [Event(1016, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DependencyCycleExists(string message) { this.WriteEvent(1016, message); }
        [Event(21016, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DependencyCycleExistsWarning(string message) { this.WriteEvent(21016, message); }
        [Event(11016, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DependencyCycleExistsErrorAdmin(string message) { this.WriteEvent(11016, message); }
        [Event(31016, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DependencyCycleExistsWarningAdmin(string message) { this.WriteEvent(31016, message); }
        /// <summary>
        /// The group on code 1017: its Operational variants are 1017 and 21017, and its Admin
        /// variants are 11017 and 31017.
        /// </summary>
        [Event(1017, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void FunctionNotInLibrary(string message) { this.WriteEvent(1017, message); }
        [Event(21017, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void FunctionNotInLibraryWarning(string message) { this.WriteEvent(21017, message); }
        [Event(11017, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void FunctionNotInLibraryErrorAdmin(string message) { this.WriteEvent(11017, message); }
        [Event(31017, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void FunctionNotInLibraryWarningAdmin(string message) { this.WriteEvent(31017, message); }
        /// <summary>
        /// The group on code 1018 is the last of the 1000 series; 1018 + 30000 = 31018 is the
        /// largest ID of that series.
        /// </summary>
        [Event(1018, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void ErrorOccuredDuringFormulaCalculation(string message) { this.WriteEvent(1018, message); }
        [Event(21018, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void ErrorOccuredDuringFormulaCalculationWarning(string message) { this.WriteEvent(21018, message); }
        [Event(11018, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void ErrorOccuredDuringFormulaCalculationErrorAdmin(string message) { this.WriteEvent(11018, message); }
        [Event(31018, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void ErrorOccuredDuringFormulaCalculationWarningAdmin(string message) { this.WriteEvent(31018, message); }
        /// <summary>
        /// The group on code 2000 starts the 2000 series. Its Operational error ID 2000 has
        /// ten-thousands digit 0, so the offsets still separate it from 22000, 12000 and 32000.
        /// </summary>
        [Event(2000, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void EmailSubmissionFailure(string message) { this.WriteEvent(2000, message); }
        [Event(22000, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void EmailSubmissionFailureWarning(string message) { this.WriteEvent(22000, message); }
        [Event(12000, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void EmailSubmissionFailureErrorAdmin(string message) { this.WriteEvent(12000, message); }
        [Event(32000, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void EmailSubmissionFailureWarningAdmin(string message) { this.WriteEvent(32000, message); }
        /// <summary>
        /// The group on code 2001 uses IDs 2001, 22001, 12001 and 32001.
        /// </summary>
        [Event(2001, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void EmailSubmissionTypo(string message) { this.WriteEvent(2001, message); }
        [Event(22001, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void EmailSubmissionTypoWarning(string message) { this.WriteEvent(22001, message); }
        [Event(12001, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void EmailSubmissionTypoErrorAdmin(string message) { this.WriteEvent(12001, message); }
        [Event(32001, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void EmailSubmissionTypoWarningAdmin(string message) { this.WriteEvent(32001, message); }
        /// <summary>
        /// The group on code 2002: the Operational warning is 2002 + 20000 = 22002.
        /// </summary>
        [Event(2002, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void EmailApprovalServerConnection(string message) { this.WriteEvent(2002, message); }
        [Event(22002, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void EmailApprovalServerConnectionWarning(string message) { this.WriteEvent(22002, message); }
        [Event(12002, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void EmailApprovalServerConnectionErrorAdmin(string message) { this.WriteEvent(12002, message); }
        [Event(32002, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void EmailApprovalServerConnectionWarningAdmin(string message) { this.WriteEvent(32002, message); }
        /// <summary>
        /// The group on code 2003 has Error variants at 2003 and 12003 and Warning variants at
        /// 22003 and 32003.
        /// </summary>
        [Event(2003, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void IMAPServerConnection(string message) { this.WriteEvent(2003, message); }
        [Event(22003, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void IMAPServerConnectionWarning(string message) { this.WriteEvent(22003, message); }
        [Event(12003, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void IMAPServerConnectionErrorAdmin(string message) { this.WriteEvent(12003, message); }
        [Event(32003, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void IMAPServerConnectionWarningAdmin(string message) { this.WriteEvent(32003, message); }
        /// <summary>
        /// The group on code 2004 follows the same scheme: 2004, 22004, 12004, 32004.
        /// </summary>
        [Event(2004, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void SubmitterNotFoundByEmail(string message) { this.WriteEvent(2004, message); }
        [Event(22004, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void SubmitterNotFoundByEmailWarning(string message) { this.WriteEvent(22004, message); }
        [Event(12004, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void SubmitterNotFoundByEmailErrorAdmin(string message) { this.WriteEvent(12004, message); }
        [Event(32004, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void SubmitterNotFoundByEmailWarningAdmin(string message) { this.WriteEvent(32004, message); }
        /// <summary>
        /// The group on code 2005; its Admin error is 2005 + 10000 = 12005.
        /// </summary>
        [Event(2005, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void ResumeIDOrEmailNotFound(string message) { this.WriteEvent(2005, message); }
        [Event(22005, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void ResumeIDOrEmailNotFoundWarning(string message) { this.WriteEvent(22005, message); }
        [Event(12005, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void ResumeIDOrEmailNotFoundErrorAdmin(string message) { this.WriteEvent(12005, message); }
        [Event(32005, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void ResumeIDOrEmailNotFoundWarningAdmin(string message) { this.WriteEvent(32005, message); }
        /// <summary>
        /// The group on code 2006 declares three variants: 2006 for the Operational error, 22006
        /// for the Operational warning and 12006 for the Admin error.
        /// </summary>
        [Event(2006, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void EmailTestFailed(string message) { this.WriteEvent(2006, message); }
        [Event(22006, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void EmailTestFailedWarning(string message) { this.WriteEvent(22006, message); }
        /// <summary>
        /// Admin error ID: 2006 + 10000 = 12006. Like every method here, it writes only when a
        /// listener or session has enabled the source at a level that includes Error.
        /// </summary>
        [Event(12006, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void EmailTestFailedErrorAdmin(string message) { this.WriteEvent(12006, message); }
    }
}
