/*
 * Defines the logger's EventSource events for a set of error conditions, each event being a method
 * that passes its one string argument straight to WriteEvent under a fixed id. Most conditions get
 * four events: the base id is an Operational-channel Error, base+20000 an Operational Warning,
 * base+10000 an Admin-channel Error and base+30000 an Admin Warning, so 5016 yields 25016, 15016
 * and 35016. Every event's Message is "{0}", so the logged text is exactly the caller's string.
 * The methods share no state and need no call order; a caller picks channel and level by picking
 * the method.
 */
using System.Diagnostics.Tracing;

namespace WebCommonCtrls
{
    public sealed partial class CymeTixLogger : EventSource, IApplicationLogger
    {
        #region InitialSysAdminNotInGroupWithAccess
        // Event Id 15015
        [Event(15015, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void InitialSysAdminNotInGroupWithAccessErrorAdmin(string message)
        {
            // 15015 is 5015 + 10000, the Admin Error slot of the id scheme. The id passed here
            // must equal the one in the Event attribute, because EventSource matches the write to
            // its metadata by that number.
            WriteEvent(15015, message);
        }

        // Event Id 35015
        [Event(35015, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void InitialSysAdminNotInGroupWithAccessWarningAdmin(string message)
        {
            // 35015 is 5015 + 30000, the Admin Warning slot; this region declares only these two
            // Admin-channel events.
            WriteEvent(35015, message);
        }
        #endregion InitialSysAdminNotInGroupWithAccess

        #region LicenseMismatchedDomainName
        // Event Id 5016
        [Event(5016, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void LicenseMismatchedDomainName(string message)
        {
            // Base id of the group: Operational channel, Error level. The group's other three ids
            // come from adding 20000, 10000 and 30000 to 5016.
            WriteEvent(5016, message);
        }

        // Event Id 25016
        [Event(25016, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void LicenseMismatchedDomainNameWarning(string message)
        {
            // 25016 = 5016 + 20000, the Operational Warning variant. With these offsets, any id
            // modulo 10000 gives back the base, e.g. 25016 % 10000 = 5016.
            WriteEvent(25016, message);
        }

        // Event Id 15016
        [Event(15016, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void LicenseMismatchedDomainNameErrorAdmin(string message)
        {
            // 15016 sends the same text to the Admin channel at Error level. EventSource uses the
            // method name as the event name, so renaming the method changes the name listeners
            // see.
            WriteEvent(15016, message);
        }

        // Event Id 35016
        [Event(35016, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void LicenseMismatchedDomainNameWarningAdmin(string message)
        {
            // 35016 = 5016 + 30000, the Admin Warning; the "{0}" template renders the caller's
            // string unchanged.
            WriteEvent(35016, message);
        }
        #endregion LicenseMismatchedDomainName

        #region LicenseValidationNoSuccess
        // Event Id 5017
        [Event(5017, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void LicenseValidationNoSuccess(string message)
        {
            // 5017 starts the next group. Ids must be unique across the whole EventSource, so a
            // new condition needs a base whose four derived ids are all unused.
            WriteEvent(5017, message);
        }

        // Event Id 25017
        [Event(25017, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void LicenseValidationNoSuccessWarning(string message)
        {
            // 25017 is Warning rather than Error on the Operational channel. A session enabled at
            // EventLevel.Error would receive 5017 but skip this one, since Warning is the less
            // severe level.
            WriteEvent(25017, message);
        }

        // Event Id 15017
        [Event(15017, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void LicenseValidationNoSuccessErrorAdmin(string message)
        {
            // 15017 goes to the Admin channel; the channel is fixed by the attribute, and nothing
            // passed at runtime can change it.
            WriteEvent(15017, message);
        }

        // Event Id 35017
        [Event(35017, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void LicenseValidationNoSuccessWarningAdmin(string message)
        {
            // 35017 closes the group. The single string parameter must match the single payload
            // argument given to WriteEvent in type and order, or the event's metadata and its
            // payload disagree.
            WriteEvent(35017, message);
        }
        #endregion LicenseValidationNoSuccess

        #region FeatureNotSupported
        // Event Id 5018
        [Event(5018, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void FeatureNotSupported(string message)
        {
            // 5018 continues the consecutive run of base ids that begins at 5016 in this region
            // set.
            WriteEvent(5018, message);
        }

        // Event Id 25018
        [Event(25018, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void FeatureNotSupportedWarning(string message)
        {
            // 25018 = 5018 + 20000: the same condition at Warning level, still on the Operational
            // channel.
            WriteEvent(25018, message);
        }

        // Event Id 15018
        [Event(15018, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void FeatureNotSupportedErrorAdmin(string message)
        {
            // 15018 = 5018 + 10000, the Admin Error copy; callers that want both channels must
            // call both methods, because no method here writes to two channels.
            WriteEvent(15018, message);
        }

        // Event Id 35018
        [Event(35018, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void FeatureNotSupportedWarningAdmin(string message)
        {
            // 35018 = 5018 + 30000, the Admin Warning copy of this condition.
            WriteEvent(35018, message);
        }
        #endregion FeatureNotSupported

        #region NoConcurrentLicenseAvaliable
        // Event Id 5019
        [Event(5019, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void NoConcurrentLicenseAvaliable(string message)
        {
            // 5019 is the base of this group; the region name and all four method names share the
            // same stem, which keeps the event names grouped for listeners.
            WriteEvent(5019, message);
        }

        // Event Id 25019
        [Event(25019, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void NoConcurrentLicenseAvaliableWarning(string message)
        {
            // 25019: Operational Warning; taking 25019 % 10000 gives 5019, the base of this group.
            WriteEvent(25019, message);
        }

        // Event Id 15019
        [Event(15019, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void NoConcurrentLicenseAvaliableErrorAdmin(string message)
        {
            // 15019: Admin Error, using the same 10000 offset as every other Admin Error in this
            // file.
            WriteEvent(15019, message);
        }

        // Event Id 35019
        [Event(35019, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void NoConcurrentLicenseAvaliableWarningAdmin(string message)
        {
            // 35019: Admin Warning for this group.
            WriteEvent(35019, message);
        }
        #endregion NoConcurrentLicenseAvaliable

        #region ReadonlyCurrentUserNoAccess
        // Event Id 5020
        [Event(5020, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void ReadonlyCurrentUserNoAccess(string message)
        {
            // 5020 is the base of this group, Operational Error.
            WriteEvent(5020, message);
        }

        // Event Id 25020
        [Event(25020, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void ReadonlyCurrentUserNoAccessWarning(string message)
        {
            // 25020 = 5020 + 20000, Operational Warning.
            WriteEvent(25020, message);
        }

        // Event Id 15020
        [Event(15020, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void ReadonlyCurrentUserNoAccessErrorAdmin(string message)
        {
            // 15020 = 5020 + 10000, Admin Error.
            WriteEvent(15020, message);
        }

        // Event Id 35020
        [Event(35020, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void ReadonlyCurrentUserNoAccessWarningAdmin(string message)
        {
            // 35020 = 5020 + 30000, Admin Warning.
            WriteEvent(35020, message);
        }
        #endregion ReadonlyCurrentUserNoAccess

        #region NotValidLfdsLicense
        // Event Id 5021
        [Event(5021, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void NotValidLfdsLicense(string message)
        {
            // 5021 is the base of this group; the method name is used as it stands as the event
            // name.
            WriteEvent(5021, message);
        }

        // Event Id 25021
        [Event(25021, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void NotValidLfdsLicenseWarning(string message)
        {
            // 25021: Operational Warning for this group.
            WriteEvent(25021, message);
        }

        // Event Id 15021
        [Event(15021, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void NotValidLfdsLicenseErrorAdmin(string message)
        {
            // 15021: Admin Error for this group.
            WriteEvent(15021, message);
        }

        // Event Id 35021
        [Event(35021, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void NotValidLfdsLicenseWarningAdmin(string message)
        {
            // 35021: Admin Warning for this group.
            WriteEvent(35021, message);
        }
        #endregion NotValidLfdsLicense

        #region LoginInvalidLfdsNamespace
        // Event Id 5022
        [Event(5022, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void LoginInvalidLfdsNamespace(string message)
        {
            // 5022 is the last base id of the first run (5016 to 5022); the next region jumps to
            // 5200.
            WriteEvent(5022, message);
        }

        // Event Id 25022
        [Event(25022, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void LoginInvalidLfdsNamespaceWarning(string message)
        {
            // 25022 = 5022 + 20000, Operational Warning.
            WriteEvent(25022, message);
        }

        // Event Id 15022
        [Event(15022, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void LoginInvalidLfdsNamespaceErrorAdmin(string message)
        {
            // 15022 = 5022 + 10000, Admin Error.
            WriteEvent(15022, message);
        }

        // Event Id 35022
        [Event(35022, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void LoginInvalidLfdsNamespaceWarningAdmin(string message)
        {
            // 35022 = 5022 + 30000, Admin Warning.
            WriteEvent(35022, message);
        }
        #endregion LoginInvalidLfdsNamespace

        #region WFServerNotProvided
        // Event Id 5200
        [Event(5200, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void WFServerNotProvided(string message)
        {
            // Base ids jump here to 5200, opening a second consecutive run, 5200 to 5208, for the
            // WF-prefixed conditions. Because the offsets are multiples of 10000, bases between
            // 5023 and 5199 stay free.
            WriteEvent(5200, message);
        }

        // Event Id 25200
        [Event(25200, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void WFServerNotProvidedWarning(string message)
        {
            // 25200 = 5200 + 20000, Operational Warning.
            WriteEvent(25200, message);
        }

        // Event Id 15200
        [Event(15200, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void WFServerNotProvidedErrorAdmin(string message)
        {
            // 15200 = 5200 + 10000, Admin Error.
            WriteEvent(15200, message);
        }

        // Event Id 35200
        [Event(35200, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void WFServerNotProvidedWarningAdmin(string message)
        {
            // 35200 = 5200 + 30000, Admin Warning.
            WriteEvent(35200, message);
        }
        #endregion WFServerNotProvided

        #region WFNameNotProvided
        // Event Id 5201
        [Event(5201, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void WFNameNotProvided(string message)
        {
            // 5201: Operational Error for this condition.
            WriteEvent(5201, message);
        }

        // Event Id 25201
        [Event(25201, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void WFNameNotProvidedWarning(string message)
        {
            // 25201: Operational Warning; the level comes only from the attribute, and the message
            // text carries no level.
            WriteEvent(25201, message);
        }

        // Event Id 15201
        [Event(15201, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void WFNameNotProvidedErrorAdmin(string message)
        {
            // 15201: Admin Error.
            WriteEvent(15201, message);
        }

        // Event Id 35201
        [Event(35201, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void WFNameNotProvidedWarningAdmin(string message)
        {
            // 35201: Admin Warning.
            WriteEvent(35201, message);
        }
        #endregion WFNameNotProvided      
        
        #region WFServerNotAccessible
        // Event Id 5202
        [Event(5202, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void WFServerNotAccessible(string message)
        {
            // 5202: Operational Error for this condition.
            WriteEvent(5202, message);
        }

        // Event Id 25202
        [Event(25202, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void WFServerNotAccessibleWarning(string message)
        {
            // 25202: Operational Warning.
            WriteEvent(25202, message);
        }

        // Event Id 15202
        [Event(15202, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void WFServerNotAccessibleErrorAdmin(string message)
        {
            // 15202: Admin Error.
            WriteEvent(15202, message);
        }

        // Event Id 35202
        [Event(35202, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void WFServerNotAccessibleWarningAdmin(string message)
        {
            // 35202: Admin Warning.
            WriteEvent(35202, message);
        }
        #endregion WFServerNotAccessible          

        #region WFServerApiFault
        // Event Id 5203
        [Event(5203, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void WFServerApiFault(string message)
        {
            // 5203: Operational Error. Tracing an id back works the same way in every group: 35203
            // = 30000 + 5203 names the Admin Warning of this group.
            WriteEvent(5203, message);
        }

        // Event Id 25203
        [Event(25203, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void WFServerApiFaultWarning(string message)
        {
            // 25203: Operational Warning for this group.
            WriteEvent(25203, message);
        }

        // Event Id 15203
        [Event(15203, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void WFServerApiFaultErrorAdmin(string message)
        {
            // 15203: Admin Error for this group.
            WriteEvent(15203, message);
        }

        // Event Id 35203
        [Event(35203, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void WFServerApiFaultWarningAdmin(string message)
        {
            // 35203: Admin Warning for this group.
            WriteEvent(35203, message);
        }
        #endregion WFServerApiFault

        #region WFMappingNotFound
        // Event Id 5204
        [Event(5204, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void WFMappingNotFound(string message)
        {
            // 5204: Operational Error for this condition.
            WriteEvent(5204, message);
        }

        // Event Id 25204
        [Event(25204, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void WFMappingNotFoundWarning(string message)
        {
            // 25204: Operational Warning.
            WriteEvent(25204, message);
        }

        // Event Id 15204
        [Event(15204, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void WFMappingNotFoundErrorAdmin(string message)
        {
            // 15204: Admin Error.
            WriteEvent(15204, message);
        }

        // Event Id 35204
        [Event(35204, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void WFMappingNotFoundWarningAdmin(string message)
        {
            // 35204: Admin Warning.
            WriteEvent(35204, message);
        }
        #endregion WFMappingNotFound          

        #region WFInvalidData
        // Event Id 5205
        [Event(5205, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void WFInvalidData(string message)
        {
            // 5205: Operational Error for this condition.
            WriteEvent(5205, message);
        }

        // Event Id 25205
        [Event(25205, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void WFInvalidDataWarning(string message)
        {
            // 25205: Operational Warning.
            WriteEvent(25205, message);
        }

        // Event Id 15205
        [Event(15205, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void WFInvalidDataErrorAdmin(string message)
        {
            // 15205: Admin Error.
            WriteEvent(15205, message);
        }

        // Event Id 35205
        [Event(35205, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void WFInvalidDataWarningAdmin(string message)
        {
            // 35205: Admin Warning.
            WriteEvent(35205, message);
        }
        #endregion WFInvalidData              

        #region WFAPIAccessDenied
        // Event Id 5206
        [Event(5206, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void WFAPIAccessDenied(string message)
        {
            // 5206: Operational Error for this condition.
            WriteEvent(5206, message);
        }

        // Event Id 25206
        [Event(25206, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void WFAPIAccessDeniedWarning(string message)
        {
            // 25206: Operational Warning.
            WriteEvent(25206, message);
        }

        // Event Id 15206
        [Event(15206, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void WFAPIAccessDeniedErrorAdmin(string message)
        {
            // 15206: Admin Error.
            WriteEvent(15206, message);
        }

        // Event Id 35206
        [Event(35206, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void WFAPIAccessDeniedWarningAdmin(string message)
        {
            // 35206: Admin Warning.
            WriteEvent(35206, message);
        }
        #endregion WFAPIAccessDenied           

        #region WFSetProcessValuesFailed
        // Event Id 5207
        [Event(5207, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void WFSetProcessValuesFailed(string message)
        {
            // 5207: Operational Error for this condition.
            WriteEvent(5207, message);
        }

        // Event Id 25207
        [Event(25207, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void WFSetProcessValuesFailedWarning(string message)
        {
            // 25207: Operational Warning.
            WriteEvent(25207, message);
        }

        // Event Id 15207
        [Event(15207, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void WFSetProcessValuesFailedErrorAdmin(string message)
        {
            // 15207: Admin Error.
            WriteEvent(15207, message);
        }

        // Event Id 35207
        [Event(35207, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void WFSetProcessValuesFailedWarningAdmin(string message)
        {
            // 35207: Admin Warning.
            WriteEvent(35207, message);
        }
        #endregion WFSetProcessValuesFailed          

        #region WFExecutionError
        // Event Id 5208
        [Event(5208, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void WFExecutionError(string message)
        {
            // 5208 is the last base of the second run; the method name repeats "Error" from the
            // condition name, and the suffixes below are appended as in every other group.
            WriteEvent(5208, message);
        }

        // Event Id 25208
        [Event(25208, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void WFExecutionErrorWarning(string message)
        {
            // 25208: Operational Warning for this group.
            WriteEvent(25208, message);
        }

        // Event Id 15208
        [Event(15208, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void WFExecutionErrorErrorAdmin(string message)
        {
            // 15208: Admin Error; its name stacks the condition stem and the "ErrorAdmin" suffix.
            WriteEvent(15208, message);
        }

        // Event Id 35208
        [Event(35208, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void WFExecutionErrorWarningAdmin(string message)
        {
            // 35208: Admin Warning for this group.
            WriteEvent(35208, message);
        }
        #endregion WFExecutionError         
        
        #region ProcessNotFound
        // Event Id 5400
        [Event(5400, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void ProcessNotFound(string message)
        {
            // A third run of bases starts here at 5400 and runs to 5405.
            WriteEvent(5400, message);
        }

        // Event Id 25400
        [Event(25400, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void ProcessNotFoundWarning(string message)
        {
            // 25400 = 5400 + 20000, Operational Warning.
            WriteEvent(25400, message);
        }

        // Event Id 15400
        [Event(15400, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void ProcessNotFoundErrorAdmin(string message)
        {
            // 15400 = 5400 + 10000, Admin Error.
            WriteEvent(15400, message);
        }

        // Event Id 35400
        [Event(35400, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void ProcessNotFoundWarningAdmin(string message)
        {
            // 35400 = 5400 + 30000, Admin Warning.
            WriteEvent(35400, message);
        }
        #endregion ProcessNotFound

        #region InvalidResumeID
        // Event Id 5401
        [Event(5401, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void InvalidResumeID(string message)
        {
            // 5401: Operational Error for this condition.
            WriteEvent(5401, message);
        }

        // Event Id 25401
        [Event(25401, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void InvalidResumeIDWarning(string message)
        {
            // 25401: Operational Warning.
            WriteEvent(25401, message);
        }

        // Event Id 15401
        [Event(15401, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void InvalidResumeIDErrorAdmin(string message)
        {
            // 15401: Admin Error.
            WriteEvent(15401, message);
        }

        // Event Id 35401
        [Event(35401, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void InvalidResumeIDWarningAdmin(string message)
        {
            // 35401: Admin Warning.
            WriteEvent(35401, message);
        }
        #endregion InvalidResumeID

        #region RemoveConditionFromStartFlow
        // Event Id 5402
        [Event(5402, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void RemoveConditionFromStartFlow(string message)
        {
            // 5402: Operational Error for this condition.
            WriteEvent(5402, message);
        }

        // Event Id 25402
        [Event(25402, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void RemoveConditionFromStartFlowWarning(string message)
        {
            // 25402: Operational Warning.
            WriteEvent(25402, message);
        }

        // Event Id 15402
        [Event(15402, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void RemoveConditionFromStartFlowErrorAdmin(string message)
        {
            // 15402: Admin Error.
            WriteEvent(15402, message);
        }

        // Event Id 35402
        [Event(35402, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void RemoveConditionFromStartFlowWarningAdmin(string message)
        {
            // 35402: Admin Warning.
            WriteEvent(35402, message);
        }
        #endregion RemoveConditionFromStartFlow

        #region WorkerInstanceIDZero
        // Event Id 5403
        [Event(5403, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void WorkerInstanceIDZero(string message)
        {
            // 5403: Operational Error for this condition.
            WriteEvent(5403, message);
        }

        // Event Id 25403
        [Event(25403, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void WorkerInstanceIDZeroWarning(string message)
        {
            // 25403: Operational Warning.
            WriteEvent(25403, message);
        }

        // Event Id 15403
        [Event(15403, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void WorkerInstanceIDZeroErrorAdmin(string message)
        {
            // 15403: Admin Error.
            WriteEvent(15403, message);
        }

        // Event Id 35403
        [Event(35403, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void WorkerInstanceIDZeroWarningAdmin(string message)
        {
            // 35403: Admin Warning.
            WriteEvent(35403, message);
        }
        #endregion WorkerInstanceIDZero

        #region MainInstanceNotFoundByWorkerID
        // Event Id 5404
        [Event(5404, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void MainInstanceNotFoundByWorkerID(string message)
        {
            // 5404: Operational Error for this condition.
            WriteEvent(5404, message);
        }

        // Event Id 25404
        [Event(25404, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void MainInstanceNotFoundByWorkerIDWarning(string message)
        {
            // 25404: Operational Warning.
            WriteEvent(25404, message);
        }

        // Event Id 15404
        [Event(15404, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void MainInstanceNotFoundByWorkerIDErrorAdmin(string message)
        {
            // 15404: Admin Error.
            WriteEvent(15404, message);
        }

        // Event Id 35404
        [Event(35404, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void MainInstanceNotFoundByWorkerIDWarningAdmin(string message)
        {
            // 35404: Admin Warning.
            WriteEvent(35404, message);
        }
        #endregion MainInstanceNotFoundByWorkerID

        #region StepsAfterEndEvent
        // Event Id 5405
        [Event(5405, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void StepsAfterEndEvent(string message)
        {
            // 5405 is the last base id in this file: Operational Error.
            WriteEvent(5405, message);
        }

        // Event Id 25405
        [Event(25405, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void StepsAfterEndEventWarning(string message)
        {
            // 25405 = 5405 + 20000, Operational Warning.
            WriteEvent(25405, message);
        }

        // Event Id 15405
        [Event(15405, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void StepsAfterEndEventErrorAdmin(string message)
        {
            // 15405 = 5405 + 10000, Admin Error.
            WriteEvent(15405, message);
        }

        // Event Id 35405
        [Event(35405, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void StepsAfterEndEventWarningAdmin(string message)
        {
            // 35405 = 5405 + 30000, the Admin Warning and the highest id declared here. Adding a
            // base past 5405 must keep its 10000-offset ids clear of those already taken.
            WriteEvent(35405, message);
        }
        #endregion StepsAfterEndEvent
    }
}
