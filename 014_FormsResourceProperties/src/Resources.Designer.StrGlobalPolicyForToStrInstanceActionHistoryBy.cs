/*
 * Exposes a run of localized UI texts as static read-only string properties. Each one passes a
 * fixed key and the shared resourceCulture to ResourceManager.GetString and returns the result
 * untouched. Nothing is cached or computed here, so every read is a fresh lookup, and the culture
 * held by resourceCulture at the moment of the read decides the language returned. The getters
 * share only those two members, never call one another, and can be read in any order.
 */
namespace FormsResource.Properties {
    public partial class Resources {
        
        /// <summary>
        /// The key literal repeats the property name character for character. The lookup depends
        /// only on the literal, so renaming the property leaves it working. Editing the literal
        /// without renaming the matching resource entry makes the getter return null.
        /// </summary>
        public static string STR_GLOBAL_POLICY_FOR {
            get {
                // When resourceCulture is null, GetString uses the thread's CurrentUICulture
                // instead. The lookup then walks from the specific culture to its parent and
                // finally to the neutral resources: with fr-CA in effect it tries fr-CA, then fr,
                // then the neutral set, and returns the first entry found under this key.
                return ResourceManager.GetString("STR_GLOBAL_POLICY_FOR", resourceCulture);
            }
        }
        
        /// <summary>
        /// A key found in no culture, not even the neutral set, comes back as null rather than as
        /// an exception. C# string concatenation treats that null as an empty string, so a missing
        /// entry can show up as blank text instead of a visible failure.
        /// </summary>
        public static string STR_GMAIL_API_SERVER {
            get {
                return ResourceManager.GetString("STR_GMAIL_API_SERVER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter reads resourceCulture on every call instead of capturing it once. If that
        /// culture changes between two reads of STR_GO_NOW, the reads can return two different
        /// translations with no other step needed.
        /// </summary>
        public static string STR_GO_NOW {
            get {
                return ResourceManager.GetString("STR_GO_NOW", resourceCulture);
            }
        }
        
        public static string STR_GO_SUBPROCESS {
            get {
                return ResourceManager.GetString("STR_GO_SUBPROCESS", resourceCulture);
            }
        }
        
        public static string STR_GO_TO_CONFIG_PAGE {
            get {
                return ResourceManager.GetString("STR_GO_TO_CONFIG_PAGE", resourceCulture);
            }
        }
        
        public static string STR_GO_TO_FORMS {
            get {
                return ResourceManager.GetString("STR_GO_TO_FORMS", resourceCulture);
            }
        }
        
        public static string STR_GO_TO_MY_TASK {
            get {
                return ResourceManager.GetString("STR_GO_TO_MY_TASK", resourceCulture);
            }
        }
        
        public static string STR_GO_TO_NEXT_TASK {
            get {
                return ResourceManager.GetString("STR_GO_TO_NEXT_TASK", resourceCulture);
            }
        }
        
        /// <summary>
        /// GetString matches names case-sensitively unless the manager's IgnoreCase flag is set.
        /// This mixed-case key must therefore keep exactly this casing in the resource entry, and a
        /// lookup of STR_GOOGLE_OAUTH2 would not find it.
        /// </summary>
        public static string STR_Google_OAUTH2 {
            get {
                return ResourceManager.GetString("STR_Google_OAUTH2", resourceCulture);
            }
        }
        
        public static string STR_GREEN {
            get {
                return ResourceManager.GetString("STR_GREEN", resourceCulture);
            }
        }
        
        public static string STR_GRID_LOAD_LIMIT_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_GRID_LOAD_LIMIT_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// Entries are kept in a case-insensitive order in which the underscore sorts ahead of
        /// letters. That is why STR_GRID_LOAD_LIMIT_DESCRIPTION precedes STR_GRIDVIEW, and why
        /// STR_Google_OAUTH2 sits between STR_GO_TO_NEXT_TASK and STR_GREEN. Adding a key at its
        /// matching place keeps that order.
        /// </summary>
        public static string STR_GRIDVIEW {
            get {
                return ResourceManager.GetString("STR_GRIDVIEW", resourceCulture);
            }
        }
        
        public static string STR_GROUP {
            get {
                return ResourceManager.GetString("STR_GROUP", resourceCulture);
            }
        }
        
        public static string STR_GROUP_ALREADY_ALLOWED {
            get {
                return ResourceManager.GetString("STR_GROUP_ALREADY_ALLOWED", resourceCulture);
            }
        }
        
        public static string STR_GROUP_ALREADY_IN_LIST {
            get {
                return ResourceManager.GetString("STR_GROUP_ALREADY_IN_LIST", resourceCulture);
            }
        }
        
        public static string STR_GROUP_BY {
            get {
                return ResourceManager.GetString("STR_GROUP_BY", resourceCulture);
            }
        }
        
        public static string STR_GROUP_CATEGORIES_BY {
            get {
                return ResourceManager.GetString("STR_GROUP_CATEGORIES_BY", resourceCulture);
            }
        }
        
        public static string STR_GROUP_INSTANCES_BY {
            get {
                return ResourceManager.GetString("STR_GROUP_INSTANCES_BY", resourceCulture);
            }
        }
        
        public static string STR_GROUP_LEGEND {
            get {
                return ResourceManager.GetString("STR_GROUP_LEGEND", resourceCulture);
            }
        }
        
        public static string STR_GROUP_MEMBER_NOT_SYNCED {
            get {
                return ResourceManager.GetString("STR_GROUP_MEMBER_NOT_SYNCED", resourceCulture);
            }
        }
        
        public static string STR_GROUP_MEMBERS_TITLE {
            get {
                return ResourceManager.GetString("STR_GROUP_MEMBERS_TITLE", resourceCulture);
            }
        }
        
        public static string STR_GROUP_TO_LINK_GROUP {
            get {
                return ResourceManager.GetString("STR_GROUP_TO_LINK_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        /// After the shared prefix STR_GROUP, the underscore in STR_GROUP_TO_LINK_GROUP sorts
        /// before the B here, which places this entry after it. The order affects only where
        /// entries sit, not how they are found.
        /// </summary>
        public static string STR_GROUPBY_CHECKBOX_SUMMARIES_PAGE_TIPS {
            get {
                return ResourceManager.GetString("STR_GROUPBY_CHECKBOX_SUMMARIES_PAGE_TIPS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter here, this one is static and needs no instance of Resources. All
        /// callers reading it under the same culture receive the same text.
        /// </summary>
        public static string STR_GROUPBY_YEAR {
            get {
                return ResourceManager.GetString("STR_GROUPBY_YEAR", resourceCulture);
            }
        }
        
        public static string STR_GROUPED {
            get {
                return ResourceManager.GetString("STR_GROUPED", resourceCulture);
            }
        }
        
        public static string STR_GROUPED_BY {
            get {
                return ResourceManager.GetString("STR_GROUPED_BY", resourceCulture);
            }
        }
        
        public static string STR_GROUPS_ONLY {
            get {
                return ResourceManager.GetString("STR_GROUPS_ONLY", resourceCulture);
            }
        }
        
        public static string STR_GROUPS_WITH_ACCESS_RIGHT {
            get {
                return ResourceManager.GetString("STR_GROUPS_WITH_ACCESS_RIGHT", resourceCulture);
            }
        }
        
        public static string STR_GRP_TEAM_NONE {
            get {
                return ResourceManager.GetString("STR_GRP_TEAM_NONE", resourceCulture);
            }
        }
        
        public static string STR_HAS {
            get {
                return ResourceManager.GetString("STR_HAS", resourceCulture);
            }
        }
        
        public static string STR_HAVE {
            get {
                return ResourceManager.GetString("STR_HAVE", resourceCulture);
            }
        }
        
        public static string STR_HAVE_HEAVIEST_WORKLOAD {
            get {
                return ResourceManager.GetString("STR_HAVE_HEAVIEST_WORKLOAD", resourceCulture);
            }
        }
        
        public static string STR_HAVE_MOST_AT_RISK_OVERDUE {
            get {
                return ResourceManager.GetString("STR_HAVE_MOST_AT_RISK_OVERDUE", resourceCulture);
            }
        }
        
        public static string STR_HAVE_MOST_OVERDUE {
            get {
                return ResourceManager.GetString("STR_HAVE_MOST_OVERDUE", resourceCulture);
            }
        }
        
        public static string STR_HEADER {
            get {
                return ResourceManager.GetString("STR_HEADER", resourceCulture);
            }
        }
        
        public static string STR_HEALTH_INFORMATION {
            get {
                return ResourceManager.GetString("STR_HEALTH_INFORMATION", resourceCulture);
            }
        }
        
        public static string STR_HEAT_MAP_SUMMARY_DEFAULT {
            get {
                return ResourceManager.GetString("STR_HEAT_MAP_SUMMARY_DEFAULT", resourceCulture);
            }
        }
        
        public static string STR_HEAT_MAP_SUMMARY_NO_DATA {
            get {
                return ResourceManager.GetString("STR_HEAT_MAP_SUMMARY_NO_DATA", resourceCulture);
            }
        }

        public static string STR_HEAVIEST_WORKLOAD {
            get {
                return ResourceManager.GetString("STR_HEAVIEST_WORKLOAD", resourceCulture);
            }
        }
        
        public static string STR_HEIGHT {
            get {
                return ResourceManager.GetString("STR_HEIGHT", resourceCulture);
            }
        }
        
        public static string STR_HELP_LOOKUP_ROWS {
            get {
                return ResourceManager.GetString("STR_HELP_LOOKUP_ROWS", resourceCulture);
            }
        }
        
        public static string STR_HELP_LOOKUP_ROWS_COLLECTION {
            get {
                return ResourceManager.GetString("STR_HELP_LOOKUP_ROWS_COLLECTION", resourceCulture);
            }
        }
        
        public static string STR_HELP_LOOKUP_SHOW_AUTOFILL {
            get {
                return ResourceManager.GetString("STR_HELP_LOOKUP_SHOW_AUTOFILL", resourceCulture);
            }
        }
        
        public static string STR_HELP_SCRIPT {
            get {
                return ResourceManager.GetString("STR_HELP_SCRIPT", resourceCulture);
            }
        }
        
        /// <summary>
        /// If the entry stored under a key is not a string, such as an image or a byte array,
        /// GetString throws InvalidOperationException instead of returning it. Every key read
        /// through these getters must therefore hold text.
        /// </summary>
        public static string STR_HELP_TIP_CCV_AVS_FILTERS {
            get {
                return ResourceManager.GetString("STR_HELP_TIP_CCV_AVS_FILTERS", resourceCulture);
            }
        }
        
        public static string STR_HELP_TIP_PAYMENT_GATEWAY_ID_AUTHORIZE_NET {
            get {
                return ResourceManager.GetString("STR_HELP_TIP_PAYMENT_GATEWAY_ID_AUTHORIZE_NET", resourceCulture);
            }
        }
        
        public static string STR_HIDDEN {
            get {
                return ResourceManager.GetString("STR_HIDDEN", resourceCulture);
            }
        }
        
        public static string STR_HIDDEN_TOOLS {
            get {
                return ResourceManager.GetString("STR_HIDDEN_TOOLS", resourceCulture);
            }
        }
        
        public static string STR_HIDE {
            get {
                return ResourceManager.GetString("STR_HIDE", resourceCulture);
            }
        }
        
        public static string STR_HIDE_ADVANCED {
            get {
                return ResourceManager.GetString("STR_HIDE_ADVANCED", resourceCulture);
            }
        }
        
        public static string STR_HIDE_ADVANCED_FILTER {
            get {
                return ResourceManager.GetString("STR_HIDE_ADVANCED_FILTER", resourceCulture);
            }
        }
        
        public static string STR_HIDE_CC {
            get {
                return ResourceManager.GetString("STR_HIDE_CC", resourceCulture);
            }
        }
        
        public static string STR_HIDE_CLASSES_TT {
            get {
                return ResourceManager.GetString("STR_HIDE_CLASSES_TT", resourceCulture);
            }
        }
        
        public static string STR_HIDE_COMMENT {
            get {
                return ResourceManager.GetString("STR_HIDE_COMMENT", resourceCulture);
            }
        }
        
        public static string STR_HIDE_FROM_CC_BCC {
            get {
                return ResourceManager.GetString("STR_HIDE_FROM_CC_BCC", resourceCulture);
            }
        }
        
        public static string STR_HIDE_MINIMAP {
            get {
                return ResourceManager.GetString("STR_HIDE_MINIMAP", resourceCulture);
            }
        }
        
        public static string STR_HIDE_ROW_LABEL {
            get {
                return ResourceManager.GetString("STR_HIDE_ROW_LABEL", resourceCulture);
            }
        }
        
        public static string STR_HIDE_SECTION_TITLE {
            get {
                return ResourceManager.GetString("STR_HIDE_SECTION_TITLE", resourceCulture);
            }
        }
        
        public static string STR_HIGHEST_OCCURRENCE {
            get {
                return ResourceManager.GetString("STR_HIGHEST_OCCURRENCE", resourceCulture);
            }
        }
        
        public static string STR_HIGHLIGHTED_BACKGROUND {
            get {
                return ResourceManager.GetString("STR_HIGHLIGHTED_BACKGROUND", resourceCulture);
            }
        }
        
        /// <summary>
        /// If no resource set can be found for the requested culture or for any fallback down to
        /// the neutral one, GetString throws MissingManifestResourceException. That failure hits
        /// every getter here alike and is not tied to one key.
        /// </summary>
        public static string STR_HISTORY {
            get {
                return ResourceManager.GetString("STR_HISTORY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns the stored text as is and fills in nothing. If a caller passes the
        /// result to string.Format and the key is missing, the null format argument raises
        /// ArgumentNullException at that call.
        /// </summary>
        public static string STR_HISTORY_ACTOR_EDITED_DUEDATE_TASK {
            get {
                return ResourceManager.GetString("STR_HISTORY_ACTOR_EDITED_DUEDATE_TASK", resourceCulture);
            }
        }
        
        public static string STR_HISTORY_ACTOR_EDITED_PRIORITY_TASK {
            get {
                return ResourceManager.GetString("STR_HISTORY_ACTOR_EDITED_PRIORITY_TASK", resourceCulture);
            }
        }
        
        public static string STR_HISTORY_ACTOR_REASSIGNED_TASK_TO_USERTEAM {
            get {
                return ResourceManager.GetString("STR_HISTORY_ACTOR_REASSIGNED_TASK_TO_USERTEAM", resourceCulture);
            }
        }
        
        /// <summary>
        /// The plain and _SINGLE keys are separate entries that are looked up independently.
        /// Neither getter takes a count or chooses between them.
        /// </summary>
        public static string STR_HISTORY_ACTOR_REASSIGNED_TASK_TO_USERTEAM_SINGLE {
            get {
                return ResourceManager.GetString("STR_HISTORY_ACTOR_REASSIGNED_TASK_TO_USERTEAM_SINGLE", resourceCulture);
            }
        }
        
        public static string STR_HISTORY_ACTOR_RELEASED_TASK_FROM_USER {
            get {
                return ResourceManager.GetString("STR_HISTORY_ACTOR_RELEASED_TASK_FROM_USER", resourceCulture);
            }
        }
        
        public static string STR_HISTORY_ACTOR_REMOVED_DUEDATE_TASK {
            get {
                return ResourceManager.GetString("STR_HISTORY_ACTOR_REMOVED_DUEDATE_TASK", resourceCulture);
            }
        }
        
        public static string STR_HISTORY_ACTOR_REMOVED_PRIORITY_TASK {
            get {
                return ResourceManager.GetString("STR_HISTORY_ACTOR_REMOVED_PRIORITY_TASK", resourceCulture);
            }
        }
        
        /// <summary>
        /// Culture fallback applies per key. If a German resource set holds
        /// STR_HISTORY_ERROR_ASSIGNING_TASK but a de-AT set does not, a read under de-AT returns
        /// the German text.
        /// </summary>
        public static string STR_HISTORY_ERROR_ASSIGNING_TASK {
            get {
                return ResourceManager.GetString("STR_HISTORY_ERROR_ASSIGNING_TASK", resourceCulture);
            }
        }
        
        public static string STR_HISTORY_GATEWAY_SPLIT_ERROR {
            get {
                return ResourceManager.GetString("STR_HISTORY_GATEWAY_SPLIT_ERROR", resourceCulture);
            }
        }
        
        public static string STR_HISTORY_REMINDER_ERROR {
            get {
                return ResourceManager.GetString("STR_HISTORY_REMINDER_ERROR", resourceCulture);
            }
        }
        
        public static string STR_HISTORY_REMINDER_SENT {
            get {
                return ResourceManager.GetString("STR_HISTORY_REMINDER_SENT", resourceCulture);
            }
        }
        
        public static string STR_HISTORY_STEP_INTERRUPTED {
            get {
                return ResourceManager.GetString("STR_HISTORY_STEP_INTERRUPTED", resourceCulture);
            }
        }
        
        public static string STR_HISTORY_STEP_RESTARTED {
            get {
                return ResourceManager.GetString("STR_HISTORY_STEP_RESTARTED", resourceCulture);
            }
        }
        
        public static string STR_HISTORY_STEP_RETRIED {
            get {
                return ResourceManager.GetString("STR_HISTORY_STEP_RETRIED", resourceCulture);
            }
        }
        
        public static string STR_HISTORY_STEP_SKIPPED {
            get {
                return ResourceManager.GetString("STR_HISTORY_STEP_SKIPPED", resourceCulture);
            }
        }
        
        public static string STR_HISTORY_TASK_ASSIGNED_ROUND_ROBIN {
            get {
                return ResourceManager.GetString("STR_HISTORY_TASK_ASSIGNED_ROUND_ROBIN", resourceCulture);
            }
        }
        
        public static string STR_HISTORY_TASK_ASSIGNED_TO_USERTEAM {
            get {
                return ResourceManager.GetString("STR_HISTORY_TASK_ASSIGNED_TO_USERTEAM", resourceCulture);
            }
        }
        
        public static string STR_HISTORY_TASK_ASSIGNED_TO_USERTEAM_SINGLE {
            get {
                return ResourceManager.GetString("STR_HISTORY_TASK_ASSIGNED_TO_USERTEAM_SINGLE", resourceCulture);
            }
        }
        
        public static string STR_HISTORY_TASK_AWAITING_APPROVERS {
            get {
                return ResourceManager.GetString("STR_HISTORY_TASK_AWAITING_APPROVERS", resourceCulture);
            }
        }
        
        public static string STR_HISTORY_TASK_INTERRUPTED {
            get {
                return ResourceManager.GetString("STR_HISTORY_TASK_INTERRUPTED", resourceCulture);
            }
        }
        
        public static string STR_HISTORY_TASK_NO_FORM_ASSIGNED {
            get {
                return ResourceManager.GetString("STR_HISTORY_TASK_NO_FORM_ASSIGNED", resourceCulture);
            }
        }
        
        public static string STR_HISTORY_TASK_SKIPPED {
            get {
                return ResourceManager.GetString("STR_HISTORY_TASK_SKIPPED", resourceCulture);
            }
        }
        
        public static string STR_HISTORY_TASK_TERMINATED {
            get {
                return ResourceManager.GetString("STR_HISTORY_TASK_TERMINATED", resourceCulture);
            }
        }
        
        public static string STR_HISTORY_USER_CLAIMED_TASK {
            get {
                return ResourceManager.GetString("STR_HISTORY_USER_CLAIMED_TASK", resourceCulture);
            }
        }
        
        public static string STR_HISTORY_USER_UNCLAIMED_TASK {
            get {
                return ResourceManager.GetString("STR_HISTORY_USER_UNCLAIMED_TASK", resourceCulture);
            }
        }
        
        public static string STR_HONEYPOT_CAPTCHA_NEEDED {
            get {
                return ResourceManager.GetString("STR_HONEYPOT_CAPTCHA_NEEDED", resourceCulture);
            }
        }
        
        public static string STR_HORIZONTAL_AXIS {
            get {
                return ResourceManager.GetString("STR_HORIZONTAL_AXIS", resourceCulture);
            }
        }
        
        public static string STR_HOST_INVALID {
            get {
                return ResourceManager.GetString("STR_HOST_INVALID", resourceCulture);
            }
        }
        
        public static string STR_HOURS {
            get {
                return ResourceManager.GetString("STR_HOURS", resourceCulture);
            }
        }
        
        public static string STR_HR {
            get {
                return ResourceManager.GetString("STR_HR", resourceCulture);
            }
        }
        
        public static string STR_HTTP_STATUS_CODE {
            get {
                return ResourceManager.GetString("STR_HTTP_STATUS_CODE", resourceCulture);
            }
        }
        
        public static string STR_HUB_SERVICE {
            get {
                return ResourceManager.GetString("STR_HUB_SERVICE", resourceCulture);
            }
        }
        
        public static string STR_HUB_SERVICE_FAILED_TO_RESTART {
            get {
                return ResourceManager.GetString("STR_HUB_SERVICE_FAILED_TO_RESTART", resourceCulture);
            }
        }
        
        public static string STR_I_GRPT_MONTH {
            get {
                return ResourceManager.GetString("STR_I_GRPT_MONTH", resourceCulture);
            }
        }
        
        public static string STR_I_GRPT_NEW {
            get {
                return ResourceManager.GetString("STR_I_GRPT_NEW", resourceCulture);
            }
        }

        public static string STR_I_GRPT_OMONTH {
            get {
                return ResourceManager.GetString("STR_I_GRPT_OMONTH", resourceCulture);
            }
        }
        
        public static string STR_I_GRPT_QUARTER {
            get {
                return ResourceManager.GetString("STR_I_GRPT_QUARTER", resourceCulture);
            }
        }
        
        public static string STR_I_GRPT_TODAY {
            get {
                return ResourceManager.GetString("STR_I_GRPT_TODAY", resourceCulture);
            }
        }
        
        public static string STR_I_GRPT_WEEK {
            get {
                return ResourceManager.GetString("STR_I_GRPT_WEEK", resourceCulture);
            }
        }
        
        public static string STR_I_GRPT_YESTERDAY {
            get {
                return ResourceManager.GetString("STR_I_GRPT_YESTERDAY", resourceCulture);
            }
        }
        
        public static string STR_I_GRPT_YTD {
            get {
                return ResourceManager.GetString("STR_I_GRPT_YTD", resourceCulture);
            }
        }
        
        public static string STR_ID {
            get {
                return ResourceManager.GetString("STR_ID", resourceCulture);
            }
        }
        
        public static string STR_IGNORE_SSL_ERROR_GENERATE_PDF {
            get {
                return ResourceManager.GetString("STR_IGNORE_SSL_ERROR_GENERATE_PDF", resourceCulture);
            }
        }
        
        public static string STR_IMAGE_LABEL {
            get {
                return ResourceManager.GetString("STR_IMAGE_LABEL", resourceCulture);
            }
        }
        
        public static string STR_IMAP_SERVER {
            get {
                return ResourceManager.GetString("STR_IMAP_SERVER", resourceCulture);
            }
        }
        
        public static string STR_IMPORT_COMPLETE {
            get {
                return ResourceManager.GetString("STR_IMPORT_COMPLETE", resourceCulture);
            }
        }
        
        public static string STR_IMPORT_FILE_EXT_ERROR {
            get {
                return ResourceManager.GetString("STR_IMPORT_FILE_EXT_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_IMPORT_TEAM precedes STR_IMPORTANT by the same underscore-first rule, since the
        /// underscore after IMPORT sorts before A.
        /// </summary>
        public static string STR_IMPORT_PUSER_EXT_ERROR {
            get {
                return ResourceManager.GetString("STR_IMPORT_PUSER_EXT_ERROR", resourceCulture);
            }
        }
        
        public static string STR_IMPORT_TEAM {
            get {
                return ResourceManager.GetString("STR_IMPORT_TEAM", resourceCulture);
            }
        }
        
        public static string STR_IMPORTANT {
            get {
                return ResourceManager.GetString("STR_IMPORTANT", resourceCulture);
            }
        }
        
        public static string STR_IMPORTED_MESSAGE {
            get {
                return ResourceManager.GetString("STR_IMPORTED_MESSAGE", resourceCulture);
            }
        }
        
        public static string STR_IN {
            get {
                return ResourceManager.GetString("STR_IN", resourceCulture);
            }
        }
        
        public static string STR_IN_PROCESS_WITH_TASK {
            get {
                return ResourceManager.GetString("STR_IN_PROCESS_WITH_TASK", resourceCulture);
            }
        }
        
        public static string STR_IN_PROGRESS {
            get {
                return ResourceManager.GetString("STR_IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string STR_IN_PROGRESS_NO_ERRORS {
            get {
                return ResourceManager.GetString("STR_IN_PROGRESS_NO_ERRORS", resourceCulture);
            }
        }
        
        public static string STR_IN_PROGRESS_SUSPENDED_STEPS {
            get {
                return ResourceManager.GetString("STR_IN_PROGRESS_SUSPENDED_STEPS", resourceCulture);
            }
        }
        
        public static string STR_IN_PROGRESS_WITH_NO_ERRORS {
            get {
                return ResourceManager.GetString("STR_IN_PROGRESS_WITH_NO_ERRORS", resourceCulture);
            }
        }
        
        public static string STR_INACTIVITY_SESSION_TIMEOUT_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_INACTIVITY_SESSION_TIMEOUT_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter allocates nothing of its own, so the cost of a read lies in the lookup
        /// GetString performs on every access. A caller reading the same text many times can keep
        /// the returned string in a local.
        /// </summary>
        public static string STR_INBOX {
            get {
                return ResourceManager.GetString("STR_INBOX", resourceCulture);
            }
        }
        
        public static string STR_INBOX_FILTER_CLEAR {
            get {
                return ResourceManager.GetString("STR_INBOX_FILTER_CLEAR", resourceCulture);
            }
        }
        
        public static string STR_INBOX_FILTER_REMOVE {
            get {
                return ResourceManager.GetString("STR_INBOX_FILTER_REMOVE", resourceCulture);
            }
        }
        
        public static string STR_INBOX_FILTER_TODAY {
            get {
                return ResourceManager.GetString("STR_INBOX_FILTER_TODAY", resourceCulture);
            }
        }
        
        public static string STR_INBOX_FILTER_YESTERDAY {
            get {
                return ResourceManager.GetString("STR_INBOX_FILTER_YESTERDAY", resourceCulture);
            }
        }
        
        public static string STR_INBOX_HEADER_BP_NAME {
            get {
                return ResourceManager.GetString("STR_INBOX_HEADER_BP_NAME", resourceCulture);
            }
        }
        
        public static string STR_INBOX_HEADER_INSTANCE_NAME {
            get {
                return ResourceManager.GetString("STR_INBOX_HEADER_INSTANCE_NAME", resourceCulture);
            }
        }
        
        public static string STR_INBOX_HEADER_STEP_START_TIME {
            get {
                return ResourceManager.GetString("STR_INBOX_HEADER_STEP_START_TIME", resourceCulture);
            }
        }
        
        public static string STR_INBOX_HEADER_TASK_NAME {
            get {
                return ResourceManager.GetString("STR_INBOX_HEADER_TASK_NAME", resourceCulture);
            }
        }
        
        public static string STR_INBOX_HEADER_UPDATE_TIME {
            get {
                return ResourceManager.GetString("STR_INBOX_HEADER_UPDATE_TIME", resourceCulture);
            }
        }
        
        public static string STR_INBOX_INSTANCE_INVOLVING_ME_EMPTY_LIST {
            get {
                return ResourceManager.GetString("STR_INBOX_INSTANCE_INVOLVING_ME_EMPTY_LIST", resourceCulture);
            }
        }
        
        public static string STR_INBOX_INSTANCE_START_DATE {
            get {
                return ResourceManager.GetString("STR_INBOX_INSTANCE_START_DATE", resourceCulture);
            }
        }
        
        public static string STR_INBOX_INSTANCE_STARTED_BY_ME_EMPTY_LIST {
            get {
                return ResourceManager.GetString("STR_INBOX_INSTANCE_STARTED_BY_ME_EMPTY_LIST", resourceCulture);
            }
        }
        
        public static string STR_INBOX_MY_TASKS_ASSIGNED_EMPTY_LIST {
            get {
                return ResourceManager.GetString("STR_INBOX_MY_TASKS_ASSIGNED_EMPTY_LIST", resourceCulture);
            }
        }
        
        public static string STR_INBOX_MY_TASKS_COMPLETED_EMPTY_LIST {
            get {
                return ResourceManager.GetString("STR_INBOX_MY_TASKS_COMPLETED_EMPTY_LIST", resourceCulture);
            }
        }
        
        public static string STR_INBOX_MY_TASKS_UNASSIGNED_EMPTY_LIST {
            get {
                return ResourceManager.GetString("STR_INBOX_MY_TASKS_UNASSIGNED_EMPTY_LIST", resourceCulture);
            }
        }
        
        public static string STR_INBOX_NO_DRAFTS {
            get {
                return ResourceManager.GetString("STR_INBOX_NO_DRAFTS", resourceCulture);
            }
        }
        
        public static string STR_INBOX_SERVICE_TASK_START {
            get {
                return ResourceManager.GetString("STR_INBOX_SERVICE_TASK_START", resourceCulture);
            }
        }
        
        public static string STR_INBOX_TEAM_TASKS_ASSIGNED_EMPTY_LIST {
            get {
                return ResourceManager.GetString("STR_INBOX_TEAM_TASKS_ASSIGNED_EMPTY_LIST", resourceCulture);
            }
        }
        
        public static string STR_INBOX_TEAM_TASKS_COMPLETED_EMPTY_LIST {
            get {
                return ResourceManager.GetString("STR_INBOX_TEAM_TASKS_COMPLETED_EMPTY_LIST", resourceCulture);
            }
        }
        
        public static string STR_INBOX_TEAM_TASKS_EMPTY_LIST {
            get {
                return ResourceManager.GetString("STR_INBOX_TEAM_TASKS_EMPTY_LIST", resourceCulture);
            }
        }
        
        public static string STR_INBOX_TEAM_TASKS_UNASSIGNED_EMPTY_LIST {
            get {
                return ResourceManager.GetString("STR_INBOX_TEAM_TASKS_UNASSIGNED_EMPTY_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_INCLUDE and the longer STR_INCLUDE_ keys below are independent entries. The lookup
        /// matches whole names only, so a shared prefix links nothing.
        /// </summary>
        public static string STR_INCLUDE {
            get {
                return ResourceManager.GetString("STR_INCLUDE", resourceCulture);
            }
        }
        
        public static string STR_INCLUDE_ACTION_HISTORY {
            get {
                return ResourceManager.GetString("STR_INCLUDE_ACTION_HISTORY", resourceCulture);
            }
        }
        
        public static string STR_INCLUDE_ACTION_HISTORY_HELP {
            get {
                return ResourceManager.GetString("STR_INCLUDE_ACTION_HISTORY_HELP", resourceCulture);
            }
        }
        
        public static string STR_INCLUDE_WEEKENDS {
            get {
                return ResourceManager.GetString("STR_INCLUDE_WEEKENDS", resourceCulture);
            }
        }
        
        public static string STR_INCOMING_MAIL_SERVER_TESTING {
            get {
                return ResourceManager.GetString("STR_INCOMING_MAIL_SERVER_TESTING", resourceCulture);
            }
        }
        
        public static string STR_INDIVIDUAL_FIELDS {
            get {
                return ResourceManager.GetString("STR_INDIVIDUAL_FIELDS", resourceCulture);
            }
        }
        
        public static string STR_INDUSTRIES {
            get {
                return ResourceManager.GetString("STR_INDUSTRIES", resourceCulture);
            }
        }
        
        public static string STR_INFO_FOR_SELECT_FORMS_IN_DRAFT {
            get {
                return ResourceManager.GetString("STR_INFO_FOR_SELECT_FORMS_IN_DRAFT", resourceCulture);
            }
        }
        
        public static string STR_INFORMATION {
            get {
                return ResourceManager.GetString("STR_INFORMATION", resourceCulture);
            }
        }
        
        public static string STR_INFORMATIONAL {
            get {
                return ResourceManager.GetString("STR_INFORMATIONAL", resourceCulture);
            }
        }
        
        public static string STR_INHERIT_FROM_GROUP {
            get {
                return ResourceManager.GetString("STR_INHERIT_FROM_GROUP", resourceCulture);
            }
        }
        
        public static string STR_INHERIT_GLOBAL_POLICY {
            get {
                return ResourceManager.GetString("STR_INHERIT_GLOBAL_POLICY", resourceCulture);
            }
        }
        
        public static string STR_INITIATOR {
            get {
                return ResourceManager.GetString("STR_INITIATOR", resourceCulture);
            }
        }
        
        public static string STR_INITIATOR_SUBMISSION_IP {
            get {
                return ResourceManager.GetString("STR_INITIATOR_SUBMISSION_IP", resourceCulture);
            }
        }
        
        public static string STR_INPUT_EMAIL_ADDRESS {
            get {
                return ResourceManager.GetString("STR_INPUT_EMAIL_ADDRESS", resourceCulture);
            }
        }
        
        public static string STR_INSERT_FORMULA {
            get {
                return ResourceManager.GetString("STR_INSERT_FORMULA", resourceCulture);
            }
        }
        
        public static string STR_INSERT_SCHEMA {
            get {
                return ResourceManager.GetString("STR_INSERT_SCHEMA", resourceCulture);
            }
        }
        
        public static string STR_INSERT_STAGE {
            get {
                return ResourceManager.GetString("STR_INSERT_STAGE", resourceCulture);
            }
        }
        
        public static string STR_INSERT_STAGE_TO_LEFT {
            get {
                return ResourceManager.GetString("STR_INSERT_STAGE_TO_LEFT", resourceCulture);
            }
        }
        
        public static string STR_INSERT_STAGE_TO_RIGHT {
            get {
                return ResourceManager.GetString("STR_INSERT_STAGE_TO_RIGHT", resourceCulture);
            }
        }
        
        public static string STR_INSERT_VAR {
            get {
                return ResourceManager.GetString("STR_INSERT_VAR", resourceCulture);
            }
        }
        
        public static string STR_INSERT_VARIABLES {
            get {
                return ResourceManager.GetString("STR_INSERT_VARIABLES", resourceCulture);
            }
        }
        
        public static string STR_INSIGHTS {
            get {
                return ResourceManager.GetString("STR_INSIGHTS", resourceCulture);
            }
        }
        
        public static string STR_INSIGHTS_NO_PROCESS_ACCESS {
            get {
                return ResourceManager.GetString("STR_INSIGHTS_NO_PROCESS_ACCESS", resourceCulture);
            }
        }
        
        public static string STR_INSIGHTS_NO_PROCESS_SELECTED_MSG {
            get {
                return ResourceManager.GetString("STR_INSIGHTS_NO_PROCESS_SELECTED_MSG", resourceCulture);
            }
        }
        
        public static string STR_INSIGHTS_SELECTED_PROCESS_HAS_NO_DATA {
            get {
                return ResourceManager.GetString("STR_INSIGHTS_SELECTED_PROCESS_HAS_NO_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_INST_STATUS precedes STR_INSTACNE_BATCH_DELETE_FINISHED because the underscore after
        /// INST sorts before A.
        /// </summary>
        public static string STR_INST_STATUS {
            get {
                return ResourceManager.GetString("STR_INST_STATUS", resourceCulture);
            }
        }
        
        public static string STR_INSTACNE_BATCH_DELETE_FINISHED {
            get {
                return ResourceManager.GetString("STR_INSTACNE_BATCH_DELETE_FINISHED", resourceCulture);
            }
        }
        
        public static string STR_INSTACNE_BATCH_DELETE_STARTED {
            get {
                return ResourceManager.GetString("STR_INSTACNE_BATCH_DELETE_STARTED", resourceCulture);
            }
        }
        
        public static string STR_INSTALL {
            get {
                return ResourceManager.GetString("STR_INSTALL", resourceCulture);
            }
        }
        
        public static string STR_INSTANCE {
            get {
                return ResourceManager.GetString("STR_INSTANCE", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter follows the same pattern as the rest. A missing key yields null, a
        /// non-string entry throws, and the text depends on the culture in effect at the moment of
        /// the read.
        /// </summary>
        public static string STR_INSTANCE_ACTION_HISTORY_BY {
            get {
                return ResourceManager.GetString("STR_INSTANCE_ACTION_HISTORY_BY", resourceCulture);
            }
        }
    }
}
