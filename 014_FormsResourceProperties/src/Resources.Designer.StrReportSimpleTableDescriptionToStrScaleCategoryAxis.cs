/*
 * Exposes one read-only static string property per localized text entry, and each returns the
 * entry whose key is spelled the same as the property. Every getter makes the same single call:
 * ResourceManager.GetString, passing the shared resourceCulture field. So all of these properties
 * resolve against one culture setting and one resource store. Nothing here caches, formats or
 * checks the text. Each read does a fresh lookup and hands back what the lookup returned. Callers
 * only read properties, so the one ordering need is that ResourceManager and resourceCulture are
 * usable before the first read.
 */
namespace FormsResource.Properties {
    public partial class Resources {
        
        /// <summary>
        /// The string literal inside the getter decides which entry is fetched, not the property
        /// name. Renaming the property alone leaves the lookup unchanged, while editing the literal
        /// silently points the property at a different entry.
        /// </summary>
        public static string STR_REPORT_SIMPLE_TABLE_DESCRIPTION {
            get {
                // resourceCulture is read on every call rather than captured once. If that field
                // changes between two reads, the second read resolves against the new culture.
                return ResourceManager.GetString("STR_REPORT_SIMPLE_TABLE_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter has no null check and no default text. Whatever GetString yields for this
        /// key, a missing entry included, goes straight to the caller.
        /// </summary>
        public static string STR_REPORT_TYPE {
            get {
                // There is no caching: two reads of this property perform two lookups. Code that
                // reads it in a tight loop may want to hold the result in a local variable.
                return ResourceManager.GetString("STR_REPORT_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property is static, so callers need no instance of Resources. Every caller shares
        /// the same culture field through it.
        /// </summary>
        public static string STR_REPORT_VISUALIZATION {
            get {
                return ResourceManager.GetString("STR_REPORT_VISUALIZATION", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REPORTING, STR_REPORTING_TITLE and STR_REPORTS differ only slightly by name, but
        /// each is its own key. None of them falls back to another.
        /// </summary>
        public static string STR_REPORTING {
            get {
                return ResourceManager.GetString("STR_REPORTING", resourceCulture);
            }
        }
        
        /// <summary>
        /// This entry is separate from STR_REPORTING. Changing one resource value leaves the other
        /// untouched.
        /// </summary>
        public static string STR_REPORTING_TITLE {
            get {
                return ResourceManager.GetString("STR_REPORTING_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The text is returned exactly as stored. Any change of case or trimming is up to the
        /// caller.
        /// </summary>
        public static string STR_REPORTS {
            get {
                return ResourceManager.GetString("STR_REPORTS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter has no condition of its own. Deciding when this text applies, for example
        /// when a list has zero items, is left entirely to the code that reads it.
        /// </summary>
        public static string STR_REPORTS_EMPTY {
            get {
                return ResourceManager.GetString("STR_REPORTS_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is a plain lookup, so the count of instances is never computed here. The property
        /// supplies only the stored text.
        /// </summary>
        public static string STR_REPORTS_INSTANCES {
            get {
                return ResourceManager.GetString("STR_REPORTS_INSTANCES", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REPORTS_MONTH and STR_REPORTS_WEEK are independent entries. No date arithmetic or
        /// calendar lookup takes place in either getter.
        /// </summary>
        public static string STR_REPORTS_MONTH {
            get {
                return ResourceManager.GetString("STR_REPORTS_MONTH", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only the stored text comes back. Placing it into a search box, or leaving it unset when
        /// the result is null, is handled by whoever reads the property.
        /// </summary>
        public static string STR_REPORTS_SEARCH_PLACEHOLDER {
            get {
                return ResourceManager.GetString("STR_REPORTS_SEARCH_PLACEHOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        /// This pairs by name with STR_REPORTS_MONTH but is fetched with its own key. A missing
        /// week entry does not borrow the month text.
        /// </summary>
        public static string STR_REPORTS_WEEK {
            get {
                return ResourceManager.GetString("STR_REPORTS_WEEK", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REPOSITORY and the STR_REPOSITORY_* entries below are all distinct keys. There is no
        /// prefix matching, so each needs its own resource entry.
        /// </summary>
        public static string STR_REPOSITORY {
            get {
                return ResourceManager.GetString("STR_REPOSITORY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The name describes a validation rule, but this getter enforces nothing: it only returns
        /// the message text. Any check on a repository name happens wherever this text is shown.
        /// </summary>
        public static string STR_REPOSITORY_NAME_CANNOT_BE_EMPTY_OR_WHITESPACE {
            get {
                return ResourceManager.GetString("STR_REPOSITORY_NAME_CANNOT_BE_EMPTY_OR_WHITESPACE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REPOSITORY_PROCESSES_NOTE and STR_REPOSITORY_STEPS_NOTE are fetched separately. A
        /// caller showing both performs two lookups against the same culture.
        /// </summary>
        public static string STR_REPOSITORY_PROCESSES_NOTE {
            get {
                return ResourceManager.GetString("STR_REPOSITORY_PROCESSES_NOTE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The caption and the summary for the access-rights table are two separate entries. A
        /// caller that renders the table reads each property once.
        /// </summary>
        public static string STR_REPOSITORY_PROFILE_ACCESS_RIGHTS_TABLE_CAPTION {
            get {
                return ResourceManager.GetString("STR_REPOSITORY_PROFILE_ACCESS_RIGHTS_TABLE_CAPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is a plain lookup with no markup added. Any escaping needed where the summary is
        /// placed is done by the caller.
        /// </summary>
        public static string STR_REPOSITORY_PROFILE_ACCESS_RIGHTS_TABLE_SUMMARY {
            get {
                return ResourceManager.GetString("STR_REPOSITORY_PROFILE_ACCESS_RIGHTS_TABLE_SUMMARY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The help text is returned verbatim, so line breaks or formatting inside the stored value
        /// reach the caller unchanged.
        /// </summary>
        public static string STR_REPOSITORY_PROFILE_SECURITY_HELP {
            get {
                return ResourceManager.GetString("STR_REPOSITORY_PROFILE_SECURITY_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        /// As with the other empty-list texts, this getter does not inspect any list. The caller
        /// decides when the list counts as empty.
        /// </summary>
        public static string STR_REPOSITORY_PROFILE_SECURITY_LIST_EMPTY {
            get {
                return ResourceManager.GetString("STR_REPOSITORY_PROFILE_SECURITY_LIST_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REPOSITORY_PROFILES and STR_REPOSITORYPROFILE differ by an underscore and a plural.
        /// They are distinct keys, and each must exist on its own.
        /// </summary>
        public static string STR_REPOSITORY_PROFILES {
            get {
                return ResourceManager.GetString("STR_REPOSITORY_PROFILES", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only text is supplied here. Removing a process is not triggered by reading this
        /// property.
        /// </summary>
        public static string STR_REPOSITORY_REMOVE_PROCESS {
            get {
                return ResourceManager.GetString("STR_REPOSITORY_REMOVE_PROCESS", resourceCulture);
            }
        }
        
        public static string STR_REPOSITORY_STEPS_NOTE {
            get {
                return ResourceManager.GetString("STR_REPOSITORY_STEPS_NOTE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key has no underscore between the two words, and the literal must keep exactly this
        /// spelling to reach the matching entry.
        /// </summary>
        public static string STR_REPOSITORYPROFILE {
            get {
                return ResourceManager.GetString("STR_REPOSITORYPROFILE", resourceCulture);
            }
        }
        
        /// <summary>
        /// LINE1 and LINE2 are two independent entries. Showing the full message takes two reads,
        /// and each can fall back differently if one entry lacks a translation.
        /// </summary>
        public static string STR_REQUESTED_FORM_NOTEXIST_LINE1 {
            get {
                return ResourceManager.GetString("STR_REQUESTED_FORM_NOTEXIST_LINE1", resourceCulture);
            }
        }
        
        /// <summary>
        /// The second line is not joined to the first here. Any separator between them is added by
        /// the caller.
        /// </summary>
        public static string STR_REQUESTED_FORM_NOTEXIST_LINE2 {
            get {
                return ResourceManager.GetString("STR_REQUESTED_FORM_NOTEXIST_LINE2", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter does not examine any URL. It returns the message text only.
        /// </summary>
        public static string STR_REQUESTED_URL_INVALID {
            get {
                return ResourceManager.GetString("STR_REQUESTED_URL_INVALID", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading this note has no side effect; nothing is restarted by the lookup.
        /// </summary>
        public static string STR_REQUIRE_RESTART_ROUTING_NOTE {
            get {
                return ResourceManager.GetString("STR_REQUIRE_RESTART_ROUTING_NOTE", resourceCulture);
            }
        }
        
        /// <summary>
        /// This short label is fetched like every other entry. Its brevity does not make it
        /// cheaper, because each read still performs a fresh lookup.
        /// </summary>
        public static string STR_REQUIRED {
            get {
                return ResourceManager.GetString("STR_REQUIRED", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REREGISTER and STR_REREGISTERING are separate keys. No suffix is derived from one to
        /// form the other.
        /// </summary>
        public static string STR_REREGISTER {
            get {
                return ResourceManager.GetString("STR_REREGISTER", resourceCulture);
            }
        }
        
        public static string STR_REREGISTERING {
            get {
                return ResourceManager.GetString("STR_REREGISTERING", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RESEND_EMAIL_CONFIRM and STR_RESEND_EMAIL_NOTIFICATION differ only in their last
        /// word and are looked up separately.
        /// </summary>
        public static string STR_RESEND_EMAIL_CONFIRM {
            get {
                return ResourceManager.GetString("STR_RESEND_EMAIL_CONFIRM", resourceCulture);
            }
        }
        
        public static string STR_RESEND_EMAIL_NOTIFICATION {
            get {
                return ResourceManager.GetString("STR_RESEND_EMAIL_NOTIFICATION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The fail and success texts are separate entries. The caller picks one based on an
        /// outcome this code never sees.
        /// </summary>
        public static string STR_RESEND_NOTIFICATION_FAIL {
            get {
                return ResourceManager.GetString("STR_RESEND_NOTIFICATION_FAIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal repeats the property name character for character. The resource entry must
        /// carry this exact spelling for the lookup to match.
        /// </summary>
        public static string STR_RESEND_NOTITIFICATION_SUCCESS {
            get {
                return ResourceManager.GetString("STR_RESEND_NOTITIFICATION_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RESET, STR_RESET_PSW and STR_RESET_PWD_LEGEND each use their own key. The
        /// abbreviations differ, so each key must be matched exactly as written.
        /// </summary>
        public static string STR_RESET {
            get {
                return ResourceManager.GetString("STR_RESET", resourceCulture);
            }
        }
        
        public static string STR_RESET_PSW {
            get {
                return ResourceManager.GetString("STR_RESET_PSW", resourceCulture);
            }
        }
        
        /// <summary>
        /// The legend text is returned alone; nothing here wraps it in a fieldset or any other
        /// markup.
        /// </summary>
        public static string STR_RESET_PWD_LEGEND {
            get {
                return ResourceManager.GetString("STR_RESET_PWD_LEGEND", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property is named STR_RESOURCES, but it is just one more entry fetched by key. It is
        /// not a list of resources.
        /// </summary>
        public static string STR_RESOURCES {
            get {
                return ResourceManager.GetString("STR_RESOURCES", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RESPONSIVE_LAYOUT is a label, and STR_RESPONSIVE_LAYOUT_DESC, below, is its
        /// description. They are two entries read independently.
        /// </summary>
        public static string STR_RESPONSIVE_LAYOUT {
            get {
                return ResourceManager.GetString("STR_RESPONSIVE_LAYOUT", resourceCulture);
            }
        }
        
        public static string STR_RESPONSIVE_LAYOUT_DESC {
            get {
                return ResourceManager.GetString("STR_RESPONSIVE_LAYOUT_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RESTART_HELP_INFO and STR_RESTARTING are unrelated keys despite the shared stem.
        /// </summary>
        public static string STR_RESTART_HELP_INFO {
            get {
                return ResourceManager.GetString("STR_RESTART_HELP_INFO", resourceCulture);
            }
        }
        
        public static string STR_RESTARTING {
            get {
                return ResourceManager.GetString("STR_RESTARTING", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_RESUME_* entries form a group only by name. Each is fetched by its own literal,
        /// with no shared prefix lookup.
        /// </summary>
        public static string STR_RESUME_DRAFT_LINK {
            get {
                return ResourceManager.GetString("STR_RESUME_DRAFT_LINK", resourceCulture);
            }
        }
        
        public static string STR_RESUME_EMAIL {
            get {
                return ResourceManager.GetString("STR_RESUME_EMAIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only the label text comes back. No identifier is generated or read here.
        /// </summary>
        public static string STR_RESUME_ID {
            get {
                return ResourceManager.GetString("STR_RESUME_ID", resourceCulture);
            }
        }
        
        public static string STR_RESUME_LOGON {
            get {
                return ResourceManager.GetString("STR_RESUME_LOGON", resourceCulture);
            }
        }
        
        public static string STR_RESUME_SUBMISSION {
            get {
                return ResourceManager.GetString("STR_RESUME_SUBMISSION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The name is used as it stands. Reading it returns the stored text and changes no
        /// setting.
        /// </summary>
        public static string STR_RETAIN_AD_SIDS {
            get {
                return ResourceManager.GetString("STR_RETAIN_AD_SIDS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The button text and the info text for retaining a form are separate lookups. The
        /// STR_RETAIN_FORM_NOT_AVAILABLE text is a third, chosen by the caller.
        /// </summary>
        public static string STR_RETAIN_FORM_BTN {
            get {
                return ResourceManager.GetString("STR_RETAIN_FORM_BTN", resourceCulture);
            }
        }
        
        public static string STR_RETAIN_FORM_INFO {
            get {
                return ResourceManager.GetString("STR_RETAIN_FORM_INFO", resourceCulture);
            }
        }
        
        public static string STR_RETAIN_FORM_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("STR_RETAIN_FORM_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The value is static text, and no statistics are gathered by this getter.
        /// </summary>
        public static string STR_RETAIN_INSTANCE_STATISTICS {
            get {
                return ResourceManager.GetString("STR_RETAIN_INSTANCE_STATISTICS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Any period or count mentioned in the stored text stays as written; nothing is
        /// substituted.
        /// </summary>
        public static string STR_RETENTION_INFO {
            get {
                return ResourceManager.GetString("STR_RETENTION_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading this label starts no password retrieval. It only returns text.
        /// </summary>
        public static string STR_RETRIEVE_PASSWORD {
            get {
                return ResourceManager.GetString("STR_RETRIEVE_PASSWORD", resourceCulture);
            }
        }
        
        /// <summary>
        /// The singular and plural forms are two keys. No plural rule is applied, so the caller
        /// must read the one that fits its count.
        /// </summary>
        public static string STR_RETRIEVING_VARIABLE_DETAIL {
            get {
                return ResourceManager.GetString("STR_RETRIEVING_VARIABLE_DETAIL", resourceCulture);
            }
        }
        
        public static string STR_RETRIEVING_VARIABLES_DETAIL {
            get {
                return ResourceManager.GetString("STR_RETRIEVING_VARIABLES_DETAIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// CONFIRM1 and CONFIRM2 are numbered parts of what may be shown together. The getters do
        /// not combine them, so a caller wanting both reads both.
        /// </summary>
        public static string STR_RETRY_CONFIRM1 {
            get {
                return ResourceManager.GetString("STR_RETRY_CONFIRM1", resourceCulture);
            }
        }
        
        public static string STR_RETRY_CONFIRM2 {
            get {
                return ResourceManager.GetString("STR_RETRY_CONFIRM2", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RETRY_CONNECTION, STR_RETRY_HELP_INFO, STR_RETRY_STEPS and STR_RETRY_SUSPENDED_TASK
        /// are four unrelated lookups that share only a prefix.
        /// </summary>
        public static string STR_RETRY_CONNECTION {
            get {
                return ResourceManager.GetString("STR_RETRY_CONNECTION", resourceCulture);
            }
        }
        
        public static string STR_RETRY_HELP_INFO {
            get {
                return ResourceManager.GetString("STR_RETRY_HELP_INFO", resourceCulture);
            }
        }
        
        public static string STR_RETRY_STEPS {
            get {
                return ResourceManager.GetString("STR_RETRY_STEPS", resourceCulture);
            }
        }
        
        public static string STR_RETRY_SUSPENDED_TASK {
            get {
                return ResourceManager.GetString("STR_RETRY_SUSPENDED_TASK", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RETRYING is a separate key from the STR_RETRY_* entries and has no fallback to them.
        /// </summary>
        public static string STR_RETRYING {
            get {
                return ResourceManager.GetString("STR_RETRYING", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three return-link texts for the instance list, login and sign-in each have their own
        /// entry.
        /// </summary>
        public static string STR_RETURN_TO_INSTANCE_LIST {
            get {
                return ResourceManager.GetString("STR_RETURN_TO_INSTANCE_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RETURN_TO_LOGIN and STR_RETURN_TO_SIGNIN are distinct keys. Editing one resource
        /// value does not change the other.
        /// </summary>
        public static string STR_RETURN_TO_LOGIN {
            get {
                return ResourceManager.GetString("STR_RETURN_TO_LOGIN", resourceCulture);
            }
        }
        
        public static string STR_RETURN_TO_SIGNIN {
            get {
                return ResourceManager.GetString("STR_RETURN_TO_SIGNIN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The tooltip text is returned as is. Attaching it to a read-only rich text control is
        /// done elsewhere.
        /// </summary>
        public static string STR_RICHTEXT_READONLY_TOOLTIP {
            get {
                return ResourceManager.GetString("STR_RICHTEXT_READONLY_TOOLTIP", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is a single-word label and is fetched the same way as the longer messages.
        /// </summary>
        public static string STR_RIGHT {
            get {
                return ResourceManager.GetString("STR_RIGHT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_ROLE, STR_ROLE_NAME and STR_ROLES are three keys. As elsewhere, singular and plural
        /// are not derived from each other.
        /// </summary>
        public static string STR_ROLE {
            get {
                return ResourceManager.GetString("STR_ROLE", resourceCulture);
            }
        }
        
        public static string STR_ROLE_NAME {
            get {
                return ResourceManager.GetString("STR_ROLE_NAME", resourceCulture);
            }
        }
        
        public static string STR_ROLES {
            get {
                return ResourceManager.GetString("STR_ROLES", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only the label is supplied. No corner rounding is applied by reading it.
        /// </summary>
        public static string STR_ROUND_CORNER {
            get {
                return ResourceManager.GetString("STR_ROUND_CORNER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_ROUTING_* messages are fetched independently. None of them queries routing
        /// state.
        /// </summary>
        public static string STR_ROUTING_CAN_NOT_SPLIT {
            get {
                return ResourceManager.GetString("STR_ROUTING_CAN_NOT_SPLIT", resourceCulture);
            }
        }
        
        public static string STR_ROUTING_CHANGE {
            get {
                return ResourceManager.GetString("STR_ROUTING_CHANGE", resourceCulture);
            }
        }
        
        public static string STR_ROUTING_CONFIRM {
            get {
                return ResourceManager.GetString("STR_ROUTING_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter touches no file system path; it only returns the message that names the path
        /// problem.
        /// </summary>
        public static string STR_ROUTING_ENGINE_CANNOT_ACCESS_AUDIT_TEMP_LOG_PATH {
            get {
                return ResourceManager.GetString("STR_ROUTING_ENGINE_CANNOT_ACCESS_AUDIT_TEMP_LOG_PATH", resourceCulture);
            }
        }
        
        /// <summary>
        /// This message is separate from the audit temp log message above, so each needs its own
        /// translated entry.
        /// </summary>
        public static string STR_ROUTING_ENGINE_CANNOT_ACCESS_VOLUME_PATH {
            get {
                return ResourceManager.GetString("STR_ROUTING_ENGINE_CANNOT_ACCESS_VOLUME_PATH", resourceCulture);
            }
        }
        
        /// <summary>
        /// Any restart this message mentions is not triggered by the lookup.
        /// </summary>
        public static string STR_ROUTING_RESTART_NEED_FOR_LICENSE_UPDATE {
            get {
                return ResourceManager.GetString("STR_ROUTING_RESTART_NEED_FOR_LICENSE_UPDATE", resourceCulture);
            }
        }
        
        public static string STR_ROUTING_STEP {
            get {
                return ResourceManager.GetString("STR_ROUTING_STEP", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_ROW_LABELS, STR_ROW_OPTIONS and STR_ROW_PROMPT are separate entries.
        /// </summary>
        public static string STR_ROW_LABELS {
            get {
                return ResourceManager.GetString("STR_ROW_LABELS", resourceCulture);
            }
        }
        
        public static string STR_ROW_OPTIONS {
            get {
                return ResourceManager.GetString("STR_ROW_OPTIONS", resourceCulture);
            }
        }
        
        public static string STR_ROW_PROMPT {
            get {
                return ResourceManager.GetString("STR_ROW_PROMPT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The prompt for row deletion is its own key, distinct from STR_ROW_PROMPT, and does not
        /// fall back to it.
        /// </summary>
        public static string STR_ROW_PROMPT_UPON_ROW_DELETION {
            get {
                return ResourceManager.GetString("STR_ROW_PROMPT_UPON_ROW_DELETION", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_ROW_TYPE_1, STR_ROW_TYPE_2 and STR_ROW_TYPE_3 are fixed properties with no index
        /// parameter. Code that holds a row type number must map 1, 2 or 3 to the matching property
        /// itself, and there is no entry for any other number.
        /// </summary>
        public static string STR_ROW_TYPE_1 {
            get {
                return ResourceManager.GetString("STR_ROW_TYPE_1", resourceCulture);
            }
        }
        
        public static string STR_ROW_TYPE_2 {
            get {
                return ResourceManager.GetString("STR_ROW_TYPE_2", resourceCulture);
            }
        }
        
        public static string STR_ROW_TYPE_3 {
            get {
                return ResourceManager.GetString("STR_ROW_TYPE_3", resourceCulture);
            }
        }
        
        /// <summary>
        /// The plural label is a separate key from the singular-style STR_ROW_* entries above.
        /// </summary>
        public static string STR_ROWS {
            get {
                return ResourceManager.GetString("STR_ROWS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The name is used as it stands. The getter returns the stored description unchanged.
        /// </summary>
        public static string STR_RT_EMAIL_SERVICE_TASK_DESC {
            get {
                return ResourceManager.GetString("STR_RT_EMAIL_SERVICE_TASK_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// The message text is returned raw; nothing is inserted into it here.
        /// </summary>
        public static string STR_RT_MSG_FORM {
            get {
                return ResourceManager.GetString("STR_RT_MSG_FORM", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each comparison label in the STR_RULE_* group has its own key, so adding a new operator
        /// means adding both a resource entry and a matching property.
        /// </summary>
        public static string STR_RULE_CONTAINS {
            get {
                return ResourceManager.GetString("STR_RULE_CONTAINS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The confirmation text is returned alone. Nothing is deleted by reading it.
        /// </summary>
        public static string STR_RULE_DELETE_CONFIRM {
            get {
                return ResourceManager.GetString("STR_RULE_DELETE_CONFIRM", resourceCulture);
            }
        }
        
        public static string STR_RULE_DOES_NOT_CONTAIN {
            get {
                return ResourceManager.GetString("STR_RULE_DOES_NOT_CONTAIN", resourceCulture);
            }
        }
        
        public static string STR_RULE_ENDS_WITH {
            get {
                return ResourceManager.GetString("STR_RULE_ENDS_WITH", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RULE_IGNORE is fetched like the operator labels but is a separate entry.
        /// </summary>
        public static string STR_RULE_IGNORE {
            get {
                return ResourceManager.GetString("STR_RULE_IGNORE", resourceCulture);
            }
        }
        
        public static string STR_RULE_IS {
            get {
                return ResourceManager.GetString("STR_RULE_IS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The plain, date and date-time variants of "after" are three distinct keys. The caller
        /// chooses among them by the field type, and none falls back to another.
        /// </summary>
        public static string STR_RULE_IS_AFTER {
            get {
                return ResourceManager.GetString("STR_RULE_IS_AFTER", resourceCulture);
            }
        }
        
        public static string STR_RULE_IS_AFTER_DATE {
            get {
                return ResourceManager.GetString("STR_RULE_IS_AFTER_DATE", resourceCulture);
            }
        }
        
        public static string STR_RULE_IS_AFTER_DATETIME {
            get {
                return ResourceManager.GetString("STR_RULE_IS_AFTER_DATETIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// This mirrors the STR_RULE_IS_AFTER group, with its own three keys for plain, date and
        /// date-time.
        /// </summary>
        public static string STR_RULE_IS_BEFORE {
            get {
                return ResourceManager.GetString("STR_RULE_IS_BEFORE", resourceCulture);
            }
        }
        
        public static string STR_RULE_IS_BEFORE_DATE {
            get {
                return ResourceManager.GetString("STR_RULE_IS_BEFORE_DATE", resourceCulture);
            }
        }
        
        public static string STR_RULE_IS_BEFORE_DATETIME {
            get {
                return ResourceManager.GetString("STR_RULE_IS_BEFORE_DATETIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The blank and not-blank labels are separate entries. Neither is built by negating the
        /// other.
        /// </summary>
        public static string STR_RULE_IS_BLANK {
            get {
                return ResourceManager.GetString("STR_RULE_IS_BLANK", resourceCulture);
            }
        }
        
        public static string STR_RULE_IS_CHECKED {
            get {
                return ResourceManager.GetString("STR_RULE_IS_CHECKED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The equal-to label has date and date-time variants below, each a separate lookup.
        /// </summary>
        public static string STR_RULE_IS_EQUAL_TO {
            get {
                return ResourceManager.GetString("STR_RULE_IS_EQUAL_TO", resourceCulture);
            }
        }
        
        public static string STR_RULE_IS_EQUAL_TO_BY_DATE {
            get {
                return ResourceManager.GetString("STR_RULE_IS_EQUAL_TO_BY_DATE", resourceCulture);
            }
        }
        
        public static string STR_RULE_IS_EQUAL_TO_BY_DATETIME {
            get {
                return ResourceManager.GetString("STR_RULE_IS_EQUAL_TO_BY_DATETIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RULE_IS_GREATER_THAN and STR_RULE_IS_GREATER_THAN_AND_EQUAL_TO are distinct keys.
        /// The second is not formed by appending text to the first.
        /// </summary>
        public static string STR_RULE_IS_GREATER_THAN {
            get {
                return ResourceManager.GetString("STR_RULE_IS_GREATER_THAN", resourceCulture);
            }
        }
        
        public static string STR_RULE_IS_GREATER_THAN_AND_EQUAL_TO {
            get {
                return ResourceManager.GetString("STR_RULE_IS_GREATER_THAN_AND_EQUAL_TO", resourceCulture);
            }
        }
        
        public static string STR_RULE_IS_IN {
            get {
                return ResourceManager.GetString("STR_RULE_IS_IN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The less-than pair follows the same pattern as the greater-than pair, with two
        /// independent entries.
        /// </summary>
        public static string STR_RULE_IS_LESS_THAN {
            get {
                return ResourceManager.GetString("STR_RULE_IS_LESS_THAN", resourceCulture);
            }
        }
        
        public static string STR_RULE_IS_LESS_THAN_AND_EQUAL_TO {
            get {
                return ResourceManager.GetString("STR_RULE_IS_LESS_THAN_AND_EQUAL_TO", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RULE_IS_NOT is a separate key from STR_RULE_IS, and no negation is built from
        /// STR_RULE_IS.
        /// </summary>
        public static string STR_RULE_IS_NOT {
            get {
                return ResourceManager.GetString("STR_RULE_IS_NOT", resourceCulture);
            }
        }
        
        public static string STR_RULE_IS_NOT_BLANK {
            get {
                return ResourceManager.GetString("STR_RULE_IS_NOT_BLANK", resourceCulture);
            }
        }
        
        public static string STR_RULE_IS_NOT_CHECKED {
            get {
                return ResourceManager.GetString("STR_RULE_IS_NOT_CHECKED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The not-equal labels come in plain, date and date-time forms, each with its own key,
        /// matching the equal-to group.
        /// </summary>
        public static string STR_RULE_IS_NOT_EQUAL_TO {
            get {
                return ResourceManager.GetString("STR_RULE_IS_NOT_EQUAL_TO", resourceCulture);
            }
        }
        
        public static string STR_RULE_IS_NOT_EQUAL_TO_BY_DATE {
            get {
                return ResourceManager.GetString("STR_RULE_IS_NOT_EQUAL_TO_BY_DATE", resourceCulture);
            }
        }
        
        public static string STR_RULE_IS_NOT_EQUAL_TO_BY_DATETIME {
            get {
                return ResourceManager.GetString("STR_RULE_IS_NOT_EQUAL_TO_BY_DATETIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The selected and not-selected texts are fetched independently, as are the checked and
        /// not-checked texts.
        /// </summary>
        public static string STR_RULE_IS_NOT_SELECTED {
            get {
                return ResourceManager.GetString("STR_RULE_IS_NOT_SELECTED", resourceCulture);
            }
        }
        
        public static string STR_RULE_IS_ON {
            get {
                return ResourceManager.GetString("STR_RULE_IS_ON", resourceCulture);
            }
        }
        
        public static string STR_RULE_IS_SELECTED {
            get {
                return ResourceManager.GetString("STR_RULE_IS_SELECTED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only the label is returned. Saving a rule happens elsewhere.
        /// </summary>
        public static string STR_RULE_SAVE {
            get {
                return ResourceManager.GetString("STR_RULE_SAVE", resourceCulture);
            }
        }
        
        public static string STR_RULE_STARTS_WITH {
            get {
                return ResourceManager.GetString("STR_RULE_STARTS_WITH", resourceCulture);
            }
        }
        
        /// <summary>
        /// The name is used as it stands. The getter returns the stored text without substituting
        /// anything into it.
        /// </summary>
        public static string STR_RULE_X {
            get {
                return ResourceManager.GetString("STR_RULE_X", resourceCulture);
            }
        }
        
        /// <summary>
        /// The instructions text is returned verbatim, so any formatting inside the stored value
        /// reaches the caller unchanged.
        /// </summary>
        public static string STR_RULES_INSTRUCTIONS {
            get {
                return ResourceManager.GetString("STR_RULES_INSTRUCTIONS", resourceCulture);
            }
        }
        
        public static string STR_RUN {
            get {
                return ResourceManager.GetString("STR_RUN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading this label does not start a migration.
        /// </summary>
        public static string STR_RUN_MIGRATION {
            get {
                return ResourceManager.GetString("STR_RUN_MIGRATION", resourceCulture);
            }
        }
        
        public static string STR_RUNNING_INSTANCE {
            get {
                return ResourceManager.GetString("STR_RUNNING_INSTANCE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RUNNING_INSTANCE, STR_RUNNING_INSTANCES, STR_RUNNING_INSTANCES_NUM and
        /// STR_RUNNING_INSTS are four keys. No count is inserted into any of them here.
        /// </summary>
        public static string STR_RUNNING_INSTANCES {
            get {
                return ResourceManager.GetString("STR_RUNNING_INSTANCES", resourceCulture);
            }
        }
        
        public static string STR_RUNNING_INSTANCES_NUM {
            get {
                return ResourceManager.GetString("STR_RUNNING_INSTANCES_NUM", resourceCulture);
            }
        }
        
        public static string STR_RUNNING_INSTS {
            get {
                return ResourceManager.GetString("STR_RUNNING_INSTS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_SAME_* labels are independent entries that share only a prefix.
        /// </summary>
        public static string STR_SAME_DUE_DATE {
            get {
                return ResourceManager.GetString("STR_SAME_DUE_DATE", resourceCulture);
            }
        }
        
        public static string STR_SAME_FORM_TEMPLATE {
            get {
                return ResourceManager.GetString("STR_SAME_FORM_TEMPLATE", resourceCulture);
            }
        }
        
        public static string STR_SAME_TEAM {
            get {
                return ResourceManager.GetString("STR_SAME_TEAM", resourceCulture);
            }
        }
        
        public static string STR_SAME_USER {
            get {
                return ResourceManager.GetString("STR_SAME_USER", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only label text is supplied; no cookie option is read or set by this getter.
        /// </summary>
        public static string STR_SAMESITE_COOKIE_OPTION {
            get {
                return ResourceManager.GetString("STR_SAMESITE_COOKIE_OPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SANDBOX and STR_SANDBOX_MODE are separate keys.
        /// </summary>
        public static string STR_SANDBOX {
            get {
                return ResourceManager.GetString("STR_SANDBOX", resourceCulture);
            }
        }
        
        public static string STR_SANDBOX_MODE {
            get {
                return ResourceManager.GetString("STR_SANDBOX_MODE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The day name comes from this resource entry, not from the culture's own calendar names.
        /// It changes only if the resource value is translated.
        /// </summary>
        public static string STR_SATURDAY {
            get {
                return ResourceManager.GetString("STR_SATURDAY", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SAVE and STR_SAVE_AS are distinct short labels, each looked up on every read.
        /// </summary>
        public static string STR_SAVE {
            get {
                return ResourceManager.GetString("STR_SAVE", resourceCulture);
            }
        }
        
        public static string STR_SAVE_AS {
            get {
                return ResourceManager.GetString("STR_SAVE_AS", resourceCulture);
            }
        }
        
        public static string STR_SAVE_AS_DRAFT_EMAILPASSWORD {
            get {
                return ResourceManager.GetString("STR_SAVE_AS_DRAFT_EMAILPASSWORD", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three draft-help texts for the NOTVER, VER and VER_NOEMAIL cases are separate
        /// entries. The getters hold no flag for choosing among them, so the caller must pick.
        /// </summary>
        public static string STR_SAVE_AS_DRAFT_HELP_NOTVER {
            get {
                return ResourceManager.GetString("STR_SAVE_AS_DRAFT_HELP_NOTVER", resourceCulture);
            }
        }
        
        public static string STR_SAVE_AS_DRAFT_HELP_VER {
            get {
                return ResourceManager.GetString("STR_SAVE_AS_DRAFT_HELP_VER", resourceCulture);
            }
        }
        
        public static string STR_SAVE_AS_DRAFT_HELP_VER_NOEMAIL {
            get {
                return ResourceManager.GetString("STR_SAVE_AS_DRAFT_HELP_VER_NOEMAIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The tab help text is fetched on its own, separately from the other draft-help texts.
        /// </summary>
        public static string STR_SAVE_AS_DRAFT_TAB_HELP {
            get {
                return ResourceManager.GetString("STR_SAVE_AS_DRAFT_TAB_HELP", resourceCulture);
            }
        }
        
        public static string STR_SAVE_DOCUMENT_TO_REPOSITORY {
            get {
                return ResourceManager.GetString("STR_SAVE_DOCUMENT_TO_REPOSITORY", resourceCulture);
            }
        }
        
        public static string STR_SAVE_DRAFT_BTN {
            get {
                return ResourceManager.GetString("STR_SAVE_DRAFT_BTN", resourceCulture);
            }
        }
        
        public static string STR_SAVE_FORM {
            get {
                return ResourceManager.GetString("STR_SAVE_FORM", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four STR_SAVE_FORM_BEFORE_* messages cover convert, copy, create and preview. Each
        /// needs its own resource entry, and none falls back to STR_SAVE_FORM.
        /// </summary>
        public static string STR_SAVE_FORM_BEFORE_CONVERT {
            get {
                return ResourceManager.GetString("STR_SAVE_FORM_BEFORE_CONVERT", resourceCulture);
            }
        }
        
        public static string STR_SAVE_FORM_BEFORE_COPY {
            get {
                return ResourceManager.GetString("STR_SAVE_FORM_BEFORE_COPY", resourceCulture);
            }
        }
        
        public static string STR_SAVE_FORM_BEFORE_CREATE {
            get {
                return ResourceManager.GetString("STR_SAVE_FORM_BEFORE_CREATE", resourceCulture);
            }
        }
        
        public static string STR_SAVE_FORM_BEFORE_PREVIEW {
            get {
                return ResourceManager.GetString("STR_SAVE_FORM_BEFORE_PREVIEW", resourceCulture);
            }
        }
        
        public static string STR_SAVE_IN_DIFFERENT_FOLDER {
            get {
                return ResourceManager.GetString("STR_SAVE_IN_DIFFERENT_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The mode label and its tip are two lookups. A caller that shows both reads each
        /// property.
        /// </summary>
        public static string STR_SAVE_MODE {
            get {
                return ResourceManager.GetString("STR_SAVE_MODE", resourceCulture);
            }
        }
        
        public static string STR_SAVE_MODE_TIP {
            get {
                return ResourceManager.GetString("STR_SAVE_MODE_TIP", resourceCulture);
            }
        }
        
        public static string STR_SAVE_OPTION {
            get {
                return ResourceManager.GetString("STR_SAVE_OPTION", resourceCulture);
            }
        }
        
        public static string STR_SAVE_PROCESS {
            get {
                return ResourceManager.GetString("STR_SAVE_PROCESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading the wait message does not pause or restart anything.
        /// </summary>
        public static string STR_SAVE_RESTART_WAIT {
            get {
                return ResourceManager.GetString("STR_SAVE_RESTART_WAIT", resourceCulture);
            }
        }
        
        public static string STR_SAVE_SNAPSHOT {
            get {
                return ResourceManager.GetString("STR_SAVE_SNAPSHOT", resourceCulture);
            }
        }
        
        public static string STR_SAVE_START_FORM_FOLDER {
            get {
                return ResourceManager.GetString("STR_SAVE_START_FORM_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SAVE_TO_REPOSITORY and STR_SAVE_DOCUMENT_TO_REPOSITORY are different keys despite
        /// similar wording.
        /// </summary>
        public static string STR_SAVE_TO_REPOSITORY {
            get {
                return ResourceManager.GetString("STR_SAVE_TO_REPOSITORY", resourceCulture);
            }
        }
        
        public static string STR_SAVE_UNFINISHED_FORM {
            get {
                return ResourceManager.GetString("STR_SAVE_UNFINISHED_FORM", resourceCulture);
            }
        }
        
        /// <summary>
        /// The form and process variants of "save as new" are separate keys, and the process one
        /// has its own help text below.
        /// </summary>
        public static string STR_SAVEASNEW_FORM {
            get {
                return ResourceManager.GetString("STR_SAVEASNEW_FORM", resourceCulture);
            }
        }
        
        public static string STR_SAVEASNEW_PROCESS {
            get {
                return ResourceManager.GetString("STR_SAVEASNEW_PROCESS", resourceCulture);
            }
        }
        
        public static string STR_SAVEASNEW_PROCESS_HELP_TEXT {
            get {
                return ResourceManager.GetString("STR_SAVEASNEW_PROCESS_HELP_TEXT", resourceCulture);
            }
        }
        
        public static string STR_SAVED_AS_DRAFT_EMAIL {
            get {
                return ResourceManager.GetString("STR_SAVED_AS_DRAFT_EMAIL", resourceCulture);
            }
        }
        
        public static string STR_SAVED_BY {
            get {
                return ResourceManager.GetString("STR_SAVED_BY", resourceCulture);
            }
        }
        
        public static string STR_SAVED_FILTERS {
            get {
                return ResourceManager.GetString("STR_SAVED_FILTERS", resourceCulture);
            }
        }
        
        public static string STR_SAVED_FORM_NOTIFICATION_EMAIL {
            get {
                return ResourceManager.GetString("STR_SAVED_FORM_NOTIFICATION_EMAIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The label is returned as text only; no address is read or stored here.
        /// </summary>
        public static string STR_SAVED_IP_ADDRESS {
            get {
                return ResourceManager.GetString("STR_SAVED_IP_ADDRESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_SAVED_SNAPSHOT and STR_SAVED_SNAPSHOTS are singular and plural entries, with no
        /// pluralization logic between them.
        /// </summary>
        public static string STR_SAVED_SNAPSHOT {
            get {
                return ResourceManager.GetString("STR_SAVED_SNAPSHOT", resourceCulture);
            }
        }
        
        public static string STR_SAVED_SNAPSHOTS {
            get {
                return ResourceManager.GetString("STR_SAVED_SNAPSHOTS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_SAVETOLF_* option labels are fetched one by one. Reading them sets none of the
        /// options they describe.
        /// </summary>
        public static string STR_SAVETOLF_IGNORE_GENERATE_PAGE_ERROR {
            get {
                return ResourceManager.GetString("STR_SAVETOLF_IGNORE_GENERATE_PAGE_ERROR", resourceCulture);
            }
        }
        
        public static string STR_SAVETOLF_INCLUDE_BPDATA_IN_XML {
            get {
                return ResourceManager.GetString("STR_SAVETOLF_INCLUDE_BPDATA_IN_XML", resourceCulture);
            }
        }
        
        public static string STR_SAVETOLF_INCLUDE_RTF_AS_PLAIN_TEXT {
            get {
                return ResourceManager.GetString("STR_SAVETOLF_INCLUDE_RTF_AS_PLAIN_TEXT", resourceCulture);
            }
        }
        
        public static string STR_SAVETOLFFOLDER {
            get {
                return ResourceManager.GetString("STR_SAVETOLFFOLDER", resourceCulture);
            }
        }
        
        public static string STR_SAVETOLFTITLE {
            get {
                return ResourceManager.GetString("STR_SAVETOLFTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The task description is returned raw, like the other entries.
        /// </summary>
        public static string STR_SAVETOREPO_TASK_DESC {
            get {
                return ResourceManager.GetString("STR_SAVETOREPO_TASK_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// Any trailing dots are part of the stored value; the getter appends nothing.
        /// </summary>
        public static string STR_SAVING_DOTS {
            get {
                return ResourceManager.GetString("STR_SAVING_DOTS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every property above, this one relies on the key literal matching an entry in the
        /// resource store. A mismatch is not caught here.
        /// </summary>
        public static string STR_SCALE_CATEGORY_AXIS {
            get {
                return ResourceManager.GetString("STR_SCALE_CATEGORY_AXIS", resourceCulture);
            }
        }
    }
}
