/*
 * Declares typed logging methods on an EventSource. Each method takes one string and hands it to
 * WriteEvent under a fixed numeric ID, and the method's Event attribute gives that ID its level,
 * channel and message template, so a listener receives a structured event whose text is exactly
 * the caller's string. Here the IDs follow one scheme for a base number n: n is an error on the
 * Operational channel, n + 20000 a warning on Operational, n + 10000 an error on Admin and n +
 * 30000 a warning on Admin. Callers choose severity and audience by choosing the method. The
 * methods hold no state of their own, so they can be called in any order.
 */
using System.Diagnostics.Tracing;

namespace WebCommonCtrls
{
    public sealed partial class CymeTixLogger : EventSource, IApplicationLogger
    {
        /// <summary>
        /// The first method is the Admin warning for base 9601, so its ID is 9601 + 30000 = 39601.
        /// The number in the attribute and the number passed to WriteEvent must be the same.
        /// WriteEvent looks up level, channel and message by the ID it receives, so a copied block
        /// that updates only one of the two sends the text under another event's metadata.
        /// </summary>
        [Event(39601, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void StaticReportDoesNotExistWarningAdmin(string message)
        {
            // The single string parameter selects WriteEvent's (int, string) overload. EventSource
            // expects an event method's parameters to match the payload it writes in count, order
            // and type, so any new parameter must also be passed on to WriteEvent.
            this.WriteEvent(39601, message);
        }

        /// <summary>
        /// Base 9602 has all four variants, worked through the scheme: 9602 is the Operational
        /// error, 9602 + 20000 = 29602 the Operational warning, 9602 + 10000 = 19602 the Admin
        /// error and 9602 + 30000 = 39602 the Admin warning.
        /// </summary>
        [Event(9602, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void StaticReportNoName(string message)
        {
            // No Keywords, Task, Opcode or Version are set, so listeners can tell these events
            // apart only by ID, level, channel and text. The "{0}" Message template makes the
            // first parameter, the string, the whole rendered message.
            this.WriteEvent(9602, message);
        }

        /// <summary>
        /// Level is the only thing that separates this event from 9602 apart from its ID.
        /// EventLevel.Error is 2 and Warning is 3, and a session enabled at a level receives that
        /// level and every more severe one. A Warning session therefore gets both 9602 and 29602,
        /// while an Error session gets only 9602.
        /// </summary>
        [Event(29602, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void StaticReportNoNameWarning(string message)
        {
            this.WriteEvent(29602, message);
        }

        /// <summary>
        /// Channel is part of each event's fixed metadata and cannot be chosen per call. Sending
        /// the same kind of message to Admin therefore needs its own ID, here 9602 + 10000 = 19602.
        /// </summary>
        [Event(19602, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void StaticReportNoNameErrorAdmin(string message)
        {
            this.WriteEvent(19602, message);
        }

        /// <summary>
        /// The Admin warning band sits 30000 above the base. ETW carries event IDs as 16-bit
        /// unsigned values, so a new base n keeps all four of its IDs in range only while n + 30000
        /// stays at or below 65535, which means n can be at most 35535.
        /// </summary>
        [Event(39602, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void StaticReportNoNameWarningAdmin(string message)
        {
            this.WriteEvent(39602, message);
        }

        /// <summary>
        /// Base 9603 follows the same four-way scheme. Each method name becomes the event's name in
        /// the source's manifest, so names must stay unique within the class. Two event methods
        /// sharing one name, overloads included, are rejected when the manifest is built.
        /// </summary>
        [Event(9603, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void SrInstBeingGenerated(string message)
        {
            // The payload is only the caller's text. Anything a reader needs must be formatted
            // into the string before the call, and that formatting runs even when no listener is
            // enabled, because it happens before WriteEvent can decide to skip the write.
            this.WriteEvent(9603, message);
        }

        [Event(29603, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void SrInstBeingGeneratedWarning(string message)
        {
            // 29603 is 9603 + 20000. Event IDs must be unique across the whole class. A duplicate,
            // such as a second method tagged 29603, makes EventSource report an error while
            // building its manifest instead of merging the two events.
            this.WriteEvent(29603, message);
        }

        [Event(19603, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void SrInstBeingGeneratedErrorAdmin(string message)
        {
            this.WriteEvent(19603, message);
        }

        [Event(39603, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void SrInstBeingGeneratedWarningAdmin(string message)
        {
            this.WriteEvent(39603, message);
        }

        /// <summary>
        /// Base 9604 uses 9604, 29604, 19604 and 39604. Anything that filters on the numeric ID,
        /// such as an event-log query, depends on these values, so renumbering an existing event
        /// changes what such filters match.
        /// </summary>
        [Event(9604, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void SubViewNotFoundById(string message)
        {
            this.WriteEvent(9604, message);
        }

        [Event(29604, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void SubViewNotFoundByIdWarning(string message)
        {
            this.WriteEvent(29604, message);
        }

        /// <summary>
        /// Choosing between the Error and ErrorAdmin methods is the only way a caller decides which
        /// channel an entry lands in. The string itself carries no routing information.
        /// </summary>
        [Event(19604, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void SubViewNotFoundByIdErrorAdmin(string message)
        {
            this.WriteEvent(19604, message);
        }

        [Event(39604, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void SubViewNotFoundByIdWarningAdmin(string message)
        {
            this.WriteEvent(39604, message);
        }

        /// <summary>
        /// The variant can be read back from any single ID. For 19605, the ten-thousands digit 1
        /// marks an Admin error, and 19605 - 10000 gives base 9605.
        /// </summary>
        [Event(9605, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void ReportFailedToImportAddressField(string message)
        {
            this.WriteEvent(9605, message);
        }

        [Event(29605, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void ReportFailedToImportAddressFieldWarning(string message)
        {
            this.WriteEvent(29605, message);
        }

        [Event(19605, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void ReportFailedToImportAddressFieldErrorAdmin(string message)
        {
            this.WriteEvent(19605, message);
        }

        [Event(39605, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void ReportFailedToImportAddressFieldWarningAdmin(string message)
        {
            this.WriteEvent(39605, message);
        }

        /// <summary>
        /// A method's position in the class has no effect. EventSource gathers event methods by
        /// reflection and keys them by the attribute's ID, so the block for 9606 could move without
        /// changing what listeners see, as long as 9606, 29606, 19606 and 39606 stay the same.
        /// </summary>
        [Event(9606, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void AttributesGroupNotSameType(string message)
        {
            this.WriteEvent(9606, message);
        }

        [Event(29606, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void AttributesGroupNotSameTypeWarning(string message)
        {
            this.WriteEvent(29606, message);
        }

        [Event(19606, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void AttributesGroupNotSameTypeErrorAdmin(string message)
        {
            this.WriteEvent(19606, message);
        }

        [Event(39606, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void AttributesGroupNotSameTypeWarningAdmin(string message)
        {
            this.WriteEvent(39606, message);
        }

        /// <summary>
        /// An empty string is not rejected here. It still produces event 9607 with an empty
        /// payload, so a caller that needs a non-empty message must check before calling.
        /// </summary>
        [Event(9607, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void AttributesGroupProcessesNotUnique(string message)
        {
            this.WriteEvent(9607, message);
        }

        [Event(29607, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void AttributesGroupProcessesNotUniqueWarning(string message)
        {
            this.WriteEvent(29607, message);
        }

        [Event(19607, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void AttributesGroupProcessesNotUniqueErrorAdmin(string message)
        {
            this.WriteEvent(19607, message);
        }

        [Event(39607, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void AttributesGroupProcessesNotUniqueWarningAdmin(string message)
        {
            this.WriteEvent(39607, message);
        }

        /// <summary>
        /// EventSource uses the parameter name as the payload field name, so listeners see the text
        /// under "message". Renaming the parameter of 9608 or any other method renames that field
        /// for every consumer.
        /// </summary>
        [Event(9608, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void AttributesGroupGuidGenerationFailed(string message)
        {
            this.WriteEvent(9608, message);
        }

        [Event(29608, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void AttributesGroupGuidGenerationFailedWarning(string message)
        {
            this.WriteEvent(29608, message);
        }

        [Event(19608, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void AttributesGroupGuidGenerationFailedErrorAdmin(string message)
        {
            this.WriteEvent(19608, message);
        }

        [Event(39608, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void AttributesGroupGuidGenerationFailedWarningAdmin(string message)
        {
            this.WriteEvent(39608, message);
        }

        /// <summary>
        /// ETW drops events larger than 64 KB. The string is carried as UTF-16 at two bytes per
        /// character, so a message for 9609 or any other event must stay somewhat under 32768
        /// characters to be delivered.
        /// </summary>
        [Event(9609, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void ReportFailedToImportAttributesGroupId(string message)
        {
            this.WriteEvent(9609, message);
        }

        [Event(29609, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void ReportFailedToImportAttributesGroupIdWarning(string message)
        {
            this.WriteEvent(29609, message);
        }

        [Event(19609, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void ReportFailedToImportAttributesGroupIdErrorAdmin(string message)
        {
            this.WriteEvent(19609, message);
        }

        [Event(39609, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void ReportFailedToImportAttributesGroupIdWarningAdmin(string message)
        {
            this.WriteEvent(39609, message);
        }

        /// <summary>
        /// Channel takes effect in the Windows Event Log once the source's manifest is registered
        /// there. An in-process EventListener receives events from every channel alike, so it gets
        /// 9610 and 19610 both, and it can read the Channel value on each event to tell them apart.
        /// </summary>
        [Event(9610, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void ReportSubViewIdMissing(string message)
        {
            this.WriteEvent(9610, message);
        }

        [Event(29610, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void ReportSubViewIdMissingWarning(string message)
        {
            this.WriteEvent(29610, message);
        }

        [Event(19610, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void ReportSubViewIdMissingErrorAdmin(string message)
        {
            this.WriteEvent(19610, message);
        }

        [Event(39610, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void ReportSubViewIdMissingWarningAdmin(string message)
        {
            this.WriteEvent(39610, message);
        }

        /// <summary>
        /// Switching a call from ViewNotFoundById to its Warning form changes only the ID, 9611 to
        /// 29611, and the level, because both methods share the same payload shape.
        /// </summary>
        [Event(9611, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void ViewNotFoundById(string message)
        {
            this.WriteEvent(9611, message);
        }

        [Event(29611, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void ViewNotFoundByIdWarning(string message)
        {
            this.WriteEvent(29611, message);
        }

        [Event(19611, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void ViewNotFoundByIdErrorAdmin(string message)
        {
            this.WriteEvent(19611, message);
        }

        [Event(39611, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void ViewNotFoundByIdWarningAdmin(string message)
        {
            this.WriteEvent(39611, message);
        }

        /// <summary>
        /// A session enabled at Error level for this source receives 9612 and 19612 but not 29612
        /// or 39612, whichever channel each is on.
        /// </summary>
        [Event(9612, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void CustomReportDoesNotExist(string message)
        {
            this.WriteEvent(9612, message);
        }

        [Event(29612, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void CustomReportDoesNotExistWarning(string message)
        {
            this.WriteEvent(29612, message);
        }

        [Event(19612, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void CustomReportDoesNotExistErrorAdmin(string message)
        {
            this.WriteEvent(19612, message);
        }

        [Event(39612, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void CustomReportDoesNotExistWarningAdmin(string message)
        {
            this.WriteEvent(39612, message);
        }

        /// <summary>
        /// The four 9613 methods differ only in ID, level and channel. A caller that reports one
        /// condition to both audiences calls two methods, for instance 9613 and 19613, and each
        /// call produces its own event.
        /// </summary>
        [Event(9613, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void DuplicateReportName(string message)
        {
            this.WriteEvent(9613, message);
        }

        [Event(29613, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void DuplicateReportNameWarning(string message)
        {
            this.WriteEvent(29613, message);
        }

        [Event(19613, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void DuplicateReportNameErrorAdmin(string message)
        {
            this.WriteEvent(19613, message);
        }

        [Event(39613, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void DuplicateReportNameWarningAdmin(string message)
        {
            this.WriteEvent(39613, message);
        }

        [Event(9614, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void TableNoColumns(string message)
        {
            this.WriteEvent(9614, message);
        }

        [Event(29614, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void TableNoColumnsWarning(string message)
        {
            this.WriteEvent(29614, message);
        }

        [Event(19614, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void TableNoColumnsErrorAdmin(string message)
        {
            this.WriteEvent(19614, message);
        }

        [Event(39614, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void TableNoColumnsWarningAdmin(string message)
        {
            this.WriteEvent(39614, message);
        }

        [Event(9615, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void SummarizedTableNoGroupBy(string message)
        {
            this.WriteEvent(9615, message);
        }

        [Event(29615, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void SummarizedTableNoGroupByWarning(string message)
        {
            this.WriteEvent(29615, message);
        }

        [Event(19615, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void SummarizedTableNoGroupByErrorAdmin(string message)
        {
            this.WriteEvent(19615, message);
        }

        [Event(39615, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void SummarizedTableNoGroupByWarningAdmin(string message)
        {
            this.WriteEvent(39615, message);
        }

        [Event(9616, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void ChartNoCategoryOrSeries(string message)
        {
            this.WriteEvent(9616, message);
        }

        [Event(29616, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void ChartNoCategoryOrSeriesWarning(string message)
        {
            this.WriteEvent(29616, message);
        }

        [Event(19616, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void ChartNoCategoryOrSeriesErrorAdmin(string message)
        {
            this.WriteEvent(19616, message);
        }

        [Event(39616, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void ChartNoCategoryOrSeriesWarningAdmin(string message)
        {
            this.WriteEvent(39616, message);
        }

        [Event(9617, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void BpForDashboardDeleted(string message)
        {
            this.WriteEvent(9617, message);
        }

        [Event(29617, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void BpForDashboardDeletedWarning(string message)
        {
            this.WriteEvent(29617, message);
        }

        [Event(19617, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void BpForDashboardDeletedErrorAdmin(string message)
        {
            this.WriteEvent(19617, message);
        }

        [Event(39617, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void BpForDashboardDeletedWarningAdmin(string message)
        {
            this.WriteEvent(39617, message);
        }

        /// <summary>
        /// Bases 9618 through 9623 keep the scheme without exception, so for any of them the Admin
        /// warning is the base plus 30000, for example 9618 + 30000 = 39618.
        /// </summary>
        [Event(9618, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void NumberOverflow(string message)
        {
            this.WriteEvent(9618, message);
        }

        [Event(29618, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void NumberOverflowWarning(string message)
        {
            this.WriteEvent(29618, message);
        }

        [Event(19618, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void NumberOverflowErrorAdmin(string message)
        {
            this.WriteEvent(19618, message);
        }

        [Event(39618, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void NumberOverflowWarningAdmin(string message)
        {
            this.WriteEvent(39618, message);
        }

        [Event(9619, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void ReportVisualizationChanged(string message)
        {
            this.WriteEvent(9619, message);
        }

        [Event(29619, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void ReportVisualizationChangedWarning(string message)
        {
            this.WriteEvent(29619, message);
        }

        [Event(19619, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void ReportVisualizationChangedErrorAdmin(string message)
        {
            this.WriteEvent(19619, message);
        }

        [Event(39619, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void ReportVisualizationChangedWarningAdmin(string message)
        {
            this.WriteEvent(39619, message);
        }

        [Event(9620, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void ScheduleExists(string message)
        {
            this.WriteEvent(9620, message);
        }

        [Event(29620, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void ScheduleExistsWarning(string message)
        {
            this.WriteEvent(29620, message);
        }

        [Event(19620, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void ScheduleExistsErrorAdmin(string message)
        {
            this.WriteEvent(19620, message);
        }

        [Event(39620, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void ScheduleExistsWarningAdmin(string message)
        {
            this.WriteEvent(39620, message);
        }

        [Event(9621, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void ScheduleDoesNotExist(string message)
        {
            this.WriteEvent(9621, message);
        }

        [Event(29621, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void ScheduleDoesNotExistWarning(string message)
        {
            this.WriteEvent(29621, message);
        }

        [Event(19621, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void ScheduleDoesNotExistErrorAdmin(string message)
        {
            this.WriteEvent(19621, message);
        }

        [Event(39621, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void ScheduleDoesNotExistWarningAdmin(string message)
        {
            this.WriteEvent(39621, message);
        }

        /// <summary>
        /// No method checks the text against the condition its name describes. The ID and level
        /// written depend only on which method the caller picks, so a call to 9622 is recorded as
        /// an error whatever the message says.
        /// </summary>
        [Event(9622, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void CannotGenerateChartAsCsv(string message)
        {
            this.WriteEvent(9622, message);
        }

        [Event(29622, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void CannotGenerateChartAsCsvWarning(string message)
        {
            this.WriteEvent(29622, message);
        }

        [Event(19622, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void CannotGenerateChartAsCsvErrorAdmin(string message)
        {
            this.WriteEvent(19622, message);
        }

        [Event(39622, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void CannotGenerateChartAsCsvWarningAdmin(string message)
        {
            this.WriteEvent(39622, message);
        }

        [Event(9623, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void CannotGenerateTableAsJpegPdf(string message)
        {
            this.WriteEvent(9623, message);
        }

        [Event(29623, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Operational)]
        public void CannotGenerateTableAsJpegPdfWarning(string message)
        {
            this.WriteEvent(29623, message);
        }

        [Event(19623, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Admin)]
        public void CannotGenerateTableAsJpegPdfErrorAdmin(string message)
        {
            this.WriteEvent(19623, message);
        }

        [Event(39623, Level = EventLevel.Warning, Message = "{0}", Channel = EventChannel.Admin)]
        public void CannotGenerateTableAsJpegPdfWarningAdmin(string message)
        {
            this.WriteEvent(39623, message);
        }

        /// <summary>
        /// Only the Operational error for base 9624 is declared in this block. Its other three
        /// variants, 29624, 19624 and 39624, complete the set in the class's next group of methods.
        /// </summary>
        [Event(9624, Level = EventLevel.Error, Message = "{0}", Channel = EventChannel.Operational)]
        public void SnapshotGenerationFailed(string message)
        {
            this.WriteEvent(9624, message);
        }
    }
}
