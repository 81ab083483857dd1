/*
 * Exposes a block of text entries as static read-only properties. Each property looks up one named
 * entry through the class's shared ResourceManager, passing the shared resourceCulture. Nothing is
 * cached or computed here: every read makes a fresh GetString call. The text returned therefore
 * follows whatever culture resourceCulture holds at that moment and whatever entries the resources
 * for that culture contain. Each property's name and its lookup key are the same text, so reading
 * STR_MEDIAN fetches the entry keyed "STR_MEDIAN". None of these members formats, validates or
 * combines strings; callers get the raw resource text, or null when no entry with that key can be
 * found.
 */
namespace FormsResource.Properties {
    public partial class Resources {

        /// <summary>
        /// Every property in this class follows the same shape: a public static getter with no
        /// setter and no backing field. Its body is a single GetString call whose key literal
        /// matches the property name character for character. If you rename a property, also change
        /// its literal, or the property will keep reading the old key. If you add an entry, copy
        /// this shape and make sure a resource with the exact same key exists.
        /// </summary>
        public static string STR_MANAGE_SYSTEM_REPOSITORY_PROFILES {
            get {
                // ResourceManager.GetString searches the requested culture first, then its parent
                // cultures, and finally the neutral resources. If no entry with this key exists
                // anywhere along that chain, it returns null rather than throwing, so callers may
                // receive null. When resourceCulture is null, the lookup uses the current thread's
                // UI culture instead. Keys are matched case-sensitively unless the manager's
                // IgnoreCase flag is set, so "str_manage_team" and "STR_MANAGE_TEAM" are different
                // keys by default.
                return ResourceManager.GetString("STR_MANAGE_SYSTEM_REPOSITORY_PROFILES", resourceCulture);
            }
        }

        public static string STR_MANAGE_TEAM {
            get {
                return ResourceManager.GetString("STR_MANAGE_TEAM", resourceCulture);
            }
        }

        public static string STR_MANAGER {
            get {
                return ResourceManager.GetString("STR_MANAGER", resourceCulture);
            }
        }

        public static string STR_MANAGERS {
            get {
                return ResourceManager.GetString("STR_MANAGERS", resourceCulture);
            }
        }

        /// <summary>
        /// The value comes back exactly as stored. If it contains markup or link text, that text is
        /// passed through unchanged, and any encoding before it is shown is left to the caller.
        /// </summary>
        public static string STR_MANUAL_START_PROCESS_LINK {
            get {
                return ResourceManager.GetString("STR_MANUAL_START_PROCESS_LINK", resourceCulture);
            }
        }

        public static string STR_MANUAL_TRIGGER {
            get {
                return ResourceManager.GetString("STR_MANUAL_TRIGGER", resourceCulture);
            }
        }

        public static string STR_MAP_COLUMN {
            get {
                return ResourceManager.GetString("STR_MAP_COLUMN", resourceCulture);
            }
        }

        /// <summary>
        /// Month names here come from the resource data, not from CultureInfo.DateTimeFormat. So
        /// the text for a culture is whatever the translated resource holds, and it can differ from
        /// the month names .NET would produce for that culture.
        /// </summary>
        public static string STR_MARCH {
            get {
                return ResourceManager.GetString("STR_MARCH", resourceCulture);
            }
        }

        public static string STR_MASTER_SERVICE {
            get {
                return ResourceManager.GetString("STR_MASTER_SERVICE", resourceCulture);
            }
        }

        /// <summary>
        /// The getter only returns text. It does not check service state and raises nothing itself,
        /// so reading this property has no side effects beyond the resource lookup.
        /// </summary>
        public static string STR_MASTER_SERVICE_FAILED_TO_RESTART {
            get {
                return ResourceManager.GetString("STR_MASTER_SERVICE_FAILED_TO_RESTART", resourceCulture);
            }
        }

        /// <summary>
        /// No interval value is stored in or read by this property. Any number a caller shows next
        /// to this description must come from the caller's own settings.
        /// </summary>
        public static string STR_MAX_AUTO_RETRY_INTERVAL_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_MAX_AUTO_RETRY_INTERVAL_DESCRIPTION", resourceCulture);
            }
        }

        /// <summary>
        /// No character count is checked here; the property only supplies message text. Whatever
        /// limit applies is enforced by code that reads this string, not by this getter.
        /// </summary>
        public static string STR_MAX_CHAR_LIMIT_REACHED {
            get {
                return ResourceManager.GetString("STR_MAX_CHAR_LIMIT_REACHED", resourceCulture);
            }
        }

        public static string STR_MAX_COMPLETION_TIME {
            get {
                return ResourceManager.GetString("STR_MAX_COMPLETION_TIME", resourceCulture);
            }
        }

        /// <summary>
        /// As with the size entry below, no numeric limit lives in this getter. Only the label or
        /// message text is fetched.
        /// </summary>
        public static string STR_MAX_FILE_NUMBER {
            get {
                return ResourceManager.GetString("STR_MAX_FILE_NUMBER", resourceCulture);
            }
        }

        public static string STR_MAX_FILE_SIZE {
            get {
                return ResourceManager.GetString("STR_MAX_FILE_SIZE", resourceCulture);
            }
        }

        /// <summary>
        /// This key is long but still a single literal. The resource entry must match it exactly,
        /// including every underscore, because the lookup does no truncation, normalisation or
        /// partial matching.
        /// </summary>
        public static string STR_MAX_SECONDS_WAIT_FOR_ROUTING_ENGINE_TO_PROCESS_FORM_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_MAX_SECONDS_WAIT_FOR_ROUTING_ENGINE_TO_PROCESS_FORM_DESCRIPTION", resourceCulture);
            }
        }

        public static string STR_MAXIMUM_WIDTH {
            get {
                return ResourceManager.GetString("STR_MAXIMUM_WIDTH", resourceCulture);
            }
        }

        /// <summary>
        /// This is an independent lookup. It does not share a cache slot or fallback with the other
        /// month entries, so a missing translation here affects only this property.
        /// </summary>
        public static string STR_MAY {
            get {
                return ResourceManager.GetString("STR_MAY", resourceCulture);
            }
        }

        /// <summary>
        /// The getter returns the unit label alone. Nothing here converts byte counts, so a caller
        /// that shows "5" next to this label must compute the 5 itself, for example 5242880 bytes
        /// divided by 1048576.
        /// </summary>
        public static string STR_MB {
            get {
                return ResourceManager.GetString("STR_MB", resourceCulture);
            }
        }

        public static string STR_MEDIAN {
            get {
                return ResourceManager.GetString("STR_MEDIAN", resourceCulture);
            }
        }

        public static string STR_MEDIUM {
            get {
                return ResourceManager.GetString("STR_MEDIUM", resourceCulture);
            }
        }

        public static string STR_MEDIUM_OPTION {
            get {
                return ResourceManager.GetString("STR_MEDIUM_OPTION", resourceCulture);
            }
        }

        /// <summary>
        /// The key is written without underscores between words. The lookup uses it exactly as
        /// written, so an entry named STR_MEMBER_NOT_A_CHILD would be a different key that this
        /// property never reads.
        /// </summary>
        public static string STR_MEMBERNOTACHILD {
            get {
                return ResourceManager.GetString("STR_MEMBERNOTACHILD", resourceCulture);
            }
        }

        public static string STR_MEMBERS {
            get {
                return ResourceManager.GetString("STR_MEMBERS", resourceCulture);
            }
        }

        public static string STR_MENU {
            get {
                return ResourceManager.GetString("STR_MENU", resourceCulture);
            }
        }

        public static string STR_MENU_LAYOUT {
            get {
                return ResourceManager.GetString("STR_MENU_LAYOUT", resourceCulture);
            }
        }

        public static string STR_MENU_RULES {
            get {
                return ResourceManager.GetString("STR_MENU_RULES", resourceCulture);
            }
        }

        public static string STR_MENU_STYLE {
            get {
                return ResourceManager.GetString("STR_MENU_STYLE", resourceCulture);
            }
        }

        /// <summary>
        /// Any colon or trailing punctuation belongs to the resource value itself. The getter
        /// appends nothing, so whether a colon appears depends entirely on each culture's
        /// translated text.
        /// </summary>
        public static string STR_MERCHANT_COLON {
            get {
                return ResourceManager.GetString("STR_MERCHANT_COLON", resourceCulture);
            }
        }

        public static string STR_MERCHANT_ID {
            get {
                return ResourceManager.GetString("STR_MERCHANT_ID", resourceCulture);
            }
        }

        /// <summary>
        /// The three merge entries from here on are separate keys. Changing one translation leaves
        /// the other two untouched.
        /// </summary>
        public static string STR_MERGE {
            get {
                return ResourceManager.GetString("STR_MERGE", resourceCulture);
            }
        }

        public static string STR_MERGE_TO_NEXT_STAGE {
            get {
                return ResourceManager.GetString("STR_MERGE_TO_NEXT_STAGE", resourceCulture);
            }
        }

        public static string STR_MERGE_TO_PREV_STAGE {
            get {
                return ResourceManager.GetString("STR_MERGE_TO_PREV_STAGE", resourceCulture);
            }
        }

        public static string STR_MESSAGE {
            get {
                return ResourceManager.GetString("STR_MESSAGE", resourceCulture);
            }
        }

        public static string STR_MESSAGE_OPTIONAL {
            get {
                return ResourceManager.GetString("STR_MESSAGE_OPTIONAL", resourceCulture);
            }
        }

        public static string STR_METRICS {
            get {
                return ResourceManager.GetString("STR_METRICS", resourceCulture);
            }
        }

        /// <summary>
        /// The returned text is whatever the resource file holds for this key. No provider settings
        /// or sign-in logic are involved in this lookup.
        /// </summary>
        public static string STR_MICROSOFT_365_OAUTH2 {
            get {
                return ResourceManager.GetString("STR_MICROSOFT_365_OAUTH2", resourceCulture);
            }
        }

        /// <summary>
        /// The STR_MIG_ entries that start here share a name prefix only. The code does not group
        /// them, and each is fetched on its own, so adding or removing one has no effect on the
        /// others.
        /// </summary>
        public static string STR_MIG_EXCEPTION {
            get {
                return ResourceManager.GetString("STR_MIG_EXCEPTION", resourceCulture);
            }
        }

        public static string STR_MIG_VARMNG_ATTRIBUTE_ERR {
            get {
                return ResourceManager.GetString("STR_MIG_VARMNG_ATTRIBUTE_ERR", resourceCulture);
            }
        }

        public static string STR_MIG_VARMNG_FIELD_ERR {
            get {
                return ResourceManager.GetString("STR_MIG_VARMNG_FIELD_ERR", resourceCulture);
            }
        }

        public static string STR_MIG_VARMNG_FINISH {
            get {
                return ResourceManager.GetString("STR_MIG_VARMNG_FINISH", resourceCulture);
            }
        }

        public static string STR_MIG_VARMNG_START {
            get {
                return ResourceManager.GetString("STR_MIG_VARMNG_START", resourceCulture);
            }
        }

        public static string STR_MIGRATE {
            get {
                return ResourceManager.GetString("STR_MIGRATE", resourceCulture);
            }
        }

        /// <summary>
        /// Returns the stored text unchanged. Inserting any counts or identifiers is up to the
        /// caller; this getter performs no formatting.
        /// </summary>
        public static string STR_MIGRATE_RETRIED {
            get {
                return ResourceManager.GetString("STR_MIGRATE_RETRIED", resourceCulture);
            }
        }

        public static string STR_MIGRATION_END {
            get {
                return ResourceManager.GetString("STR_MIGRATION_END", resourceCulture);
            }
        }

        public static string STR_MIGRATION_START {
            get {
                return ResourceManager.GetString("STR_MIGRATION_START", resourceCulture);
            }
        }

        public static string STR_MIGRATION_STEP_END {
            get {
                return ResourceManager.GetString("STR_MIGRATION_STEP_END", resourceCulture);
            }
        }

        public static string STR_MIGRATION_STEP_START {
            get {
                return ResourceManager.GetString("STR_MIGRATION_STEP_START", resourceCulture);
            }
        }

        /// <summary>
        /// The text is returned raw. If the stored value holds a placeholder, this getter does not
        /// fill it; any substitution, such as through string.Format, happens in the caller with the
        /// caller's arguments.
        /// </summary>
        public static string STR_MIGRATION_STEP_X_DETECTED {
            get {
                return ResourceManager.GetString("STR_MIGRATION_STEP_X_DETECTED", resourceCulture);
            }
        }

        /// <summary>
        /// These two keys embed the letter-and-digit segments V1 and V2 literally. Lookups are
        /// exact, so they must appear the same way in the resource data.
        /// </summary>
        public static string STR_MIGRATION_V1_TO_V2_END {
            get {
                return ResourceManager.GetString("STR_MIGRATION_V1_TO_V2_END", resourceCulture);
            }
        }

        public static string STR_MIGRATION_V1_TO_V2_START {
            get {
                return ResourceManager.GetString("STR_MIGRATION_V1_TO_V2_START", resourceCulture);
            }
        }

        public static string STR_MILESTONE_COMPLETION_TIME {
            get {
                return ResourceManager.GetString("STR_MILESTONE_COMPLETION_TIME", resourceCulture);
            }
        }

        /// <summary>
        /// The word is supplied as text. Scaling a number, for example showing 2500000 as 2.5 with
        /// this word beside it, is done by whoever reads this property.
        /// </summary>
        public static string STR_MILLION {
            get {
                return ResourceManager.GetString("STR_MILLION", resourceCulture);
            }
        }

        public static string STR_MIN_COMPLETION_TIME {
            get {
                return ResourceManager.GetString("STR_MIN_COMPLETION_TIME", resourceCulture);
            }
        }

        public static string STR_MINUTES {
            get {
                return ResourceManager.GetString("STR_MINUTES", resourceCulture);
            }
        }

        public static string STR_MISMATCHED_LIC {
            get {
                return ResourceManager.GetString("STR_MISMATCHED_LIC", resourceCulture);
            }
        }

        /// <summary>
        /// This property reads a resource entry only. It does not inspect application
        /// configuration, so it returns the same text whether or not any configuration section is
        /// present.
        /// </summary>
        public static string STR_MISSINGCONFIGURATIONSECTION {
            get {
                return ResourceManager.GetString("STR_MISSINGCONFIGURATIONSECTION", resourceCulture);
            }
        }

        public static string STR_MOBILE {
            get {
                return ResourceManager.GetString("STR_MOBILE", resourceCulture);
            }
        }

        /// <summary>
        /// Like every getter here, this returns stored text unchanged. Any URL or script fragment
        /// inside the value is not built, checked or encoded at this point.
        /// </summary>
        public static string STR_MOBILE_IFRAME_FORM_REDIRECT {
            get {
                return ResourceManager.GetString("STR_MOBILE_IFRAME_FORM_REDIRECT", resourceCulture);
            }
        }

        public static string STR_MOBILE_TASK_LINK {
            get {
                return ResourceManager.GetString("STR_MOBILE_TASK_LINK", resourceCulture);
            }
        }

        public static string STR_MODE_COLON {
            get {
                return ResourceManager.GetString("STR_MODE_COLON", resourceCulture);
            }
        }

        public static string STR_MODERN_FORM_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_MODERN_FORM_DESCRIPTION", resourceCulture);
            }
        }

        /// <summary>
        /// If the value holds a file extension, this getter adds no leading dot and no case
        /// changes. The caller sees exactly what the resource stores.
        /// </summary>
        public static string STR_MODERN_FORM_EXT {
            get {
                return ResourceManager.GetString("STR_MODERN_FORM_EXT", resourceCulture);
            }
        }

        public static string STR_MODERN_TYPE_FORM {
            get {
                return ResourceManager.GetString("STR_MODERN_TYPE_FORM", resourceCulture);
            }
        }

        public static string STR_MODIFY_DUE_DATES {
            get {
                return ResourceManager.GetString("STR_MODIFY_DUE_DATES", resourceCulture);
            }
        }

        public static string STR_MODIFY_PRIORITIES {
            get {
                return ResourceManager.GetString("STR_MODIFY_PRIORITIES", resourceCulture);
            }
        }

        public static string STR_MODIFY_TASK_DUE_DATE {
            get {
                return ResourceManager.GetString("STR_MODIFY_TASK_DUE_DATE", resourceCulture);
            }
        }

        public static string STR_MODIFY_TASK_DUE_DATE_BULK {
            get {
                return ResourceManager.GetString("STR_MODIFY_TASK_DUE_DATE_BULK", resourceCulture);
            }
        }

        public static string STR_MODIFY_TASK_DUE_DATE_FAIL {
            get {
                return ResourceManager.GetString("STR_MODIFY_TASK_DUE_DATE_FAIL", resourceCulture);
            }
        }

        public static string STR_MODIFY_TASK_PRIORITY {
            get {
                return ResourceManager.GetString("STR_MODIFY_TASK_PRIORITY", resourceCulture);
            }
        }

        public static string STR_MODIFY_TASK_PRIORITY_FAIL {
            get {
                return ResourceManager.GetString("STR_MODIFY_TASK_PRIORITY_FAIL", resourceCulture);
            }
        }

        public static string STR_MODIFYVIEW_CHANGE {
            get {
                return ResourceManager.GetString("STR_MODIFYVIEW_CHANGE", resourceCulture);
            }
        }

        /// <summary>
        /// Day names are looked up independently of the DayOfWeek enum. Nothing here maps
        /// DayOfWeek.Monday to this property, so callers that convert from dates must choose the
        /// key themselves.
        /// </summary>
        public static string STR_MONDAY {
            get {
                return ResourceManager.GetString("STR_MONDAY", resourceCulture);
            }
        }

        public static string STR_MONITOR_DATE_TIME_PRECISION_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_MONITOR_DATE_TIME_PRECISION_DESCRIPTION", resourceCulture);
            }
        }

        public static string STR_MONITOR_PROCESS {
            get {
                return ResourceManager.GetString("STR_MONITOR_PROCESS", resourceCulture);
            }
        }

        public static string STR_MONITORING {
            get {
                return ResourceManager.GetString("STR_MONITORING", resourceCulture);
            }
        }

        /// <summary>
        /// The three "no drafts" entries and the three "drafts info" entries that follow are six
        /// separate lookups. A caller that switches between empty and non-empty messages picks the
        /// property; nothing in this code links them.
        /// </summary>
        public static string STR_MONITORING_NO_PRIVATE_DRAFTS {
            get {
                return ResourceManager.GetString("STR_MONITORING_NO_PRIVATE_DRAFTS", resourceCulture);
            }
        }

        public static string STR_MONITORING_NO_PUBLIC_DRAFTS {
            get {
                return ResourceManager.GetString("STR_MONITORING_NO_PUBLIC_DRAFTS", resourceCulture);
            }
        }

        public static string STR_MONITORING_NO_TASK_DRAFTS {
            get {
                return ResourceManager.GetString("STR_MONITORING_NO_TASK_DRAFTS", resourceCulture);
            }
        }

        public static string STR_MONITORING_PRIVATE_DRAFTS_INFO {
            get {
                return ResourceManager.GetString("STR_MONITORING_PRIVATE_DRAFTS_INFO", resourceCulture);
            }
        }

        public static string STR_MONITORING_PUBLIC_DRAFTS_INFO {
            get {
                return ResourceManager.GetString("STR_MONITORING_PUBLIC_DRAFTS_INFO", resourceCulture);
            }
        }

        public static string STR_MONITORING_TASK_DRAFTS_INFO {
            get {
                return ResourceManager.GetString("STR_MONITORING_TASK_DRAFTS_INFO", resourceCulture);
            }
        }

        public static string STR_MONTH {
            get {
                return ResourceManager.GetString("STR_MONTH", resourceCulture);
            }
        }

        /// <summary>
        /// The getter returns label text only. No date range is computed here, so the period this
        /// label describes is worked out by the caller.
        /// </summary>
        public static string STR_MONTH_TO_DATE {
            get {
                return ResourceManager.GetString("STR_MONTH_TO_DATE", resourceCulture);
            }
        }

        public static string STR_MORE_COLORS {
            get {
                return ResourceManager.GetString("STR_MORE_COLORS", resourceCulture);
            }
        }

        public static string STR_MORE_DETAILS {
            get {
                return ResourceManager.GetString("STR_MORE_DETAILS", resourceCulture);
            }
        }

        public static string STR_MORE_OPTIONS {
            get {
                return ResourceManager.GetString("STR_MORE_OPTIONS", resourceCulture);
            }
        }

        public static string STR_MOST_COMPLETED {
            get {
                return ResourceManager.GetString("STR_MOST_COMPLETED", resourceCulture);
            }
        }

        public static string STR_MOST_DUE_WITHIN_24_HOURS_TASKS {
            get {
                return ResourceManager.GetString("STR_MOST_DUE_WITHIN_24_HOURS_TASKS", resourceCulture);
            }
        }

        public static string STR_MOST_IN_PROGRESS {
            get {
                return ResourceManager.GetString("STR_MOST_IN_PROGRESS", resourceCulture);
            }
        }

        public static string STR_MOST_INSTANCES_COMPLETED_IN {
            get {
                return ResourceManager.GetString("STR_MOST_INSTANCES_COMPLETED_IN", resourceCulture);
            }
        }

        /// <summary>
        /// Tooltip text is a separate key from its label. The two can be translated and changed
        /// independently, and a missing tooltip returns null without affecting the label.
        /// </summary>
        public static string STR_MOST_INSTANCES_COMPLETED_IN_TOOLTIP {
            get {
                return ResourceManager.GetString("STR_MOST_INSTANCES_COMPLETED_IN_TOOLTIP", resourceCulture);
            }
        }

        public static string STR_MOST_LATE_TASKS {
            get {
                return ResourceManager.GetString("STR_MOST_LATE_TASKS", resourceCulture);
            }
        }

        public static string STR_MOST_LIKELY_OVERDUE {
            get {
                return ResourceManager.GetString("STR_MOST_LIKELY_OVERDUE", resourceCulture);
            }
        }

        public static string STR_MOST_OVERDUE {
            get {
                return ResourceManager.GetString("STR_MOST_OVERDUE", resourceCulture);
            }
        }

        public static string STR_MOST_OVERDUE_TASKS {
            get {
                return ResourceManager.GetString("STR_MOST_OVERDUE_TASKS", resourceCulture);
            }
        }

        public static string STR_MOST_OVERDUE_TASKS_BY_USER {
            get {
                return ResourceManager.GetString("STR_MOST_OVERDUE_TASKS_BY_USER", resourceCulture);
            }
        }

        public static string STR_MOST_RECENT_COMPLETED_TASKS {
            get {
                return ResourceManager.GetString("STR_MOST_RECENT_COMPLETED_TASKS", resourceCulture);
            }
        }

        public static string STR_MOST_TASKS {
            get {
                return ResourceManager.GetString("STR_MOST_TASKS", resourceCulture);
            }
        }

        public static string STR_MOST_WORKLOAD {
            get {
                return ResourceManager.GetString("STR_MOST_WORKLOAD", resourceCulture);
            }
        }

        public static string STR_MOVE_DOWN {
            get {
                return ResourceManager.GetString("STR_MOVE_DOWN", resourceCulture);
            }
        }

        public static string STR_MOVE_UP {
            get {
                return ResourceManager.GetString("STR_MOVE_UP", resourceCulture);
            }
        }

        /// <summary>
        /// The returned text is a display string only. No connection, driver or server check is
        /// involved in reading it.
        /// </summary>
        public static string STR_MS_SQL_SERVER {
            get {
                return ResourceManager.GetString("STR_MS_SQL_SERVER", resourceCulture);
            }
        }

        public static string STR_MULT_TASKS_SELECTED {
            get {
                return ResourceManager.GetString("STR_MULT_TASKS_SELECTED", resourceCulture);
            }
        }

        public static string STR_MULTI_AREAS {
            get {
                return ResourceManager.GetString("STR_MULTI_AREAS", resourceCulture);
            }
        }

        public static string STR_MULTI_COLOR {
            get {
                return ResourceManager.GetString("STR_MULTI_COLOR", resourceCulture);
            }
        }

        /// <summary>
        /// The key is split across two string literals, which the C# compiler joins into one
        /// constant. "…_INEXCLUSIVE_GATE" plus "WAY" becomes "…_INEXCLUSIVE_GATEWAY", identical to
        /// the property name. Splitting it at a different point still yields the same key, but
        /// dropping or adding a character in either half would not.
        /// </summary>
        public static string STR_MULTI_OUTFLOW_SHALL_NOT_HAVE_CONDITION_EXCEPT_ORIGINATING_FROM_INEXCLUSIVE_GATEWAY {
            get {
                return ResourceManager.GetString("STR_MULTI_OUTFLOW_SHALL_NOT_HAVE_CONDITION_EXCEPT_ORIGINATING_FROM_INEXCLUSIVE_GATE" +
                        "WAY", resourceCulture);
            }
        }

        /// <summary>
        /// The three delete-success entries that follow are independent keys. Which one a caller
        /// reads decides the wording; the getter has no knowledge of how many items were deleted.
        /// </summary>
        public static string STR_MULTI_PROCESS_DELETE_SUCCESSFUL {
            get {
                return ResourceManager.GetString("STR_MULTI_PROCESS_DELETE_SUCCESSFUL", resourceCulture);
            }
        }

        public static string STR_MULTI_REPORTS_DELETE_SUCCESSFUL {
            get {
                return ResourceManager.GetString("STR_MULTI_REPORTS_DELETE_SUCCESSFUL", resourceCulture);
            }
        }

        public static string STR_MULTI_SCHEDULES_DELETE_SUCCESSFUL {
            get {
                return ResourceManager.GetString("STR_MULTI_SCHEDULES_DELETE_SUCCESSFUL", resourceCulture);
            }
        }

        public static string STR_MULTI_SERIES {
            get {
                return ResourceManager.GetString("STR_MULTI_SERIES", resourceCulture);
            }
        }

        public static string STR_MULTIPLE_ASSIGNED {
            get {
                return ResourceManager.GetString("STR_MULTIPLE_ASSIGNED", resourceCulture);
            }
        }

        public static string STR_MULTIPLE_FILES {
            get {
                return ResourceManager.GetString("STR_MULTIPLE_FILES", resourceCulture);
            }
        }

        public static string STR_MULTIPLE_STEPS {
            get {
                return ResourceManager.GetString("STR_MULTIPLE_STEPS", resourceCulture);
            }
        }

        /// <summary>
        /// Returns fixed text. The getter has no knowledge of any values or selection; the caller
        /// decides when this label applies.
        /// </summary>
        public static string STR_MULTIPLE_VALUES {
            get {
                return ResourceManager.GetString("STR_MULTIPLE_VALUES", resourceCulture);
            }
        }

        public static string STR_MULTIPLE_VARIABLES_SELECTED {
            get {
                return ResourceManager.GetString("STR_MULTIPLE_VARIABLES_SELECTED", resourceCulture);
            }
        }

        public static string STR_MY_DRAFTS {
            get {
                return ResourceManager.GetString("STR_MY_DRAFTS", resourceCulture);
            }
        }

        public static string STR_MY_REPORTS {
            get {
                return ResourceManager.GetString("STR_MY_REPORTS", resourceCulture);
            }
        }

        public static string STR_MY_TASKS {
            get {
                return ResourceManager.GetString("STR_MY_TASKS", resourceCulture);
            }
        }

        /// <summary>
        /// Any count shown alongside this text is not inserted here. The getter returns the stored
        /// value as is, and filling in a number is the caller's task.
        /// </summary>
        public static string STR_N_DRAFTS_SELECTED {
            get {
                return ResourceManager.GetString("STR_N_DRAFTS_SELECTED", resourceCulture);
            }
        }

        public static string STR_N_SELECTED {
            get {
                return ResourceManager.GetString("STR_N_SELECTED", resourceCulture);
            }
        }

        public static string STR_N_TASKS_SELECTED {
            get {
                return ResourceManager.GetString("STR_N_TASKS_SELECTED", resourceCulture);
            }
        }

        /// <summary>
        /// Same rule as the other N_ entries: the stored text comes back raw, with any placeholder
        /// left for the caller to fill.
        /// </summary>
        public static string STR_N_USERS {
            get {
                return ResourceManager.GetString("STR_N_USERS", resourceCulture);
            }
        }

        public static string STR_N_USERS_OR_GROUPS {
            get {
                return ResourceManager.GetString("STR_N_USERS_OR_GROUPS", resourceCulture);
            }
        }

        public static string STR_NAME {
            get {
                return ResourceManager.GetString("STR_NAME", resourceCulture);
            }
        }

        /// <summary>
        /// The gateway names come from resource text. The payment gateway entries that follow read
        /// display text only and hold no gateway configuration or identifiers.
        /// </summary>
        public static string STR_NAME_AUTHORIZE_DOT_NET {
            get {
                return ResourceManager.GetString("STR_NAME_AUTHORIZE_DOT_NET", resourceCulture);
            }
        }

        public static string STR_NAME_BRAINTREE {
            get {
                return ResourceManager.GetString("STR_NAME_BRAINTREE", resourceCulture);
            }
        }

        /// <summary>
        /// No length limit is applied to anything here. The getter only supplies the message text
        /// that callers show when their own check fails.
        /// </summary>
        public static string STR_NAME_MAXLENGTH {
            get {
                return ResourceManager.GetString("STR_NAME_MAXLENGTH", resourceCulture);
            }
        }

        public static string STR_NAME_PAYMENT_GATEWAY_ID {
            get {
                return ResourceManager.GetString("STR_NAME_PAYMENT_GATEWAY_ID", resourceCulture);
            }
        }

        public static string STR_NAME_REQUIRED {
            get {
                return ResourceManager.GetString("STR_NAME_REQUIRED", resourceCulture);
            }
        }

        public static string STR_NAMED_USER_TABLE_SUMMARY {
            get {
                return ResourceManager.GetString("STR_NAMED_USER_TABLE_SUMMARY", resourceCulture);
            }
        }

        public static string STR_NAMED_USERS {
            get {
                return ResourceManager.GetString("STR_NAMED_USERS", resourceCulture);
            }
        }

        public static string STR_NAMEDESCRIPTION_CHANGE {
            get {
                return ResourceManager.GetString("STR_NAMEDESCRIPTION_CHANGE", resourceCulture);
            }
        }

        public static string STR_NAV_BACK {
            get {
                return ResourceManager.GetString("STR_NAV_BACK", resourceCulture);
            }
        }

        /// <summary>
        /// Reading this property does not restart anything or record that a restart is needed. It
        /// is a plain text lookup, repeated on each access.
        /// </summary>
        public static string STR_NEED_RESTART_SERVICES {
            get {
                return ResourceManager.GetString("STR_NEED_RESTART_SERVICES", resourceCulture);
            }
        }

        public static string STR_NEVER_SYNC {
            get {
                return ResourceManager.GetString("STR_NEVER_SYNC", resourceCulture);
            }
        }

        public static string STR_NEW_AUTHORIZE_DOT_NET {
            get {
                return ResourceManager.GetString("STR_NEW_AUTHORIZE_DOT_NET", resourceCulture);
            }
        }

        public static string STR_NEW_BP {
            get {
                return ResourceManager.GetString("STR_NEW_BP", resourceCulture);
            }
        }

        public static string STR_NEW_BP_TEMPLATE {
            get {
                return ResourceManager.GetString("STR_NEW_BP_TEMPLATE", resourceCulture);
            }
        }

        public static string STR_NEW_BRAINTREE {
            get {
                return ResourceManager.GetString("STR_NEW_BRAINTREE", resourceCulture);
            }
        }

        public static string STR_NEW_COMBINED_UPDATED {
            get {
                return ResourceManager.GetString("STR_NEW_COMBINED_UPDATED", resourceCulture);
            }
        }

        public static string STR_NEW_CUSTOM_VALIDATION {
            get {
                return ResourceManager.GetString("STR_NEW_CUSTOM_VALIDATION", resourceCulture);
            }
        }

        public static string STR_NEW_DATASOURCE {
            get {
                return ResourceManager.GetString("STR_NEW_DATASOURCE", resourceCulture);
            }
        }

        public static string STR_NEW_DB {
            get {
                return ResourceManager.GetString("STR_NEW_DB", resourceCulture);
            }
        }

        public static string STR_NEW_DOCUMENT_OPTIONS_HELP {
            get {
                return ResourceManager.GetString("STR_NEW_DOCUMENT_OPTIONS_HELP", resourceCulture);
            }
        }

        public static string STR_NEW_FILTER_FOR {
            get {
                return ResourceManager.GetString("STR_NEW_FILTER_FOR", resourceCulture);
            }
        }

        public static string STR_NEW_FORM {
            get {
                return ResourceManager.GetString("STR_NEW_FORM", resourceCulture);
            }
        }

        public static string STR_NEW_FORM_NAME {
            get {
                return ResourceManager.GetString("STR_NEW_FORM_NAME", resourceCulture);
            }
        }

        public static string STR_NEW_FORM_TITLE {
            get {
                return ResourceManager.GetString("STR_NEW_FORM_TITLE", resourceCulture);
            }
        }

        public static string STR_NEW_LANDING_FILTER {
            get {
                return ResourceManager.GetString("STR_NEW_LANDING_FILTER", resourceCulture);
            }
        }

        /// <summary>
        /// The text is returned as stored. Checking whether anything exists is done by the caller
        /// before it chooses to show this message.
        /// </summary>
        public static string STR_NEW_LIC_NOT_EXIST {
            get {
                return ResourceManager.GetString("STR_NEW_LIC_NOT_EXIST", resourceCulture);
            }
        }

        public static string STR_NEW_LINKED_VARIABLE_NAME {
            get {
                return ResourceManager.GetString("STR_NEW_LINKED_VARIABLE_NAME", resourceCulture);
            }
        }

        public static string STR_NEW_MILESTONE_NAME {
            get {
                return ResourceManager.GetString("STR_NEW_MILESTONE_NAME", resourceCulture);
            }
        }

        public static string STR_NEW_NAME {
            get {
                return ResourceManager.GetString("STR_NEW_NAME", resourceCulture);
            }
        }

        /// <summary>
        /// This supplies label text only. No password data passes through or is held by this class.
        /// </summary>
        public static string STR_NEW_PASSWORD {
            get {
                return ResourceManager.GetString("STR_NEW_PASSWORD", resourceCulture);
            }
        }

        public static string STR_NEW_PROCESS {
            get {
                return ResourceManager.GetString("STR_NEW_PROCESS", resourceCulture);
            }
        }

        public static string STR_NEW_PROCESS_BUTTON {
            get {
                return ResourceManager.GetString("STR_NEW_PROCESS_BUTTON", resourceCulture);
            }
        }

        public static string STR_NEW_PROCESS_EXISTING {
            get {
                return ResourceManager.GetString("STR_NEW_PROCESS_EXISTING", resourceCulture);
            }
        }

        public static string STR_NEW_PROCESS_NAME {
            get {
                return ResourceManager.GetString("STR_NEW_PROCESS_NAME", resourceCulture);
            }
        }

        /// <summary>
        /// The "no active" and "no report" entries are separate keys. A caller chooses between
        /// them, and this code does not pick one based on any state.
        /// </summary>
        public static string STR_NEW_PROCESS_NO_ACTIVE {
            get {
                return ResourceManager.GetString("STR_NEW_PROCESS_NO_ACTIVE", resourceCulture);
            }
        }

        public static string STR_NEW_PROCESS_NO_REPORT {
            get {
                return ResourceManager.GetString("STR_NEW_PROCESS_NO_REPORT", resourceCulture);
            }
        }

        public static string STR_NEW_PROCESS_UPLOAD {
            get {
                return ResourceManager.GetString("STR_NEW_PROCESS_UPLOAD", resourceCulture);
            }
        }

        public static string STR_NEW_REPORT_ADD_LINK {
            get {
                return ResourceManager.GetString("STR_NEW_REPORT_ADD_LINK", resourceCulture);
            }
        }

        public static string STR_NEW_REPORT_BACK {
            get {
                return ResourceManager.GetString("STR_NEW_REPORT_BACK", resourceCulture);
            }
        }

        public static string STR_NEW_REPORT_COLUMN {
            get {
                return ResourceManager.GetString("STR_NEW_REPORT_COLUMN", resourceCulture);
            }
        }

        public static string STR_NEW_REPORT_DASH {
            get {
                return ResourceManager.GetString("STR_NEW_REPORT_DASH", resourceCulture);
            }
        }

        public static string STR_NEW_REPORT_FUNNEL {
            get {
                return ResourceManager.GetString("STR_NEW_REPORT_FUNNEL", resourceCulture);
            }
        }

        public static string STR_NEW_REPORT_LINE {
            get {
                return ResourceManager.GetString("STR_NEW_REPORT_LINE", resourceCulture);
            }
        }

        public static string STR_NEW_REPORT_LINK {
            get {
                return ResourceManager.GetString("STR_NEW_REPORT_LINK", resourceCulture);
            }
        }

        public static string STR_NEW_REPORT_LINK_VARIABLES {
            get {
                return ResourceManager.GetString("STR_NEW_REPORT_LINK_VARIABLES", resourceCulture);
            }
        }

        public static string STR_NEW_REPORT_NAME {
            get {
                return ResourceManager.GetString("STR_NEW_REPORT_NAME", resourceCulture);
            }
        }

        /// <summary>
        /// The key repeats the segment NEW_REPORT, and the lookup uses it exactly as written.
        /// Shortening it to a single NEW_REPORT would point at a different key.
        /// </summary>
        public static string STR_NEW_REPORT_NEW_REPORT {
            get {
                return ResourceManager.GetString("STR_NEW_REPORT_NEW_REPORT", resourceCulture);
            }
        }

        public static string STR_NEW_REPORT_PIE {
            get {
                return ResourceManager.GetString("STR_NEW_REPORT_PIE", resourceCulture);
            }
        }

        /// <summary>
        /// The NEW_REPORT_ entries from here to the end are each a separate lookup. Sort order,
        /// filters and summaries are named in the keys, but no sorting or filtering happens in
        /// these getters.
        /// </summary>
        public static string STR_NEW_REPORT_SELECT {
            get {
                return ResourceManager.GetString("STR_NEW_REPORT_SELECT", resourceCulture);
            }
        }

        public static string STR_NEW_REPORT_SELECT_PROCESS {
            get {
                return ResourceManager.GetString("STR_NEW_REPORT_SELECT_PROCESS", resourceCulture);
            }
        }

        public static string STR_NEW_REPORT_SET_FILTERS_OPTIONAL {
            get {
                return ResourceManager.GetString("STR_NEW_REPORT_SET_FILTERS_OPTIONAL", resourceCulture);
            }
        }

        public static string STR_NEW_REPORT_SORT_BY {
            get {
                return ResourceManager.GetString("STR_NEW_REPORT_SORT_BY", resourceCulture);
            }
        }

        public static string STR_NEW_REPORT_SORT_ORDER {
            get {
                return ResourceManager.GetString("STR_NEW_REPORT_SORT_ORDER", resourceCulture);
            }
        }

        public static string STR_NEW_REPORT_SUMMARIZE_BY {
            get {
                return ResourceManager.GetString("STR_NEW_REPORT_SUMMARIZE_BY", resourceCulture);
            }
        }

        public static string STR_NEW_REPORT_SUMMARY_DATA_COLUMN {
            get {
                return ResourceManager.GetString("STR_NEW_REPORT_SUMMARY_DATA_COLUMN", resourceCulture);
            }
        }

        public static string STR_NEW_REPORT_TABLE {
            get {
                return ResourceManager.GetString("STR_NEW_REPORT_TABLE", resourceCulture);
            }
        }

        public static string STR_NEW_REPORT_VISUALIZE_DATA_HOW {
            get {
                return ResourceManager.GetString("STR_NEW_REPORT_VISUALIZE_DATA_HOW", resourceCulture);
            }
        }

        /// <summary>
        /// This is the last property in this block and follows the same single-lookup shape.
        /// Entries appear in alphabetical key order, so a new key starting with STR_NEW_REPORTS or
        /// later in that order would sit after this one.
        /// </summary>
        public static string STR_NEW_REPORTS {
            get {
                return ResourceManager.GetString("STR_NEW_REPORTS", resourceCulture);
            }
        }
    }
}
