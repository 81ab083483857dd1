/*
 * Declares event-writing methods on the logger's EventSource. Each method forwards one message
 * string to WriteEvent under a fixed event ID, so listeners and the Windows event log channels
 * receive it with the level and channel set in its EventAttribute. Most failure kinds come in four
 * variants whose IDs derive from one base number: the base itself is an Error on Operational, base
 * plus 10000 an Error on Admin, base plus 20000 a Warning on Operational, and base plus 30000 a
 * Warning on Admin. The methods share no state and need no call order; a caller picks the variant
 * whose severity and audience fit and passes finished text, which the "{0}" template shows
 * unchanged. Because EventSource builds one manifest for the whole partial class, each ID here
 * must stay unique across all its parts.
 */
using System;
using System.Diagnostics.Tracing;

namespace WebCommonCtrls
{
  public sealed partial class CymeTixLogger : EventSource, IDisposable, IApplicationLogger
  {
    #region Generation Time License
    /// <summary>
    /// This ID follows the Warning-on-Admin rule for base 3007: 3007 + 30000 = 33007. The leading 3
    /// marks severity and channel, and the last four digits name the failure.
    /// </summary>
    [EventAttribute(33007, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void InvalidLFDSCredentialWarningAdmin(string message)
    {
      // The number passed to WriteEvent must equal the attribute's EventId. EventSource pairs the
      // two when it builds its manifest, and a mismatch breaks the link between this method's
      // metadata and the event that is actually written.
      WriteEvent(33007, message);
    }

    /// <summary>
    /// Base 3008 is the Error-on-Operational form. The next three methods add 20000, 10000 and
    /// 30000 to it, giving 23008, 13008 and 33008, so all four share the digits 3008.
    /// </summary>
    [EventAttribute(3008, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void LFDSCredentialNoFullLic(string message)
    {
      WriteEvent(3008, message);
    }

    /// <summary>
    /// The 3008 failure at Warning level on the same Operational channel: 3008 + 20000 = 23008.
    /// </summary>
    [EventAttribute(23008, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void LFDSCredentialNoFullLicWarning(string message)
    {
      WriteEvent(23008, message);
    }

    /// <summary>
    /// An Admin channel copy of the 3008 error: 3008 + 10000 = 13008. The level stays Error and
    /// only the channel differs, so readers of the Admin log see it without opening the Operational
    /// log.
    /// </summary>
    [EventAttribute(13008, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void LFDSCredentialNoFullLicErrorAdmin(string message)
    {
      WriteEvent(13008, message);
    }

    /// <summary>
    /// Warning on Admin, 3008 + 30000 = 33008. A listener enabled at EventLevel.Error skips this
    /// one, because Warning is more verbose than Error, but it still receives 13008.
    /// </summary>
    [EventAttribute(33008, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void LFDSCredentialNoFullLicWarningAdmin(string message)
    {
      WriteEvent(33008, message);
    }

    /// <summary>
    /// Base 3009, with variants at 23009, 13009 and 33009. The message is the event's only payload
    /// field, so any detail the server returned has to be folded into the string by the caller.
    /// </summary>
    [EventAttribute(3009, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void ErrorFromLFDSServer(string message)
    {
      WriteEvent(3009, message);
    }

    [EventAttribute(23009, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void ErrorFromLFDSServerWarning(string message)
    {
      // Same payload as the other 3009 forms; only the ID, and with it the level, differs.
      WriteEvent(23009, message);
    }

    [EventAttribute(13009, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void ErrorFromLFDSServerErrorAdmin(string message)
    {
      WriteEvent(13009, message);
    }

    [EventAttribute(33009, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void ErrorFromLFDSServerWarningAdmin(string message)
    {
      WriteEvent(33009, message);
    }

    /// <summary>
    /// Base 3010, with variants 23010, 13010 and 33010. EventSource names each event after its
    /// method, while the numeric ID comes only from the attribute, so renaming a method changes the
    /// reported name but not the number.
    /// </summary>
    [EventAttribute(3010, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void InvalidLFDSOrganization(string message)
    {
      WriteEvent(3010, message);
    }

    [EventAttribute(23010, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void InvalidLFDSOrganizationWarning(string message)
    {
      WriteEvent(23010, message);
    }

    [EventAttribute(13010, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void InvalidLFDSOrganizationErrorAdmin(string message)
    {
      WriteEvent(13010, message);
    }

    [EventAttribute(33010, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void InvalidLFDSOrganizationWarningAdmin(string message)
    {
      WriteEvent(33010, message);
    }

    /// <summary>
    /// Base 3011, with variants 23011, 13011 and 33011. Each method takes exactly one string and
    /// passes exactly that argument, which matches the WriteEvent(int, string) overload, so the
    /// written payload agrees with the signature the manifest describes.
    /// </summary>
    [EventAttribute(3011, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void LFDSParticipantFailedToMigrate(string message)
    {
      WriteEvent(3011, message);
    }

    [EventAttribute(23011, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void LFDSParticipantFailedToMigrateWarning(string message)
    {
      WriteEvent(23011, message);
    }

    [EventAttribute(13011, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void LFDSParticipantFailedToMigrateErrorAdmin(string message)
    {
      WriteEvent(13011, message);
    }

    [EventAttribute(33011, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void LFDSParticipantFailedToMigrateWarningAdmin(string message)
    {
      WriteEvent(33011, message);
    }

    /// <summary>
    /// Base 3012. Its Warning forms, 23012 and 33012, carry Level Warning, so a consumer filtering
    /// at Error drops them while still receiving 3012 and 13012.
    /// </summary>
    [EventAttribute(3012, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void MismatchedLFDSLicense(string message)
    {
      WriteEvent(3012, message);
    }

    [EventAttribute(23012, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void MismatchedLFDSLicenseWarning(string message)
    {
      WriteEvent(23012, message);
    }

    [EventAttribute(13012, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void MismatchedLFDSLicenseErrorAdmin(string message)
    {
      WriteEvent(13012, message);
    }

    [EventAttribute(33012, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void MismatchedLFDSLicenseWarningAdmin(string message)
    {
      WriteEvent(33012, message);
    }

    /// <summary>
    /// Base 3013, with variants 23013, 13013 and 33013, following the same +20000 / +10000 / +30000
    /// pattern as every other four-method group in this class.
    /// </summary>
    [EventAttribute(3013, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void DisabledLFDSCredential(string message)
    {
      WriteEvent(3013, message);
    }

    [EventAttribute(23013, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void DisabledLFDSCredentialWarning(string message)
    {
      WriteEvent(23013, message);
    }

    [EventAttribute(13013, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void DisabledLFDSCredentialErrorAdmin(string message)
    {
      WriteEvent(13013, message);
    }

    [EventAttribute(33013, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void DisabledLFDSCredentialWarningAdmin(string message)
    {
      WriteEvent(33013, message);
    }

    /// <summary>
    /// Base 3014, with variants 23014, 13014 and 33014. When no listener has this source enabled,
    /// WriteEvent writes nothing, but the caller has still paid to build the message string.
    /// </summary>
    [EventAttribute(3014, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void UnableToSaveConfigFile(string message)
    {
      WriteEvent(3014, message);
    }

    [EventAttribute(23014, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void UnableToSaveConfigFileWarning(string message)
    {
      WriteEvent(23014, message);
    }

    [EventAttribute(13014, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void UnableToSaveConfigFileErrorAdmin(string message)
    {
      WriteEvent(13014, message);
    }

    [EventAttribute(33014, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void UnableToSaveConfigFileWarningAdmin(string message)
    {
      WriteEvent(33014, message);
    }

    /// <summary>
    /// Base 3015. Choosing between its four methods decides both where the text lands (Operational
    /// or Admin) and how it is ranked (Error or Warning).
    /// </summary>
    [EventAttribute(3015, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void UserNotPartOfLfdsAdminGroup(string message)
    {
      WriteEvent(3015, message);
    }

    [EventAttribute(23015, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void UserNotPartOfLfdsAdminGroupWarning(string message)
    {
      WriteEvent(23015, message);
    }

    [EventAttribute(13015, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void UserNotPartOfLfdsAdminGroupErrorAdmin(string message)
    {
      WriteEvent(13015, message);
    }

    [EventAttribute(33015, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void UserNotPartOfLfdsAdminGroupWarningAdmin(string message)
    {
      WriteEvent(33015, message);
    }

    /// <summary>
    /// Base 3016, with variants 23016 (Warning, Operational), 13016 (Error, Admin) and 33016
    /// (Warning, Admin).
    /// </summary>
    [EventAttribute(3016, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void InvalidTimerConfiguration(string message)
    {
      WriteEvent(3016, message);
    }

    [EventAttribute(23016, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void InvalidTimerConfigurationWarning(string message)
    {
      WriteEvent(23016, message);
    }

    [EventAttribute(13016, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void InvalidTimerConfigurationErrorAdmin(string message)
    {
      WriteEvent(13016, message);
    }

    [EventAttribute(33016, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void InvalidTimerConfigurationWarningAdmin(string message)
    {
      WriteEvent(33016, message);
    }

    /// <summary>
    /// Base 3017. Its methods differ only in the ID each one writes, so calling the wrong one files
    /// the same text under another severity or channel.
    /// </summary>
    [EventAttribute(3017, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void BPTemplateDeleted(string message)
    {
      WriteEvent(3017, message);
    }

    [EventAttribute(23017, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void BPTemplateDeletedWarning(string message)
    {
      WriteEvent(23017, message);
    }

    [EventAttribute(13017, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void BPTemplateDeletedErrorAdmin(string message)
    {
      WriteEvent(13017, message);
    }

    [EventAttribute(33017, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void BPTemplateDeletedWarningAdmin(string message)
    {
      WriteEvent(33017, message);
    }

    /// <summary>
    /// Base 3018, with variants 23018, 13018 and 33018.
    /// </summary>
    [EventAttribute(3018, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void IISIdleTimeOut(string message)
    {
      WriteEvent(3018, message);
    }

    [EventAttribute(23018, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void IISIdleTimeOutWarning(string message)
    {
      WriteEvent(23018, message);
    }

    [EventAttribute(13018, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void IISIdleTimeOutErrorAdmin(string message)
    {
      WriteEvent(13018, message);
    }

    [EventAttribute(33018, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void IISIdleTimeOutWarningAdmin(string message)
    {
      WriteEvent(33018, message);
    }

    /// <summary>
    /// Base 3019, with variants 23019, 13019 and 33019. A long method name has no effect on the
    /// numbering, which is fixed by the attribute alone.
    /// </summary>
    [EventAttribute(3019, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void LFDSCannotConfigureWSFederationOnWebConfig(string message)
    {
      WriteEvent(3019, message);
    }

    [EventAttribute(23019, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void LFDSCannotConfigureWSFederationOnWebConfigWarning(string message)
    {
      WriteEvent(23019, message);
    }

    [EventAttribute(13019, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void LFDSCannotConfigureWSFederationOnWebConfigErrorAdmin(string message)
    {
      WriteEvent(13019, message);
    }

    [EventAttribute(33019, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void LFDSCannotConfigureWSFederationOnWebConfigWarningAdmin(string message)
    {
      WriteEvent(33019, message);
    }

    /// <summary>
    /// Base 3020, with variants 23020, 13020 and 33020.
    /// </summary>
    [EventAttribute(3020, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void LfdsNoOrgFound(string message)
    {
      WriteEvent(3020, message);
    }

    [EventAttribute(23020, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void LfdsNoOrgFoundWarning(string message)
    {
      WriteEvent(23020, message);
    }

    [EventAttribute(13020, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void LfdsNoOrgFoundErrorAdmin(string message)
    {
      WriteEvent(13020, message);
    }

    [EventAttribute(33020, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void LfdsNoOrgFoundWarningAdmin(string message)
    {
      WriteEvent(33020, message);
    }

    /// <summary>
    /// Base 3021. Adding a new failure here means taking an unused base and declaring up to four
    /// methods at base, base + 20000, base + 10000 and base + 30000, each with a matching
    /// WriteEvent ID.
    /// </summary>
    [EventAttribute(3021, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void LfdsGroupDoesNotExist(string message)
    {
      WriteEvent(3021, message);
    }

    [EventAttribute(23021, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void LfdsGroupDoesNotExistWarning(string message)
    {
      WriteEvent(23021, message);
    }

    [EventAttribute(13021, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void LfdsGroupDoesNotExistErrorAdmin(string message)
    {
      WriteEvent(13021, message);
    }

    [EventAttribute(33021, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void LfdsGroupDoesNotExistWarningAdmin(string message)
    {
      WriteEvent(33021, message);
    }

    /// <summary>
    /// Base 3022, the highest base in this region, with variants 23022, 13022 and 33022.
    /// </summary>
    [EventAttribute(3022, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void InvalidLfdsADDomain(string message)
    {
      WriteEvent(3022, message);
    }

    [EventAttribute(23022, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void InvalidLfdsADDomainWarning(string message)
    {
      WriteEvent(23022, message);
    }

    [EventAttribute(13022, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void InvalidLfdsADDomainErrorAdmin(string message)
    {
      WriteEvent(13022, message);
    }

    [EventAttribute(33022, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void InvalidLfdsADDomainWarningAdmin(string message)
    {
      WriteEvent(33022, message);
    }
    #endregion

    #region Migration
    //Logger to catch any generic exceptions thrown during migration process.
    [EventAttribute(3200, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void GeneralMigrationError(string message)
    {
      // Base 3200 opens a separate numeric block. The bases 3200 to 3203 and their +10000, +20000
      // and +30000 variants must not reuse any ID taken elsewhere in the class.
      WriteEvent(3200, message);
    }

    [EventAttribute(23200, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void GeneralMigrationErrorWarning(string message)
    {
      // 3200 + 20000 = 23200: the same failure at Warning level on the Operational channel.
      WriteEvent(23200, message);
    }

    [EventAttribute(13200, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void GeneralMigrationErrorErrorAdmin(string message)
    {
      // 3200 + 10000 = 13200. The doubled word in the method name comes from appending the
      // ErrorAdmin suffix to a base name that already ends in Error.
      WriteEvent(13200, message);
    }

    [EventAttribute(33200, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void GeneralMigrationErrorWarningAdmin(string message)
    {
      WriteEvent(33200, message);
    }

    [EventAttribute(3201, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void DBLowerVersion(string message)
    {
      // Base 3201, with variants 23201, 13201 and 33201.
      WriteEvent(3201, message);
    }

    [EventAttribute(23201, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void DBLowerVersionWarning(string message)
    {
      WriteEvent(23201, message);
    }

    [EventAttribute(13201, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void DBLowerVersionErrorAdmin(string message)
    {
      WriteEvent(13201, message);
    }

    [EventAttribute(33201, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void DBLowerVersionWarningAdmin(string message)
    {
      WriteEvent(33201, message);
    }

    [EventAttribute(3202, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void DBHigherVersion(string message)
    {
      // Base 3202, with variants 23202, 13202 and 33202. It sits next to 3201, so the two
      // neighbouring numbers separate the two opposite failures.
      WriteEvent(3202, message);
    }

    [EventAttribute(23202, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void DBHigherVersionWarning(string message)
    {
      WriteEvent(23202, message);
    }

    [EventAttribute(13202, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void DBHigherVersionErrorAdmin(string message)
    {
      WriteEvent(13202, message);
    }

    [EventAttribute(33202, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void DBHigherVersionWarningAdmin(string message)
    {
      WriteEvent(33202, message);
    }

    [EventAttribute(3203, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void LdapMigrationError(string message)
    {
      // Base 3203, the last in the 3200 block, with variants 23203, 13203 and 33203.
      WriteEvent(3203, message);
    }

    [EventAttribute(23203, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void LdapMigrationErrorWarning(string message)
    {
      WriteEvent(23203, message);
    }

    [EventAttribute(13203, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void LdapMigrationErrorErrorAdmin(string message)
    {
      WriteEvent(13203, message);
    }

    [EventAttribute(33203, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void LdapMigrationErrorWarningAdmin(string message)
    {
      WriteEvent(33203, message);
    }
    #endregion

    #region DB Creation
    // Logger for possible sql exceptions that could occur during DB creation.
    [EventAttribute(3600, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void DBCreationRollback(string message)
    {
      // Base 3600 starts the next block, with variants 23600, 13600 and 33600 below.
      WriteEvent(3600, message);
    }

    [EventAttribute(23600, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void DBCreationRollbackWarning(string message)
    {
      WriteEvent(23600, message);
    }

    [EventAttribute(13600, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void DBCreationRollbackErrorAdmin(string message)
    {
      // The Admin Error form of 3600: 3600 + 10000 = 13600.
      WriteEvent(13600, message);
    }

    [EventAttribute(33600, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void DBCreationRollbackWarningAdmin(string message)
    {
      WriteEvent(33600, message);
    }

    // Logger to catch errors that occur during the Forms DB Creation
    [EventAttribute(3601, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void DBCreationRollbackError(string message)
    {
      // Base 3601, with variants 23601, 13601 and 33601. Its name extends the 3600 name, but the
      // events stay distinct because only the IDs matter to EventSource.
      WriteEvent(3601, message);
    }

    [EventAttribute(23601, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void DBCreationRollbackErrorWarning(string message)
    {
      WriteEvent(23601, message);
    }

    [EventAttribute(13601, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void DBCreationRollbackErrorErrorAdmin(string message)
    {
      // 3601 + 10000 = 13601. Here too the ErrorAdmin suffix is appended to a name ending in
      // Error.
      WriteEvent(13601, message);
    }

    [EventAttribute(33601, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void DBCreationRollbackErrorWarningAdmin(string message)
    {
      WriteEvent(33601, message);
    } 
    #endregion

    #region Database Errors
    //Logger to catch if the SQL Server version is not supported.
    [EventAttribute(3602, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void UnsupportedSQLVersion(string message)
    {
      // Base 3602, with variants 23602, 13602 and 33602, in a separate region that continues the
      // 3600 numbering.
      WriteEvent(3602, message);
    }

    [EventAttribute(23602, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Operational)]
    public void UnsupportedSQLVersionWarning(string message)
    {
      WriteEvent(23602, message);
    }

    [EventAttribute(13602, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Admin)]
    public void UnsupportedSQLVersionErrorAdmin(string message)
    {
      WriteEvent(13602, message);
    }

    [EventAttribute(33602, Message = "{0}",
      Level = EventLevel.Warning, Channel = EventChannel.Admin)]
    public void UnsupportedSQLVersionWarningAdmin(string message)
    {
      WriteEvent(33602, message);
    }

    /// <summary>
    /// Only the base form, 3603 (Error on Operational), is declared for this failure, continuing
    /// the 3600 sequence.
    /// </summary>
    [EventAttribute(3603, Message = "{0}",
      Level = EventLevel.Error, Channel = EventChannel.Operational)]
    public void OracleNotInstalled(string message)
    {
      WriteEvent(3603, message);
    }
    #endregion

  }
}
