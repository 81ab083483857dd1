/*
 * Declares further logging methods on the same EventSource in a compact one-line form. Each method
 * sends its string to WriteEvent under the ID named in its Event attribute, and that attribute
 * fixes the event's level and channel. The IDs cover the remaining variants of base 9624, complete
 * sets of four for bases 9625 to 9631 and 9700 to 9713, and two variants of 9800. For base n, n is
 * the Operational error, n + 20000 the Operational warning, n + 10000 the Admin error and n +
 * 30000 the Admin warning. As before, the caller's choice of method is the only thing that sets
 * severity and channel.
 */
using System.Diagnostics.Tracing;

namespace WebCommonCtrls
{
    public sealed partial class CymeTixLogger : EventSource, IApplicationLogger
    {
        /// <summary>
        /// Named attribute arguments can appear in any order, so listing Message before Level has
        /// no effect. The ID 29624 = 9624 + 20000 together with the Warning level makes this the
        /// Operational warning of base 9624.
        /// </summary>
        [Event(29624, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void SnapshotGenerationFailedWarning(string message) { this.WriteEvent(29624, message); }
        /// <summary>
        /// 19624 = 9624 + 10000 is the Admin error, and 39624 below it is the Admin warning. With
        /// these three methods, base 9624 has all four variants across the class.
        /// </summary>
        [Event(19624, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void SnapshotGenerationFailedErrorAdmin(string message) { this.WriteEvent(19624, message); }
        [Event(39624, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void SnapshotGenerationFailedWarningAdmin(string message) { this.WriteEvent(39624, message); }
        /// <summary>
        /// Base 9625 opens a run of complete sets that continues up to 9631. In each set the lines
        /// carry n, n + 20000, n + 10000 and n + 30000, so for 9625 the IDs are 9625, 29625, 19625
        /// and 39625.
        /// </summary>
        [Event(9625, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DownloadChartNoInstances(string message) { this.WriteEvent(9625, message); }
        [Event(29625, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DownloadChartNoInstancesWarning(string message) { this.WriteEvent(29625, message); }
        /// <summary>
        /// In the Admin rows, the attribute's Channel is what routes the entry, and the ID only
        /// mirrors that choice by convention. If 19625 were given EventChannel.Operational it would
        /// still compile, and the event would go to Operational.
        /// </summary>
        [Event(19625, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DownloadChartNoInstancesErrorAdmin(string message) { this.WriteEvent(19625, message); }
        [Event(39625, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DownloadChartNoInstancesWarningAdmin(string message) { this.WriteEvent(39625, message); }
        /// <summary>
        /// A consumer that wants this condition at every level and channel must match four IDs,
        /// 9626, 19626, 29626 and 39626. Nothing else links them except the shared base in their
        /// last four digits.
        /// </summary>
        [Event(9626, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void IrremovableViewersMissing(string message) { this.WriteEvent(9626, message); }
        [Event(29626, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void IrremovableViewersMissingWarning(string message) { this.WriteEvent(29626, message); }
        [Event(19626, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void IrremovableViewersMissingErrorAdmin(string message) { this.WriteEvent(19626, message); }
        [Event(39626, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void IrremovableViewersMissingWarningAdmin(string message) { this.WriteEvent(39626, message); }
        /// <summary>
        /// Each call writes at most one event, and nothing here deduplicates. A loop that logs 9627
        /// once per skipped item therefore writes one event for each item while the source is
        /// enabled.
        /// </summary>
        [Event(9627, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void SkipInvalidDateTime(string message) { this.WriteEvent(9627, message); }
        [Event(29627, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void SkipInvalidDateTimeWarning(string message) { this.WriteEvent(29627, message); }
        [Event(19627, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void SkipInvalidDateTimeErrorAdmin(string message) { this.WriteEvent(19627, message); }
        [Event(39627, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void SkipInvalidDateTimeWarningAdmin(string message) { this.WriteEvent(39627, message); }
        [Event(9628, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InstanceDataRemoved(string message) { this.WriteEvent(9628, message); }
        [Event(29628, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InstanceDataRemovedWarning(string message) { this.WriteEvent(29628, message); }
        [Event(19628, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InstanceDataRemovedErrorAdmin(string message) { this.WriteEvent(19628, message); }
        [Event(39628, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InstanceDataRemovedWarningAdmin(string message) { this.WriteEvent(39628, message); }
        /// <summary>
        /// Nothing here checks or alters the text. Leading, trailing or multi-line content is
        /// written exactly as passed, so any formatting of values in the message is left to the
        /// caller.
        /// </summary>
        [Event(9629, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void InvalidDateTimeInTimezone(string message) { this.WriteEvent(9629, message); }
        [Event(29629, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void InvalidDateTimeInTimezoneWarning(string message) { this.WriteEvent(29629, message); }
        [Event(19629, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void InvalidDateTimeInTimezoneErrorAdmin(string message) { this.WriteEvent(19629, message); }
        [Event(39629, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void InvalidDateTimeInTimezoneWarningAdmin(string message) { this.WriteEvent(39629, message); }
        /// <summary>
        /// All four 9630 methods pass the same single argument to WriteEvent. Only the ID differs,
        /// and it alone decides which attribute's level and channel apply.
        /// </summary>
        [Event(9630, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void OverwriteMultipleReports(string message) { this.WriteEvent(9630, message); }
        [Event(29630, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void OverwriteMultipleReportsWarning(string message) { this.WriteEvent(29630, message); }
        [Event(19630, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void OverwriteMultipleReportsErrorAdmin(string message) { this.WriteEvent(19630, message); }
        [Event(39630, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void OverwriteMultipleReportsWarningAdmin(string message) { this.WriteEvent(39630, message); }
        /// <summary>
        /// After 9631 the IDs jump to 9700. EventSource requires IDs to be unique, not contiguous,
        /// so the unused numbers between the two runs are allowed.
        /// </summary>
        [Event(9631, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void CannotEditCompletedInstance(string message) { this.WriteEvent(9631, message); }
        [Event(29631, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void CannotEditCompletedInstanceWarning(string message) { this.WriteEvent(29631, message); }
        [Event(19631, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void CannotEditCompletedInstanceErrorAdmin(string message) { this.WriteEvent(19631, message); }
        [Event(39631, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void CannotEditCompletedInstanceWarningAdmin(string message) { this.WriteEvent(39631, message); }
        /// <summary>
        /// Base 9700 starts a second run of complete sets, through 9713, with the same offsets:
        /// 9700, 29700, 19700 and 39700.
        /// </summary>
        [Event(9700, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void VolumeCannotDeleteAsBPUsing(string message) { this.WriteEvent(9700, message); }
        [Event(29700, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void VolumeCannotDeleteAsBPUsingWarning(string message) { this.WriteEvent(29700, message); }
        [Event(19700, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void VolumeCannotDeleteAsBPUsingErrorAdmin(string message) { this.WriteEvent(19700, message); }
        [Event(39700, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void VolumeCannotDeleteAsBPUsingWarningAdmin(string message) { this.WriteEvent(39700, message); }
        /// <summary>
        /// A new base added to this run, for example 9714, needs four methods with 9714, 29714,
        /// 19714 and 39714. None of those numbers may already be used anywhere in the class.
        /// </summary>
        [Event(9701, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DuplicatedVolumeName(string message) { this.WriteEvent(9701, message); }
        [Event(29701, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DuplicatedVolumeNameWarning(string message) { this.WriteEvent(29701, message); }
        [Event(19701, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DuplicatedVolumeNameErrorAdmin(string message) { this.WriteEvent(19701, message); }
        [Event(39701, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DuplicatedVolumeNameWarningAdmin(string message) { this.WriteEvent(39701, message); }
        /// <summary>
        /// The channel can be read from an ID alone. An even ten-thousands digit, 0 or 2, means
        /// Operational, and an odd one, 1 or 3, means Admin. For example, 19702 is the Admin error
        /// and 39702 the Admin warning.
        /// </summary>
        [Event(9702, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void VolumePathCannotBeParentOrSub(string message) { this.WriteEvent(9702, message); }
        [Event(29702, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void VolumePathCannotBeParentOrSubWarning(string message) { this.WriteEvent(29702, message); }
        [Event(19702, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void VolumePathCannotBeParentOrSubErrorAdmin(string message) { this.WriteEvent(19702, message); }
        [Event(39702, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void VolumePathCannotBeParentOrSubWarningAdmin(string message) { this.WriteEvent(39702, message); }
        [Event(9703, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void AttachmentsAlreadyInVolume(string message) { this.WriteEvent(9703, message); }
        [Event(29703, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void AttachmentsAlreadyInVolumeWarning(string message) { this.WriteEvent(29703, message); }
        [Event(19703, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void AttachmentsAlreadyInVolumeErrorAdmin(string message) { this.WriteEvent(19703, message); }
        [Event(39703, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void AttachmentsAlreadyInVolumeWarningAdmin(string message) { this.WriteEvent(39703, message); }
        [Event(9704, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void VolumeDoNotExist(string message) { this.WriteEvent(9704, message); }
        [Event(29704, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void VolumeDoNotExistWarning(string message) { this.WriteEvent(29704, message); }
        [Event(19704, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void VolumeDoNotExistErrorAdmin(string message) { this.WriteEvent(19704, message); }
        [Event(39704, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void VolumeDoNotExistWarningAdmin(string message) { this.WriteEvent(39704, message); }
        [Event(9705, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void SecureAttachmentTransferError(string message) { this.WriteEvent(9705, message); }
        [Event(29705, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void SecureAttachmentTransferErrorWarning(string message) { this.WriteEvent(29705, message); }
        [Event(19705, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void SecureAttachmentTransferErrorErrorAdmin(string message) { this.WriteEvent(19705, message); }
        [Event(39705, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void SecureAttachmentTransferErrorWarningAdmin(string message) { this.WriteEvent(39705, message); }
        /// <summary>
        /// The message string goes out as given. Whatever the caller puts in it is stored by every
        /// listener and log that receives event 9706 or any of its variants.
        /// </summary>
        [Event(9706, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void FailedToSaveFile(string message) { this.WriteEvent(9706, message); }
        [Event(29706, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void FailedToSaveFileWarning(string message) { this.WriteEvent(29706, message); }
        [Event(19706, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void FailedToSaveFileErrorAdmin(string message) { this.WriteEvent(19706, message); }
        [Event(39706, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void FailedToSaveFileWarningAdmin(string message) { this.WriteEvent(39706, message); }
        [Event(9707, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void BuiltInVolumeCannotAddUser(string message) { this.WriteEvent(9707, message); }
        [Event(29707, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void BuiltInVolumeCannotAddUserWarning(string message) { this.WriteEvent(29707, message); }
        [Event(19707, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void BuiltInVolumeCannotAddUserErrorAdmin(string message) { this.WriteEvent(19707, message); }
        [Event(39707, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void BuiltInVolumeCannotAddUserWarningAdmin(string message) { this.WriteEvent(39707, message); }
        [Event(9708, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void BuiltInVolumeCannotDeleteUser(string message) { this.WriteEvent(9708, message); }
        [Event(29708, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void BuiltInVolumeCannotDeleteUserWarning(string message) { this.WriteEvent(29708, message); }
        [Event(19708, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void BuiltInVolumeCannotDeleteUserErrorAdmin(string message) { this.WriteEvent(19708, message); }
        [Event(39708, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void BuiltInVolumeCannotDeleteUserWarningAdmin(string message) { this.WriteEvent(39708, message); }
        [Event(9709, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void AddVolumeSecurityError(string message) { this.WriteEvent(9709, message); }
        [Event(29709, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void AddVolumeSecurityErrorWarning(string message) { this.WriteEvent(29709, message); }
        [Event(19709, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void AddVolumeSecurityErrorErrorAdmin(string message) { this.WriteEvent(19709, message); }
        [Event(39709, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void AddVolumeSecurityErrorWarningAdmin(string message) { this.WriteEvent(39709, message); }
        /// <summary>
        /// An in-process EventListener enabled at Warning or above receives all four variants of
        /// 9710, whichever channel each names. It can tell them apart by the event's ID, Level or
        /// Channel.
        /// </summary>
        [Event(9710, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void DeleteVolumeSecurityError(string message) { this.WriteEvent(9710, message); }
        [Event(29710, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void DeleteVolumeSecurityErrorWarning(string message) { this.WriteEvent(29710, message); }
        [Event(19710, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void DeleteVolumeSecurityErrorErrorAdmin(string message) { this.WriteEvent(19710, message); }
        [Event(39710, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void DeleteVolumeSecurityErrorWarningAdmin(string message) { this.WriteEvent(39710, message); }
        [Event(9711, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void TestVolumeAccessError(string message) { this.WriteEvent(9711, message); }
        [Event(29711, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void TestVolumeAccessErrorWarning(string message) { this.WriteEvent(29711, message); }
        [Event(19711, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void TestVolumeAccessErrorErrorAdmin(string message) { this.WriteEvent(19711, message); }
        [Event(39711, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void TestVolumeAccessErrorWarningAdmin(string message) { this.WriteEvent(39711, message); }
        [Event(9712, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void CannotSwitchFromVolumeToFormsDb(string message) { this.WriteEvent(9712, message); }
        [Event(29712, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void CannotSwitchFromVolumeToFormsDbWarning(string message) { this.WriteEvent(29712, message); }
        [Event(19712, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void CannotSwitchFromVolumeToFormsDbErrorAdmin(string message) { this.WriteEvent(19712, message); }
        [Event(39712, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void CannotSwitchFromVolumeToFormsDbWarningAdmin(string message) { this.WriteEvent(39712, message); }
        /// <summary>
        /// 9713 is the last complete set in this run. Its Admin warning, 39713, is the largest ID
        /// declared in this block and stays below the 65535 ceiling of a 16-bit event ID.
        /// </summary>
        [Event(9713, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void CannotSwitchWhenUnfinishedMigration(string message) { this.WriteEvent(9713, message); }
        [Event(29713, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void CannotSwitchWhenUnfinishedMigrationWarning(string message) { this.WriteEvent(29713, message); }
        [Event(19713, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Admin)]
        public void CannotSwitchWhenUnfinishedMigrationErrorAdmin(string message) { this.WriteEvent(19713, message); }
        [Event(39713, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Admin)]
        public void CannotSwitchWhenUnfinishedMigrationWarningAdmin(string message) { this.WriteEvent(39713, message); }
        /// <summary>
        /// Base 9800 has only two methods, 9800 and 29800, both on Operational. An Admin entry for
        /// this base would need a new method that follows the scheme, 19800 or 39800, provided that
        /// ID is unused across the class.
        /// </summary>
        [Event(9800, Message = "{0}", Level = EventLevel.Error, Channel = EventChannel.Operational)]
        public void PuppeteerNewPageTimeout(string message) { this.WriteEvent(9800, message); }
        /// <summary>
        /// This warning differs from 9800 only in level and in the ID offset of 20000. A session
        /// enabled at Error level drops 29800 but keeps 9800.
        /// </summary>
        [Event(29800, Message = "{0}", Level = EventLevel.Warning, Channel = EventChannel.Operational)]
        public void PuppeteerNewPageTimeoutWarning(string message) { this.WriteEvent(29800, message); }

    }
}
