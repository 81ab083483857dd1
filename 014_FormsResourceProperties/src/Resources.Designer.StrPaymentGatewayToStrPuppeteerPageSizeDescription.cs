/*
 * Exposes a set of read-only static string properties, and each one fetches one resource entry by
 * a fixed key through the shared ResourceManager member. Every lookup passes the shared
 * resourceCulture value, so each read resolves against whatever culture that field holds at the
 * moment of the call. No property keeps state of its own; the only shared inputs are those two
 * members, and they must be usable before the first property is read. Each key literal is spelled
 * exactly like its property name. The entries run in a sort order in which an underscore ranks
 * ahead of letters.
 */
namespace FormsResource.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        /// <summary>
        /// Returns the entry stored under STR_PAYMENT_GATEWAY for resourceCulture. The result is
        /// not checked, trimmed or defaulted, so whatever the lookup yields, including null,
        /// reaches the caller unchanged.
        /// </summary>
        public static string STR_PAYMENT_GATEWAY {
            get {
                // The key is a string literal and is not derived from the property name. Renaming
                // the property therefore leaves the lookup intact, while editing only the literal
                // points the getter at a different, possibly absent, entry.
                return ResourceManager.GetString("STR_PAYMENT_GATEWAY", resourceCulture);
            }
        }
        
        /// <summary>
        /// Shares the STR_PAYMENT_GATEWAY prefix but is a fully separate key. The lookup is given
        /// the whole key text, so if this entry is absent there is no prefix-based fallback to the
        /// bare gateway entry.
        /// </summary>
        public static string STR_PAYMENT_GATEWAY_AUTHORIZEDOTNET {
            get {
                return ResourceManager.GetString("STR_PAYMENT_GATEWAY_AUTHORIZEDOTNET", resourceCulture);
            }
        }
        
        /// <summary>
        /// Independent of the bare STR_PAYMENT_GATEWAY entry: the two getters share only the
        /// manager and the culture, so each key needs its own entry in the resources for every
        /// culture meant to show it.
        /// </summary>
        public static string STR_PAYMENT_GATEWAY_NAME {
            get {
                return ResourceManager.GetString("STR_PAYMENT_GATEWAY_NAME", resourceCulture);
            }
        }
        
        public static string STR_PAYMENT_GATEWAY_PAYPAL {
            get {
                return ResourceManager.GetString("STR_PAYMENT_GATEWAY_PAYPAL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every gateway-specific getter, this one has no branch on any selected gateway.
        /// Choosing which of these entries to show is not done anywhere in this class.
        /// </summary>
        public static string STR_PAYMENT_GATEWAY_STRIPE {
            get {
                return ResourceManager.GetString("STR_PAYMENT_GATEWAY_STRIPE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Comes before STR_PAYMENT_GATEWAYS even though the raw character code of 'S' (0x53) is
        /// lower than that of '_' (0x5F). The list follows a sort in which the underscore ranks
        /// ahead of letters, and that order should be kept when new keys are inserted.
        /// </summary>
        public static string STR_PAYMENT_GATEWAY_TYPE {
            get {
                return ResourceManager.GetString("STR_PAYMENT_GATEWAY_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Differs from STR_PAYMENT_GATEWAY only by its trailing S. The key is matched on its text,
        /// so dropping that letter in the literal would quietly return the singular entry instead
        /// of failing.
        /// </summary>
        public static string STR_PAYMENT_GATEWAYS {
            get {
                return ResourceManager.GetString("STR_PAYMENT_GATEWAYS", resourceCulture);
            }
        }
        
        public static string STR_PAYMENT_HISTORY {
            get {
                return ResourceManager.GetString("STR_PAYMENT_HISTORY", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_PAYMENT_IGNORED and its _ACTION and _INFO variants are three unrelated lookups.
        /// Reading one never loads or checks the others, so each must exist on its own.
        /// </summary>
        public static string STR_PAYMENT_IGNORED {
            get {
                return ResourceManager.GetString("STR_PAYMENT_IGNORED", resourceCulture);
            }
        }
        
        public static string STR_PAYMENT_IGNORED_ACTION {
            get {
                return ResourceManager.GetString("STR_PAYMENT_IGNORED_ACTION", resourceCulture);
            }
        }
        
        public static string STR_PAYMENT_IGNORED_INFO {
            get {
                return ResourceManager.GetString("STR_PAYMENT_IGNORED_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unrelated to STR_PAYMENT_SANDBOX_WARNING further down, despite the shared word. Both
        /// getters always perform their lookup, and neither depends on any sandbox setting or flag.
        /// </summary>
        public static string STR_PAYMENT_ISSANDBOX {
            get {
                return ResourceManager.GetString("STR_PAYMENT_ISSANDBOX", resourceCulture);
            }
        }
        
        public static string STR_PAYMENT_METHOD {
            get {
                return ResourceManager.GetString("STR_PAYMENT_METHOD", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four STR_PAYMENT_PICK_STATUS_ entries (FAIL, IGNORED, SUCCESS, UNDER_REVIEW) are
        /// distinct from STR_PAYMENT_IGNORED, STR_PAYMENT_SUCCESS and STR_PAYMENT_UNDER_REVIEW.
        /// This class has no mapping from a status value to any of these keys; each is reached only
        /// through its own property.
        /// </summary>
        public static string STR_PAYMENT_PICK_STATUS_FAIL {
            get {
                return ResourceManager.GetString("STR_PAYMENT_PICK_STATUS_FAIL", resourceCulture);
            }
        }
        
        public static string STR_PAYMENT_PICK_STATUS_IGNORED {
            get {
                return ResourceManager.GetString("STR_PAYMENT_PICK_STATUS_IGNORED", resourceCulture);
            }
        }
        
        public static string STR_PAYMENT_PICK_STATUS_SUCCESS {
            get {
                return ResourceManager.GetString("STR_PAYMENT_PICK_STATUS_SUCCESS", resourceCulture);
            }
        }
        
        public static string STR_PAYMENT_PICK_STATUS_UNDER_REVIEW {
            get {
                return ResourceManager.GetString("STR_PAYMENT_PICK_STATUS_UNDER_REVIEW", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only text is returned. No price or amount is read, formatted or converted here, so the
        /// culture affects which text is chosen but not any number.
        /// </summary>
        public static string STR_PAYMENT_PRICE {
            get {
                return ResourceManager.GetString("STR_PAYMENT_PRICE", resourceCulture);
            }
        }
        
        public static string STR_PAYMENT_SANDBOX_WARNING {
            get {
                return ResourceManager.GetString("STR_PAYMENT_SANDBOX_WARNING", resourceCulture);
            }
        }
        
        public static string STR_PAYMENT_SUCCESS {
            get {
                return ResourceManager.GetString("STR_PAYMENT_SUCCESS", resourceCulture);
            }
        }
        
        public static string STR_PAYMENT_TOTAL_AMOUNT {
            get {
                return ResourceManager.GetString("STR_PAYMENT_TOTAL_AMOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The stored text is returned as is, with no formatting or substitution. If that text
        /// holds format markers, filling them is up to whoever reads this property.
        /// </summary>
        public static string STR_PAYMENT_TOTAL_AMOUNT_PLACEHOLDER {
            get {
                return ResourceManager.GetString("STR_PAYMENT_TOTAL_AMOUNT_PLACEHOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_PAYMENT_TRANSACTION_KEY and STR_PAYMENT_TRANSACTIONID differ by the underscore
        /// before the last word. Because keys are matched on their text, the two never stand in for
        /// each other. The same sort rule places the underscored key first.
        /// </summary>
        public static string STR_PAYMENT_TRANSACTION_KEY {
            get {
                return ResourceManager.GetString("STR_PAYMENT_TRANSACTION_KEY", resourceCulture);
            }
        }
        
        public static string STR_PAYMENT_TRANSACTIONID {
            get {
                return ResourceManager.GetString("STR_PAYMENT_TRANSACTIONID", resourceCulture);
            }
        }
        
        public static string STR_PAYMENT_TRANSACTIONSTATUS {
            get {
                return ResourceManager.GetString("STR_PAYMENT_TRANSACTIONSTATUS", resourceCulture);
            }
        }
        
        public static string STR_PAYMENT_UNDER_REVIEW {
            get {
                return ResourceManager.GetString("STR_PAYMENT_UNDER_REVIEW", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last of the STR_PAYMENT_ group. Adding a new payment key between it and
        /// STR_PD_NO_USER_TASKS_IN_STAGE keeps the underscore-before-letters order.
        /// </summary>
        public static string STR_PAYMENT_WARNING_MSG {
            get {
                return ResourceManager.GetString("STR_PAYMENT_WARNING_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reads resourceCulture at call time instead of capturing it, so a culture change takes
        /// effect on the next read and no reset is needed.
        /// </summary>
        public static string STR_PD_NO_USER_TASKS_IN_STAGE {
            get {
                return ResourceManager.GetString("STR_PD_NO_USER_TASKS_IN_STAGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_PD_NO_USER_TASKS_IN_STAGE sorts ahead of this key because "USER_" has an underscore
        /// where "USERS" has an S, which is the same rule seen in the payment keys.
        /// </summary>
        public static string STR_PD_NO_USERS_IN_TASK {
            get {
                return ResourceManager.GetString("STR_PD_NO_USERS_IN_TASK", resourceCulture);
            }
        }
        
        public static string STR_PENDING {
            get {
                return ResourceManager.GetString("STR_PENDING", resourceCulture);
            }
        }
        
        public static string STR_PENDING_TASKS {
            get {
                return ResourceManager.GetString("STR_PENDING_TASKS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_PENDING_USER_TASK and STR_PENDING_USER_TASKS are separate singular and plural
        /// entries. This class does no pluralisation, so a caller must pick the right property for
        /// the count it shows.
        /// </summary>
        public static string STR_PENDING_USER_TASK {
            get {
                return ResourceManager.GetString("STR_PENDING_USER_TASK", resourceCulture);
            }
        }
        
        public static string STR_PENDING_USER_TASKS {
            get {
                return ResourceManager.GetString("STR_PENDING_USER_TASKS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Precedes STR_PERCENT_OF_ALL_CLOSED_INSTANCES_NO, STR_PERCENTAGE_OF_INSTANCE and
        /// STR_PERCENTILE under the sort order: the bare key comes first, then the underscored
        /// keys, then the longer words.
        /// </summary>
        public static string STR_PERCENT {
            get {
                return ResourceManager.GetString("STR_PERCENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Nothing is computed despite the name. This and the six other STR_PERCENT_OF_ getters
        /// return stored text only, so any percentage must be worked out and combined with the text
        /// elsewhere.
        /// </summary>
        public static string STR_PERCENT_OF_ALL_CLOSED_INSTANCES_NO {
            get {
                return ResourceManager.GetString("STR_PERCENT_OF_ALL_CLOSED_INSTANCES_NO", resourceCulture);
            }
        }
        
        public static string STR_PERCENT_OF_ALL_CLOSED_TASKS_NO {
            get {
                return ResourceManager.GetString("STR_PERCENT_OF_ALL_CLOSED_TASKS_NO", resourceCulture);
            }
        }
        
        public static string STR_PERCENT_OF_ALL_COMPLETED_INSTANCES_NO {
            get {
                return ResourceManager.GetString("STR_PERCENT_OF_ALL_COMPLETED_INSTANCES_NO", resourceCulture);
            }
        }
        
        public static string STR_PERCENT_OF_ALL_COMPLETED_TASKS_NO {
            get {
                return ResourceManager.GetString("STR_PERCENT_OF_ALL_COMPLETED_TASKS_NO", resourceCulture);
            }
        }
        
        public static string STR_PERCENT_OF_IN_PROGRESS_INSTANCES_NO {
            get {
                return ResourceManager.GetString("STR_PERCENT_OF_IN_PROGRESS_INSTANCES_NO", resourceCulture);
            }
        }
        
        public static string STR_PERCENT_OF_IN_PROGRESS_TASKS_NO {
            get {
                return ResourceManager.GetString("STR_PERCENT_OF_IN_PROGRESS_TASKS_NO", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last of the seven STR_PERCENT_OF_ keys. Each of the seven performs its own lookup,
        /// so a missing entry affects only the property that names it.
        /// </summary>
        public static string STR_PERCENT_OF_OVERDUE_TASKS_NO {
            get {
                return ResourceManager.GetString("STR_PERCENT_OF_OVERDUE_TASKS_NO", resourceCulture);
            }
        }
        
        public static string STR_PERCENTAGE_OF_INSTANCE {
            get {
                return ResourceManager.GetString("STR_PERCENTAGE_OF_INSTANCE", resourceCulture);
            }
        }
        
        public static string STR_PERCENTILE {
            get {
                return ResourceManager.GetString("STR_PERCENTILE", resourceCulture);
            }
        }
        
        public static string STR_PERFORMANCE {
            get {
                return ResourceManager.GetString("STR_PERFORMANCE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_PERFORMANCE, STR_PERFORMANCE_BY_TASK, STR_PERFORMANCE_DASHBOARD,
        /// STR_PERFORMANCE_DASHBOARD_TIMESPAN and STR_PERFORMANCE_TIME share a prefix but no
        /// lookup. Reading one does not warm or validate the rest.
        /// </summary>
        public static string STR_PERFORMANCE_BY_TASK {
            get {
                return ResourceManager.GetString("STR_PERFORMANCE_BY_TASK", resourceCulture);
            }
        }
        
        public static string STR_PERFORMANCE_DASHBOARD {
            get {
                return ResourceManager.GetString("STR_PERFORMANCE_DASHBOARD", resourceCulture);
            }
        }
        
        /// <summary>
        /// No time span is read or parsed here; the getter yields text only, and the same key
        /// always gives the same text for a given culture.
        /// </summary>
        public static string STR_PERFORMANCE_DASHBOARD_TIMESPAN {
            get {
                return ResourceManager.GetString("STR_PERFORMANCE_DASHBOARD_TIMESPAN", resourceCulture);
            }
        }
        
        public static string STR_PERFORMANCE_TIME {
            get {
                return ResourceManager.GetString("STR_PERFORMANCE_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// A new lookup runs on every read. A caller that keeps the returned string holds the text
        /// from the culture in effect when it read it, and that copy does not follow later culture
        /// changes.
        /// </summary>
        public static string STR_PERIODICALLY_CHECK_LFDS {
            get {
                return ResourceManager.GetString("STR_PERIODICALLY_CHECK_LFDS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key keeps the PH_ form exactly as written. Shortening or expanding it in the literal
        /// would break the match with the stored entry.
        /// </summary>
        public static string STR_PH_SEARCH_VARIABLE_NAME {
            get {
                return ResourceManager.GetString("STR_PH_SEARCH_VARIABLE_NAME", resourceCulture);
            }
        }
        
        public static string STR_PHONE_NUMBER {
            get {
                return ResourceManager.GetString("STR_PHONE_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_PICK_A_FORM, STR_PICK_A_PROFILE and STR_PICK_A_STEP are followed by the
        /// STR_PICK_ACTION group. Under the sort rule, "A_" ranks ahead of "ACTION", which is why
        /// the three come first.
        /// </summary>
        public static string STR_PICK_A_FORM {
            get {
                return ResourceManager.GetString("STR_PICK_A_FORM", resourceCulture);
            }
        }
        
        public static string STR_PICK_A_PROFILE {
            get {
                return ResourceManager.GetString("STR_PICK_A_PROFILE", resourceCulture);
            }
        }
        
        public static string STR_PICK_A_STEP {
            get {
                return ResourceManager.GetString("STR_PICK_A_STEP", resourceCulture);
            }
        }
        
        public static string STR_PICK_ACTION {
            get {
                return ResourceManager.GetString("STR_PICK_ACTION", resourceCulture);
            }
        }
        
        public static string STR_PICK_ATTRIBUTE {
            get {
                return ResourceManager.GetString("STR_PICK_ATTRIBUTE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_PICK_FIELDS_SPACING and STR_PICK_FORM_TITLE_HEIGHT return text only. No spacing or
        /// height number is read, parsed or checked for range in this class.
        /// </summary>
        public static string STR_PICK_FIELDS_SPACING {
            get {
                return ResourceManager.GetString("STR_PICK_FIELDS_SPACING", resourceCulture);
            }
        }
        
        public static string STR_PICK_FORM_TITLE_HEIGHT {
            get {
                return ResourceManager.GetString("STR_PICK_FORM_TITLE_HEIGHT", resourceCulture);
            }
        }
        
        public static string STR_PICK_IMAGE {
            get {
                return ResourceManager.GetString("STR_PICK_IMAGE", resourceCulture);
            }
        }
        
        public static string STR_PICK_NEW_THEME_NAME {
            get {
                return ResourceManager.GetString("STR_PICK_NEW_THEME_NAME", resourceCulture);
            }
        }
        
        public static string STR_PICK_PATH {
            get {
                return ResourceManager.GetString("STR_PICK_PATH", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last STR_PICK_ entry. Like the rest, it returns the stored text or whatever the
        /// lookup yields when no entry exists, with no substitute supplied here.
        /// </summary>
        public static string STR_PICK_PAYMENT_ROUTE {
            get {
                return ResourceManager.GetString("STR_PICK_PAYMENT_ROUTE", resourceCulture);
            }
        }
        
        public static string STR_PIE {
            get {
                return ResourceManager.GetString("STR_PIE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_PIE and STR_PIE_INVALID are independent. Nothing here checks validity; the second
        /// name only selects which stored text comes back.
        /// </summary>
        public static string STR_PIE_INVALID {
            get {
                return ResourceManager.GetString("STR_PIE_INVALID", resourceCulture);
            }
        }
        
        public static string STR_PLEASE_FILL_FORM {
            get {
                return ResourceManager.GetString("STR_PLEASE_FILL_FORM", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_PM and its three STR_PM_ variants are separate keys that are kept exactly as
        /// written. The getters do not relate the reload title, reload message and start button
        /// text to one another.
        /// </summary>
        public static string STR_PM {
            get {
                return ResourceManager.GetString("STR_PM", resourceCulture);
            }
        }
        
        public static string STR_PM_RELOAD_MESSAGE {
            get {
                return ResourceManager.GetString("STR_PM_RELOAD_MESSAGE", resourceCulture);
            }
        }
        
        public static string STR_PM_RELOAD_TITLE {
            get {
                return ResourceManager.GetString("STR_PM_RELOAD_TITLE", resourceCulture);
            }
        }
        
        public static string STR_PM_START_BTN {
            get {
                return ResourceManager.GetString("STR_PM_START_BTN", resourceCulture);
            }
        }
        
        public static string STR_POPULATE_FORM_HEADER {
            get {
                return ResourceManager.GetString("STR_POPULATE_FORM_HEADER", resourceCulture);
            }
        }
        
        public static string STR_POPULATE_FORM_INFO {
            get {
                return ResourceManager.GetString("STR_POPULATE_FORM_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_PORT and STR_PORTRAIT share their first letters, but each lookup uses the whole key,
        /// so neither can ever return the other's entry.
        /// </summary>
        public static string STR_PORT {
            get {
                return ResourceManager.GetString("STR_PORT", resourceCulture);
            }
        }
        
        public static string STR_PORTRAIT {
            get {
                return ResourceManager.GetString("STR_PORTRAIT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_POST_SUBMISSION_ACTION sorts ahead of STR_POSTAL and STR_POSTAL_ZIP because its
        /// underscore ranks before the letter A.
        /// </summary>
        public static string STR_POST_SUBMISSION_ACTION {
            get {
                return ResourceManager.GetString("STR_POST_SUBMISSION_ACTION", resourceCulture);
            }
        }
        
        public static string STR_POSTAL {
            get {
                return ResourceManager.GetString("STR_POSTAL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from STR_POSTAL. Each getter fetches only its own entry, and no text is joined
        /// here to build a combined label.
        /// </summary>
        public static string STR_POSTAL_ZIP {
            get {
                return ResourceManager.GetString("STR_POSTAL_ZIP", resourceCulture);
            }
        }
        
        public static string STR_PREDEFINED {
            get {
                return ResourceManager.GetString("STR_PREDEFINED", resourceCulture);
            }
        }
        
        public static string STR_PREDICTION_DISABLED_FOR_PROC {
            get {
                return ResourceManager.GetString("STR_PREDICTION_DISABLED_FOR_PROC", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns only the prefix text. Nothing here appends a saved time or any other value to
        /// it.
        /// </summary>
        public static string STR_PREFIX_LAST_SAVED {
            get {
                return ResourceManager.GetString("STR_PREFIX_LAST_SAVED", resourceCulture);
            }
        }
        
        public static string STR_PRESS_ENTER_TO_EXIT {
            get {
                return ResourceManager.GetString("STR_PRESS_ENTER_TO_EXIT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_PREV, STR_PREV_PAGE and STR_PREVIEW are ordered bare key first, then the underscored
        /// key, then the longer word, and each resolves on its own full text.
        /// </summary>
        public static string STR_PREV {
            get {
                return ResourceManager.GetString("STR_PREV", resourceCulture);
            }
        }
        
        public static string STR_PREV_PAGE {
            get {
                return ResourceManager.GetString("STR_PREV_PAGE", resourceCulture);
            }
        }
        
        public static string STR_PREVIEW {
            get {
                return ResourceManager.GetString("STR_PREVIEW", resourceCulture);
            }
        }
        
        public static string STR_PREVIEW_MODE_NOTICE {
            get {
                return ResourceManager.GetString("STR_PREVIEW_MODE_NOTICE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_PREVIOUS_DATA_PRESERVED and its _COLLECTION variant are two separate entries. This
        /// class does not choose between them based on any data shape.
        /// </summary>
        public static string STR_PREVIOUS_DATA_PRESERVED {
            get {
                return ResourceManager.GetString("STR_PREVIOUS_DATA_PRESERVED", resourceCulture);
            }
        }
        
        public static string STR_PREVIOUS_DATA_PRESERVED_COLLECTION {
            get {
                return ResourceManager.GetString("STR_PREVIOUS_DATA_PRESERVED_COLLECTION", resourceCulture);
            }
        }
        
        public static string STR_PREVIOUS_SAVED_FORM {
            get {
                return ResourceManager.GetString("STR_PREVIOUS_SAVED_FORM", resourceCulture);
            }
        }
        
        public static string STR_PREVIOUS_SUBMITTER {
            get {
                return ResourceManager.GetString("STR_PREVIOUS_SUBMITTER", resourceCulture);
            }
        }
        
        public static string STR_PREVIOUS_TASK {
            get {
                return ResourceManager.GetString("STR_PREVIOUS_TASK", resourceCulture);
            }
        }
        
        public static string STR_PREVIOUS_USER_SUBMISSION {
            get {
                return ResourceManager.GetString("STR_PREVIOUS_USER_SUBMISSION", resourceCulture);
            }
        }
        
        public static string STR_PRINT {
            get {
                return ResourceManager.GetString("STR_PRINT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Precedes its six STR_PRIORITY_ variants. No priority level is stored or compared here;
        /// each level's text is reached only through its own property.
        /// </summary>
        public static string STR_PRIORITY {
            get {
                return ResourceManager.GetString("STR_PRIORITY", resourceCulture);
            }
        }
        
        public static string STR_PRIORITY_ALWAYS {
            get {
                return ResourceManager.GetString("STR_PRIORITY_ALWAYS", resourceCulture);
            }
        }
        
        public static string STR_PRIORITY_HIGH {
            get {
                return ResourceManager.GetString("STR_PRIORITY_HIGH", resourceCulture);
            }
        }
        
        public static string STR_PRIORITY_MEDIUM {
            get {
                return ResourceManager.GetString("STR_PRIORITY_MEDIUM", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_PRIORITY_NO_PRIORITY and STR_PRIORITY_NONE are distinct entries. NO_PRIORITY sorts
        /// first because its underscore ranks ahead of the letter N in NONE.
        /// </summary>
        public static string STR_PRIORITY_NO_PRIORITY {
            get {
                return ResourceManager.GetString("STR_PRIORITY_NO_PRIORITY", resourceCulture);
            }
        }
        
        public static string STR_PRIORITY_NONE {
            get {
                return ResourceManager.GetString("STR_PRIORITY_NONE", resourceCulture);
            }
        }
        
        public static string STR_PRIORITY_URGENT {
            get {
                return ResourceManager.GetString("STR_PRIORITY_URGENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_PRIVATE_DRAFT and STR_PRIVATE_DRAFTS are separate singular and plural entries, just
        /// like STR_PUBLIC_DRAFT and STR_PUBLIC_DRAFTS further down.
        /// </summary>
        public static string STR_PRIVATE_DRAFT {
            get {
                return ResourceManager.GetString("STR_PRIVATE_DRAFT", resourceCulture);
            }
        }
        
        public static string STR_PRIVATE_DRAFTS {
            get {
                return ResourceManager.GetString("STR_PRIVATE_DRAFTS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the resource entry stored under this name, not any key value. The same holds for
        /// STR_PUBLIC_KEY and STR_PUBLIC_CLIENT_KEY.
        /// </summary>
        public static string STR_PRIVATE_KEY {
            get {
                return ResourceManager.GetString("STR_PRIVATE_KEY", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_PROC_APPROVER and STR_PROC_NAME sort ahead of STR_PROCESS because "PROC_" has an
        /// underscore where "PROCESS" continues with letters. They stay separate from
        /// STR_PROCESS_NAME.
        /// </summary>
        public static string STR_PROC_APPROVER {
            get {
                return ResourceManager.GetString("STR_PROC_APPROVER", resourceCulture);
            }
        }
        
        public static string STR_PROC_NAME {
            get {
                return ResourceManager.GetString("STR_PROC_NAME", resourceCulture);
            }
        }
        
        public static string STR_PROCESS {
            get {
                return ResourceManager.GetString("STR_PROCESS", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_ADMIN {
            get {
                return ResourceManager.GetString("STR_PROCESS_ADMIN", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_AND_FORMS_DESIGNER_NAV {
            get {
                return ResourceManager.GetString("STR_PROCESS_AND_FORMS_DESIGNER_NAV", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_BEEN_MODIFIED {
            get {
                return ResourceManager.GetString("STR_PROCESS_BEEN_MODIFIED", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_CANCELED {
            get {
                return ResourceManager.GetString("STR_PROCESS_CANCELED", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_PROCESS_COMPLETE, STR_PROCESS_COMPLETED, STR_PROCESS_EXECUTION_COMPLETED and
        /// STR_PROCESS_STATUS_COMPLETED are four separate entries. Renaming or merging one affects
        /// only its own property.
        /// </summary>
        public static string STR_PROCESS_COMPLETE {
            get {
                return ResourceManager.GetString("STR_PROCESS_COMPLETE", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_COMPLETED {
            get {
                return ResourceManager.GetString("STR_PROCESS_COMPLETED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three STR_PROCESS_CUSTOM_ERROR_ entries (HELP, IMPORT, TITLE) are looked up one by
        /// one. No error is raised or handled here; only text is returned.
        /// </summary>
        public static string STR_PROCESS_CUSTOM_ERROR_HELP {
            get {
                return ResourceManager.GetString("STR_PROCESS_CUSTOM_ERROR_HELP", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_CUSTOM_ERROR_IMPORT {
            get {
                return ResourceManager.GetString("STR_PROCESS_CUSTOM_ERROR_IMPORT", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_CUSTOM_ERROR_TITLE {
            get {
                return ResourceManager.GetString("STR_PROCESS_CUSTOM_ERROR_TITLE", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_DESIGN {
            get {
                return ResourceManager.GetString("STR_PROCESS_DESIGN", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_DETAILS {
            get {
                return ResourceManager.GetString("STR_PROCESS_DETAILS", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_EXECUTION_COMPLETED {
            get {
                return ResourceManager.GetString("STR_PROCESS_EXECUTION_COMPLETED", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_EXECUTION_RUNNING {
            get {
                return ResourceManager.GetString("STR_PROCESS_EXECUTION_RUNNING", resourceCulture);
            }
        }
        
        /// <summary>
        /// The longest key in this group. The literal must match the stored entry name character
        /// for character, including each underscore.
        /// </summary>
        public static string STR_PROCESS_EXECUTION_RUNNING_UNDER_APPROVAL {
            get {
                return ResourceManager.GetString("STR_PROCESS_EXECUTION_RUNNING_UNDER_APPROVAL", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_FAILED {
            get {
                return ResourceManager.GetString("STR_PROCESS_FAILED", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_INITIATOR {
            get {
                return ResourceManager.GetString("STR_PROCESS_INITIATOR", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_LABEL_ACTION_BY {
            get {
                return ResourceManager.GetString("STR_PROCESS_LABEL_ACTION_BY", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_LABEL_BPID {
            get {
                return ResourceManager.GetString("STR_PROCESS_LABEL_BPID", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_LABEL_CURRENT_STEP_STARTED_DATE {
            get {
                return ResourceManager.GetString("STR_PROCESS_LABEL_CURRENT_STEP_STARTED_DATE", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_LIST_NAV {
            get {
                return ResourceManager.GetString("STR_PROCESS_LIST_NAV", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns description text only. No threshold number is read or enforced by this getter.
        /// </summary>
        public static string STR_PROCESS_LOOP_THRESHOLD_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_PROCESS_LOOP_THRESHOLD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_MODELER {
            get {
                return ResourceManager.GetString("STR_PROCESS_MODELER", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_MODELER_DOWNLOAD_CONFIRM {
            get {
                return ResourceManager.GetString("STR_PROCESS_MODELER_DOWNLOAD_CONFIRM", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_MODELER_TITLE {
            get {
                return ResourceManager.GetString("STR_PROCESS_MODELER_TITLE", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_MONITORING_NAV {
            get {
                return ResourceManager.GetString("STR_PROCESS_MONITORING_NAV", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_NAME {
            get {
                return ResourceManager.GetString("STR_PROCESS_NAME", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_NOTIF_RECIPIENTS {
            get {
                return ResourceManager.GetString("STR_PROCESS_NOTIF_RECIPIENTS", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_NOTIFICATION_LABEL {
            get {
                return ResourceManager.GetString("STR_PROCESS_NOTIFICATION_LABEL", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_OPTION_CHANGE {
            get {
                return ResourceManager.GetString("STR_PROCESS_OPTION_CHANGE", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_OPTIONS {
            get {
                return ResourceManager.GetString("STR_PROCESS_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_PROCESS_PICKER_PROMPT and STR_PROCESS_PICKER_PROMPT_BASIC are unrelated lookups.
        /// Reading the shorter key never returns the _BASIC text, and the reverse is also true.
        /// </summary>
        public static string STR_PROCESS_PICKER_PROMPT {
            get {
                return ResourceManager.GetString("STR_PROCESS_PICKER_PROMPT", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_PICKER_PROMPT_BASIC {
            get {
                return ResourceManager.GetString("STR_PROCESS_PICKER_PROMPT_BASIC", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_REPORTS {
            get {
                return ResourceManager.GetString("STR_PROCESS_REPORTS", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_REPOSITORY_PROFILES {
            get {
                return ResourceManager.GetString("STR_PROCESS_REPOSITORY_PROFILES", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_STATUS {
            get {
                return ResourceManager.GetString("STR_PROCESS_STATUS", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_STATUS_COMPLETED {
            get {
                return ResourceManager.GetString("STR_PROCESS_STATUS_COMPLETED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Nothing in this class selects this entry for an unrecognised status. It is returned only
        /// when this property itself is read.
        /// </summary>
        public static string STR_PROCESS_STATUS_UNKNOWN {
            get {
                return ResourceManager.GetString("STR_PROCESS_STATUS_UNKNOWN", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_TERMINATED {
            get {
                return ResourceManager.GetString("STR_PROCESS_TERMINATED", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_PROCESS_TIME_ZONE_UPDATE spells the words with an underscore, while
        /// STR_PROCESS_TIMEZONE and STR_PROCESS_TIMEZONE_TITLE do not. Because keys are matched on
        /// their text, both spellings must stay as written.
        /// </summary>
        public static string STR_PROCESS_TIME_ZONE_UPDATE {
            get {
                return ResourceManager.GetString("STR_PROCESS_TIME_ZONE_UPDATE", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_TIMELINE {
            get {
                return ResourceManager.GetString("STR_PROCESS_TIMELINE", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_TIMEZONE {
            get {
                return ResourceManager.GetString("STR_PROCESS_TIMEZONE", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_TIMEZONE_TITLE {
            get {
                return ResourceManager.GetString("STR_PROCESS_TIMEZONE_TITLE", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_TRIGGERED {
            get {
                return ResourceManager.GetString("STR_PROCESS_TRIGGERED", resourceCulture);
            }
        }
        
        public static string STR_PROCESS_TURNOVER {
            get {
                return ResourceManager.GetString("STR_PROCESS_TURNOVER", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_PROCESSES comes after STR_PROCESS_TURNOVER. The sort rule ranks every "PROCESS_" key
        /// ahead of the plural form.
        /// </summary>
        public static string STR_PROCESSES {
            get {
                return ResourceManager.GetString("STR_PROCESSES", resourceCulture);
            }
        }
        
        public static string STR_PROCESSES_USING {
            get {
                return ResourceManager.GetString("STR_PROCESSES_USING", resourceCulture);
            }
        }
        
        /// <summary>
        /// No volume or count is worked out here. This getter and STR_PROCESSES_USING each return
        /// only their own stored text.
        /// </summary>
        public static string STR_PROCESSES_USING_VOLUME {
            get {
                return ResourceManager.GetString("STR_PROCESSES_USING_VOLUME", resourceCulture);
            }
        }
        
        public static string STR_PRODUCTION {
            get {
                return ResourceManager.GetString("STR_PRODUCTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_PROFILE_CREATED, STR_PROFILE_DELETED, STR_PROFILE_HEADER and STR_PROFILE_UPDATED are
        /// independent lookups, and nothing here ties them to any profile object.
        /// </summary>
        public static string STR_PROFILE_CREATED {
            get {
                return ResourceManager.GetString("STR_PROFILE_CREATED", resourceCulture);
            }
        }
        
        public static string STR_PROFILE_DELETED {
            get {
                return ResourceManager.GetString("STR_PROFILE_DELETED", resourceCulture);
            }
        }
        
        public static string STR_PROFILE_HEADER {
            get {
                return ResourceManager.GetString("STR_PROFILE_HEADER", resourceCulture);
            }
        }
        
        public static string STR_PROFILE_UPDATED {
            get {
                return ResourceManager.GetString("STR_PROFILE_UPDATED", resourceCulture);
            }
        }
        
        public static string STR_PROPERTIES {
            get {
                return ResourceManager.GetString("STR_PROPERTIES", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_PRT_ADD and STR_PRT_MOD come before STR_PRTS_ADD and STR_PRTS_MOD because the
        /// underscore after PRT ranks ahead of the S. The abbreviations are kept exactly as
        /// written.
        /// </summary>
        public static string STR_PRT_ADD {
            get {
                return ResourceManager.GetString("STR_PRT_ADD", resourceCulture);
            }
        }
        
        public static string STR_PRT_MOD {
            get {
                return ResourceManager.GetString("STR_PRT_MOD", resourceCulture);
            }
        }
        
        public static string STR_PRTS_ADD {
            get {
                return ResourceManager.GetString("STR_PRTS_ADD", resourceCulture);
            }
        }
        
        public static string STR_PRTS_MOD {
            get {
                return ResourceManager.GetString("STR_PRTS_MOD", resourceCulture);
            }
        }
        
        public static string STR_PUBLIC_ACCESS {
            get {
                return ResourceManager.GetString("STR_PUBLIC_ACCESS", resourceCulture);
            }
        }
        
        public static string STR_PUBLIC_CLIENT_KEY {
            get {
                return ResourceManager.GetString("STR_PUBLIC_CLIENT_KEY", resourceCulture);
            }
        }
        
        public static string STR_PUBLIC_DRAFT {
            get {
                return ResourceManager.GetString("STR_PUBLIC_DRAFT", resourceCulture);
            }
        }
        
        public static string STR_PUBLIC_DRAFTS {
            get {
                return ResourceManager.GetString("STR_PUBLIC_DRAFTS", resourceCulture);
            }
        }
        
        public static string STR_PUBLIC_KEY {
            get {
                return ResourceManager.GetString("STR_PUBLIC_KEY", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_PUBLIC_USER_DOWNLOAD_ENABLED_DESCRIPTION and its _TIMEOUT_IN_MINUTES_DESCRIPTION
        /// neighbour return description text only. No flag or minute count is read, parsed or
        /// checked here.
        /// </summary>
        public static string STR_PUBLIC_USER_DOWNLOAD_ENABLED_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_PUBLIC_USER_DOWNLOAD_ENABLED_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_PUBLIC_USER_DOWNLOAD_TIMEOUT_IN_MINUTES_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_PUBLIC_USER_DOWNLOAD_TIMEOUT_IN_MINUTES_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_PUBLISH, STR_PUBLISH_AND_OPTIONS, STR_PUBLISH_STATUS, STR_PUBLISHED, STR_PUBLISHING
        /// and STR_PUBLISHONBY follow the same rule: the bare key first, then the underscored keys,
        /// then the longer words.
        /// </summary>
        public static string STR_PUBLISH {
            get {
                return ResourceManager.GetString("STR_PUBLISH", resourceCulture);
            }
        }
        
        public static string STR_PUBLISH_AND_OPTIONS {
            get {
                return ResourceManager.GetString("STR_PUBLISH_AND_OPTIONS", resourceCulture);
            }
        }
        
        public static string STR_PUBLISH_STATUS {
            get {
                return ResourceManager.GetString("STR_PUBLISH_STATUS", resourceCulture);
            }
        }
        
        public static string STR_PUBLISHED {
            get {
                return ResourceManager.GetString("STR_PUBLISHED", resourceCulture);
            }
        }
        
        public static string STR_PUBLISHING {
            get {
                return ResourceManager.GetString("STR_PUBLISHING", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key keeps its run-together form exactly as written. Adding underscores to the
        /// literal would no longer match the stored entry.
        /// </summary>
        public static string STR_PUBLISHONBY {
            get {
                return ResourceManager.GetString("STR_PUBLISHONBY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four STR_PUPPETEER_ ..._DESCRIPTION entries return text only. No path, template or
        /// page size is read or applied by these getters.
        /// </summary>
        public static string STR_PUPPETEER_EXECUTABLE_PATH_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_PUPPETEER_EXECUTABLE_PATH_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_PUPPETEER_FOOTER_TEMPLATE_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_PUPPETEER_FOOTER_TEMPLATE_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_PUPPETEER_HEADER_TEMPLATE_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_PUPPETEER_HEADER_TEMPLATE_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last entry in the list. Keys that sort after it go below this property, and like
        /// every getter here it reads resourceCulture again on each call.
        /// </summary>
        public static string STR_PUPPETEER_PAGE_SIZE_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_PUPPETEER_PAGE_SIZE_DESCRIPTION", resourceCulture);
            }
        }
    }
}
