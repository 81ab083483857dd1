/*
 * Holds one shared, static table of advanced option definitions keyed by OptionKeys. Each entry
 * gives the option's default as text, its expected OptionType, a restart flag, a description
 * resource key, and, for List options, the accepted values. GetDefaultValue is the read path: it
 * checks the table for the key, then returns that entry's default string or null. The table is
 * built by a static field initializer before the class is first used, so every caller reads the
 * same dictionary. AdvancedOptData is the record type behind each entry and carries no logic of
 * its own.
 */
using System.Collections.Generic;

namespace Obnevio.Forms.EntityModels.Helper
{
  /// <summary>
  /// Every member is static, so there is no instance to create and all callers share OptDataMap. To
  /// add an option, add another map entry. GetDefaultValue needs no change for it, because it looks
  /// keys up in the dictionary rather than branching on particular keys. Nothing here converts,
  /// validates or caches the values, so each call reads the map as it currently stands.
  /// </summary>
  public static class AdvancedOptHelper
  {
    /// <summary>
    /// Returns the default exactly as stored, never converted to the option's Type, so callers
    /// parse it themselves. For example, AnonymousSessionTimeout yields the string "1", not the
    /// number 1, and AutoRetry yields "true", not a bool. An unmapped key gives null instead of
    /// throwing, so a caller that parses the result must handle null first. If it does not,
    /// int.Parse or bool.Parse on the returned value will throw.
    /// </summary>
    public static string GetDefaultValue(OptionKeys key)
    {
      // This guard keeps an unmapped key away from the indexer on the next line, which would throw
      // KeyNotFoundException for a missing key. A key is found only if the OptDataMap initializer
      // lists it, or if other code has since added it to the public dictionary.
      if (OptDataMap.ContainsKey(key))
      {
        // Every entry written in the initializer has a string literal as its DefaultValue, so a
        // key taken from it returns a non-null string unless that entry was later changed. For
        // List options, the returned value is one of that entry's AvailiableOptions in each entry
        // listed. For example, DateTimePrecision returns "Minutes" from the options "Minutes" and
        // "Seconds", and PuppeteerPageSize returns "Letter".
        return OptDataMap[key].DefaultValue;
      }
      // Reached only when the key has no entry. Null here means "no definition", which callers can
      // tell apart from every default in the map, since each of those is a non-null string
      // literal.
      return null;
    }

    /// <summary>
    /// The collection initializer calls Add for each pair. Listing a key twice therefore throws
    /// ArgumentException during static initialization, and the class then fails with
    /// TypeInitializationException on first use. New entries should follow the existing pattern.
    /// Integer options store digits as text (e.g. "3600"). List options set AvailiableOptions and
    /// pick a DefaultValue from it. String and Integer options leave AvailiableOptions null.
    /// Description holds a STR_ resource key. Flags are List options using "true"/"false", except
    /// LogNotifErrors, which uses "0"/"1". Values such as the security header defaults are plain
    /// strings and are not checked here.
    /// </summary>
    public static Dictionary<OptionKeys, AdvancedOptData> OptDataMap = new Dictionary<OptionKeys, AdvancedOptData>()
    {
      {
        OptionKeys.AnonymousSessionTimeout,
        new AdvancedOptData()
        {
          DefaultValue = "1",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = false,
          Description = "STR_ANONYMOUS_SESSION_TIMEOUT_DESCRIPTION"
        }
      },
      {
        OptionKeys.DefaultSaveToLFFormat,
        new AdvancedOptData()
        {
          DefaultValue = "pdf",
          Type = OptionType.List,
          IsRestartRoutingRequired = false,
          Description = "STR_DEFAULT_SAVE_TO_LF_FORMAT_DESCRIPTION",
          AvailiableOptions = new List<string>()
          {
            "pdf",
            "tiff",
          }
        }
      },
      {
        OptionKeys.SQLUpgradeCommandTimeout,
        new AdvancedOptData()
        {
          DefaultValue = "3600",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = false,
          Description = "STR_SQL_UPGRADE_COMMAND_TIMEOUT_DESCRIPTION"
        }
      },
      {
        OptionKeys.ThrottleInterval,
        new AdvancedOptData()
        {
          DefaultValue = "10",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = true,
          Description = "STR_SQL_THROTTLE_INTERVAL_DESCRIPTION"
        }
      },
      {
        OptionKeys.ThrottleThreshold,
        new AdvancedOptData()
        {
          DefaultValue = "50",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = true,
          Description = "STR_SQL_THROTTLE_THRESHOLD_DESCRIPTION"
        }
      },
      {
        OptionKeys.GetNextAssignedTaskRetries,
        new AdvancedOptData()
        {
          DefaultValue = "20",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = false,
          Description = "STR_GET_NEXT_ASSIGNED_TASK_RETRIES_DESCRIPTION"
        }
      },
      {
        OptionKeys.ODBCBracketEscapeDrivers,
        new AdvancedOptData()
        {
          DefaultValue = "sqlsrv,aceodbc",
          Type = OptionType.String,
          IsRestartRoutingRequired = false,
          Description = "STR_ODBC_BRACKET_ESCAPE_DRIVERS_DESCRIPTION"
        }
      },
      {
        OptionKeys.ODBCDoubleQuoteEscapeDrivers,
        new AdvancedOptData()
        {
          DefaultValue = "ora,psql,ddoe,fmodbc,cci",
          Type = OptionType.String,
          IsRestartRoutingRequired = false,
          Description = "STR_ODBC_DOUBLE_QUOTE_ESCAPE_DRIVERS_DESCRIPTION"
        }
      },
      {
        OptionKeys.ODBCBacktickEscapeDrivers,
        new AdvancedOptData()
        {
          DefaultValue = "myodbc",
          Type = OptionType.String,
          IsRestartRoutingRequired = false,
          Description = "STR_ODBC_BACKTICK_ESCAPE_DRIVERS_DESCRIPTION"
        }
      },
      {
        OptionKeys.AutoRetry,
        new AdvancedOptData()
        {
          DefaultValue = "true",
          Type = OptionType.List,
          IsRestartRoutingRequired = true,
          Description = "STR_AUTO_RETRY_DESCRIPTION",
          AvailiableOptions = new List<string>()
          {
            "true",
            "false"
          }
        }
      },
      {
        OptionKeys.MaxAutoRetryInterval,
        new AdvancedOptData()
        {
          DefaultValue = "43200",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = true,
          Description = "STR_MAX_AUTO_RETRY_INTERVAL_DESCRIPTION"
        }
      },
      {
        OptionKeys.ProcessLoopThreshold,
        new AdvancedOptData()
        {
          DefaultValue = "50",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = false,
          Description = "STR_PROCESS_LOOP_THRESHOLD_DESCRIPTION"
        }
      },
      {
        OptionKeys.FormsURI,
        new AdvancedOptData()
        {
          DefaultValue = "",
          Type = OptionType.String,
          IsRestartRoutingRequired = false,
          Description = "STR_Forms_URI_DESCRIPTION"
        }
      },
      {
        OptionKeys.WFIncludeNameInUrl,
        new AdvancedOptData()
        {
          DefaultValue = "false",
          Type = OptionType.List,
          IsRestartRoutingRequired = false,
          Description = "STR_WF_INCLUDE_NAME_IN_URL_DESCRIPTION",
          AvailiableOptions = new List<string>()
          {
            "true",
            "false"
          }
        }
      },
      {
        OptionKeys.AutoRetryExcludeWorkFlow,
        new AdvancedOptData()
        {
          DefaultValue = "true",
          Type = OptionType.List,
          IsRestartRoutingRequired = true,
          Description = "STR_AUTO_RETRY_EXCLUDE_WORKFLOW_DESCRIPTION",
          AvailiableOptions = new List<string>()
          {
            "true",
            "false"
          }
        }
      },
      {
        OptionKeys.LogNotifErrors,
        new AdvancedOptData()
        {
          DefaultValue = "0",
          Type = OptionType.List,
          IsRestartRoutingRequired = false,
          Description = "STR_LOG_NOTIF_ERRORS_DESCRIPTION",
          AvailiableOptions = new List<string>()
          {
            "0",
            "1"
          }
        }
      },
      {
        OptionKeys.FormsHostEmailOverride,
        new AdvancedOptData()
        {
          DefaultValue = "",
          Type = OptionType.String,
          IsRestartRoutingRequired = false,
          Description = "STR_FORMS_HOST_EMAIL_OVERRIDE_DESCRIPTION"
        }
      },
      {
        OptionKeys.DateTimePrecision,
        new AdvancedOptData()
        {
          DefaultValue = "Minutes",
          Type = OptionType.List,
          IsRestartRoutingRequired = false,
          Description = "STR_DATE_TIME_PRECISION_DESCRIPTION",
          AvailiableOptions = new List<string>()
          {
            "Minutes",
            "Seconds"
          }
        }
      },
      {
        OptionKeys.MonitorDateTimePrecision,
        new AdvancedOptData()
        {
          DefaultValue = "Seconds",
          Type = OptionType.List,
          IsRestartRoutingRequired = false,
          Description = "STR_MONITOR_DATE_TIME_PRECISION_DESCRIPTION",
          AvailiableOptions = new List<string>()
          {
            "Minutes",
            "Seconds"
          }
        }
      },
      {
        OptionKeys.MaxSecondsWaitForRoutingEngineToProcessForm,
        new AdvancedOptData()
        {
          DefaultValue = "50",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = false,
          Description = "STR_MAX_SECONDS_WAIT_FOR_ROUTING_ENGINE_TO_PROCESS_FORM_DESCRIPTION"
        }
      },
      {
        OptionKeys.GridLoadLimit,
        new AdvancedOptData()
        {
          DefaultValue = "100",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = false,
          Description = "STR_GRID_LOAD_LIMIT_DESCRIPTION"
        }
      },
      {
        OptionKeys.JintTimerSeconds,
        new AdvancedOptData()
        {
          DefaultValue = "10",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = true,
          Description = "STR_JINT_TIMER_SECONDS_DESCRIPTION"
        }
      },
      {
        OptionKeys.InactivitySessionTimeout,
        new AdvancedOptData()
        {
          DefaultValue = "4",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = false,
          Description = "STR_INACTIVITY_SESSION_TIMEOUT_DESCRIPTION"
        }
      },
      {
        OptionKeys.FormsPerSession,
        new AdvancedOptData()
        {
          DefaultValue = "5",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = false,
          Description = "STR_FORMS_PER_SESSION_DESCRIPTION"
        }
      },
      {
        OptionKeys.WFResponseTimeout,
        new AdvancedOptData()
        {
          DefaultValue = "300000",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = false,
          Description = "STR_WF_RESPONSE_TIMEOUT_DESCRIPTION"
        }
      },
      {
        OptionKeys.FileRetentionLimits,
        new AdvancedOptData()
        {
          DefaultValue = "1000",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = true,
          Description = "STR_FILE_RETENTION_LIMITS_DESCRIPTION"
        }
      },
      {
        OptionKeys.InstanceRetentionLimits,
        new AdvancedOptData()
        {
          DefaultValue = "5000",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = true,
          Description = "STR_INSTANCE_RETENTION_LIMITS_DESCRIPTION"
        }
      },
      {
        OptionKeys.DirectApprovalQueueLimit,
        new AdvancedOptData()
        {
          DefaultValue = "50",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = false,
          Description = "STR_DIRECT_APPROVAL_QUEUE_LIMIT_DESCRIPTION"
        }
      },
      {
        OptionKeys.ThrottleMaxCount,
        new AdvancedOptData()
        {
          DefaultValue = "20",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = true,
          Description = "STR_THROTTLE_MAX_COUNT_DESCRIPTION"
        }
      },
      {
        OptionKeys.StoredProcedureTimeout,
        new AdvancedOptData()
        {
          DefaultValue = "0",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = false,
          Description = "STR_STORED_PROCEDURE_TIMEOUT_DESCRIPTION"
        }
      },
      {
        OptionKeys.PuppeteerWaitForTime,
        new AdvancedOptData()
        {
          DefaultValue = "0",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = false,
          Description = "STR_PUPPETEER_WAIT_FOR_TIME_DESCRIPTION"
        }
      },
      {
        OptionKeys.PuppeteerPageSize,
        new AdvancedOptData()
        {
          DefaultValue = "Letter",
          Type = OptionType.List,
          IsRestartRoutingRequired = false,
          Description = "STR_PUPPETEER_PAGE_SIZE_DESCRIPTION",
          AvailiableOptions = new List<string>()
          {
            "A0",
            "A1",
            "A2",
            "A3",
            "A4",
            "A5",
            "A6",
            "Ledger",
            "Tabloid",
            "Legal",
            "Letter"
          }
        }
      },
      {
        OptionKeys.PuppeteerHeaderTemplate,
        new AdvancedOptData()
        {
          DefaultValue = "",
          Type = OptionType.String,
          IsRestartRoutingRequired = false,
          Description = "STR_PUPPETEER_HEADER_TEMPLATE_DESCRIPTION"
        }
      },
      {
        OptionKeys.PuppeteerFooterTemplate,
        new AdvancedOptData()
        {
          DefaultValue = "",
          Type = OptionType.String,
          IsRestartRoutingRequired = false,
          Description = "STR_PUPPETEER_FOOTER_TEMPLATE_DESCRIPTION"
        }
      },
      {
        OptionKeys.TaskFactoryMaxTask,
        new AdvancedOptData()
        {
          DefaultValue = "10000",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = true,
          Description = "STR_TASK_FACTORY_MAX_TASK_DESCRIPTION"
        }
      },
      {
        OptionKeys.SMTPClientMessagePerMinute,
        new AdvancedOptData()
        {
          DefaultValue = "30",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = true,
          Description = "STR_SMTP_CLIENT_MESSAGE_PER_MINUTE_DESCRIPTION"
        }
      },
      {
        OptionKeys.SMTPClientConcurrentLimit,
        new AdvancedOptData()
        {
          DefaultValue = "3",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = true,
          Description = "STR_SMTP_CLIENT_CONCURRENT_LIMIT_DESCRIPTION"
        }
      },
      {
        OptionKeys.DisableInboxExpensiveSearch,
        new AdvancedOptData()
        {
          DefaultValue = "true",
          Type = OptionType.List,
          IsRestartRoutingRequired = false,
          Description = "STR_DISABLE_INBOX_EXPENSIVE_SEARCH_DESCRIPTION",
          AvailiableOptions = new List<string>()
          {
            "true",
            "false"
          }
        }
      },
      {
        OptionKeys.DisableMonitorExpensiveSearch,
        new AdvancedOptData()
        {
          DefaultValue = "false",
          Type = OptionType.List,
          IsRestartRoutingRequired = false,
          Description = "STR_DISABLE_MONITOR_EXPENSIVE_SEARCH_DESCRIPTION",
          AvailiableOptions = new List<string>()
          {
            "true",
            "false"
          }
        }
      },
      {
        OptionKeys.PublicUserDownloadTimeoutInMinutes,
        new AdvancedOptData()
        {
          DefaultValue = "5",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = false,
          Description = "STR_PUBLIC_USER_DOWNLOAD_TIMEOUT_IN_MINUTES_DESCRIPTION"
        }
      },
      {
        OptionKeys.PublicUserDownloadEnabled,
        new AdvancedOptData()
        {
          DefaultValue = "false",
          Type = OptionType.List,
          IsRestartRoutingRequired = false,
          Description = "STR_PUBLIC_USER_DOWNLOAD_ENABLED_DESCRIPTION",
          AvailiableOptions = new List<string>()
          {
            "true",
            "false"
          }
        }
      },
      {
        OptionKeys.UnreferencedFileRetentionTotalLimit,
        new AdvancedOptData()
        {
          DefaultValue = "5000",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = true,
          Description = "STR_UNREFERENCED_FILE_RETENTION_TOTAL_LIMIT_DESCRIPTION"
        }
      },
      {
        OptionKeys.ReferencedFileRetentionTotalLimit,
        new AdvancedOptData()
        {
          DefaultValue = "5000",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = true,
          Description = "STR_REFERENCED_FILE_RETENTION_TOTAL_LIMIT_DESCRIPTION"
        }
      },
      {
        OptionKeys.InstanceRetentionTotalLimit,
        new AdvancedOptData()
        {
          DefaultValue = "5000",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = true,
          Description = "STR_INSTANCE_RETENTION_TOTAL_LIMIT_DESCRIPTION"
        }
      },
      {
        OptionKeys.WorkflowCallbackThrottleMaxCount,
        new AdvancedOptData()
        {
          DefaultValue = "10",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = true,
          Description = "STR_WORKFLOW_CALLBACK_THROTTLE_MAX_COUNT_DESCRIPTION"
        }
      },
      {
        OptionKeys.SMTPClientMaxAttachmentSizePerMail,
        new AdvancedOptData()
        {
          DefaultValue = "250",
          Type= OptionType.Integer,
          IsRestartRoutingRequired= true,
          Description = "STR_SMTP_CLIENT_MAX_ATTACHMENT_SIZE_PER_MAIL_DESCRIPTION"
        }
      },
      {
        OptionKeys.PuppeteerExecutablePath,
        new AdvancedOptData()
        {
          DefaultValue = "",
          Type= OptionType.String,
          IsRestartRoutingRequired = true,
          Description = "STR_PUPPETEER_EXECUTABLE_PATH_DESCRIPTION"
        }
      },
      {
        OptionKeys.SearchBoxDebounceTime,
        new AdvancedOptData()
        {
          DefaultValue = "1500",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = false,
          Description = "STR_SEARCH_BOX_DEBOUNCE_TIME_DESCRIPTION"
        }
      },
      {
        OptionKeys.SecuritySameSiteCookie,
        new AdvancedOptData()
        {
          DefaultValue = "Lax",
          Type = OptionType.String,
          IsRestartRoutingRequired = false,
          Description = "STR_SECURITY_SAME_SITE_COOKIE_DESCRIPTION"
        }
      },
      {
        OptionKeys.SecurityXFrameOptions,
        new AdvancedOptData()
        {
          DefaultValue = "SAMEORIGIN",
          Type = OptionType.String,
          IsRestartRoutingRequired = false,
          Description = "STR_SECURITYX_FRAME_OPTIONS_DESCRIPTION"
        }
      },
      {
        OptionKeys.SecurityStrictTransportSecurity,
        new AdvancedOptData()
        {
          DefaultValue = "max-age=31536000; includeSubDomains; preload",
          Type = OptionType.String,
          IsRestartRoutingRequired = false,
          Description = "STR_SECURITY_STRICT_TRANSPORT_SECURITY_DESCRIPTION"
        }
      },
      {
        OptionKeys.SecurityContentSecurityPolicy,
        new AdvancedOptData()
        {
          DefaultValue = "",
          Type = OptionType.String,
          IsRestartRoutingRequired = false,
          Description = "STR_SECURITY_CONTENT_SECURITY_POLICY_DESCRIPTION"
        }
      },
      {
        OptionKeys.SecurityXXSSProtection,
        new AdvancedOptData()
        {
          DefaultValue = "1; mode=block",
          Type = OptionType.String,
          IsRestartRoutingRequired = false,
          Description = "STR_SECURITY_XXSS_PROTECTION_DESCRIPTION"
        }
      },
      {
        OptionKeys.SecurityXContentTypeOptions,
        new AdvancedOptData()
        {
          DefaultValue = "nosniff",
          Type = OptionType.String,
          IsRestartRoutingRequired = false,
          Description = "STR_SECURITYX_CONTENT_TYPE_OPTIONS_DESCRIPTION"
        }
      },
      {
        OptionKeys.ActionHistoryLimitInEmail,
        new AdvancedOptData()
        {
          DefaultValue = "10",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = false,
          Description = "STR_ACTION_HISTORY_LIMIT_IN_EMAIL_DESCRIPTION"
        }
      },
      {
        OptionKeys.DatabaseQueryLoggingThreshold,
        new AdvancedOptData()
        {
          DefaultValue = "5000",
          Type = OptionType.Integer,
          IsRestartRoutingRequired = true,
          Description = "STR_DATABASE_QUERY_LOGGING_THRESHOLD_DESCRIPTION"
        }
      },{
        OptionKeys.DisableMonitorReportVariableSearch,
        new AdvancedOptData()
        {
          DefaultValue = "false",
          Type = OptionType.List,
          IsRestartRoutingRequired = false,
          Description = "STR_DISABLE_MONITOR_REPORT_VARIABLE_SEARCH_DESCRIPTION",
          AvailiableOptions = new List<string>()
          {
            "true",
            "false"
          }
        }
      },
    };


  }

  /// <summary>
  /// Describes one option definition as stored in OptDataMap. It checks nothing, so nothing here
  /// stops DefaultValue from falling outside AvailiableOptions, or from holding text that does not
  /// parse as its Type. Whoever fills an entry must keep those rules, as the AdvancedOptHelper map
  /// does by hand. All properties are publicly settable, so an entry read from the shared map can
  /// be changed by any caller holding it, and that change is seen by every later lookup.
  /// </summary>
  public class AdvancedOptData
  {
    /// <summary>
    /// Returns the default value of the Advancedopt
    /// </summary>
    public string DefaultValue { get; set; }

    /// <summary>
    /// Returns the expected type of the Advancedopt
    /// </summary>
    public OptionType Type { get; set; }

    /// <summary>
    /// True if the FormsRouting service must be restarted to take effect
    /// </summary>
    public bool IsRestartRoutingRequired { get; set; }

    /// <summary>
    /// Returns the key used for the description for this advanced opt. 
    /// Not a user friendly description for the advanced opt.
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Only useful for list type there is only a limited amount of string that will be accepted
    /// </summary>
    public List<string> AvailiableOptions { get; set; }

    /// <summary>
    /// Every entry in OptDataMap uses this constructor together with an object initializer. Until
    /// properties are set, both strings and the options list are null, IsRestartRoutingRequired is
    /// false, and Type holds OptionType's default value. An entry that sets only some properties
    /// keeps these defaults for the rest.
    /// </summary>
    public AdvancedOptData()
    {

    }

    /// <summary>
    /// Sets all five properties in one call and checks none of them. Null strings, an empty or null
    /// options list, or a default that is missing from the list are all stored as given. The list
    /// reference is kept rather than copied, so later changes the caller makes to that list also
    /// appear in AvailiableOptions.
    /// </summary>
    public AdvancedOptData(string defaultValue, OptionType type, bool isRestartRoutingRequired, string description,List<string> availiableOptions)
    {
      // Stored as text whatever the Type, matching how every OptDataMap entry writes its default,
      // e.g. "43200" for an Integer option.
      DefaultValue = defaultValue;
      // Tells consumers how to read DefaultValue and whether AvailiableOptions applies. The
      // constructor does not check these two against each other.
      Type = type;
      // Stored as given. The map sets it to true on throttle, retry, retention and SMTP client
      // entries, among others.
      IsRestartRoutingRequired = isRestartRoutingRequired;
      // Expected to be a resource key in the STR_ form used throughout OptDataMap, though any
      // string, including null, is accepted here.
      Description = description;
      // Pass null for non-List options, matching map entries that never set this property. For
      // List options, pass the accepted values, including the default.
      AvailiableOptions = availiableOptions;
    }

  }

}
