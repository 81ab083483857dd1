/*
 * Exposes localized text as static, get-only string properties on the partial Resources class, one
 * property per resource key. Each getter hands its key literal and the shared resourceCulture
 * value to ResourceManager.GetString and returns whatever that lookup yields. The translation
 * chosen therefore depends on resourceCulture at the moment of the read. Nothing is cached or
 * transformed here: every access is a fresh lookup, the properties hold no state of their own, and
 * they can be read in any order without setup beyond what ResourceManager needs.
 */
namespace FormsResource.Properties {
    public partial class Resources {
        
        /// <summary>
        /// There is no setter, so the text behind STR_TERMINATED_INSTANCES changes only when the
        /// resource entry is edited or the culture used for the lookup changes. Nothing is stored
        /// in this class, so the next read after either change already sees the new text.
        /// </summary>
        public static string STR_TERMINATED_INSTANCES {
            get {
                // GetString first looks in the table for resourceCulture, then falls back through
                // that culture's parents to the neutral resources, so a culture that lacks this
                // key still gets the neutral text. The getter returns null only when no table
                // along that chain has the key.
                return ResourceManager.GetString("STR_TERMINATED_INSTANCES", resourceCulture);
            }
        }
        
        /// <summary>
        /// GetString matches the string literal, not the property name. Renaming this property
        /// leaves the lookup intact, while editing the literal alone points it at an entry that may
        /// not exist, and the getter then returns null. Matching is case-sensitive unless the
        /// manager is set to ignore case.
        /// </summary>
        public static string STR_TERMINATED_NOTIFICATION {
            get {
                return ResourceManager.GetString("STR_TERMINATED_NOTIFICATION", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each property maps to exactly one key and never falls back to a neighbour's key. If
        /// STR_TERMINATION_NOTI_EDIT is missing, the result is null even though the two TERMINATED
        /// entries above may still resolve.
        /// </summary>
        public static string STR_TERMINATION_NOTI_EDIT {
            get {
                return ResourceManager.GetString("STR_TERMINATION_NOTI_EDIT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys are matched as whole strings, not as prefixes. Asking for STR_TEST never returns
        /// the text stored under STR_TEST_CONNECTION or any other key that starts the same way, and
        /// the reverse holds too.
        /// </summary>
        public static string STR_TEST {
            get {
                return ResourceManager.GetString("STR_TEST", resourceCulture);
            }
        }
        
        public static string STR_TEST_CONNECTION {
            get {
                return ResourceManager.GetString("STR_TEST_CONNECTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_TEST_DATABASE_CONNECTION and STR_TEST_CONNECTION are separate entries. They may hold
        /// the same or different text, and changing one in the resource table leaves the other
        /// unchanged.
        /// </summary>
        public static string STR_TEST_DATABASE_CONNECTION {
            get {
                return ResourceManager.GetString("STR_TEST_DATABASE_CONNECTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter calls GetString on every access, so code that reads a string repeatedly
        /// performs a lookup each time; reading it once per row while building 100 rows, for
        /// example, performs 100 lookups. Keeping the result in a local is enough when the culture
        /// will not change during that work.
        /// </summary>
        public static string STR_TEST_EMAIL_SETTING {
            get {
                return ResourceManager.GetString("STR_TEST_EMAIL_SETTING", resourceCulture);
            }
        }
        
        public static string STR_TEST_RECAPTCHA {
            get {
                return ResourceManager.GetString("STR_TEST_RECAPTCHA", resourceCulture);
            }
        }
        
        public static string STR_TEST_TEAM_MEMBERS {
            get {
                return ResourceManager.GetString("STR_TEST_TEAM_MEMBERS", resourceCulture);
            }
        }
        
        /// <summary>
        /// No property here takes arguments, so for a given culture and resource set,
        /// STR_TEST_VALUES and every other entry yield the same text on each read, whichever caller
        /// asks.
        /// </summary>
        public static string STR_TEST_VALUES {
            get {
                return ResourceManager.GetString("STR_TEST_VALUES", resourceCulture);
            }
        }
        
        /// <summary>
        /// When no usable resources exist for the requested culture or for the neutral culture,
        /// GetString throws MissingManifestResourceException instead of returning null. An
        /// exception here means the resource set could not be located; a null means only that this
        /// key is absent.
        /// </summary>
        public static string STR_TESTING {
            get {
                return ResourceManager.GetString("STR_TESTING", resourceCulture);
            }
        }
        
        /// <summary>
        /// GetString throws InvalidOperationException when the entry under this key holds something
        /// other than a string. The STR_TEXT entry, like every key read here, must therefore
        /// contain text rather than an image or other object.
        /// </summary>
        public static string STR_TEXT {
            get {
                return ResourceManager.GetString("STR_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The stored text is returned exactly as the table holds it. Any placeholders, markup or
        /// link wording inside the entry reach the caller untouched, and the code that reads this
        /// property fills them in.
        /// </summary>
        public static string STR_TEXT_ADD_ROW_LINK {
            get {
                return ResourceManager.GetString("STR_TEXT_ADD_ROW_LINK", resourceCulture);
            }
        }
        
        public static string STR_THANK_YOU {
            get {
                return ResourceManager.GetString("STR_THANK_YOU", resourceCulture);
            }
        }
        
        public static string STR_THANK_YOU_DOWNLOAD {
            get {
                return ResourceManager.GetString("STR_THANK_YOU_DOWNLOAD", resourceCulture);
            }
        }
        
        public static string STR_THANK_YOU_EMAIL {
            get {
                return ResourceManager.GetString("STR_THANK_YOU_EMAIL", resourceCulture);
            }
        }
        
        public static string STR_THANK_YOU_SUBMISSION {
            get {
                return ResourceManager.GetString("STR_THANK_YOU_SUBMISSION", resourceCulture);
            }
        }
        
        public static string STR_THANK_YOU_TITLE {
            get {
                return ResourceManager.GetString("STR_THANK_YOU_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The THANK_YOU keys and STR_THANKYOU_NAV are independent entries. The joined THANKYOU
        /// spelling in STR_THANKYOU_NAV is part of the key itself, so the resource table must spell
        /// it the same way for this getter to find it.
        /// </summary>
        public static string STR_THANKYOU_NAV {
            get {
                return ResourceManager.GetString("STR_THANKYOU_NAV", resourceCulture);
            }
        }
        
        public static string STR_THE_TASK {
            get {
                return ResourceManager.GetString("STR_THE_TASK", resourceCulture);
            }
        }
        
        /// <summary>
        /// resourceCulture is passed on every call rather than captured per property, so changing
        /// it switches this THEME label and every other property here together. No property can be
        /// given its own culture.
        /// </summary>
        public static string STR_THEME {
            get {
                return ResourceManager.GetString("STR_THEME", resourceCulture);
            }
        }
        
        public static string STR_THEME_FORM_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_THEME_FORM_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_THEME_FORM_TITLE {
            get {
                return ResourceManager.GetString("STR_THEME_FORM_TITLE", resourceCulture);
            }
        }
        
        public static string STR_THEME_IMAGE {
            get {
                return ResourceManager.GetString("STR_THEME_IMAGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter only supplies the message text and does not check whether a theme name is
        /// taken. Both the check and the decision to show this text belong to the code that reads
        /// it.
        /// </summary>
        public static string STR_THEME_NAME_IN_USE {
            get {
                return ResourceManager.GetString("STR_THEME_NAME_IN_USE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_THERE_ARE and STR_THERE_IS are separate keys, and nothing here chooses between them
        /// by a count. The caller picks one, and each resolves or falls back to neutral text
        /// independently of the other.
        /// </summary>
        public static string STR_THERE_ARE {
            get {
                return ResourceManager.GetString("STR_THERE_ARE", resourceCulture);
            }
        }
        
        public static string STR_THERE_IS {
            get {
                return ResourceManager.GetString("STR_THERE_IS", resourceCulture);
            }
        }
        
        public static string STR_THESE_FIELD_TYPES {
            get {
                return ResourceManager.GetString("STR_THESE_FIELD_TYPES", resourceCulture);
            }
        }
        
        public static string STR_THICKNESS_LABEL {
            get {
                return ResourceManager.GetString("STR_THICKNESS_LABEL", resourceCulture);
            }
        }
        
        public static string STR_THOUSAND {
            get {
                return ResourceManager.GetString("STR_THOUSAND", resourceCulture);
            }
        }
        
        /// <summary>
        /// The delimiter comes from the resource table for resourceCulture, not from the culture's
        /// NumberFormatInfo. It can therefore differ from the group separator that number
        /// formatting produces for the same culture unless the translations are kept in step with
        /// it.
        /// </summary>
        public static string STR_THOUSANDS_DELIMITER {
            get {
                return ResourceManager.GetString("STR_THOUSANDS_DELIMITER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The example text is its own entry and is not derived from STR_THOUSANDS_DELIMITER.
        /// Updating the delimiter in the table leaves this example unchanged until it is edited
        /// too.
        /// </summary>
        public static string STR_THOUSANDS_DELIMITER_EXAMPLE {
            get {
                return ResourceManager.GetString("STR_THOUSANDS_DELIMITER_EXAMPLE", resourceCulture);
            }
        }
        
        public static string STR_THRESHOLD {
            get {
                return ResourceManager.GetString("STR_THRESHOLD", resourceCulture);
            }
        }
        
        /// <summary>
        /// This property returns description text only and does not store, read or enforce any
        /// throttle limit. Changing the limit does not change what this text says.
        /// </summary>
        public static string STR_THROTTLE_MAX_COUNT_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_THROTTLE_MAX_COUNT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_THROW_LINK {
            get {
                return ResourceManager.GetString("STR_THROW_LINK", resourceCulture);
            }
        }
        
        public static string STR_THROW_SIGNAL_EVT {
            get {
                return ResourceManager.GetString("STR_THROW_SIGNAL_EVT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The signal label and this description sit under separate keys, and translating one never
        /// updates the other. A culture that translates only one of them shows the other in neutral
        /// text through fallback.
        /// </summary>
        public static string STR_THROW_SIGNAL_EVT_DESC {
            get {
                return ResourceManager.GetString("STR_THROW_SIGNAL_EVT_DESC", resourceCulture);
            }
        }
        
        public static string STR_THUMBNAIL_SIZE {
            get {
                return ResourceManager.GetString("STR_THUMBNAIL_SIZE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Day names here come from the resource table, not from DateTimeFormatInfo.DayNames. They
        /// follow whatever each culture's resource entry holds rather than the platform's calendar
        /// data, and STR_TUESDAY below works the same way.
        /// </summary>
        public static string STR_THURSDAY {
            get {
                return ResourceManager.GetString("STR_THURSDAY", resourceCulture);
            }
        }
        
        public static string STR_TILING_LABEL {
            get {
                return ResourceManager.GetString("STR_TILING_LABEL", resourceCulture);
            }
        }
        
        public static string STR_TIME {
            get {
                return ResourceManager.GetString("STR_TIME", resourceCulture);
            }
        }
        
        public static string STR_TIME_AGO_STR {
            get {
                return ResourceManager.GetString("STR_TIME_AGO_STR", resourceCulture);
            }
        }
        
        public static string STR_TIME_AT {
            get {
                return ResourceManager.GetString("STR_TIME_AT", resourceCulture);
            }
        }
        
        public static string STR_TIME_CAPTURED_SUBMISSION {
            get {
                return ResourceManager.GetString("STR_TIME_CAPTURED_SUBMISSION", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter does no parsing or validation and returns whatever the STR_TIME_FORMAT entry
        /// holds. Whether that text works as a format pattern is only found out by the code that
        /// uses it.
        /// </summary>
        public static string STR_TIME_FORMAT {
            get {
                return ResourceManager.GetString("STR_TIME_FORMAT", resourceCulture);
            }
        }
        
        public static string STR_TIME_FUTURE {
            get {
                return ResourceManager.GetString("STR_TIME_FUTURE", resourceCulture);
            }
        }
        
        public static string STR_TIME_LESS_THAN_ONE_MIN {
            get {
                return ResourceManager.GetString("STR_TIME_LESS_THAN_ONE_MIN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The TIME_OUT_SETTINGS keys are looked up one at a time, so a culture may translate some
        /// and not others. Each missing key falls back on its own, and a screen that shows several
        /// of them can mix the culture's text with neutral text.
        /// </summary>
        public static string STR_TIME_OUT_SETTINGS_AUTODRAFT {
            get {
                return ResourceManager.GetString("STR_TIME_OUT_SETTINGS_AUTODRAFT", resourceCulture);
            }
        }
        
        public static string STR_TIME_OUT_SETTINGS_DESC {
            get {
                return ResourceManager.GetString("STR_TIME_OUT_SETTINGS_DESC", resourceCulture);
            }
        }
        
        public static string STR_TIME_OUT_SETTINGS_LABEL {
            get {
                return ResourceManager.GetString("STR_TIME_OUT_SETTINGS_LABEL", resourceCulture);
            }
        }
        
        public static string STR_TIME_OUT_SETTINGS_LFDS_DESC {
            get {
                return ResourceManager.GetString("STR_TIME_OUT_SETTINGS_LFDS_DESC", resourceCulture);
            }
        }
        
        public static string STR_TIME_OUT_SETTINGS_MIN_AFTER {
            get {
                return ResourceManager.GetString("STR_TIME_OUT_SETTINGS_MIN_AFTER", resourceCulture);
            }
        }
        
        public static string STR_TIME_OUT_SETTINGS_TURNON {
            get {
                return ResourceManager.GetString("STR_TIME_OUT_SETTINGS_TURNON", resourceCulture);
            }
        }
        
        public static string STR_TIME_RANGE {
            get {
                return ResourceManager.GetString("STR_TIME_RANGE", resourceCulture);
            }
        }
        
        public static string STR_TIME_UNIT_DAY {
            get {
                return ResourceManager.GetString("STR_TIME_UNIT_DAY", resourceCulture);
            }
        }
        
        public static string STR_TIME_UNIT_HOUR {
            get {
                return ResourceManager.GetString("STR_TIME_UNIT_HOUR", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unit names such as this minute label are plain entries, and nothing here abbreviates,
        /// pluralizes or converts durations. A value like 90 seconds must be turned into minutes
        /// and paired with this text by the caller.
        /// </summary>
        public static string STR_TIME_UNIT_MINUTE {
            get {
                return ResourceManager.GetString("STR_TIME_UNIT_MINUTE", resourceCulture);
            }
        }
        
        public static string STR_TIME_UNIT_MONTHS {
            get {
                return ResourceManager.GetString("STR_TIME_UNIT_MONTHS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_TIME_UNIT_SECOND and STR_TIME_UNIT_SECONDS are distinct keys with no plural logic
        /// between them. Code that picks a form by count, say SECOND for 1 and SECONDS for 2, makes
        /// that choice itself and reads the matching property.
        /// </summary>
        public static string STR_TIME_UNIT_SECOND {
            get {
                return ResourceManager.GetString("STR_TIME_UNIT_SECOND", resourceCulture);
            }
        }
        
        public static string STR_TIME_UNIT_SECONDS {
            get {
                return ResourceManager.GetString("STR_TIME_UNIT_SECONDS", resourceCulture);
            }
        }
        
        public static string STR_TIME_UNIT_YEARS {
            get {
                return ResourceManager.GetString("STR_TIME_UNIT_YEARS", resourceCulture);
            }
        }
        
        public static string STR_TIME_YESTERDAY {
            get {
                return ResourceManager.GetString("STR_TIME_YESTERDAY", resourceCulture);
            }
        }
        
        public static string STR_TIMEAGO_BY {
            get {
                return ResourceManager.GetString("STR_TIMEAGO_BY", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter supplies the warning text only and does not look at any timeout value. The
        /// rule that decides a value is invalid lives with the caller that shows this message.
        /// </summary>
        public static string STR_TIMEOUT_VALUE_INVALID {
            get {
                return ResourceManager.GetString("STR_TIMEOUT_VALUE_INVALID", resourceCulture);
            }
        }
        
        public static string STR_TIMEOUT_WARNING {
            get {
                return ResourceManager.GetString("STR_TIMEOUT_WARNING", resourceCulture);
            }
        }
        
        public static string STR_TIMER_CURRENT_TIMEZONE {
            get {
                return ResourceManager.GetString("STR_TIMER_CURRENT_TIMEZONE", resourceCulture);
            }
        }
        
        public static string STR_TIMESPAN_IN {
            get {
                return ResourceManager.GetString("STR_TIMESPAN_IN", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter returns only the text stored under STR_TIMEZONE; it reads no TimeZoneInfo
        /// and converts no time.
        /// </summary>
        public static string STR_TIMEZONE {
            get {
                return ResourceManager.GetString("STR_TIMEZONE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each TIPS key holds a separate piece of text, and none is composed from the others. A
        /// tip can be reworded in the table without touching this class.
        /// </summary>
        public static string STR_TIPS_FOR_CHART_FOR_SUMMARIES {
            get {
                return ResourceManager.GetString("STR_TIPS_FOR_CHART_FOR_SUMMARIES", resourceCulture);
            }
        }
        
        public static string STR_TIPS_FOR_INVALID_FUNNEL {
            get {
                return ResourceManager.GetString("STR_TIPS_FOR_INVALID_FUNNEL", resourceCulture);
            }
        }
        
        public static string STR_TIPS_FOR_INVALID_PIE {
            get {
                return ResourceManager.GetString("STR_TIPS_FOR_INVALID_PIE", resourceCulture);
            }
        }
        
        public static string STR_TIPS_FOR_NONE_SUMMARIZE_METHOD {
            get {
                return ResourceManager.GetString("STR_TIPS_FOR_NONE_SUMMARIZE_METHOD", resourceCulture);
            }
        }
        
        public static string STR_TIPS_FOR_REPORT_DATA_FILTER {
            get {
                return ResourceManager.GetString("STR_TIPS_FOR_REPORT_DATA_FILTER", resourceCulture);
            }
        }
        
        public static string STR_TIPS_FOR_REPORT_DRILLDOWN {
            get {
                return ResourceManager.GetString("STR_TIPS_FOR_REPORT_DRILLDOWN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Titles are fetched like any other entry. GetString treats the whole literal as one
        /// opaque key, so the shared STR_TITLE_ prefix means nothing to it and grouping by prefix
        /// exists only in the names.
        /// </summary>
        public static string STR_TITLE_ADD_FIELDS {
            get {
                return ResourceManager.GetString("STR_TITLE_ADD_FIELDS", resourceCulture);
            }
        }
        
        public static string STR_TITLE_CONFIGURE {
            get {
                return ResourceManager.GetString("STR_TITLE_CONFIGURE", resourceCulture);
            }
        }
        
        public static string STR_TITLE_CREATE_SIGNAL {
            get {
                return ResourceManager.GetString("STR_TITLE_CREATE_SIGNAL", resourceCulture);
            }
        }
        
        public static string STR_TITLE_DELETE_CUSTOM_ERROR {
            get {
                return ResourceManager.GetString("STR_TITLE_DELETE_CUSTOM_ERROR", resourceCulture);
            }
        }
        
        public static string STR_TITLE_DELETE_SIGNAL {
            get {
                return ResourceManager.GetString("STR_TITLE_DELETE_SIGNAL", resourceCulture);
            }
        }
        
        public static string STR_TITLE_EDIT_PROCESS_PROFILE {
            get {
                return ResourceManager.GetString("STR_TITLE_EDIT_PROCESS_PROFILE", resourceCulture);
            }
        }
        
        public static string STR_TITLE_EDIT_PROFILE {
            get {
                return ResourceManager.GetString("STR_TITLE_EDIT_PROFILE", resourceCulture);
            }
        }
        
        public static string STR_TITLE_EDIT_SIGNAL {
            get {
                return ResourceManager.GetString("STR_TITLE_EDIT_SIGNAL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The LFDS title is a separate entry from STR_TIME_OUT_SETTINGS_LFDS_DESC above. Each is
        /// looked up and falls back independently, so translating one leaves the other as it was.
        /// </summary>
        public static string STR_TITLE_ENABLE_LFDS {
            get {
                return ResourceManager.GetString("STR_TITLE_ENABLE_LFDS", resourceCulture);
            }
        }
        
        public static string STR_TITLE_NEW_PROFILE {
            get {
                return ResourceManager.GetString("STR_TITLE_NEW_PROFILE", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter supplies title text only and performs no deletion, so any confirmation flow
        /// is driven by the caller.
        /// </summary>
        public static string STR_TITLE_PAYMENT_GATEWAY_DELETE {
            get {
                return ResourceManager.GetString("STR_TITLE_PAYMENT_GATEWAY_DELETE", resourceCulture);
            }
        }
        
        public static string STR_TITLE_REPOSITORY_BROWSER {
            get {
                return ResourceManager.GetString("STR_TITLE_REPOSITORY_BROWSER", resourceCulture);
            }
        }
        
        public static string STR_TITLE_REQUIREAUTH {
            get {
                return ResourceManager.GetString("STR_TITLE_REQUIREAUTH", resourceCulture);
            }
        }
        
        public static string STR_TITLE_SAVE_DRAFT {
            get {
                return ResourceManager.GetString("STR_TITLE_SAVE_DRAFT", resourceCulture);
            }
        }
        
        public static string STR_TITLE_SAVE_PROCESSMOD {
            get {
                return ResourceManager.GetString("STR_TITLE_SAVE_PROCESSMOD", resourceCulture);
            }
        }
        
        public static string STR_TITLE_TEAM_MEMBER_REMOVE {
            get {
                return ResourceManager.GetString("STR_TITLE_TEAM_MEMBER_REMOVE", resourceCulture);
            }
        }
        
        public static string STR_TITLE_VIEW_PROFILE {
            get {
                return ResourceManager.GetString("STR_TITLE_VIEW_PROFILE", resourceCulture);
            }
        }
        
        public static string STR_TITLE_VOLUME_DELETE {
            get {
                return ResourceManager.GetString("STR_TITLE_VOLUME_DELETE", resourceCulture);
            }
        }
        
        public static string STR_TITLE_WORKFLOW_SERVER_DELETE {
            get {
                return ResourceManager.GetString("STR_TITLE_WORKFLOW_SERVER_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Short keys still go through a full lookup. If the result is joined with other text by
        /// string concatenation, a null from a missing key is treated as empty, so the word
        /// silently drops out instead of raising an error.
        /// </summary>
        public static string STR_TO {
            get {
                return ResourceManager.GetString("STR_TO", resourceCulture);
            }
        }
        
        public static string STR_TOGGLE_DROPDOWN {
            get {
                return ResourceManager.GetString("STR_TOGGLE_DROPDOWN", resourceCulture);
            }
        }
        
        public static string STR_TOOLTIP {
            get {
                return ResourceManager.GetString("STR_TOOLTIP", resourceCulture);
            }
        }
        
        public static string STR_TOOLTIP_QUESTIONMARK {
            get {
                return ResourceManager.GetString("STR_TOOLTIP_QUESTIONMARK", resourceCulture);
            }
        }
        
        public static string STR_TOP {
            get {
                return ResourceManager.GetString("STR_TOP", resourceCulture);
            }
        }
        
        /// <summary>
        /// The digit 5 is only part of the key name, and nothing in these TOP_5 getters limits a
        /// list to five items. The caller must keep the label and the number of rows actually shown
        /// in step.
        /// </summary>
        public static string STR_TOP_5_LATE_TASKS {
            get {
                return ResourceManager.GetString("STR_TOP_5_LATE_TASKS", resourceCulture);
            }
        }
        
        public static string STR_TOP_5_ONTIME_TASKS {
            get {
                return ResourceManager.GetString("STR_TOP_5_ONTIME_TASKS", resourceCulture);
            }
        }
        
        public static string STR_TOP_5_STAGES {
            get {
                return ResourceManager.GetString("STR_TOP_5_STAGES", resourceCulture);
            }
        }
        
        public static string STR_TOP_5_TASKS {
            get {
                return ResourceManager.GetString("STR_TOP_5_TASKS", resourceCulture);
            }
        }
        
        public static string STR_TOP_5_TEAMS {
            get {
                return ResourceManager.GetString("STR_TOP_5_TEAMS", resourceCulture);
            }
        }
        
        public static string STR_TOP_5_USERS {
            get {
                return ResourceManager.GetString("STR_TOP_5_USERS", resourceCulture);
            }
        }
        
        public static string STR_TOP_IN_PROGRESS_TASKS {
            get {
                return ResourceManager.GetString("STR_TOP_IN_PROGRESS_TASKS", resourceCulture);
            }
        }
        
        public static string STR_TOP_LEVEL_ATTRIBUTE_UPDATE {
            get {
                return ResourceManager.GetString("STR_TOP_LEVEL_ATTRIBUTE_UPDATE", resourceCulture);
            }
        }
        
        public static string STR_TOP_NAV_NO_SR_INSTANCE {
            get {
                return ResourceManager.GetString("STR_TOP_NAV_NO_SR_INSTANCE", resourceCulture);
            }
        }
        
        public static string STR_TOP_SUSPENDED_TASKS {
            get {
                return ResourceManager.GetString("STR_TOP_SUSPENDED_TASKS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_TOTAL and the TOTAL_ keys after it are independent lookups, none computed from
        /// another. No counting happens here, so every total shown next to this text is produced by
        /// the caller.
        /// </summary>
        public static string STR_TOTAL {
            get {
                return ResourceManager.GetString("STR_TOTAL", resourceCulture);
            }
        }
        
        public static string STR_TOTAL_CLOSED {
            get {
                return ResourceManager.GetString("STR_TOTAL_CLOSED", resourceCulture);
            }
        }
        
        public static string STR_TOTAL_IN_PROGRESS {
            get {
                return ResourceManager.GetString("STR_TOTAL_IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string STR_TOTAL_INSTANCES_CLOSED {
            get {
                return ResourceManager.GetString("STR_TOTAL_INSTANCES_CLOSED", resourceCulture);
            }
        }
        
        public static string STR_TOTAL_INSTANCES_IN_PROGRESS {
            get {
                return ResourceManager.GetString("STR_TOTAL_INSTANCES_IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string STR_TOTAL_NUMBER_COMPLETED_INSTANCES {
            get {
                return ResourceManager.GetString("STR_TOTAL_NUMBER_COMPLETED_INSTANCES", resourceCulture);
            }
        }
        
        public static string STR_TOTAL_NUMBER_NO {
            get {
                return ResourceManager.GetString("STR_TOTAL_NUMBER_NO", resourceCulture);
            }
        }
        
        public static string STR_TOTAL_PENDING_INSTANCES {
            get {
                return ResourceManager.GetString("STR_TOTAL_PENDING_INSTANCES", resourceCulture);
            }
        }
        
        /// <summary>
        /// Pending tasks and pending instances use separate keys, so each can be translated
        /// differently. Neither getter counts anything, and the figure shown beside this text comes
        /// from the caller.
        /// </summary>
        public static string STR_TOTAL_PENDING_TASKS {
            get {
                return ResourceManager.GetString("STR_TOTAL_PENDING_TASKS", resourceCulture);
            }
        }
        
        public static string STR_TOTAL_PERFORMED {
            get {
                return ResourceManager.GetString("STR_TOTAL_PERFORMED", resourceCulture);
            }
        }
        
        public static string STR_TOTAL_TASKS_BY_TEAM {
            get {
                return ResourceManager.GetString("STR_TOTAL_TASKS_BY_TEAM", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_TOTAL_TASKS_BY_TEAMS differs from STR_TOTAL_TASKS_BY_TEAM by one letter, which makes
        /// it a different key. Each must be used as written, and a caller that mixes them up
        /// silently gets the other entry's text.
        /// </summary>
        public static string STR_TOTAL_TASKS_BY_TEAMS {
            get {
                return ResourceManager.GetString("STR_TOTAL_TASKS_BY_TEAMS", resourceCulture);
            }
        }
        
        public static string STR_TOTAL_TASKS_BY_USER {
            get {
                return ResourceManager.GetString("STR_TOTAL_TASKS_BY_USER", resourceCulture);
            }
        }
        
        public static string STR_TOTAL_TASKS_BY_USERS {
            get {
                return ResourceManager.GetString("STR_TOTAL_TASKS_BY_USERS", resourceCulture);
            }
        }
        
        public static string STR_TRACE {
            get {
                return ResourceManager.GetString("STR_TRACE", resourceCulture);
            }
        }
        
        public static string STR_TREND {
            get {
                return ResourceManager.GetString("STR_TREND", resourceCulture);
            }
        }
        
        public static string STR_TRIGGERING {
            get {
                return ResourceManager.GetString("STR_TRIGGERING", resourceCulture);
            }
        }
        
        public static string STR_TUESDAY {
            get {
                return ResourceManager.GetString("STR_TUESDAY", resourceCulture);
            }
        }
        
        public static string STR_TYPE_NAME {
            get {
                return ResourceManager.GetString("STR_TYPE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The TYPE_NEW_*_NAME keys for draft, lane and stage are separate entries, and any one of
        /// them may return null when missing. A caller showing them together should handle each
        /// result independently.
        /// </summary>
        public static string STR_TYPE_NEW_DRAFT_NAME {
            get {
                return ResourceManager.GetString("STR_TYPE_NEW_DRAFT_NAME", resourceCulture);
            }
        }
        
        public static string STR_TYPE_NEW_LANE_NAME {
            get {
                return ResourceManager.GetString("STR_TYPE_NEW_LANE_NAME", resourceCulture);
            }
        }
        
        public static string STR_TYPE_NEW_STAGE_NAME {
            get {
                return ResourceManager.GetString("STR_TYPE_NEW_STAGE_NAME", resourceCulture);
            }
        }
        
        public static string STR_TYPE_NOFORM {
            get {
                return ResourceManager.GetString("STR_TYPE_NOFORM", resourceCulture);
            }
        }
        
        public static string STR_TYPE_NOUN {
            get {
                return ResourceManager.GetString("STR_TYPE_NOUN", resourceCulture);
            }
        }
        
        public static string STR_TYPE_OPTIONS {
            get {
                return ResourceManager.GetString("STR_TYPE_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter returns display text only and does not create, open or check a PDF file. The
        /// TIFF entry below is the same kind of plain label.
        /// </summary>
        public static string STR_TYPE_PDF {
            get {
                return ResourceManager.GetString("STR_TYPE_PDF", resourceCulture);
            }
        }
        
        public static string STR_TYPE_TAB {
            get {
                return ResourceManager.GetString("STR_TYPE_TAB", resourceCulture);
            }
        }
        
        public static string STR_TYPE_TIFF {
            get {
                return ResourceManager.GetString("STR_TYPE_TIFF", resourceCulture);
            }
        }
        
        public static string STR_TYPE_TO_FILTER {
            get {
                return ResourceManager.GetString("STR_TYPE_TO_FILTER", resourceCulture);
            }
        }
        
        public static string STR_TYPE_USER_NAME {
            get {
                return ResourceManager.GetString("STR_TYPE_USER_NAME", resourceCulture);
            }
        }
        
        public static string STR_TYPE_VALUES {
            get {
                return ResourceManager.GetString("STR_TYPE_VALUES", resourceCulture);
            }
        }
        
        public static string STR_TYPE_WORKFLOW_NAME {
            get {
                return ResourceManager.GetString("STR_TYPE_WORKFLOW_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The TZ properties return display text only: nothing here builds a TimeZoneInfo, computes
        /// a UTC offset or maps a label back to a zone. Any pairing of these keys with zone
        /// identifiers has to be kept by the code that uses them.
        /// </summary>
        public static string STR_TZ_AFGHANISTAN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_AFGHANISTAN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ALASKAN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ALASKAN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ARAB_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ARAB_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ARABIAN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ARABIAN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ARABIC_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ARABIC_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ARGENTINA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ARGENTINA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ATLANTIC_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ATLANTIC_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_AUS_CENTRAL_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_AUS_CENTRAL_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_AUS_EASTERN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_AUS_EASTERN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_AZERBAIJAN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_AZERBAIJAN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_AZORES_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_AZORES_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_BAHIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_BAHIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_BANGLADESH_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_BANGLADESH_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal and the property name share the same spelling, and the resource entry must
        /// match it letter for letter. Changing the spelling in the literal alone would make the
        /// getter return null for every culture.
        /// </summary>
        public static string STR_TZ_BELARUS_STANDARD_TIIME {
            get {
                return ResourceManager.GetString("STR_TZ_BELARUS_STANDARD_TIIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_CANADA_CENTRAL_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_CANADA_CENTRAL_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_CAPE_VERDE_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_CAPE_VERDE_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_CAUCASUS_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_CAUCASUS_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_CEN_AUSTRALIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_CEN_AUSTRALIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_CENTRAL_AMERICA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_CENTRAL_AMERICA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_CENTRAL_ASIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_CENTRAL_ASIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_CENTRAL_BRAZILIAN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_CENTRAL_BRAZILIAN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_CENTRAL_EUROPEAN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_CENTRAL_EUROPEAN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_CENTRAL_PACIFIC_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_CENTRAL_PACIFIC_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_CENTRAL_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_CENTRAL_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The two Mexico keys put their words in different orders: CENTRAL_STANDARD_TIME_MEXICO
        /// here and EASTERN_STANDARD_MEXICO_TIME further down. Each must be referenced exactly as
        /// written rather than built from a common pattern.
        /// </summary>
        public static string STR_TZ_CENTRAL_STANDARD_TIME_MEXICO {
            get {
                return ResourceManager.GetString("STR_TZ_CENTRAL_STANDARD_TIME_MEXICO", resourceCulture);
            }
        }
        
        public static string STR_TZ_CHINA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_CHINA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_DATELINE_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_DATELINE_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// GetString does no expansion or partial matching on key segments such as E_, so
        /// STR_TZ_E_AFRICA_STANDARD_TIME is found only under that exact spelling.
        /// </summary>
        public static string STR_TZ_E_AFRICA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_E_AFRICA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_E_AUSTRALIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_E_AUSTRALIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_E_EUROPE_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_E_EUROPE_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_E_SOUTH_AMERICA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_E_SOUTH_AMERICA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_EASTERN_STANDARD_MEXICO_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_EASTERN_STANDARD_MEXICO_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_EASTERN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_EASTERN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_EGYPT_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_EGYPT_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_EKATERINBURG_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_EKATERINBURG_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter here, this one returns null rather than throwing when only its key is
        /// absent. Code filling a list of zone names should therefore expect a possible null entry
        /// at this or any other position.
        /// </summary>
        public static string STR_TZ_FIJI_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_FIJI_STANDARD_TIME", resourceCulture);
            }
        }
    }
}
