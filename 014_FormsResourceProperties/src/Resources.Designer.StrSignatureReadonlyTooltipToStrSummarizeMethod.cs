/*
 * Exposes localized text entries as static, read-only properties of the Resources partial class,
 * one property per resource key. Every getter passes its key literal and resourceCulture to
 * ResourceManager.GetString and returns that result unchanged. Nothing is cached or stored here,
 * so each read performs a fresh lookup under whatever culture is set at that moment. The
 * properties share only those two class members and need no call order. They are laid out in
 * ascending key order, with '_' sorting before any letter and a key that is a prefix of another
 * sorting first, so STR_SKIP_TO_MAIN_CONTENT precedes STR_SKIPPING.
 */
namespace FormsResource.Properties {
    public partial class Resources {

        /// <summary>
        /// A static getter can only reach static members without an instance, so ResourceManager
        /// and resourceCulture are static. Every caller therefore shares one culture setting, and
        /// changing it on one thread changes what reads on other threads return.
        /// </summary>
        public static string STR_SIGNATURE_READONLY_TOOLTIP {
            get {
                // The lookup is keyed by this string literal, not by the property name. In every
                // property here the two match exactly, so renaming one without the other leaves
                // callers pointing at a name that reads a different entry.
                return ResourceManager.GetString("STR_SIGNATURE_READONLY_TOOLTIP", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SIGNATURE_SIGNED and STR_SIGNATURE_UNSIGNED are independent keys. Nothing here
        /// chooses between them, so code that shows a signed or unsigned state reads the matching
        /// property itself.
        /// </summary>
        public static string STR_SIGNATURE_SIGNED {
            get {
                return ResourceManager.GetString("STR_SIGNATURE_SIGNED", resourceCulture);
            }
        }
        
        public static string STR_SIGNATURE_UNSIGNED {
            get {
                return ResourceManager.GetString("STR_SIGNATURE_UNSIGNED", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SIGNUP_ACTIVATE_EMAIL_BODY and STR_SIGNUP_ACTIVATE_EMAIL_TITLE are fetched by
        /// separate calls. Title and body come from the same culture only if resourceCulture stays
        /// unchanged between the two reads.
        /// </summary>
        public static string STR_SIGNUP_ACTIVATE_EMAIL_BODY {
            get {
                return ResourceManager.GetString("STR_SIGNUP_ACTIVATE_EMAIL_BODY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The TITLE key sorts after the BODY key because 'B' precedes 'T' at the first differing
        /// character. Both share the STR_SIGNUP_ACTIVATE_EMAIL_ prefix.
        /// </summary>
        public static string STR_SIGNUP_ACTIVATE_EMAIL_TITLE {
            get {
                return ResourceManager.GetString("STR_SIGNUP_ACTIVATE_EMAIL_TITLE", resourceCulture);
            }
        }
        
        public static string STR_SIGNUP_AGREE_TERMS {
            get {
                return ResourceManager.GetString("STR_SIGNUP_AGREE_TERMS", resourceCulture);
            }
        }
        
        public static string STR_SIGNUP_CREATE_PWD {
            get {
                return ResourceManager.GetString("STR_SIGNUP_CREATE_PWD", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns GetString's result without checking or substituting anything.
        /// Whatever the resource manager yields for STR_SIGNUP_DONE reaches the caller as is.
        /// </summary>
        public static string STR_SIGNUP_DONE {
            get {
                return ResourceManager.GetString("STR_SIGNUP_DONE", resourceCulture);
            }
        }
        
        public static string STR_SIGNUP_PRIVACY_POLICY {
            get {
                return ResourceManager.GetString("STR_SIGNUP_PRIVACY_POLICY", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SIGNUP_REQ_RESET_PWD_BODY sorts ahead of STR_SIGNUP_REQUEST_RESET_PWD because '_'
        /// orders before 'U' here. The two are distinct keys, each looked up literally, and neither
        /// is a shortened form the lookup resolves to the other.
        /// </summary>
        public static string STR_SIGNUP_REQ_RESET_PWD_BODY {
            get {
                return ResourceManager.GetString("STR_SIGNUP_REQ_RESET_PWD_BODY", resourceCulture);
            }
        }
        
        public static string STR_SIGNUP_REQUEST_RESET_PWD {
            get {
                return ResourceManager.GetString("STR_SIGNUP_REQUEST_RESET_PWD", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SIGNUP_RESET_PWD_DONE and STR_SIGNUP_RESET_PWD_INSTRUCTION precede
        /// STR_SIGNUP_RESET_SELECT_PWD. At the first differing character 'P' sorts before 'S'.
        /// </summary>
        public static string STR_SIGNUP_RESET_PWD_DONE {
            get {
                return ResourceManager.GetString("STR_SIGNUP_RESET_PWD_DONE", resourceCulture);
            }
        }
        
        public static string STR_SIGNUP_RESET_PWD_INSTRUCTION {
            get {
                return ResourceManager.GetString("STR_SIGNUP_RESET_PWD_INSTRUCTION", resourceCulture);
            }
        }
        
        public static string STR_SIGNUP_RESET_SELECT_PWD {
            get {
                return ResourceManager.GetString("STR_SIGNUP_RESET_SELECT_PWD", resourceCulture);
            }
        }
        
        public static string STR_SIGNUP_STATUS_INVITED {
            get {
                return ResourceManager.GetString("STR_SIGNUP_STATUS_INVITED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each SUCCEED_BODY and SUCCEED_TITLE pair is fetched in two calls. The class has no
        /// accessor that returns related entries together, so a caller needing both makes two
        /// reads.
        /// </summary>
        public static string STR_SIGNUP_SUCCEED_BODY {
            get {
                return ResourceManager.GetString("STR_SIGNUP_SUCCEED_BODY", resourceCulture);
            }
        }
        
        public static string STR_SIGNUP_SUCCEED_TITLE {
            get {
                return ResourceManager.GetString("STR_SIGNUP_SUCCEED_TITLE", resourceCulture);
            }
        }
        
        public static string STR_SIGNUP_TERMS {
            get {
                return ResourceManager.GetString("STR_SIGNUP_TERMS", resourceCulture);
            }
        }
        
        public static string STR_SIGNUP_WELCOME_HEADER {
            get {
                return ResourceManager.GetString("STR_SIGNUP_WELCOME_HEADER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter has no parameters, so no formatting or argument substitution happens at this
        /// level. Any placeholders the entry holds are left for the caller to fill.
        /// </summary>
        public static string STR_SIMPLE_TABLE_REPORTING {
            get {
                return ResourceManager.GetString("STR_SIMPLE_TABLE_REPORTING", resourceCulture);
            }
        }
        
        public static string STR_SINGLE_COLOR {
            get {
                return ResourceManager.GetString("STR_SINGLE_COLOR", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SINGLE_PROCESS_DELETE_SUCCESSFUL, STR_SINGLE_REPORT_DELETE_SUCCESSFUL and
        /// STR_SINGLE_SCHEDULE_DELETE_SUCCESSFUL differ only in their middle word. No member picks
        /// one by object kind, so the caller selects the property that fits.
        /// </summary>
        public static string STR_SINGLE_PROCESS_DELETE_SUCCESSFUL {
            get {
                return ResourceManager.GetString("STR_SINGLE_PROCESS_DELETE_SUCCESSFUL", resourceCulture);
            }
        }
        
        public static string STR_SINGLE_REPORT_DELETE_SUCCESSFUL {
            get {
                return ResourceManager.GetString("STR_SINGLE_REPORT_DELETE_SUCCESSFUL", resourceCulture);
            }
        }
        
        public static string STR_SINGLE_SCHEDULE_DELETE_SUCCESSFUL {
            get {
                return ResourceManager.GetString("STR_SINGLE_SCHEDULE_DELETE_SUCCESSFUL", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SITE_KEY is an ordinary text lookup like its neighbours. It goes through the same
        /// GetString call with resourceCulture and no extra handling.
        /// </summary>
        public static string STR_SITE_KEY {
            get {
                return ResourceManager.GetString("STR_SITE_KEY", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SIZE_GB, STR_SIZE_KB, STR_SIZE_LABEL and STR_SIZE_MB appear in key order G, K, L, M
        /// rather than by magnitude. Choosing a unit for a given size is not done here.
        /// </summary>
        public static string STR_SIZE_GB {
            get {
                return ResourceManager.GetString("STR_SIZE_GB", resourceCulture);
            }
        }
        
        public static string STR_SIZE_KB {
            get {
                return ResourceManager.GetString("STR_SIZE_KB", resourceCulture);
            }
        }
        
        public static string STR_SIZE_LABEL {
            get {
                return ResourceManager.GetString("STR_SIZE_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SIZE_MB comes after STR_SIZE_LABEL because 'L' sorts before 'M'. Alphabetic order of
        /// the suffix decides placement, not any meaning of the suffix.
        /// </summary>
        public static string STR_SIZE_MB {
            get {
                return ResourceManager.GetString("STR_SIZE_MB", resourceCulture);
            }
        }
        
        /// <summary>
        /// The trailing digit in STR_SKIP_CONFIRM1 is part of the key. GetString receives the whole
        /// literal verbatim; no number is parsed from it and no sibling key is derived from it.
        /// </summary>
        public static string STR_SKIP_CONFIRM1 {
            get {
                return ResourceManager.GetString("STR_SKIP_CONFIRM1", resourceCulture);
            }
        }
        
        public static string STR_SKIP_HELP_INFO {
            get {
                return ResourceManager.GetString("STR_SKIP_HELP_INFO", resourceCulture);
            }
        }
        
        public static string STR_SKIP_STEPS {
            get {
                return ResourceManager.GetString("STR_SKIP_STEPS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SKIP_TO_MAIN_CONTENT precedes STR_SKIPPING because after "STR_SKIP" the next
        /// characters are '_' and 'P', and '_' sorts first.
        /// </summary>
        public static string STR_SKIP_TO_MAIN_CONTENT {
            get {
                return ResourceManager.GetString("STR_SKIP_TO_MAIN_CONTENT", resourceCulture);
            }
        }
        
        public static string STR_SKIPPING {
            get {
                return ResourceManager.GetString("STR_SKIPPING", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SMALL is a prefix of STR_SMALL_OPTION, so the shorter key sorts first. Lookups match
        /// the whole key, so reading STR_SMALL never returns the other entry.
        /// </summary>
        public static string STR_SMALL {
            get {
                return ResourceManager.GetString("STR_SMALL", resourceCulture);
            }
        }
        
        public static string STR_SMALL_OPTION {
            get {
                return ResourceManager.GetString("STR_SMALL_OPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three STR_SMTP_CLIENT_..._DESCRIPTION keys and STR_SMTP_CLIENT_TIMEOUT are separate
        /// entries, each with its own lookup. Nothing here links a description text to a setting
        /// value.
        /// </summary>
        public static string STR_SMTP_CLIENT_CONCURRENT_LIMIT_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_SMTP_CLIENT_CONCURRENT_LIMIT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_SMTP_CLIENT_MAX_ATTACHMENT_SIZE_PER_MAIL_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_SMTP_CLIENT_MAX_ATTACHMENT_SIZE_PER_MAIL_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_SMTP_CLIENT_MESSAGE_PER_MINUTE_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_SMTP_CLIENT_MESSAGE_PER_MINUTE_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SMTP_CLIENT_TIMEOUT returns text only. It carries no numeric value, and any timeout
        /// number shown beside it comes from the caller.
        /// </summary>
        public static string STR_SMTP_CLIENT_TIMEOUT {
            get {
                return ResourceManager.GetString("STR_SMTP_CLIENT_TIMEOUT", resourceCulture);
            }
        }
        
        public static string STR_SMTP_SERVER {
            get {
                return ResourceManager.GetString("STR_SMTP_SERVER", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SNAPSHOT is a prefix of the next two keys and sorts first.
        /// STR_SNAPSHOT_NAME_IS_REQUIRED then precedes STR_SNAPSHOTS_VISIBLE_TO because '_' sorts
        /// before 'S'.
        /// </summary>
        public static string STR_SNAPSHOT {
            get {
                return ResourceManager.GetString("STR_SNAPSHOT", resourceCulture);
            }
        }
        
        public static string STR_SNAPSHOT_NAME_IS_REQUIRED {
            get {
                return ResourceManager.GetString("STR_SNAPSHOT_NAME_IS_REQUIRED", resourceCulture);
            }
        }
        
        public static string STR_SNAPSHOTS_VISIBLE_TO {
            get {
                return ResourceManager.GetString("STR_SNAPSHOTS_VISIBLE_TO", resourceCulture);
            }
        }
        
        public static string STR_SOMEWHAT_LIKELY_OVERDUE {
            get {
                return ResourceManager.GetString("STR_SOMEWHAT_LIKELY_OVERDUE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SORT opens a run of six STR_SORT keys. STR_SORT_ORDER comes before
        /// STR_SORT_OVERDUE_TASKS because 'R' precedes 'V' at the first differing position.
        /// </summary>
        public static string STR_SORT {
            get {
                return ResourceManager.GetString("STR_SORT", resourceCulture);
            }
        }
        
        public static string STR_SORT_AVERAGE_TASK_TIME {
            get {
                return ResourceManager.GetString("STR_SORT_AVERAGE_TASK_TIME", resourceCulture);
            }
        }
        
        public static string STR_SORT_BY {
            get {
                return ResourceManager.GetString("STR_SORT_BY", resourceCulture);
            }
        }
        
        public static string STR_SORT_COMPLETED_TASKS {
            get {
                return ResourceManager.GetString("STR_SORT_COMPLETED_TASKS", resourceCulture);
            }
        }
        
        public static string STR_SORT_INSTANCES_BY {
            get {
                return ResourceManager.GetString("STR_SORT_INSTANCES_BY", resourceCulture);
            }
        }
        
        public static string STR_SORT_ORDER {
            get {
                return ResourceManager.GetString("STR_SORT_ORDER", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each sort-related label is its own lookup. Building a sort menu from these takes one
        /// read per entry, each made under the resourceCulture current at that read.
        /// </summary>
        public static string STR_SORT_OVERDUE_TASKS {
            get {
                return ResourceManager.GetString("STR_SORT_OVERDUE_TASKS", resourceCulture);
            }
        }
        
        public static string STR_SPACING {
            get {
                return ResourceManager.GetString("STR_SPACING", resourceCulture);
            }
        }
        
        public static string STR_SPECIFY_DRAFT_NAME {
            get {
                return ResourceManager.GetString("STR_SPECIFY_DRAFT_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SPECIFY_EMAIL and STR_SPECIFY_EMAIL_CONFIRM are two keys. The shorter one sorts
        /// first, and the getters share no code beyond the common GetString call.
        /// </summary>
        public static string STR_SPECIFY_EMAIL {
            get {
                return ResourceManager.GetString("STR_SPECIFY_EMAIL", resourceCulture);
            }
        }
        
        public static string STR_SPECIFY_EMAIL_CONFIRM {
            get {
                return ResourceManager.GetString("STR_SPECIFY_EMAIL_CONFIRM", resourceCulture);
            }
        }
        
        public static string STR_SPECIFY_LOCATION {
            get {
                return ResourceManager.GetString("STR_SPECIFY_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SPECIFY_LOCATION_INSTEAD follows STR_SPECIFY_LOCATION under the prefix rule. Both
        /// resolve independently, so one entry can change its text without affecting the other.
        /// </summary>
        public static string STR_SPECIFY_LOCATION_INSTEAD {
            get {
                return ResourceManager.GetString("STR_SPECIFY_LOCATION_INSTEAD", resourceCulture);
            }
        }
        
        public static string STR_SPECIFY_ROLES {
            get {
                return ResourceManager.GetString("STR_SPECIFY_ROLES", resourceCulture);
            }
        }
        
        public static string STR_SPECIFY_VALID_PAGE_NUMBER {
            get {
                return ResourceManager.GetString("STR_SPECIFY_VALID_PAGE_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SPLIT_MS is used as it stands. The getter passes the literal to GetString with no
        /// transformation of its letters or case.
        /// </summary>
        public static string STR_SPLIT_MS {
            get {
                return ResourceManager.GetString("STR_SPLIT_MS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SQL_SERVER_AUTHENTICATION precedes STR_SQL_SERVER_NAME because 'A' precedes 'N'.
        /// Both come before the STR_SQL_THROTTLE_ keys because 'S' precedes 'T'.
        /// </summary>
        public static string STR_SQL_SERVER_AUTHENTICATION {
            get {
                return ResourceManager.GetString("STR_SQL_SERVER_AUTHENTICATION", resourceCulture);
            }
        }
        
        public static string STR_SQL_SERVER_NAME {
            get {
                return ResourceManager.GetString("STR_SQL_SERVER_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SQL_THROTTLE_INTERVAL_DESCRIPTION and STR_SQL_THROTTLE_THRESHOLD_DESCRIPTION supply
        /// text only. No threshold or interval value is read or checked in this class.
        /// </summary>
        public static string STR_SQL_THROTTLE_INTERVAL_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_SQL_THROTTLE_INTERVAL_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_SQL_THROTTLE_THRESHOLD_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_SQL_THROTTLE_THRESHOLD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_SQL_UPGRADE_COMMAND_TIMEOUT_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_SQL_UPGRADE_COMMAND_TIMEOUT_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SR_BULK_MANAGE_ACCESS_TOOLTIP and STR_SR_STILL_BEING_GENERATED sit between the SQL
        /// and SSL keys because "SR" falls between "SQ" and "SS".
        /// </summary>
        public static string STR_SR_BULK_MANAGE_ACCESS_TOOLTIP {
            get {
                return ResourceManager.GetString("STR_SR_BULK_MANAGE_ACCESS_TOOLTIP", resourceCulture);
            }
        }
        
        public static string STR_SR_STILL_BEING_GENERATED {
            get {
                return ResourceManager.GetString("STR_SR_STILL_BEING_GENERATED", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SSL starts a run whose longer keys follow under the prefix rule.
        /// STR_SSL_RECEIVING_EMAILS precedes STR_SSL_REDIRECTION because 'C' precedes 'D'.
        /// </summary>
        public static string STR_SSL {
            get {
                return ResourceManager.GetString("STR_SSL", resourceCulture);
            }
        }
        
        public static string STR_SSL_RECEIVING_EMAILS {
            get {
                return ResourceManager.GetString("STR_SSL_RECEIVING_EMAILS", resourceCulture);
            }
        }
        
        public static string STR_SSL_REDIRECTION {
            get {
                return ResourceManager.GetString("STR_SSL_REDIRECTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SSL_REDIRECTION_TIP follows STR_SSL_REDIRECTION and is a separate entry. A tooltip
        /// and its label may come from different cultures only if resourceCulture changes between
        /// the two reads.
        /// </summary>
        public static string STR_SSL_REDIRECTION_TIP {
            get {
                return ResourceManager.GetString("STR_SSL_REDIRECTION_TIP", resourceCulture);
            }
        }
        
        public static string STR_SSL_SENDING_EMAILS {
            get {
                return ResourceManager.GetString("STR_SSL_SENDING_EMAILS", resourceCulture);
            }
        }
        
        public static string STR_SSO_SETTINGS {
            get {
                return ResourceManager.GetString("STR_SSO_SETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_STACK_TRACE precedes STR_STACKED because '_' sorts before 'E'. STR_STAGE follows
        /// both because 'C' precedes 'G'.
        /// </summary>
        public static string STR_STACK_TRACE {
            get {
                return ResourceManager.GetString("STR_STACK_TRACE", resourceCulture);
            }
        }
        
        public static string STR_STACKED {
            get {
                return ResourceManager.GetString("STR_STACKED", resourceCulture);
            }
        }
        
        public static string STR_STAGE {
            get {
                return ResourceManager.GetString("STR_STAGE", resourceCulture);
            }
        }
        
        public static string STR_STAGE_NAME {
            get {
                return ResourceManager.GetString("STR_STAGE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_STAGE_OCCURRENCE_COMPLETED_INSTANCES, STR_STAGE_OPTIONS and STR_STAGE_ORDER sort by
        /// their second letter: 'C', then 'P', then 'R'.
        /// </summary>
        public static string STR_STAGE_OCCURRENCE_COMPLETED_INSTANCES {
            get {
                return ResourceManager.GetString("STR_STAGE_OCCURRENCE_COMPLETED_INSTANCES", resourceCulture);
            }
        }
        
        public static string STR_STAGE_OPTIONS {
            get {
                return ResourceManager.GetString("STR_STAGE_OPTIONS", resourceCulture);
            }
        }
        
        public static string STR_STAGE_ORDER {
            get {
                return ResourceManager.GetString("STR_STAGE_ORDER", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_STARRED_ONLY precedes STR_START because at the fifth letter after "STR_" 'R'
        /// precedes 'T'.
        /// </summary>
        public static string STR_STARRED_ONLY {
            get {
                return ResourceManager.GetString("STR_STARRED_ONLY", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_START heads a long run. Its variants with _APPROVAL, _DATE, _EVENT, _FORM_ONLY,
        /// _PROCESS and _TIME all sort before STR_STARTED because '_' precedes 'E'.
        /// </summary>
        public static string STR_START {
            get {
                return ResourceManager.GetString("STR_START", resourceCulture);
            }
        }
        
        public static string STR_START_APPROVAL {
            get {
                return ResourceManager.GetString("STR_START_APPROVAL", resourceCulture);
            }
        }
        
        public static string STR_START_APPROVAL_DESC {
            get {
                return ResourceManager.GetString("STR_START_APPROVAL_DESC", resourceCulture);
            }
        }
        
        public static string STR_START_DATE {
            get {
                return ResourceManager.GetString("STR_START_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_START_EVENT group interleaves names and descriptions: each _DESC key follows its
        /// base key under the prefix rule, e.g. STR_START_EVENT_MSG then STR_START_EVENT_MSG_DESC.
        /// </summary>
        public static string STR_START_EVENT {
            get {
                return ResourceManager.GetString("STR_START_EVENT", resourceCulture);
            }
        }
        
        public static string STR_START_EVENT_DESC {
            get {
                return ResourceManager.GetString("STR_START_EVENT_DESC", resourceCulture);
            }
        }
        
        public static string STR_START_EVENT_MSG {
            get {
                return ResourceManager.GetString("STR_START_EVENT_MSG", resourceCulture);
            }
        }
        
        public static string STR_START_EVENT_MSG_DESC {
            get {
                return ResourceManager.GetString("STR_START_EVENT_MSG_DESC", resourceCulture);
            }
        }
        
        public static string STR_START_EVENT_TIMER {
            get {
                return ResourceManager.GetString("STR_START_EVENT_TIMER", resourceCulture);
            }
        }
        
        public static string STR_START_EVENT_TIMER_DESC {
            get {
                return ResourceManager.GetString("STR_START_EVENT_TIMER_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_START_EVENTS comes after all STR_START_EVENT_ keys because '_' sorts before 'S'. It
        /// is a separate entry from the singular STR_START_EVENT.
        /// </summary>
        public static string STR_START_EVENTS {
            get {
                return ResourceManager.GetString("STR_START_EVENTS", resourceCulture);
            }
        }
        
        public static string STR_START_FORM_ONLY {
            get {
                return ResourceManager.GetString("STR_START_FORM_ONLY", resourceCulture);
            }
        }
        
        public static string STR_START_FORM_ONLY_DESC {
            get {
                return ResourceManager.GetString("STR_START_FORM_ONLY_DESC", resourceCulture);
            }
        }
        
        public static string STR_START_PROCESS {
            get {
                return ResourceManager.GetString("STR_START_PROCESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_START_PROCESS_DESCRIPTION, STR_START_PROCESS_NAME and STR_START_PROCESS_NAV follow
        /// STR_START_PROCESS in letter order D, N, then NAV after NAME because 'M' precedes 'V'.
        /// </summary>
        public static string STR_START_PROCESS_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_START_PROCESS_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_START_PROCESS_NAME {
            get {
                return ResourceManager.GetString("STR_START_PROCESS_NAME", resourceCulture);
            }
        }
        
        public static string STR_START_PROCESS_NAV {
            get {
                return ResourceManager.GetString("STR_START_PROCESS_NAV", resourceCulture);
            }
        }
        
        public static string STR_START_TIME {
            get {
                return ResourceManager.GetString("STR_START_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_STARTED and its three longer forms come after STR_START_TIME because, after
        /// "STR_START", 'E' sorts after '_'.
        /// </summary>
        public static string STR_STARTED {
            get {
                return ResourceManager.GetString("STR_STARTED", resourceCulture);
            }
        }
        
        public static string STR_STARTED_AN_INSTANCE_IN {
            get {
                return ResourceManager.GetString("STR_STARTED_AN_INSTANCE_IN", resourceCulture);
            }
        }
        
        public static string STR_STARTED_BY {
            get {
                return ResourceManager.GetString("STR_STARTED_BY", resourceCulture);
            }
        }
        
        public static string STR_STARTED_WITHIN {
            get {
                return ResourceManager.GetString("STR_STARTED_WITHIN", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_STATE and STR_STATE_CITY precede STR_STATIC_REPORT_DEF because 'E' precedes 'I'.
        /// </summary>
        public static string STR_STATE {
            get {
                return ResourceManager.GetString("STR_STATE", resourceCulture);
            }
        }
        
        public static string STR_STATE_CITY {
            get {
                return ResourceManager.GetString("STR_STATE_CITY", resourceCulture);
            }
        }
        
        public static string STR_STATIC_REPORT_DEF {
            get {
                return ResourceManager.GetString("STR_STATIC_REPORT_DEF", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_STATIC_REPORT_INSTANCE_DELETE_WRN and its _MULTIPLE form are two lookups. No count
        /// is taken here, so choosing singular or plural text is up to the caller.
        /// </summary>
        public static string STR_STATIC_REPORT_INSTANCE_DELETE_WRN {
            get {
                return ResourceManager.GetString("STR_STATIC_REPORT_INSTANCE_DELETE_WRN", resourceCulture);
            }
        }
        
        public static string STR_STATIC_REPORT_INSTANCE_DELETE_WRN_MULTIPLE {
            get {
                return ResourceManager.GetString("STR_STATIC_REPORT_INSTANCE_DELETE_WRN_MULTIPLE", resourceCulture);
            }
        }
        
        public static string STR_STATIC_REPORT_INSTANCE_NAME {
            get {
                return ResourceManager.GetString("STR_STATIC_REPORT_INSTANCE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_STATUS and the STR_STATUS_ keys after it follow the STATIC keys because 'I' precedes
        /// 'U'. The status texts are plain lookups that map no status codes.
        /// </summary>
        public static string STR_STATUS {
            get {
                return ResourceManager.GetString("STR_STATUS", resourceCulture);
            }
        }
        
        public static string STR_STATUS_COMPLETED_VIA_TERMINATE_END_EVENT {
            get {
                return ResourceManager.GetString("STR_STATUS_COMPLETED_VIA_TERMINATE_END_EVENT", resourceCulture);
            }
        }
        
        public static string STR_STATUS_FAILED {
            get {
                return ResourceManager.GetString("STR_STATUS_FAILED", resourceCulture);
            }
        }
        
        public static string STR_STATUS_LABEL {
            get {
                return ResourceManager.GetString("STR_STATUS_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_STATUS_S_SHARE precedes the STR_STATUS_STEP_ keys because at the second character
        /// after "STATUS_S" '_' sorts before 'T'.
        /// </summary>
        public static string STR_STATUS_S_SHARE {
            get {
                return ResourceManager.GetString("STR_STATUS_S_SHARE", resourceCulture);
            }
        }
        
        public static string STR_STATUS_STEP_ASSIGNMENT_ERROR {
            get {
                return ResourceManager.GetString("STR_STATUS_STEP_ASSIGNMENT_ERROR", resourceCulture);
            }
        }
        
        public static string STR_STATUS_STEP_INTERRUPTED {
            get {
                return ResourceManager.GetString("STR_STATUS_STEP_INTERRUPTED", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_STATUS_STEP_SKIPPED precedes STR_STATUS_STEP_SKIPPING because 'E' precedes 'I'. The
        /// two are unrelated entries as far as the lookup is concerned.
        /// </summary>
        public static string STR_STATUS_STEP_SKIPPED {
            get {
                return ResourceManager.GetString("STR_STATUS_STEP_SKIPPED", resourceCulture);
            }
        }
        
        public static string STR_STATUS_STEP_SKIPPING {
            get {
                return ResourceManager.GetString("STR_STATUS_STEP_SKIPPING", resourceCulture);
            }
        }
        
        public static string STR_STATUS_STEP_SUSPENDED {
            get {
                return ResourceManager.GetString("STR_STATUS_STEP_SUSPENDED", resourceCulture);
            }
        }
        
        public static string STR_STATUS_STEP_TERMINATED {
            get {
                return ResourceManager.GetString("STR_STATUS_STEP_TERMINATED", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_STEP heads a run whose _ keys all sort before STR_STEPS. STR_STEP_STR is the last of
        /// them because '_' precedes 'S'.
        /// </summary>
        public static string STR_STEP {
            get {
                return ResourceManager.GetString("STR_STEP", resourceCulture);
            }
        }
        
        public static string STR_STEP_ATTACH_FORM {
            get {
                return ResourceManager.GetString("STR_STEP_ATTACH_FORM", resourceCulture);
            }
        }
        
        public static string STR_STEP_BEING_INTERRUPTED {
            get {
                return ResourceManager.GetString("STR_STEP_BEING_INTERRUPTED", resourceCulture);
            }
        }
        
        public static string STR_STEP_BEING_RESTARTED {
            get {
                return ResourceManager.GetString("STR_STEP_BEING_RESTARTED", resourceCulture);
            }
        }
        
        public static string STR_STEP_BEING_SKIPPED {
            get {
                return ResourceManager.GetString("STR_STEP_BEING_SKIPPED", resourceCulture);
            }
        }
        
        public static string STR_STEP_ID {
            get {
                return ResourceManager.GetString("STR_STEP_ID", resourceCulture);
            }
        }
        
        public static string STR_STEP_LABEL {
            get {
                return ResourceManager.GetString("STR_STEP_LABEL", resourceCulture);
            }
        }
        
        public static string STR_STEP_NAME {
            get {
                return ResourceManager.GetString("STR_STEP_NAME", resourceCulture);
            }
        }
        
        public static string STR_STEP_STR {
            get {
                return ResourceManager.GetString("STR_STEP_STR", resourceCulture);
            }
        }
        
        public static string STR_STEPS {
            get {
                return ResourceManager.GetString("STR_STEPS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal keeps the spelling STR_STEPS_BEGING_RETRIED. The resource entry must carry
        /// that exact key for the lookup to find it, so changing the letters in only one place
        /// breaks the match.
        /// </summary>
        public static string STR_STEPS_BEGING_RETRIED {
            get {
                return ResourceManager.GetString("STR_STEPS_BEGING_RETRIED", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_STL and its _CHANGE, _DEPRECATED, _LOCATION, _NOT_ACTIVE_FOR_WHOLE_SITE,
        /// _PROFILE_NAME, _REPO and _SERVER forms sort by suffix letter C, D, L, N, P, R, S.
        /// </summary>
        public static string STR_STL {
            get {
                return ResourceManager.GetString("STR_STL", resourceCulture);
            }
        }
        
        public static string STR_STL_CHANGE {
            get {
                return ResourceManager.GetString("STR_STL_CHANGE", resourceCulture);
            }
        }
        
        public static string STR_STL_DEPRECATED {
            get {
                return ResourceManager.GetString("STR_STL_DEPRECATED", resourceCulture);
            }
        }
        
        public static string STR_STL_LOCATION {
            get {
                return ResourceManager.GetString("STR_STL_LOCATION", resourceCulture);
            }
        }
        
        public static string STR_STL_NOT_ACTIVE_FOR_WHOLE_SITE {
            get {
                return ResourceManager.GetString("STR_STL_NOT_ACTIVE_FOR_WHOLE_SITE", resourceCulture);
            }
        }
        
        public static string STR_STL_PROFILE_NAME {
            get {
                return ResourceManager.GetString("STR_STL_PROFILE_NAME", resourceCulture);
            }
        }
        
        public static string STR_STL_REPO {
            get {
                return ResourceManager.GetString("STR_STL_REPO", resourceCulture);
            }
        }
        
        public static string STR_STL_SERVER {
            get {
                return ResourceManager.GetString("STR_STL_SERVER", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_STOP_INSTANCE precedes STR_STOPPED because '_' sorts before 'P'. STR_STOPPED
        /// precedes the STR_STORED keys because 'P' precedes 'R'.
        /// </summary>
        public static string STR_STOP_INSTANCE {
            get {
                return ResourceManager.GetString("STR_STOP_INSTANCE", resourceCulture);
            }
        }
        
        public static string STR_STOPPED {
            get {
                return ResourceManager.GetString("STR_STOPPED", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_STORED_PROCEDURE_TIMEOUT_DESCRIPTION precedes STR_STOREDPROCEDURE because '_' sorts
        /// before 'P'. The underscore makes these two different keys.
        /// </summary>
        public static string STR_STORED_PROCEDURE_TIMEOUT_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_STORED_PROCEDURE_TIMEOUT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_STOREDPROCEDURE {
            get {
                return ResourceManager.GetString("STR_STOREDPROCEDURE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_STREAM_READER_UNKNOWN_ERROR is text only. Reading it does not raise or inspect any
        /// error; it is fetched like any other label.
        /// </summary>
        public static string STR_STREAM_READER_UNKNOWN_ERROR {
            get {
                return ResourceManager.GetString("STR_STREAM_READER_UNKNOWN_ERROR", resourceCulture);
            }
        }
        
        public static string STR_STREET_ADDRESS {
            get {
                return ResourceManager.GetString("STR_STREET_ADDRESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_STREET_ADDRESS2 follows STR_STREET_ADDRESS under the prefix rule. The digit is part
        /// of the key and is passed to GetString unchanged.
        /// </summary>
        public static string STR_STREET_ADDRESS2 {
            get {
                return ResourceManager.GetString("STR_STREET_ADDRESS2", resourceCulture);
            }
        }
        
        public static string STR_STYLE_LABEL {
            get {
                return ResourceManager.GetString("STR_STYLE_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SUB_PROCESS_TREE precedes STR_SUBGROUP_DISPLAY because '_' sorts before 'G'. Further
        /// on, STR_SUBPROCESS is a different key from this underscored form.
        /// </summary>
        public static string STR_SUB_PROCESS_TREE {
            get {
                return ResourceManager.GetString("STR_SUB_PROCESS_TREE", resourceCulture);
            }
        }
        
        public static string STR_SUBGROUP_DISPLAY {
            get {
                return ResourceManager.GetString("STR_SUBGROUP_DISPLAY", resourceCulture);
            }
        }
        
        public static string STR_SUBJECT {
            get {
                return ResourceManager.GetString("STR_SUBJECT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_SUBMISSION_ keys run COMPLETED, COMPLETED_TITLE, DATA_TABLE_SUMMARY, DATE, ID,
        /// IP_ADDRESS, LOCATION, TIME. DATA precedes DATE because 'A' precedes 'E'.
        /// </summary>
        public static string STR_SUBMISSION_COMPLETED {
            get {
                return ResourceManager.GetString("STR_SUBMISSION_COMPLETED", resourceCulture);
            }
        }
        
        public static string STR_SUBMISSION_COMPLETED_TITLE {
            get {
                return ResourceManager.GetString("STR_SUBMISSION_COMPLETED_TITLE", resourceCulture);
            }
        }
        
        public static string STR_SUBMISSION_DATA_TABLE_SUMMARY {
            get {
                return ResourceManager.GetString("STR_SUBMISSION_DATA_TABLE_SUMMARY", resourceCulture);
            }
        }
        
        public static string STR_SUBMISSION_DATE {
            get {
                return ResourceManager.GetString("STR_SUBMISSION_DATE", resourceCulture);
            }
        }
        
        public static string STR_SUBMISSION_ID {
            get {
                return ResourceManager.GetString("STR_SUBMISSION_ID", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SUBMISSION_IP_ADDRESS returns a label, not an address. No value about a submission
        /// is read or formatted by this getter.
        /// </summary>
        public static string STR_SUBMISSION_IP_ADDRESS {
            get {
                return ResourceManager.GetString("STR_SUBMISSION_IP_ADDRESS", resourceCulture);
            }
        }
        
        public static string STR_SUBMISSION_LOCATION {
            get {
                return ResourceManager.GetString("STR_SUBMISSION_LOCATION", resourceCulture);
            }
        }
        
        public static string STR_SUBMISSION_TIME {
            get {
                return ResourceManager.GetString("STR_SUBMISSION_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SUBMIT_BUTTON_LABEL follows the STR_SUBMISSION keys because "SUBMIS" precedes
        /// "SUBMIT". Then STR_SUBMITTED_A_FORM precedes STR_SUBMITTED_FORM because 'A' precedes
        /// 'F'.
        /// </summary>
        public static string STR_SUBMIT_BUTTON_LABEL {
            get {
                return ResourceManager.GetString("STR_SUBMIT_BUTTON_LABEL", resourceCulture);
            }
        }
        
        public static string STR_SUBMITTED_A_FORM {
            get {
                return ResourceManager.GetString("STR_SUBMITTED_A_FORM", resourceCulture);
            }
        }
        
        public static string STR_SUBMITTED_FORM {
            get {
                return ResourceManager.GetString("STR_SUBMITTED_FORM", resourceCulture);
            }
        }
        
        public static string STR_SUBMITTER {
            get {
                return ResourceManager.GetString("STR_SUBMITTER", resourceCulture);
            }
        }
        
        public static string STR_SUBMITTING {
            get {
                return ResourceManager.GetString("STR_SUBMITTING", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SUBPROCESS and STR_SUBPROCESS_DESC come after the STR_SUBMIT keys because 'M'
        /// precedes 'P'. The description is a separate lookup from the name.
        /// </summary>
        public static string STR_SUBPROCESS {
            get {
                return ResourceManager.GetString("STR_SUBPROCESS", resourceCulture);
            }
        }
        
        public static string STR_SUBPROCESS_DESC {
            get {
                return ResourceManager.GetString("STR_SUBPROCESS_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SUC_PUBLISH_PROCESS and STR_SUC_UNPUBLISH_PROCESS precede STR_SUCCEED_TO_... because
        /// '_' sorts before 'C'. Publishing and unpublishing texts are independent entries.
        /// </summary>
        public static string STR_SUC_PUBLISH_PROCESS {
            get {
                return ResourceManager.GetString("STR_SUC_PUBLISH_PROCESS", resourceCulture);
            }
        }
        
        public static string STR_SUC_UNPUBLISH_PROCESS {
            get {
                return ResourceManager.GetString("STR_SUC_UNPUBLISH_PROCESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three STR_SUCCEED_TO_..._LIC keys order DELETE, GET, REPLACE. Each getter only
        /// fetches text; no license action happens here.
        /// </summary>
        public static string STR_SUCCEED_TO_DELETE_LIC {
            get {
                return ResourceManager.GetString("STR_SUCCEED_TO_DELETE_LIC", resourceCulture);
            }
        }
        
        public static string STR_SUCCEED_TO_GET_LIC {
            get {
                return ResourceManager.GetString("STR_SUCCEED_TO_GET_LIC", resourceCulture);
            }
        }
        
        public static string STR_SUCCEED_TO_REPLACE_LIC {
            get {
                return ResourceManager.GetString("STR_SUCCEED_TO_REPLACE_LIC", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SUCCESS and its _CREATE_BP and _UPDATE_USER forms precede
        /// STR_SUCCESSFUL_MSG_SCHEDULE_REPORT because '_' sorts before 'F'.
        /// </summary>
        public static string STR_SUCCESS {
            get {
                return ResourceManager.GetString("STR_SUCCESS", resourceCulture);
            }
        }
        
        public static string STR_SUCCESS_CREATE_BP {
            get {
                return ResourceManager.GetString("STR_SUCCESS_CREATE_BP", resourceCulture);
            }
        }
        
        public static string STR_SUCCESS_UPDATE_USER {
            get {
                return ResourceManager.GetString("STR_SUCCESS_UPDATE_USER", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SUCCESSFUL_MSG_SCHEDULE_REPORT and its _UPDATE form are two lookups. The class does
        /// not pick between create and update wording.
        /// </summary>
        public static string STR_SUCCESSFUL_MSG_SCHEDULE_REPORT {
            get {
                return ResourceManager.GetString("STR_SUCCESSFUL_MSG_SCHEDULE_REPORT", resourceCulture);
            }
        }
        
        public static string STR_SUCCESSFUL_MSG_SCHEDULE_REPORT_UPDATE {
            get {
                return ResourceManager.GetString("STR_SUCCESSFUL_MSG_SCHEDULE_REPORT_UPDATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SUCCESSFULLY_EDITED_SR_INST follows the STR_SUCCESSFUL_MSG keys because, after
        /// "SUCCESSFUL", '_' precedes 'L'.
        /// </summary>
        public static string STR_SUCCESSFULLY_EDITED_SR_INST {
            get {
                return ResourceManager.GetString("STR_SUCCESSFULLY_EDITED_SR_INST", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SUM and STR_SUMMARIES sort by the prefix rule. STR_SUMMARIES precedes STR_SUMMARIZE
        /// because 'E' precedes 'Z'.
        /// </summary>
        public static string STR_SUM {
            get {
                return ResourceManager.GetString("STR_SUM", resourceCulture);
            }
        }
        
        public static string STR_SUMMARIES {
            get {
                return ResourceManager.GetString("STR_SUMMARIES", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SUMMARIES_EMPTY is an ordinary entry. Its text is fetched the same way whether or
        /// not any summaries exist, since this getter takes no input.
        /// </summary>
        public static string STR_SUMMARIES_EMPTY {
            get {
                return ResourceManager.GetString("STR_SUMMARIES_EMPTY", resourceCulture);
            }
        }
        
        public static string STR_SUMMARIZE {
            get {
                return ResourceManager.GetString("STR_SUMMARIZE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SUMMARIZE_DIALOG_TIP and STR_SUMMARIZE_METHOD follow STR_SUMMARIZE under the prefix
        /// rule, with 'D' before 'M'.
        /// </summary>
        public static string STR_SUMMARIZE_DIALOG_TIP {
            get {
                return ResourceManager.GetString("STR_SUMMARIZE_DIALOG_TIP", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter, like each one before it, makes one GetString call per read. A caller that
        /// reads it in a loop pays for a fresh lookup on every iteration unless it keeps the
        /// returned string.
        /// </summary>
        public static string STR_SUMMARIZE_METHOD {
            get {
                return ResourceManager.GetString("STR_SUMMARIZE_METHOD", resourceCulture);
            }
        }
    }
}
