namespace FormsResource.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string ERR_VALIDATE_STL_NO_STEP {
            get {
                return ResourceManager.GetString("ERR_VALIDATE_STL_NO_STEP", resourceCulture);
            }
        }
        
        public static string ERR_VALIDATE_TIME_FAILED {
            get {
                return ResourceManager.GetString("ERR_VALIDATE_TIME_FAILED", resourceCulture);
            }
        }
        
        public static string ERR_VALIDATION_FORMS_PARSE_UNEXPECTED_ERROR {
            get {
                return ResourceManager.GetString("ERR_VALIDATION_FORMS_PARSE_UNEXPECTED_ERROR", resourceCulture);
            }
        }
        
        public static string ERR_VALIDATION_VALIDATE_COLLECTION_UNEXPECTED_ERROR {
            get {
                return ResourceManager.GetString("ERR_VALIDATION_VALIDATE_COLLECTION_UNEXPECTED_ERROR", resourceCulture);
            }
        }
        
        public static string ERR_VALIDATION_VALIDATE_FIELD_UNEXPECTED_ERROR {
            get {
                return ResourceManager.GetString("ERR_VALIDATION_VALIDATE_FIELD_UNEXPECTED_ERROR", resourceCulture);
            }
        }
        
        public static string ERR_VALIDTIME_FAILED {
            get {
                return ResourceManager.GetString("ERR_VALIDTIME_FAILED", resourceCulture);
            }
        }
        
        public static string ERR_VALUE_GREATER_THAN_MAX {
            get {
                return ResourceManager.GetString("ERR_VALUE_GREATER_THAN_MAX", resourceCulture);
            }
        }
        
        public static string ERR_VALUE_INVALID_SIGNATURE {
            get {
                return ResourceManager.GetString("ERR_VALUE_INVALID_SIGNATURE", resourceCulture);
            }
        }
        
        public static string ERR_VALUE_LESS_THAN_MIN {
            get {
                return ResourceManager.GetString("ERR_VALUE_LESS_THAN_MIN", resourceCulture);
            }
        }
        
        public static string ERR_VARIABLE_VALUE_UPDATE_FAILED {
            get {
                return ResourceManager.GetString("ERR_VARIABLE_VALUE_UPDATE_FAILED", resourceCulture);
            }
        }
        
        public static string ERR_VIEW_DUPLICATE_NAME {
            get {
                return ResourceManager.GetString("ERR_VIEW_DUPLICATE_NAME", resourceCulture);
            }
        }
        
        public static string ERR_VIEW_NAME_EMPTY {
            get {
                return ResourceManager.GetString("ERR_VIEW_NAME_EMPTY", resourceCulture);
            }
        }
        
        public static string ERR_VIEW_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERR_VIEW_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERR_WA_UNABLE_TO_AUTH_TOSQL {
            get {
                return ResourceManager.GetString("ERR_WA_UNABLE_TO_AUTH_TOSQL", resourceCulture);
            }
        }
        
        public static string ERR_WEBHOOK_TRACKING_INFO {
            get {
                return ResourceManager.GetString("ERR_WEBHOOK_TRACKING_INFO", resourceCulture);
            }
        }
        
        public static string ERR_WEBHOOK_URL_NOT_PROVIDED {
            get {
                return ResourceManager.GetString("ERR_WEBHOOK_URL_NOT_PROVIDED", resourceCulture);
            }
        }
        
        public static string ERR_WF_EXECUTION_ERROR {
            get {
                return ResourceManager.GetString("ERR_WF_EXECUTION_ERROR", resourceCulture);
            }
        }
        
        public static string ERR_WF_FAILED_TO_CREATE_SUBMISSION {
            get {
                return ResourceManager.GetString("ERR_WF_FAILED_TO_CREATE_SUBMISSION", resourceCulture);
            }
        }
        
        public static string ERR_WF_NAME_NOT_PROVIDED {
            get {
                return ResourceManager.GetString("ERR_WF_NAME_NOT_PROVIDED", resourceCulture);
            }
        }
        
        public static string ERR_WF_NOT_CONFIGURED {
            get {
                return ResourceManager.GetString("ERR_WF_NOT_CONFIGURED", resourceCulture);
            }
        }
        
        public static string ERR_WF_SERVER_API_FAULT {
            get {
                return ResourceManager.GetString("ERR_WF_SERVER_API_FAULT", resourceCulture);
            }
        }
        
        public static string ERR_WF_SERVER_NOT_ACCESSIBLE {
            get {
                return ResourceManager.GetString("ERR_WF_SERVER_NOT_ACCESSIBLE", resourceCulture);
            }
        }
        
        public static string ERR_WF_SERVER_NOT_PROVIDED {
            get {
                return ResourceManager.GetString("ERR_WF_SERVER_NOT_PROVIDED", resourceCulture);
            }
        }
        
        public static string ERR_WKHTMLHASNOSIZE {
            get {
                return ResourceManager.GetString("ERR_WKHTMLHASNOSIZE", resourceCulture);
            }
        }
        
        public static string ERR_WORKER_INSATNCE_NOT_FOUND_BY_RESUME_ID {
            get {
                return ResourceManager.GetString("ERR_WORKER_INSATNCE_NOT_FOUND_BY_RESUME_ID", resourceCulture);
            }
        }
        
        public static string ERR_WORKER_INSATNCE_TO_RESUME_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERR_WORKER_INSATNCE_TO_RESUME_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERR_WORKER_INSTANCE_ID_SHALL_NOT_BE_ZERO {
            get {
                return ResourceManager.GetString("ERR_WORKER_INSTANCE_ID_SHALL_NOT_BE_ZERO", resourceCulture);
            }
        }
        
        public static string ERR_WORKER_INSTANCE_NOT_SUSPENDED {
            get {
                return ResourceManager.GetString("ERR_WORKER_INSTANCE_NOT_SUSPENDED", resourceCulture);
            }
        }
        
        public static string ERR_WORKFLOW_MAPPING {
            get {
                return ResourceManager.GetString("ERR_WORKFLOW_MAPPING", resourceCulture);
            }
        }
        
        public static string ERR_XPATH_SYNTAX {
            get {
                return ResourceManager.GetString("ERR_XPATH_SYNTAX", resourceCulture);
            }
        }
        
        public static string ERROR_AUDIT_TRAIL_TEMP_LOG_MIGRATION_FAILED {
            get {
                return ResourceManager.GetString("ERROR_AUDIT_TRAIL_TEMP_LOG_MIGRATION_FAILED", resourceCulture);
            }
        }
        
        public static string EXP_CHECKBOX_DETAILS {
            get {
                return ResourceManager.GetString("EXP_CHECKBOX_DETAILS", resourceCulture);
            }
        }
        
        public static string EXP_CHOOSE_TYPE {
            get {
                return ResourceManager.GetString("EXP_CHOOSE_TYPE", resourceCulture);
            }
        }
        
        public static string EXP_DOWNLOAD_CSV {
            get {
                return ResourceManager.GetString("EXP_DOWNLOAD_CSV", resourceCulture);
            }
        }
        
        public static string EXP_DOWNLOAD_EXCEL {
            get {
                return ResourceManager.GetString("EXP_DOWNLOAD_EXCEL", resourceCulture);
            }
        }
        
        public static string EXP_DOWNLOAD_FILE {
            get {
                return ResourceManager.GetString("EXP_DOWNLOAD_FILE", resourceCulture);
            }
        }
        
        public static string EXP_DOWNLOAD_IMAGE {
            get {
                return ResourceManager.GetString("EXP_DOWNLOAD_IMAGE", resourceCulture);
            }
        }
        
        public static string EXP_EMAIL {
            get {
                return ResourceManager.GetString("EXP_EMAIL", resourceCulture);
            }
        }
        
        public static string EXP_EMAIL_RESULTS {
            get {
                return ResourceManager.GetString("EXP_EMAIL_RESULTS", resourceCulture);
            }
        }
        
        public static string EXP_EXPORT_ALL {
            get {
                return ResourceManager.GetString("EXP_EXPORT_ALL", resourceCulture);
            }
        }
        
        public static string EXP_FILE_TYPE {
            get {
                return ResourceManager.GetString("EXP_FILE_TYPE", resourceCulture);
            }
        }
        
        public static string EXP_OPT_INSTANCES {
            get {
                return ResourceManager.GetString("EXP_OPT_INSTANCES", resourceCulture);
            }
        }
        
        public static string EXP_OPT_REPORTS {
            get {
                return ResourceManager.GetString("EXP_OPT_REPORTS", resourceCulture);
            }
        }
        
        public static string EXP_OPT_SNAPSHOT {
            get {
                return ResourceManager.GetString("EXP_OPT_SNAPSHOT", resourceCulture);
            }
        }
        
        public static string EXP_OPT_TASKS {
            get {
                return ResourceManager.GetString("EXP_OPT_TASKS", resourceCulture);
            }
        }
        
        public static string EXP_OPTIONS {
            get {
                return ResourceManager.GetString("EXP_OPTIONS", resourceCulture);
            }
        }
        
        public static string LFDS_FAILED_PARTICIPANTS_NOTIFICATION {
            get {
                return ResourceManager.GetString("LFDS_FAILED_PARTICIPANTS_NOTIFICATION", resourceCulture);
            }
        }
        
        public static string LFDS_MIGRATION_STATUS {
            get {
                return ResourceManager.GetString("LFDS_MIGRATION_STATUS", resourceCulture);
            }
        }
        
        public static string LFDS_MIGRATION_SUCCESS {
            get {
                return ResourceManager.GetString("LFDS_MIGRATION_SUCCESS", resourceCulture);
            }
        }
        
        public static string LFDS_WINDOWS_LOGIN_NOTICE {
            get {
                return ResourceManager.GetString("LFDS_WINDOWS_LOGIN_NOTICE", resourceCulture);
            }
        }
        
        public static string MCE_HTML {
            get {
                return ResourceManager.GetString("MCE_HTML", resourceCulture);
            }
        }
        
        public static string MCE_VISUAL {
            get {
                return ResourceManager.GetString("MCE_VISUAL", resourceCulture);
            }
        }
        
        public static string ONE_OR_MORE_FILES_NOT_VALID {
            get {
                return ResourceManager.GetString("ONE_OR_MORE_FILES_NOT_VALID", resourceCulture);
            }
        }
        
        public static string PAYMENT_AUTHORIZED {
            get {
                return ResourceManager.GetString("PAYMENT_AUTHORIZED", resourceCulture);
            }
        }
        
        public static string PAYMENT_AUTHORIZED_PENDING_CAPTURE {
            get {
                return ResourceManager.GetString("PAYMENT_AUTHORIZED_PENDING_CAPTURE", resourceCulture);
            }
        }
        
        public static string PAYMENT_AUTHORIZING {
            get {
                return ResourceManager.GetString("PAYMENT_AUTHORIZING", resourceCulture);
            }
        }
        
        public static string PAYMENT_FREEPAYMENT {
            get {
                return ResourceManager.GetString("PAYMENT_FREEPAYMENT", resourceCulture);
            }
        }
        
        public static string PAYMENT_SETTLED {
            get {
                return ResourceManager.GetString("PAYMENT_SETTLED", resourceCulture);
            }
        }
        
        public static string PAYMENT_SETTLEMENT_CONFIRMED {
            get {
                return ResourceManager.GetString("PAYMENT_SETTLEMENT_CONFIRMED", resourceCulture);
            }
        }
        
        public static string PAYMENT_SETTLEMENT_PENDING {
            get {
                return ResourceManager.GetString("PAYMENT_SETTLEMENT_PENDING", resourceCulture);
            }
        }
        
        public static string PAYMENT_SETTLING {
            get {
                return ResourceManager.GetString("PAYMENT_SETTLING", resourceCulture);
            }
        }
        
        public static string PAYMENT_SUBMITTED_FOR_SETTLEMENT {
            get {
                return ResourceManager.GetString("PAYMENT_SUBMITTED_FOR_SETTLEMENT", resourceCulture);
            }
        }
        
        public static string SRT_DESIGNER {
            get {
                return ResourceManager.GetString("SRT_DESIGNER", resourceCulture);
            }
        }
        
        public static string STL_VALIDATE_STL_FT {
            get {
                return ResourceManager.GetString("STL_VALIDATE_STL_FT", resourceCulture);
            }
        }
        
        public static string STL_VALIDATE_STL_INVALID_DOCRELATION {
            get {
                return ResourceManager.GetString("STL_VALIDATE_STL_INVALID_DOCRELATION", resourceCulture);
            }
        }
        
        public static string STL_VALIDATE_STL_INVALID_VOLUME {
            get {
                return ResourceManager.GetString("STL_VALIDATE_STL_INVALID_VOLUME", resourceCulture);
            }
        }
        
        public static string STL_VALIDATE_STL_MTT {
            get {
                return ResourceManager.GetString("STL_VALIDATE_STL_MTT", resourceCulture);
            }
        }
        
        public static string STL_VALIDATE_STL_NO_FOLDER_PATH {
            get {
                return ResourceManager.GetString("STL_VALIDATE_STL_NO_FOLDER_PATH", resourceCulture);
            }
        }
        
        public static string STL_VALIDATE_STL_NO_FOLDER_PATH_SHORT {
            get {
                return ResourceManager.GetString("STL_VALIDATE_STL_NO_FOLDER_PATH_SHORT", resourceCulture);
            }
        }
        
        public static string STR__TZ_CENTRAL_EUROPE_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR__TZ_CENTRAL_EUROPE_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_1_COLUMNS {
            get {
                return ResourceManager.GetString("STR_1_COLUMNS", resourceCulture);
            }
        }
        
        public static string STR_100_PER_CENT_STACKED {
            get {
                return ResourceManager.GetString("STR_100_PER_CENT_STACKED", resourceCulture);
            }
        }
        
        public static string STR_1000_CHARS {
            get {
                return ResourceManager.GetString("STR_1000_CHARS", resourceCulture);
            }
        }
        
        public static string STR_2_COLUMNS {
            get {
                return ResourceManager.GetString("STR_2_COLUMNS", resourceCulture);
            }
        }
        
        public static string STR_3_COLUMNS {
            get {
                return ResourceManager.GetString("STR_3_COLUMNS", resourceCulture);
            }
        }
        
        public static string STR_4_COLUMNS {
            get {
                return ResourceManager.GetString("STR_4_COLUMNS", resourceCulture);
            }
        }
        
        public static string STR_404_PAGENOTFOUND {
            get {
                return ResourceManager.GetString("STR_404_PAGENOTFOUND", resourceCulture);
            }
        }
        
        public static string STR_ABOUT {
            get {
                return ResourceManager.GetString("STR_ABOUT", resourceCulture);
            }
        }
        
        public static string STR_ABOUT_BASIC {
            get {
                return ResourceManager.GetString("STR_ABOUT_BASIC", resourceCulture);
            }
        }
        
        public static string STR_ABOUT_PROFESSIONAL {
            get {
                return ResourceManager.GetString("STR_ABOUT_PROFESSIONAL", resourceCulture);
            }
        }
        
        public static string STR_ABOVE {
            get {
                return ResourceManager.GetString("STR_ABOVE", resourceCulture);
            }
        }
        
        public static string STR_ACCESS_ID {
            get {
                return ResourceManager.GetString("STR_ACCESS_ID", resourceCulture);
            }
        }
        
        public static string STR_ACCESS_RIGHTS {
            get {
                return ResourceManager.GetString("STR_ACCESS_RIGHTS", resourceCulture);
            }
        }
        
        public static string STR_ACCESS_RIGHTS_PROC {
            get {
                return ResourceManager.GetString("STR_ACCESS_RIGHTS_PROC", resourceCulture);
            }
        }
        
        public static string STR_ACCESS_RIGHTS_TABLE_CAPTION {
            get {
                return ResourceManager.GetString("STR_ACCESS_RIGHTS_TABLE_CAPTION", resourceCulture);
            }
        }
        
        public static string STR_ACCESS_RIGHTS_TABLE_SUMMARY {
            get {
                return ResourceManager.GetString("STR_ACCESS_RIGHTS_TABLE_SUMMARY", resourceCulture);
            }
        }
        
        public static string STR_ACCESS_TYPE {
            get {
                return ResourceManager.GetString("STR_ACCESS_TYPE", resourceCulture);
            }
        }
        
        public static string STR_ACCOUNT {
            get {
                return ResourceManager.GetString("STR_ACCOUNT", resourceCulture);
            }
        }
        
        public static string STR_ACCOUNT_CREATION_UNSUCCESSFUL {
            get {
                return ResourceManager.GetString("STR_ACCOUNT_CREATION_UNSUCCESSFUL", resourceCulture);
            }
        }
        
        public static string STR_ACCOUNT_NAME_MUST_UNIQUE {
            get {
                return ResourceManager.GetString("STR_ACCOUNT_NAME_MUST_UNIQUE", resourceCulture);
            }
        }
        
        public static string STR_ACCOUNT_NOT_MANAGE_USER {
            get {
                return ResourceManager.GetString("STR_ACCOUNT_NOT_MANAGE_USER", resourceCulture);
            }
        }
        
        public static string STR_ACCOUNT_NOT_READWRITE_NAMED_USER {
            get {
                return ResourceManager.GetString("STR_ACCOUNT_NOT_READWRITE_NAMED_USER", resourceCulture);
            }
        }
        
        public static string STR_ACTION {
            get {
                return ResourceManager.GetString("STR_ACTION", resourceCulture);
            }
        }
        
        public static string STR_ACTION_BUTTON_CLASS {
            get {
                return ResourceManager.GetString("STR_ACTION_BUTTON_CLASS", resourceCulture);
            }
        }
        
        public static string STR_ACTION_BUTTON_LABEL {
            get {
                return ResourceManager.GetString("STR_ACTION_BUTTON_LABEL", resourceCulture);
            }
        }
        
        public static string STR_ACTION_HEADER {
            get {
                return ResourceManager.GetString("STR_ACTION_HEADER", resourceCulture);
            }
        }
        
        public static string STR_ACTION_HISTORY {
            get {
                return ResourceManager.GetString("STR_ACTION_HISTORY", resourceCulture);
            }
        }
        
        public static string STR_ACTION_HISTORY_ACCESS_RIGHT {
            get {
                return ResourceManager.GetString("STR_ACTION_HISTORY_ACCESS_RIGHT", resourceCulture);
            }
        }
        
        public static string STR_ACTION_HISTORY_AFTER_THE_FORM {
            get {
                return ResourceManager.GetString("STR_ACTION_HISTORY_AFTER_THE_FORM", resourceCulture);
            }
        }
        
        public static string STR_ACTION_HISTORY_AS_SEPARATE_DOC {
            get {
                return ResourceManager.GetString("STR_ACTION_HISTORY_AS_SEPARATE_DOC", resourceCulture);
            }
        }
        
        public static string STR_ACTION_HISTORY_BEFORE_THE_FORM {
            get {
                return ResourceManager.GetString("STR_ACTION_HISTORY_BEFORE_THE_FORM", resourceCulture);
            }
        }
        
        public static string STR_ACTION_HISTORY_EXCEED_MSG {
            get {
                return ResourceManager.GetString("STR_ACTION_HISTORY_EXCEED_MSG", resourceCulture);
            }
        }
        
        public static string STR_ACTION_HISTORY_FILE {
            get {
                return ResourceManager.GetString("STR_ACTION_HISTORY_FILE", resourceCulture);
            }
        }
        
        public static string STR_ACTION_HISTORY_LIMIT_IN_EMAIL_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_ACTION_HISTORY_LIMIT_IN_EMAIL_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_ACTION_HISTORY_LOCATION {
            get {
                return ResourceManager.GetString("STR_ACTION_HISTORY_LOCATION", resourceCulture);
            }
        }
        
        public static string STR_ACTION_HISTORY_NAME {
            get {
                return ResourceManager.GetString("STR_ACTION_HISTORY_NAME", resourceCulture);
            }
        }
        
        public static string STR_ACTION_HISTORY_SECTION_TITLE {
            get {
                return ResourceManager.GetString("STR_ACTION_HISTORY_SECTION_TITLE", resourceCulture);
            }
        }
        
        public static string STR_ACTION_NOTIFICATION {
            get {
                return ResourceManager.GetString("STR_ACTION_NOTIFICATION", resourceCulture);
            }
        }
        
        public static string STR_ACTION_NOTIFICATION_DESC {
            get {
                return ResourceManager.GetString("STR_ACTION_NOTIFICATION_DESC", resourceCulture);
            }
        }
        
        public static string STR_ACTIVATION_CHANGE {
            get {
                return ResourceManager.GetString("STR_ACTIVATION_CHANGE", resourceCulture);
            }
        }
        
        public static string STR_ACTIVE_DIRECTORY_ACCOUNT_NAME {
            get {
                return ResourceManager.GetString("STR_ACTIVE_DIRECTORY_ACCOUNT_NAME", resourceCulture);
            }
        }
        
        public static string STR_ACTIVE_SESSION_DETAILS {
            get {
                return ResourceManager.GetString("STR_ACTIVE_SESSION_DETAILS", resourceCulture);
            }
        }
        
        public static string STR_ACTIVE_TASK_CLAIMED_AWAY_ASSIGNED_NOTICE {
            get {
                return ResourceManager.GetString("STR_ACTIVE_TASK_CLAIMED_AWAY_ASSIGNED_NOTICE", resourceCulture);
            }
        }
        
        public static string STR_ACTIVE_WITH_SUSPENDED {
            get {
                return ResourceManager.GetString("STR_ACTIVE_WITH_SUSPENDED", resourceCulture);
            }
        }
        
        public static string STR_AD_DOMAIN_ALREADY_ADDED {
            get {
                return ResourceManager.GetString("STR_AD_DOMAIN_ALREADY_ADDED", resourceCulture);
            }
        }
        
        public static string STR_ADD {
            get {
                return ResourceManager.GetString("STR_ADD", resourceCulture);
            }
        }
        
        public static string STR_ADD_A_FILTER {
            get {
                return ResourceManager.GetString("STR_ADD_A_FILTER", resourceCulture);
            }
        }
        
        public static string STR_ADD_A_PROCESS {
            get {
                return ResourceManager.GetString("STR_ADD_A_PROCESS", resourceCulture);
            }
        }
        
        public static string STR_ADD_ACTION {
            get {
                return ResourceManager.GetString("STR_ADD_ACTION", resourceCulture);
            }
        }
        
        public static string STR_ADD_ALL_COLUMN {
            get {
                return ResourceManager.GetString("STR_ADD_ALL_COLUMN", resourceCulture);
            }
        }
        
        public static string STR_ADD_ANOTHER_COLUMN {
            get {
                return ResourceManager.GetString("STR_ADD_ANOTHER_COLUMN", resourceCulture);
            }
        }
        
        public static string STR_ADD_ANOTHER_FILTERS {
            get {
                return ResourceManager.GetString("STR_ADD_ANOTHER_FILTERS", resourceCulture);
            }
        }
        
        public static string STR_ADD_AUTHORIZE_DOT_NET {
            get {
                return ResourceManager.GetString("STR_ADD_AUTHORIZE_DOT_NET", resourceCulture);
            }
        }
        
        public static string STR_ADD_BRAINTREE {
            get {
                return ResourceManager.GetString("STR_ADD_BRAINTREE", resourceCulture);
            }
        }
        
        public static string STR_ADD_BUTTON {
            get {
                return ResourceManager.GetString("STR_ADD_BUTTON", resourceCulture);
            }
        }
        
        public static string STR_ADD_COLUMN_FROM_VAR {
            get {
                return ResourceManager.GetString("STR_ADD_COLUMN_FROM_VAR", resourceCulture);
            }
        }
        
        public static string STR_ADD_CONDITION {
            get {
                return ResourceManager.GetString("STR_ADD_CONDITION", resourceCulture);
            }
        }
        
        public static string STR_ADD_FIELD_FROM_VAR {
            get {
                return ResourceManager.GetString("STR_ADD_FIELD_FROM_VAR", resourceCulture);
            }
        }
        
        public static string STR_ADD_FIELDS {
            get {
                return ResourceManager.GetString("STR_ADD_FIELDS", resourceCulture);
            }
        }
        
        public static string STR_ADD_FILTERS {
            get {
                return ResourceManager.GetString("STR_ADD_FILTERS", resourceCulture);
            }
        }
        
        public static string STR_ADD_LOGO {
            get {
                return ResourceManager.GetString("STR_ADD_LOGO", resourceCulture);
            }
        }
        
        public static string STR_ADD_LOOKUP_CONDITION {
            get {
                return ResourceManager.GetString("STR_ADD_LOOKUP_CONDITION", resourceCulture);
            }
        }
        
        public static string STR_ADD_MS_LEFT {
            get {
                return ResourceManager.GetString("STR_ADD_MS_LEFT", resourceCulture);
            }
        }
        
        public static string STR_ADD_MS_RIGHT {
            get {
                return ResourceManager.GetString("STR_ADD_MS_RIGHT", resourceCulture);
            }
        }
        
        public static string STR_ADD_NEW_COLUMN {
            get {
                return ResourceManager.GetString("STR_ADD_NEW_COLUMN", resourceCulture);
            }
        }
        
        public static string STR_ADD_NEW_DN {
            get {
                return ResourceManager.GetString("STR_ADD_NEW_DN", resourceCulture);
            }
        }
        
        public static string STR_ADD_NEW_FILTER_SET {
            get {
                return ResourceManager.GetString("STR_ADD_NEW_FILTER_SET", resourceCulture);
            }
        }
        
        public static string STR_ADD_OPTION {
            get {
                return ResourceManager.GetString("STR_ADD_OPTION", resourceCulture);
            }
        }
        
        public static string STR_ADD_OPTION_NOT_IN_LIST {
            get {
                return ResourceManager.GetString("STR_ADD_OPTION_NOT_IN_LIST", resourceCulture);
            }
        }
        
        public static string STR_ADD_OR_REMOVE_PROCESS {
            get {
                return ResourceManager.GetString("STR_ADD_OR_REMOVE_PROCESS", resourceCulture);
            }
        }
        
        public static string STR_ADD_OTHER {
            get {
                return ResourceManager.GetString("STR_ADD_OTHER", resourceCulture);
            }
        }
        
        public static string STR_ADD_OUTPUT_PARAM {
            get {
                return ResourceManager.GetString("STR_ADD_OUTPUT_PARAM", resourceCulture);
            }
        }
        
        public static string STR_ADD_PARTICIPANT_USER {
            get {
                return ResourceManager.GetString("STR_ADD_PARTICIPANT_USER", resourceCulture);
            }
        }
        
        public static string STR_ADD_PROCESSES {
            get {
                return ResourceManager.GetString("STR_ADD_PROCESSES", resourceCulture);
            }
        }
        
        public static string STR_ADD_REMINDER {
            get {
                return ResourceManager.GetString("STR_ADD_REMINDER", resourceCulture);
            }
        }
        
        public static string STR_ADD_REMOVE_STAR {
            get {
                return ResourceManager.GetString("STR_ADD_REMOVE_STAR", resourceCulture);
            }
        }
        
        public static string STR_ADD_REPOSITORY {
            get {
                return ResourceManager.GetString("STR_ADD_REPOSITORY", resourceCulture);
            }
        }
        
        public static string STR_ADD_ROW {
            get {
                return ResourceManager.GetString("STR_ADD_ROW", resourceCulture);
            }
        }
        
        public static string STR_ADD_RULE_SET {
            get {
                return ResourceManager.GetString("STR_ADD_RULE_SET", resourceCulture);
            }
        }
        
        public static string STR_ADD_SET_LINK {
            get {
                return ResourceManager.GetString("STR_ADD_SET_LINK", resourceCulture);
            }
        }
        
        public static string STR_ADD_SUBFILTER {
            get {
                return ResourceManager.GetString("STR_ADD_SUBFILTER", resourceCulture);
            }
        }
        
        public static string STR_ADD_SUMMARIZE_COLUMNS_CAPITAL_LETTER_FOR_BOTH {
            get {
                return ResourceManager.GetString("STR_ADD_SUMMARIZE_COLUMNS_CAPITAL_LETTER_FOR_BOTH", resourceCulture);
            }
        }
        
        public static string STR_ADD_TEAM {
            get {
                return ResourceManager.GetString("STR_ADD_TEAM", resourceCulture);
            }
        }
        
        public static string STR_ADD_TEAMS {
            get {
                return ResourceManager.GetString("STR_ADD_TEAMS", resourceCulture);
            }
        }
        
        public static string STR_ADD_TO_CUSTOM_THEMES {
            get {
                return ResourceManager.GetString("STR_ADD_TO_CUSTOM_THEMES", resourceCulture);
            }
        }
        
        public static string STR_ADD_TO_TEAM {
            get {
                return ResourceManager.GetString("STR_ADD_TO_TEAM", resourceCulture);
            }
        }
        
        public static string STR_ADD_USER {
            get {
                return ResourceManager.GetString("STR_ADD_USER", resourceCulture);
            }
        }
        
        public static string STR_ADD_USERS {
            get {
                return ResourceManager.GetString("STR_ADD_USERS", resourceCulture);
            }
        }
        
        public static string STR_ADD_VARIABLE {
            get {
                return ResourceManager.GetString("STR_ADD_VARIABLE", resourceCulture);
            }
        }
        
        public static string STR_ADD_VOLUME {
            get {
                return ResourceManager.GetString("STR_ADD_VOLUME", resourceCulture);
            }
        }
        
        public static string STR_ADDITIONAL_OPTIONS {
            get {
                return ResourceManager.GetString("STR_ADDITIONAL_OPTIONS", resourceCulture);
            }
        }
        
        public static string STR_ADDRESS_ONE {
            get {
                return ResourceManager.GetString("STR_ADDRESS_ONE", resourceCulture);
            }
        }
        
        public static string STR_ADDRESS_TWO {
            get {
                return ResourceManager.GetString("STR_ADDRESS_TWO", resourceCulture);
            }
        }
        
        public static string STR_ADDUSER_SENDINVITATIONS {
            get {
                return ResourceManager.GetString("STR_ADDUSER_SENDINVITATIONS", resourceCulture);
            }
        }
        
        public static string STR_ADDVIEW_CHANGE {
            get {
                return ResourceManager.GetString("STR_ADDVIEW_CHANGE", resourceCulture);
            }
        }
        
        public static string STR_ADMIN_LOCK_INFO {
            get {
                return ResourceManager.GetString("STR_ADMIN_LOCK_INFO", resourceCulture);
            }
        }
        
        public static string STR_ADMIN_LOCKS {
            get {
                return ResourceManager.GetString("STR_ADMIN_LOCKS", resourceCulture);
            }
        }
        
        public static string STR_ADMINISTRATION {
            get {
                return ResourceManager.GetString("STR_ADMINISTRATION", resourceCulture);
            }
        }
        
        public static string STR_ADMINISTRATOR {
            get {
                return ResourceManager.GetString("STR_ADMINISTRATOR", resourceCulture);
            }
        }
        
        public static string STR_ADMINS {
            get {
                return ResourceManager.GetString("STR_ADMINS", resourceCulture);
            }
        }
        
        public static string STR_ADVANCED {
            get {
                return ResourceManager.GetString("STR_ADVANCED", resourceCulture);
            }
        }
        
        public static string STR_ADVANCED_FILTER {
            get {
                return ResourceManager.GetString("STR_ADVANCED_FILTER", resourceCulture);
            }
        }
        
        public static string STR_ADVANCED_OPTION_RESTART_REQUIRED {
            get {
                return ResourceManager.GetString("STR_ADVANCED_OPTION_RESTART_REQUIRED", resourceCulture);
            }
        }
        
        public static string STR_ADVANCED_OPTIONS {
            get {
                return ResourceManager.GetString("STR_ADVANCED_OPTIONS", resourceCulture);
            }
        }
        
        public static string STR_ADVANCED_OPTIONS_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_ADVANCED_OPTIONS_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_AFTER {
            get {
                return ResourceManager.GetString("STR_AFTER", resourceCulture);
            }
        }
        
        public static string STR_AFTER_OR_ON {
            get {
                return ResourceManager.GetString("STR_AFTER_OR_ON", resourceCulture);
            }
        }
    }
}
