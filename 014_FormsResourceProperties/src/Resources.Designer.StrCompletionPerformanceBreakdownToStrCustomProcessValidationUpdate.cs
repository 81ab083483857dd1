#pragma warning disable 1591

namespace FormsResource.Properties {
    public partial class Resources {
        
        /// <summary>
        /// The getter holds no state of its own. It passes its key and resourceCulture to
        /// GetString. If resourceCulture is null, GetString uses the current thread's
        /// CurrentUICulture. The lookup then falls back from the specific culture to its neutral
        /// parent and finally to the neutral resources. When no level holds the key, the result is
        /// null rather than an exception. A misspelled key therefore only shows up at runtime, as
        /// null text.
        /// </summary>
        public static string STR_COMPLETION_PERFORMANCE_BREAKDOWN {
            get {
                // The literal here must match the resource key exactly, and ResourceManager
                // compares keys case-sensitively unless IgnoreCase is set on it. For example,
                // writing "STR_Completion_Performance_Breakdown" would not find the entry under
                // default settings and would return null. The property name can be changed without
                // affecting the lookup, because only the literal is used. Doing so breaks any
                // caller that uses the old property name.
                return ResourceManager.GetString("STR_COMPLETION_PERFORMANCE_BREAKDOWN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Because the value is fetched on every read, two reads can return different text if
        /// resourceCulture is reassigned between them. For example, a read under one culture
        /// followed by a read after switching to another culture gives each culture's entry for
        /// STR_COMPLETION_PERFORMANCE_COMPLETED_TASKS. Callers that keep the returned string keep
        /// the older text.
        /// </summary>
        public static string STR_COMPLETION_PERFORMANCE_COMPLETED_TASKS {
            get {
                return ResourceManager.GetString("STR_COMPLETION_PERFORMANCE_COMPLETED_TASKS", resourceCulture);
            }
        }
        
        /// <summary>
        /// GetString throws InvalidOperationException when the entry stored under the key is not a
        /// string, such as an image or byte array. A property typed string can therefore fail on
        /// read if the resource file stores a different kind of value under STR_COMPLETION_STATUS.
        /// </summary>
        public static string STR_COMPLETION_STATUS {
            get {
                return ResourceManager.GetString("STR_COMPLETION_STATUS", resourceCulture);
            }
        }
        
        /// <summary>
        /// A null result flows straight to the caller. Code that dereferences it, for example by
        /// reading STR_COMPOSE_EMAIL.Length, would throw NullReferenceException when the key is
        /// absent for every culture in the fallback chain.
        /// </summary>
        public static string STR_COMPOSE_EMAIL {
            get {
                return ResourceManager.GetString("STR_COMPOSE_EMAIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key STR_CONDITION is a prefix of the key STR_CONDITIONAL_EXPRESSION below. GetString
        /// matches whole keys only, so each property reads its own entry and never picks up the
        /// other's text.
        /// </summary>
        public static string STR_CONDITION {
            get {
                return ResourceManager.GetString("STR_CONDITION", resourceCulture);
            }
        }
        
        public static string STR_CONDITIONAL_EXPRESSION {
            get {
                return ResourceManager.GetString("STR_CONDITIONAL_EXPRESSION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_CONFIG_ keys from here on share a prefix only by naming. Nothing groups them at
        /// runtime, and each getter performs its own independent lookup.
        /// </summary>
        public static string STR_CONFIG_ANSWERS_GET_FAIL {
            get {
                return ResourceManager.GetString("STR_CONFIG_ANSWERS_GET_FAIL", resourceCulture);
            }
        }
        
        public static string STR_CONFIG_DEMO_FEATURES_TITLE {
            get {
                return ResourceManager.GetString("STR_CONFIG_DEMO_FEATURES_TITLE", resourceCulture);
            }
        }
        
        public static string STR_CONFIG_DOWNGRADE_LICENSE {
            get {
                return ResourceManager.GetString("STR_CONFIG_DOWNGRADE_LICENSE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The body and the subject are two separate lookups, and fallback is applied per key. For
        /// example, if a culture's resources translate STR_CONFIG_EMAIL_SUBJECT but not
        /// STR_CONFIG_EMAIL_BODY, the subject comes from that culture and the body from the neutral
        /// resources.
        /// </summary>
        public static string STR_CONFIG_EMAIL_BODY {
            get {
                return ResourceManager.GetString("STR_CONFIG_EMAIL_BODY", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CONFIG_EMAIL_FAIL and STR_CONFIG_EMAIL_SUCCESS are unrelated to
        /// STR_CONFIG_EMAIL_TEST_FAIL and STR_CONFIG_EMAIL_TEST_SUCCESS further down. All four are
        /// distinct keys, so changing one entry leaves the other three as they were.
        /// </summary>
        public static string STR_CONFIG_EMAIL_FAIL {
            get {
                return ResourceManager.GetString("STR_CONFIG_EMAIL_FAIL", resourceCulture);
            }
        }
        
        public static string STR_CONFIG_EMAIL_SUBJECT {
            get {
                return ResourceManager.GetString("STR_CONFIG_EMAIL_SUBJECT", resourceCulture);
            }
        }
        
        public static string STR_CONFIG_EMAIL_SUCCESS {
            get {
                return ResourceManager.GetString("STR_CONFIG_EMAIL_SUCCESS", resourceCulture);
            }
        }
        
        public static string STR_CONFIG_EMAIL_TEST_FAIL {
            get {
                return ResourceManager.GetString("STR_CONFIG_EMAIL_TEST_FAIL", resourceCulture);
            }
        }
        
        public static string STR_CONFIG_EMAIL_TEST_SUCCESS {
            get {
                return ResourceManager.GetString("STR_CONFIG_EMAIL_TEST_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns only the stored text for STR_CONFIG_LDAP. It opens no connection and
        /// reads no setting, since its single statement is the resource lookup.
        /// </summary>
        public static string STR_CONFIG_LDAP {
            get {
                return ResourceManager.GetString("STR_CONFIG_LDAP", resourceCulture);
            }
        }
        
        public static string STR_CONFIG_LOG_POLICY_THRESHOLD {
            get {
                return ResourceManager.GetString("STR_CONFIG_LOG_POLICY_THRESHOLD", resourceCulture);
            }
        }
        
        public static string STR_CONFIG_PUBLIC_ERROR {
            get {
                return ResourceManager.GetString("STR_CONFIG_PUBLIC_ERROR", resourceCulture);
            }
        }
        
        public static string STR_CONFIG_PUBLIC_LOADING_FORM_ERROR {
            get {
                return ResourceManager.GetString("STR_CONFIG_PUBLIC_LOADING_FORM_ERROR", resourceCulture);
            }
        }
        
        public static string STR_CONFIG_TEMPLATE_FAIL {
            get {
                return ResourceManager.GetString("STR_CONFIG_TEMPLATE_FAIL", resourceCulture);
            }
        }
        
        public static string STR_CONFIG_TEMPLATE_GET_FAIL {
            get {
                return ResourceManager.GetString("STR_CONFIG_TEMPLATE_GET_FAIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CONFIG_TIMEZONE and STR_CONFIG_TIMEZONE_DESC are looked up separately. Both
        /// properties always use resourceCulture, never a time zone or culture derived from either
        /// value.
        /// </summary>
        public static string STR_CONFIG_TIMEZONE {
            get {
                return ResourceManager.GetString("STR_CONFIG_TIMEZONE", resourceCulture);
            }
        }
        
        public static string STR_CONFIG_TIMEZONE_DESC {
            get {
                return ResourceManager.GetString("STR_CONFIG_TIMEZONE_DESC", resourceCulture);
            }
        }
        
        public static string STR_CONFIG_WEBSITE_ACCESS_DENY {
            get {
                return ResourceManager.GetString("STR_CONFIG_WEBSITE_ACCESS_DENY", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key comes after STR_CONFIG_WEBSITE_ACCESS_DENY, so the listing places '_' before
        /// letters. A plain ordinal comparison would put STR_CONFIGURATION first, because 'U' has a
        /// lower code than '_'. The position of a property has no runtime effect.
        /// </summary>
        public static string STR_CONFIGURATION {
            get {
                return ResourceManager.GetString("STR_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string STR_CONFIGURATION_DONE {
            get {
                return ResourceManager.GetString("STR_CONFIGURATION_DONE", resourceCulture);
            }
        }
        
        public static string STR_CONFIGURE {
            get {
                return ResourceManager.GetString("STR_CONFIGURE", resourceCulture);
            }
        }
        
        public static string STR_CONFIGURE_DATA_MAINTENANCE {
            get {
                return ResourceManager.GetString("STR_CONFIGURE_DATA_MAINTENANCE", resourceCulture);
            }
        }
        
        public static string STR_CONFIGURE_PROCESS {
            get {
                return ResourceManager.GetString("STR_CONFIGURE_PROCESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CONFIRM is a prefix of many keys that follow, for example STR_CONFIRM_DELETE and
        /// STR_CONFIRM_PASSWORD. It is still matched only as the whole key STR_CONFIRM.
        /// </summary>
        public static string STR_CONFIRM {
            get {
                return ResourceManager.GetString("STR_CONFIRM", resourceCulture);
            }
        }
        
        public static string STR_CONFIRM_AUTOSPACE {
            get {
                return ResourceManager.GetString("STR_CONFIRM_AUTOSPACE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CONFIRM_DEL_VAR, STR_CONFIRM_DEL_VAR_HASFORMS and STR_CONFIRM_DEL_VAR_NOFORMS are
        /// three independent entries. These getters do not choose between them; any choice among
        /// them happens in whatever code reads them.
        /// </summary>
        public static string STR_CONFIRM_DEL_VAR {
            get {
                return ResourceManager.GetString("STR_CONFIRM_DEL_VAR", resourceCulture);
            }
        }
        
        public static string STR_CONFIRM_DEL_VAR_HASFORMS {
            get {
                return ResourceManager.GetString("STR_CONFIRM_DEL_VAR_HASFORMS", resourceCulture);
            }
        }
        
        public static string STR_CONFIRM_DEL_VAR_NOFORMS {
            get {
                return ResourceManager.GetString("STR_CONFIRM_DEL_VAR_NOFORMS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CONFIRM_DELETE and STR_CONFIRMDELETE1 further down differ by an underscore and a
        /// trailing digit. They name different entries, so using one in place of the other returns
        /// different text, or null if only one exists for the culture.
        /// </summary>
        public static string STR_CONFIRM_DELETE {
            get {
                return ResourceManager.GetString("STR_CONFIRM_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CONFIRM_DELETE_LANE and STR_CONFIRM_DELETE_STAGE each resolve on their own.
        /// Translating one does not supply the other.
        /// </summary>
        public static string STR_CONFIRM_DELETE_LANE {
            get {
                return ResourceManager.GetString("STR_CONFIRM_DELETE_LANE", resourceCulture);
            }
        }
        
        public static string STR_CONFIRM_DELETE_STAGE {
            get {
                return ResourceManager.GetString("STR_CONFIRM_DELETE_STAGE", resourceCulture);
            }
        }
        
        public static string STR_CONFIRM_INSERT_SCHEMA {
            get {
                return ResourceManager.GetString("STR_CONFIRM_INSERT_SCHEMA", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CONFIRM_MERGE_NEXT_STAGE and STR_CONFIRM_MERGE_PREV_STAGE differ only in NEXT versus
        /// PREV, so swapping their literals would silently swap the texts callers receive.
        /// </summary>
        public static string STR_CONFIRM_MERGE_NEXT_STAGE {
            get {
                return ResourceManager.GetString("STR_CONFIRM_MERGE_NEXT_STAGE", resourceCulture);
            }
        }
        
        public static string STR_CONFIRM_MERGE_PREV_STAGE {
            get {
                return ResourceManager.GetString("STR_CONFIRM_MERGE_PREV_STAGE", resourceCulture);
            }
        }
        
        public static string STR_CONFIRM_NEW_DB {
            get {
                return ResourceManager.GetString("STR_CONFIRM_NEW_DB", resourceCulture);
            }
        }
        
        public static string STR_CONFIRM_PASSWORD {
            get {
                return ResourceManager.GetString("STR_CONFIRM_PASSWORD", resourceCulture);
            }
        }
        
        public static string STR_CONFIRM_REGISTER_DB {
            get {
                return ResourceManager.GetString("STR_CONFIRM_REGISTER_DB", resourceCulture);
            }
        }
        
        public static string STR_CONFIRM_REMOVE {
            get {
                return ResourceManager.GetString("STR_CONFIRM_REMOVE", resourceCulture);
            }
        }
        
        public static string STR_CONFIRM_TASK_ACTION {
            get {
                return ResourceManager.GetString("STR_CONFIRM_TASK_ACTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The trailing digit is part of the key. STR_CONFIRMDELETE1 is not derived from
        /// STR_CONFIRM_DELETE, and the getter adds no number at runtime.
        /// </summary>
        public static string STR_CONFIRMDELETE1 {
            get {
                return ResourceManager.GetString("STR_CONFIRMDELETE1", resourceCulture);
            }
        }
        
        public static string STR_CONFIRMINTERRUPT1 {
            get {
                return ResourceManager.GetString("STR_CONFIRMINTERRUPT1", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CONFIRMRESTART1 and STR_CONFIRMRESTART2 are two separate entries. Reading one never
        /// yields the other, and the digits give no ordering at runtime.
        /// </summary>
        public static string STR_CONFIRMRESTART1 {
            get {
                return ResourceManager.GetString("STR_CONFIRMRESTART1", resourceCulture);
            }
        }
        
        public static string STR_CONFIRMRESTART2 {
            get {
                return ResourceManager.GetString("STR_CONFIRMRESTART2", resourceCulture);
            }
        }
        
        public static string STR_CONFIRMSAVE_PROCESSMOD {
            get {
                return ResourceManager.GetString("STR_CONFIRMSAVE_PROCESSMOD", resourceCulture);
            }
        }
        
        public static string STR_CONFIRMSKIP1 {
            get {
                return ResourceManager.GetString("STR_CONFIRMSKIP1", resourceCulture);
            }
        }
        
        public static string STR_CONFIRMSTOP1 {
            get {
                return ResourceManager.GetString("STR_CONFIRMSTOP1", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CONNECT_INVALID and STR_CONNECT_INVALID_LFDS resolve independently. The suffix
        /// selects a different key; it is not a culture or a parameter.
        /// </summary>
        public static string STR_CONNECT_INVALID {
            get {
                return ResourceManager.GetString("STR_CONNECT_INVALID", resourceCulture);
            }
        }
        
        public static string STR_CONNECT_INVALID_LFDS {
            get {
                return ResourceManager.GetString("STR_CONNECT_INVALID_LFDS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter only returns text and performs no connection check. Whatever STR_CONNECT_OK
        /// says comes entirely from the resource entry.
        /// </summary>
        public static string STR_CONNECT_OK {
            get {
                return ResourceManager.GetString("STR_CONNECT_OK", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CONNECTION_STRING follows STR_CONNECT_OK in the same '_'-before-letters order. The
        /// value is whatever string the resource file holds under this key for the chosen culture.
        /// </summary>
        public static string STR_CONNECTION_STRING {
            get {
                return ResourceManager.GetString("STR_CONNECTION_STRING", resourceCulture);
            }
        }
        
        public static string STR_CONSUMER_ID {
            get {
                return ResourceManager.GetString("STR_CONSUMER_ID", resourceCulture);
            }
        }
        
        public static string STR_CONSUMER_KEY {
            get {
                return ResourceManager.GetString("STR_CONSUMER_KEY", resourceCulture);
            }
        }
        
        /// <summary>
        /// When GetString can find no usable resource set even for the neutral culture, it throws
        /// MissingManifestResourceException instead of returning null. That failure applies to this
        /// getter as it does to every other one.
        /// </summary>
        public static string STR_CONTAINS_SUSPENDED_TASKS {
            get {
                return ResourceManager.GetString("STR_CONTAINS_SUSPENDED_TASKS", resourceCulture);
            }
        }
        
        public static string STR_CONTENT {
            get {
                return ResourceManager.GetString("STR_CONTENT", resourceCulture);
            }
        }
        
        public static string STR_CONTENT_ENABLE_LFDS {
            get {
                return ResourceManager.GetString("STR_CONTENT_ENABLE_LFDS", resourceCulture);
            }
        }
        
        public static string STR_CONTINUE {
            get {
                return ResourceManager.GetString("STR_CONTINUE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CONVERT_FORM_DESCRIPTION and STR_CONVERT_FORM_TITLE are read independently. A caller
        /// showing both makes two lookups, and each may come from a different culture level.
        /// </summary>
        public static string STR_CONVERT_FORM_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_CONVERT_FORM_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_CONVERT_FORM_TITLE {
            get {
                return ResourceManager.GetString("STR_CONVERT_FORM_TITLE", resourceCulture);
            }
        }
        
        public static string STR_COPY {
            get {
                return ResourceManager.GetString("STR_COPY", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_COPY_CREATED is matched as a whole key. Despite the shared prefix, it has no
        /// connection to STR_COPY or STR_COPY_EXT.
        /// </summary>
        public static string STR_COPY_CREATED {
            get {
                return ResourceManager.GetString("STR_COPY_CREATED", resourceCulture);
            }
        }
        
        public static string STR_COPY_EXT {
            get {
                return ResourceManager.GetString("STR_COPY_EXT", resourceCulture);
            }
        }
        
        public static string STR_COPY_FORM {
            get {
                return ResourceManager.GetString("STR_COPY_FORM", resourceCulture);
            }
        }
        
        public static string STR_COPY_FORM_TITLE {
            get {
                return ResourceManager.GetString("STR_COPY_FORM_TITLE", resourceCulture);
            }
        }
        
        public static string STR_COPY_LANDING_FILTER {
            get {
                return ResourceManager.GetString("STR_COPY_LANDING_FILTER", resourceCulture);
            }
        }
        
        public static string STR_COPY_LANDING_SUCCESS {
            get {
                return ResourceManager.GetString("STR_COPY_LANDING_SUCCESS", resourceCulture);
            }
        }
        
        public static string STR_COPY_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("STR_COPY_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        public static string STR_COPY_PASTE_AFFECTED_ELEMENT {
            get {
                return ResourceManager.GetString("STR_COPY_PASTE_AFFECTED_ELEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The six STR_COPY_PASTE_ERROR_ keys use the suffixes CREATE, DELETE, MATCH, MERGE, NAME
        /// and NO_MATCH. The six STR_COPY_PASTE_SIGNAL_ keys below use the same suffixes. Adding a
        /// suffix to one set does not add it to the other.
        /// </summary>
        public static string STR_COPY_PASTE_ERROR_CREATE {
            get {
                return ResourceManager.GetString("STR_COPY_PASTE_ERROR_CREATE", resourceCulture);
            }
        }
        
        public static string STR_COPY_PASTE_ERROR_DELETE {
            get {
                return ResourceManager.GetString("STR_COPY_PASTE_ERROR_DELETE", resourceCulture);
            }
        }
        
        public static string STR_COPY_PASTE_ERROR_MATCH {
            get {
                return ResourceManager.GetString("STR_COPY_PASTE_ERROR_MATCH", resourceCulture);
            }
        }
        
        public static string STR_COPY_PASTE_ERROR_MERGE {
            get {
                return ResourceManager.GetString("STR_COPY_PASTE_ERROR_MERGE", resourceCulture);
            }
        }
        
        public static string STR_COPY_PASTE_ERROR_NAME {
            get {
                return ResourceManager.GetString("STR_COPY_PASTE_ERROR_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key STR_COPY_PASTE_ERROR_NO_MATCH contains the MATCH suffix used by
        /// STR_COPY_PASTE_ERROR_MATCH above. Because lookup compares whole keys, each property
        /// returns its own entry.
        /// </summary>
        public static string STR_COPY_PASTE_ERROR_NO_MATCH {
            get {
                return ResourceManager.GetString("STR_COPY_PASTE_ERROR_NO_MATCH", resourceCulture);
            }
        }
        
        public static string STR_COPY_PASTE_OPTIONS {
            get {
                return ResourceManager.GetString("STR_COPY_PASTE_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_COPY_PASTE_SIGNAL_CREATE starts the second set of six. Each getter still performs
        /// its own lookup with no link to its STR_COPY_PASTE_ERROR_ counterpart.
        /// </summary>
        public static string STR_COPY_PASTE_SIGNAL_CREATE {
            get {
                return ResourceManager.GetString("STR_COPY_PASTE_SIGNAL_CREATE", resourceCulture);
            }
        }
        
        public static string STR_COPY_PASTE_SIGNAL_DELETE {
            get {
                return ResourceManager.GetString("STR_COPY_PASTE_SIGNAL_DELETE", resourceCulture);
            }
        }
        
        public static string STR_COPY_PASTE_SIGNAL_MATCH {
            get {
                return ResourceManager.GetString("STR_COPY_PASTE_SIGNAL_MATCH", resourceCulture);
            }
        }
        
        public static string STR_COPY_PASTE_SIGNAL_MERGE {
            get {
                return ResourceManager.GetString("STR_COPY_PASTE_SIGNAL_MERGE", resourceCulture);
            }
        }
        
        public static string STR_COPY_PASTE_SIGNAL_NAME {
            get {
                return ResourceManager.GetString("STR_COPY_PASTE_SIGNAL_NAME", resourceCulture);
            }
        }
        
        public static string STR_COPY_PASTE_SIGNAL_NO_MATCH {
            get {
                return ResourceManager.GetString("STR_COPY_PASTE_SIGNAL_NO_MATCH", resourceCulture);
            }
        }
        
        public static string STR_COPY_REGISTERED_TO {
            get {
                return ResourceManager.GetString("STR_COPY_REGISTERED_TO", resourceCulture);
            }
        }
        
        public static string STR_COPY_REPORT_TITLE {
            get {
                return ResourceManager.GetString("STR_COPY_REPORT_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_COPYRIGHT keys come after STR_COPY_REPORT_TITLE, in line with the
        /// '_'-before-letters order noted above.
        /// </summary>
        public static string STR_COPYRIGHT {
            get {
                return ResourceManager.GetString("STR_COPYRIGHT", resourceCulture);
            }
        }
        
        public static string STR_COPYRIGHT_OBNEVIO {
            get {
                return ResourceManager.GetString("STR_COPYRIGHT_OBNEVIO", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns stored text for STR_COPYRIGHT_YEAR. It does not read the clock or
        /// compute a year.
        /// </summary>
        public static string STR_COPYRIGHT_YEAR {
            get {
                return ResourceManager.GetString("STR_COPYRIGHT_YEAR", resourceCulture);
            }
        }
        
        public static string STR_CORRUPTED_XML_FILE {
            get {
                return ResourceManager.GetString("STR_CORRUPTED_XML_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_COUNT supplies text only. The getter counts nothing and takes no argument.
        /// </summary>
        public static string STR_COUNT {
            get {
                return ResourceManager.GetString("STR_COUNT", resourceCulture);
            }
        }
        
        public static string STR_COUNTRY {
            get {
                return ResourceManager.GetString("STR_COUNTRY", resourceCulture);
            }
        }
        
        public static string STR_CREATE_A_CUSTOM_ERROR {
            get {
                return ResourceManager.GetString("STR_CREATE_A_CUSTOM_ERROR", resourceCulture);
            }
        }
        
        public static string STR_CREATE_A_REPORT {
            get {
                return ResourceManager.GetString("STR_CREATE_A_REPORT", resourceCulture);
            }
        }
        
        public static string STR_CREATE_CHART {
            get {
                return ResourceManager.GetString("STR_CREATE_CHART", resourceCulture);
            }
        }
        
        public static string STR_CREATE_CUSTOM_ERROR_TITLE {
            get {
                return ResourceManager.GetString("STR_CREATE_CUSTOM_ERROR_TITLE", resourceCulture);
            }
        }
        
        public static string STR_CREATE_DB_SUCCESSFUL {
            get {
                return ResourceManager.GetString("STR_CREATE_DB_SUCCESSFUL", resourceCulture);
            }
        }
        
        public static string STR_CREATE_FIELD_RULE {
            get {
                return ResourceManager.GetString("STR_CREATE_FIELD_RULE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CREATE_FORM_INSTRUCTION and STR_CREATE_FORM_INSTRUCTIONS differ by a single trailing
        /// S. They are separate entries, so referencing the wrong property returns the other text,
        /// or null.
        /// </summary>
        public static string STR_CREATE_FORM_INSTRUCTION {
            get {
                return ResourceManager.GetString("STR_CREATE_FORM_INSTRUCTION", resourceCulture);
            }
        }
        
        public static string STR_CREATE_FORM_INSTRUCTIONS {
            get {
                return ResourceManager.GetString("STR_CREATE_FORM_INSTRUCTIONS", resourceCulture);
            }
        }
        
        public static string STR_CREATE_LANDING_FILTER {
            get {
                return ResourceManager.GetString("STR_CREATE_LANDING_FILTER", resourceCulture);
            }
        }
        
        public static string STR_CREATE_LANDING_SUCCESS {
            get {
                return ResourceManager.GetString("STR_CREATE_LANDING_SUCCESS", resourceCulture);
            }
        }
        
        public static string STR_CREATE_MEMBER {
            get {
                return ResourceManager.GetString("STR_CREATE_MEMBER", resourceCulture);
            }
        }
        
        public static string STR_CREATE_MEMBER_TITLE {
            get {
                return ResourceManager.GetString("STR_CREATE_MEMBER_TITLE", resourceCulture);
            }
        }
        
        public static string STR_CREATE_NEW {
            get {
                return ResourceManager.GetString("STR_CREATE_NEW", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CREATE_NEW_FILTER and STR_CREATE_NEW_FILTER_SUCCESS are independent keys. The longer
        /// key is not produced from the shorter one.
        /// </summary>
        public static string STR_CREATE_NEW_FILTER {
            get {
                return ResourceManager.GetString("STR_CREATE_NEW_FILTER", resourceCulture);
            }
        }
        
        public static string STR_CREATE_NEW_FILTER_SUCCESS {
            get {
                return ResourceManager.GetString("STR_CREATE_NEW_FILTER_SUCCESS", resourceCulture);
            }
        }
        
        public static string STR_CREATE_NEW_LOOKUP_MAPPING {
            get {
                return ResourceManager.GetString("STR_CREATE_NEW_LOOKUP_MAPPING", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CREATE_NEW_PROCESS_PROFILE and STR_CREATE_NEW_PROFILE below are separate keys that
        /// differ by the inserted PROCESS segment.
        /// </summary>
        public static string STR_CREATE_NEW_PROCESS_PROFILE {
            get {
                return ResourceManager.GetString("STR_CREATE_NEW_PROCESS_PROFILE", resourceCulture);
            }
        }
        
        public static string STR_CREATE_NEW_PROFILE {
            get {
                return ResourceManager.GetString("STR_CREATE_NEW_PROFILE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CREATE_NEW_SR_INST_SUCCESS uses INST, while STR_CREATE_SR_INSTANCE further down uses
        /// INSTANCE. The two literals are not interchangeable.
        /// </summary>
        public static string STR_CREATE_NEW_SR_INST_SUCCESS {
            get {
                return ResourceManager.GetString("STR_CREATE_NEW_SR_INST_SUCCESS", resourceCulture);
            }
        }
        
        public static string STR_CREATE_PASSWORD {
            get {
                return ResourceManager.GetString("STR_CREATE_PASSWORD", resourceCulture);
            }
        }
        
        public static string STR_CREATE_PASSWORD_DESC {
            get {
                return ResourceManager.GetString("STR_CREATE_PASSWORD_DESC", resourceCulture);
            }
        }
        
        public static string STR_CREATE_PROCESS {
            get {
                return ResourceManager.GetString("STR_CREATE_PROCESS", resourceCulture);
            }
        }
        
        public static string STR_CREATE_REPORT {
            get {
                return ResourceManager.GetString("STR_CREATE_REPORT", resourceCulture);
            }
        }
        
        public static string STR_CREATE_SCHEDULED_REPORT {
            get {
                return ResourceManager.GetString("STR_CREATE_SCHEDULED_REPORT", resourceCulture);
            }
        }
        
        public static string STR_CREATE_SIGNAL {
            get {
                return ResourceManager.GetString("STR_CREATE_SIGNAL", resourceCulture);
            }
        }
        
        public static string STR_CREATE_SR_INSTANCE {
            get {
                return ResourceManager.GetString("STR_CREATE_SR_INSTANCE", resourceCulture);
            }
        }
        
        public static string STR_CREATE_TEAM {
            get {
                return ResourceManager.GetString("STR_CREATE_TEAM", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CREATE_TEAM_ROLE, STR_CREATE_TEAM_ROLE_SUCCESS and STR_CREATE_TEAM_ROLE_TITLE are
        /// three lookups that share only a prefix. Each can be present or absent for a culture on
        /// its own.
        /// </summary>
        public static string STR_CREATE_TEAM_ROLE {
            get {
                return ResourceManager.GetString("STR_CREATE_TEAM_ROLE", resourceCulture);
            }
        }
        
        public static string STR_CREATE_TEAM_ROLE_SUCCESS {
            get {
                return ResourceManager.GetString("STR_CREATE_TEAM_ROLE_SUCCESS", resourceCulture);
            }
        }
        
        public static string STR_CREATE_TEAM_ROLE_TITLE {
            get {
                return ResourceManager.GetString("STR_CREATE_TEAM_ROLE_TITLE", resourceCulture);
            }
        }
        
        public static string STR_CREATE_TEAM_TITLE {
            get {
                return ResourceManager.GetString("STR_CREATE_TEAM_TITLE", resourceCulture);
            }
        }
        
        public static string STR_CREATED_BY {
            get {
                return ResourceManager.GetString("STR_CREATED_BY", resourceCulture);
            }
        }
        
        public static string STR_CREATED_FROM_FILE {
            get {
                return ResourceManager.GetString("STR_CREATED_FROM_FILE", resourceCulture);
            }
        }
        
        public static string STR_CREATED_LONG {
            get {
                return ResourceManager.GetString("STR_CREATED_LONG", resourceCulture);
            }
        }
        
        public static string STR_CREATION_DATE {
            get {
                return ResourceManager.GetString("STR_CREATION_DATE", resourceCulture);
            }
        }
        
        public static string STR_CREATION_ROLLBACK_EXCEPTION {
            get {
                return ResourceManager.GetString("STR_CREATION_ROLLBACK_EXCEPTION", resourceCulture);
            }
        }
        
        public static string STR_CREATOR {
            get {
                return ResourceManager.GetString("STR_CREATOR", resourceCulture);
            }
        }
        
        public static string STR_CRITERION_FIELD {
            get {
                return ResourceManager.GetString("STR_CRITERION_FIELD", resourceCulture);
            }
        }
        
        public static string STR_CRITERION_OPERATOR {
            get {
                return ResourceManager.GetString("STR_CRITERION_OPERATOR", resourceCulture);
            }
        }
        
        public static string STR_CRITERION_VALUE {
            get {
                return ResourceManager.GetString("STR_CRITERION_VALUE", resourceCulture);
            }
        }
        
        public static string STR_CRITICAL {
            get {
                return ResourceManager.GetString("STR_CRITICAL", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CS_ARCHIVED and STR_CS_SYNC sort before STR_CSRF_OPTION because '_' precedes letters
        /// in this listing. The order carries no meaning at runtime.
        /// </summary>
        public static string STR_CS_ARCHIVED {
            get {
                return ResourceManager.GetString("STR_CS_ARCHIVED", resourceCulture);
            }
        }
        
        public static string STR_CS_SYNC {
            get {
                return ResourceManager.GetString("STR_CS_SYNC", resourceCulture);
            }
        }
        
        public static string STR_CSRF_OPTION {
            get {
                return ResourceManager.GetString("STR_CSRF_OPTION", resourceCulture);
            }
        }
        
        public static string STR_CSRF_PREVENTION_SECTION {
            get {
                return ResourceManager.GetString("STR_CSRF_PREVENTION_SECTION", resourceCulture);
            }
        }
        
        public static string STR_CSS {
            get {
                return ResourceManager.GetString("STR_CSS", resourceCulture);
            }
        }
        
        public static string STR_CSS_CLASSNAME {
            get {
                return ResourceManager.GetString("STR_CSS_CLASSNAME", resourceCulture);
            }
        }
        
        public static string STR_CUR_NAME {
            get {
                return ResourceManager.GetString("STR_CUR_NAME", resourceCulture);
            }
        }
        
        public static string STR_CUR_VALUE {
            get {
                return ResourceManager.GetString("STR_CUR_VALUE", resourceCulture);
            }
        }
        
        public static string STR_CURRENCY_CONFIG_HELP {
            get {
                return ResourceManager.GetString("STR_CURRENCY_CONFIG_HELP", resourceCulture);
            }
        }
        
        public static string STR_CURRENCY_DISPLAY {
            get {
                return ResourceManager.GetString("STR_CURRENCY_DISPLAY", resourceCulture);
            }
        }
        
        public static string STR_CURRENCY_FORMAT {
            get {
                return ResourceManager.GetString("STR_CURRENCY_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns stored text for STR_CURRENT_DATE, not a date. The same holds for
        /// STR_CURRENT_DATETIME and STR_CURRENT_TIME, none of which read the clock.
        /// </summary>
        public static string STR_CURRENT_DATE {
            get {
                return ResourceManager.GetString("STR_CURRENT_DATE", resourceCulture);
            }
        }
        
        public static string STR_CURRENT_DATETIME {
            get {
                return ResourceManager.GetString("STR_CURRENT_DATETIME", resourceCulture);
            }
        }
        
        public static string STR_CURRENT_EMAIL {
            get {
                return ResourceManager.GetString("STR_CURRENT_EMAIL", resourceCulture);
            }
        }
        
        public static string STR_CURRENT_INSTANCES {
            get {
                return ResourceManager.GetString("STR_CURRENT_INSTANCES", resourceCulture);
            }
        }
        
        public static string STR_CURRENT_LOCATION {
            get {
                return ResourceManager.GetString("STR_CURRENT_LOCATION", resourceCulture);
            }
        }
        
        public static string STR_CURRENT_PENDING_TASKS {
            get {
                return ResourceManager.GetString("STR_CURRENT_PENDING_TASKS", resourceCulture);
            }
        }
        
        public static string STR_CURRENT_PWD {
            get {
                return ResourceManager.GetString("STR_CURRENT_PWD", resourceCulture);
            }
        }
        
        public static string STR_CURRENT_STAGE {
            get {
                return ResourceManager.GetString("STR_CURRENT_STAGE", resourceCulture);
            }
        }
        
        public static string STR_CURRENT_STEP_START_DATE {
            get {
                return ResourceManager.GetString("STR_CURRENT_STEP_START_DATE", resourceCulture);
            }
        }
        
        public static string STR_CURRENT_TASK_DUE_DATE {
            get {
                return ResourceManager.GetString("STR_CURRENT_TASK_DUE_DATE", resourceCulture);
            }
        }
        
        public static string STR_CURRENT_TASK_PRIORITY {
            get {
                return ResourceManager.GetString("STR_CURRENT_TASK_PRIORITY", resourceCulture);
            }
        }
        
        public static string STR_CURRENT_TASKS {
            get {
                return ResourceManager.GetString("STR_CURRENT_TASKS", resourceCulture);
            }
        }
        
        public static string STR_CURRENT_TEAM {
            get {
                return ResourceManager.GetString("STR_CURRENT_TEAM", resourceCulture);
            }
        }
        
        public static string STR_CURRENT_TIME {
            get {
                return ResourceManager.GetString("STR_CURRENT_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CURRENT_USER and STR_CURRENT_USER_EMAIL return resource text. Neither consults any
        /// user or session; their only input is resourceCulture.
        /// </summary>
        public static string STR_CURRENT_USER {
            get {
                return ResourceManager.GetString("STR_CURRENT_USER", resourceCulture);
            }
        }
        
        public static string STR_CURRENT_USER_EMAIL {
            get {
                return ResourceManager.GetString("STR_CURRENT_USER_EMAIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CURRENTLY_ASSIGNED_TO follows STR_CURRENT_USER_EMAIL because "CURRENT_" sorts before
        /// "CURRENTL" when '_' precedes letters.
        /// </summary>
        public static string STR_CURRENTLY_ASSIGNED_TO {
            get {
                return ResourceManager.GetString("STR_CURRENTLY_ASSIGNED_TO", resourceCulture);
            }
        }
        
        public static string STR_CURRENTLY_RUNNING {
            get {
                return ResourceManager.GetString("STR_CURRENTLY_RUNNING", resourceCulture);
            }
        }
        
        public static string STR_CURRENTLY_RUNNING_STAGE {
            get {
                return ResourceManager.GetString("STR_CURRENTLY_RUNNING_STAGE", resourceCulture);
            }
        }
        
        public static string STR_CURRENTLY_RUNNING_STEP {
            get {
                return ResourceManager.GetString("STR_CURRENTLY_RUNNING_STEP", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CURRENTSTEP_ID and STR_CURRENTSTEP_NAME have no underscore after CURRENT. They are
        /// distinct from the STR_CURRENTLY_RUNNING_STEP key above.
        /// </summary>
        public static string STR_CURRENTSTEP_ID {
            get {
                return ResourceManager.GetString("STR_CURRENTSTEP_ID", resourceCulture);
            }
        }
        
        public static string STR_CURRENTSTEP_NAME {
            get {
                return ResourceManager.GetString("STR_CURRENTSTEP_NAME", resourceCulture);
            }
        }
        
        public static string STR_CUSTOM {
            get {
                return ResourceManager.GetString("STR_CUSTOM", resourceCulture);
            }
        }
        
        public static string STR_CUSTOM_BP_TEMPLATE {
            get {
                return ResourceManager.GetString("STR_CUSTOM_BP_TEMPLATE", resourceCulture);
            }
        }
        
        public static string STR_CUSTOM_DATE {
            get {
                return ResourceManager.GetString("STR_CUSTOM_DATE", resourceCulture);
            }
        }
        
        public static string STR_CUSTOM_DATE_RANGE {
            get {
                return ResourceManager.GetString("STR_CUSTOM_DATE_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_CUSTOM_ERROR keys from here to STR_CUSTOM_ERROR_NAME_PLACEHOLDER are independent
        /// lookups. Created, deleted and edited each have their own entry.
        /// </summary>
        public static string STR_CUSTOM_ERROR {
            get {
                return ResourceManager.GetString("STR_CUSTOM_ERROR", resourceCulture);
            }
        }
        
        public static string STR_CUSTOM_ERROR_CREATED {
            get {
                return ResourceManager.GetString("STR_CUSTOM_ERROR_CREATED", resourceCulture);
            }
        }
        
        public static string STR_CUSTOM_ERROR_DELETED {
            get {
                return ResourceManager.GetString("STR_CUSTOM_ERROR_DELETED", resourceCulture);
            }
        }
        
        public static string STR_CUSTOM_ERROR_EDITED {
            get {
                return ResourceManager.GetString("STR_CUSTOM_ERROR_EDITED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns whatever text is stored under STR_CUSTOM_ERROR_FIELD_LABEL_TOKEN
        /// unchanged. Any replacement of tokens in it would have to happen in the code that reads
        /// it.
        /// </summary>
        public static string STR_CUSTOM_ERROR_FIELD_LABEL_TOKEN {
            get {
                return ResourceManager.GetString("STR_CUSTOM_ERROR_FIELD_LABEL_TOKEN", resourceCulture);
            }
        }
        
        public static string STR_CUSTOM_ERROR_NAME_LABEL {
            get {
                return ResourceManager.GetString("STR_CUSTOM_ERROR_NAME_LABEL", resourceCulture);
            }
        }
        
        public static string STR_CUSTOM_ERROR_NAME_PLACEHOLDER {
            get {
                return ResourceManager.GetString("STR_CUSTOM_ERROR_NAME_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string STR_CUSTOM_FOR_DATE {
            get {
                return ResourceManager.GetString("STR_CUSTOM_FOR_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CUSTOM_PROCESS_VALIDATION_UPDATE is the last key in this run, matching the end of
        /// the range in the file name. It resolves like every other property here: a single
        /// GetString call with resourceCulture.
        /// </summary>
        public static string STR_CUSTOM_PROCESS_VALIDATION_UPDATE {
            get {
                return ResourceManager.GetString("STR_CUSTOM_PROCESS_VALIDATION_UPDATE", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
