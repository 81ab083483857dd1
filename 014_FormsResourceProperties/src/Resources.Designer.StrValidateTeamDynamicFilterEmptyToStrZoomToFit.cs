/*
 * Exposes localized text entries as read-only static string properties, each of which turns a read
 * into a lookup by one fixed key. Every getter here passes a key literal spelled the same as its
 * property name to ResourceManager.GetString, together with the shared resourceCulture value, and
 * returns the result unchanged. None of these members stores a value, so each read repeats the
 * lookup and reflects whatever resourceCulture holds at that moment. The properties share no state
 * of their own, write nothing and need no call order; they depend only on ResourceManager and
 * resourceCulture when read.
 */
namespace FormsResource.Properties {
    public partial class Resources {
        
        /// <summary>
        /// Read-only with no setter, so callers cannot replace this text through the property; what
        /// it returns changes only through the resource entry with this key or through the culture
        /// used for the lookup.
        /// </summary>
        public static string STR_VALIDATE_TEAM_DYNAMIC_FILTER_EMPTY {
            get {
                // The key is a string literal, not derived from the property name, so renaming the
                // property leaves the key alone, while renaming the literal without renaming the
                // entry makes the lookup ask for a key that has no entry.
                return ResourceManager.GetString("STR_VALIDATE_TEAM_DYNAMIC_FILTER_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        /// This entry and the _SHORT one below are two separate keys with two separate lookups;
        /// neither text is built from the other, so editing one entry leaves the other as it was.
        /// </summary>
        public static string STR_VALIDATE_TEAM_RULE_NOT_FOUND_BY_ID {
            get {
                // Example: reading Resources.STR_VALIDATE_TEAM_RULE_NOT_FOUND_BY_ID calls
                // GetString with the key STR_VALIDATE_TEAM_RULE_NOT_FOUND_BY_ID and the current
                // resourceCulture, and returns whatever that call yields, with no formatting,
                // trimming or fallback text added here.
                return ResourceManager.GetString("STR_VALIDATE_TEAM_RULE_NOT_FOUND_BY_ID", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_TEAM_RULE_NOT_FOUND_BY_ID_SHORT {
            get {
                // Only the exact key ending in _SHORT is requested; the getter never shortens or
                // truncates the longer entry, so the short text exists only if its own entry holds
                // it.
                return ResourceManager.GetString("STR_VALIDATE_TEAM_RULE_NOT_FOUND_BY_ID_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_TRIGGER_FORM_NOT_SPECIFIED {
            get {
                // The culture goes in on every call rather than being captured once, so two reads
                // separated by a change to resourceCulture can return text from different
                // cultures.
                return ResourceManager.GetString("STR_VALIDATE_TRIGGER_FORM_NOT_SPECIFIED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Paired with the entry above as an independent key; a change to one of them affects only
        /// the callers that read that one.
        /// </summary>
        public static string STR_VALIDATE_TRIGGER_FORM_NOT_SPECIFIED_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_TRIGGER_FORM_NOT_SPECIFIED_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// A plain lookup like its neighbours; nothing here checks the input it might be shown
        /// beside, and only the text is supplied.
        /// </summary>
        public static string STR_VALIDATE_USER_INPUT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_USER_INPUT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Example: a read first evaluates ResourceManager, then GetString runs with this literal
        /// and resourceCulture; both shared members are read each time, and no field in this getter
        /// holds an earlier result.
        /// </summary>
        public static string STR_VALIDATE_USER_TASK_WITH_DELETED_TEAM {
            get {
                return ResourceManager.GetString("STR_VALIDATE_USER_TASK_WITH_DELETED_TEAM", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key differs from the next property only by its _SHORT suffix, and a lookup matches a
        /// whole key, so the two never resolve to each other.
        /// </summary>
        public static string STR_VALIDATE_USER_TASK_WITH_TEAM_ENABLED {
            get {
                return ResourceManager.GetString("STR_VALIDATE_USER_TASK_WITH_TEAM_ENABLED", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_USER_TASK_WITH_TEAM_ENABLED_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_USER_TASK_WITH_TEAM_ENABLED_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter and STR_WEBHOOK_URL further down use different keys, so the same words in
        /// both names do not make them share an entry.
        /// </summary>
        public static string STR_VALIDATE_WEBHOOK_URL {
            get {
                return ResourceManager.GetString("STR_VALIDATE_WEBHOOK_URL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The short variant is fetched on its own; callers that show both forms make two lookups,
        /// one per property.
        /// </summary>
        public static string STR_VALIDATE_WEBHOOK_URL_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_WEBHOOK_URL_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_VALIDATE_WFNAME and STR_WF_NAME further down are unrelated keys; the lookup compares
        /// the whole literal, not parts of it.
        /// </summary>
        public static string STR_VALIDATE_WFNAME {
            get {
                return ResourceManager.GetString("STR_VALIDATE_WFNAME", resourceCulture);
            }
        }

        /// <summary>
        /// Like every getter in this set, it is static, so it is read through the class name
        /// without any instance of Resources.
        /// </summary>
        public static string STR_VALIDATE_WFNAME_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_WFNAME_SHORT", resourceCulture);
            }
        }

        /// <summary>
        /// STR_VALIDATE_WFSERVER, STR_WF_SERVER and STR_WFSERVER are three distinct keys with three
        /// separate entries, even though their names overlap.
        /// </summary>
        public static string STR_VALIDATE_WFSERVER {
            get {
                return ResourceManager.GetString("STR_VALIDATE_WFSERVER", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_WFSERVER_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_WFSERVER_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns text only; whether a validation passed is decided by callers, and this getter
        /// just fetches the entry under its key.
        /// </summary>
        public static string STR_VALIDATED_SUCCESSFULLY {
            get {
                return ResourceManager.GetString("STR_VALIDATED_SUCCESSFULLY", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each read repeats the lookup, so a caller that shows this text often can hold the
        /// returned string in a local instead of reading the property again.
        /// </summary>
        public static string STR_VALIDATING {
            get {
                return ResourceManager.GetString("STR_VALIDATING", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_VALIDATION and STR_VALIDATION_LEVEL are matched as whole keys, so the shorter key
        /// never picks up the longer entry or the other way round.
        /// </summary>
        public static string STR_VALIDATION {
            get {
                return ResourceManager.GetString("STR_VALIDATION", resourceCulture);
            }
        }
        
        public static string STR_VALIDATION_LEVEL {
            get {
                return ResourceManager.GetString("STR_VALIDATION_LEVEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_VALUE, STR_VALUE_INVALID and STR_VALUE_REQUIRED are three independent entries; none
        /// of them is built from STR_VALUE.
        /// </summary>
        public static string STR_VALUE {
            get {
                return ResourceManager.GetString("STR_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter performs no validation of any value; it returns the stored text for this key
        /// and nothing else.
        /// </summary>
        public static string STR_VALUE_INVALID {
            get {
                return ResourceManager.GetString("STR_VALUE_INVALID", resourceCulture);
            }
        }
        
        public static string STR_VALUE_REQUIRED {
            get {
                return ResourceManager.GetString("STR_VALUE_REQUIRED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is long but is still passed whole as one literal, and the entry name has to
        /// match it exactly for the lookup to find it.
        /// </summary>
        public static string STR_VALUE_TYPE_NUMBER_STRING_USED_AS_TEXT {
            get {
                return ResourceManager.GetString("STR_VALUE_TYPE_NUMBER_STRING_USED_AS_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_VARIABLE is the base key for a run of keys that share its start; each of those keys
        /// is looked up separately under its full name.
        /// </summary>
        public static string STR_VARIABLE {
            get {
                return ResourceManager.GetString("STR_VARIABLE", resourceCulture);
            }
        }
        
        public static string STR_VARIABLE_CONTAINS {
            get {
                return ResourceManager.GetString("STR_VARIABLE_CONTAINS", resourceCulture);
            }
        }

        /// <summary>
        /// Any detail text comes entirely from the entry; the getter inserts no variable names or
        /// other values into it.
        /// </summary>
        public static string STR_VARIABLE_DETAIL_DESC {
            get {
                return ResourceManager.GetString("STR_VARIABLE_DETAIL_DESC", resourceCulture);
            }
        }

        /// <summary>
        /// Same pattern as its neighbours: the key literal matches the property name, and the
        /// culture comes from the shared resourceCulture.
        /// </summary>
        public static string STR_VARIABLE_LABEL {
            get {
                return ResourceManager.GetString("STR_VARIABLE_LABEL", resourceCulture);
            }
        }

        /// <summary>
        /// This text is a separate entry, not STR_VARIABLE passed through a lower-casing step; the
        /// getter changes no letter case.
        /// </summary>
        public static string STR_VARIABLE_LOWERCASE {
            get {
                return ResourceManager.GetString("STR_VARIABLE_LOWERCASE", resourceCulture);
            }
        }

        public static string STR_VARIABLE_MANAGEMENT {
            get {
                return ResourceManager.GetString("STR_VARIABLE_MANAGEMENT", resourceCulture);
            }
        }

        /// <summary>
        /// The order of these properties has no effect on lookups; each one names its own key, so
        /// entries can be added anywhere in the class.
        /// </summary>
        public static string STR_VARIABLE_NO_CHANGE {
            get {
                return ResourceManager.GetString("STR_VARIABLE_NO_CHANGE", resourceCulture);
            }
        }

        /// <summary>
        /// Returns the stored text whether or not the variable it talks about exists; the getter
        /// has no knowledge of variables.
        /// </summary>
        public static string STR_VARIABLE_NOT_EXIST {
            get {
                return ResourceManager.GetString("STR_VARIABLE_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string STR_VARIABLE_NOT_USED_IN_FORMS {
            get {
                return ResourceManager.GetString("STR_VARIABLE_NOT_USED_IN_FORMS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal is matched exactly as written, so the property name, the literal and the
        /// entry name have to stay spelled the same.
        /// </summary>
        public static string STR_VARIABLE_RETENSION {
            get {
                return ResourceManager.GetString("STR_VARIABLE_RETENSION", resourceCulture);
            }
        }
        
        public static string STR_VARIABLE_SETTINGS {
            get {
                return ResourceManager.GetString("STR_VARIABLE_SETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Any failure reason must be combined with this text by the caller; the getter has no
        /// parameters and takes nothing in.
        /// </summary>
        public static string STR_VARIABLE_VALUES_VALIDATION_FAILED {
            get {
                return ResourceManager.GetString("STR_VARIABLE_VALUES_VALIDATION_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_VERIFYING and the next key share a start but remain separate lookups with separate
        /// entries.
        /// </summary>
        public static string STR_VERIFYING {
            get {
                return ResourceManager.GetString("STR_VERIFYING", resourceCulture);
            }
        }

        /// <summary>
        /// Reading this property does no verifying or connecting of its own; it only fetches the
        /// text under this key.
        /// </summary>
        public static string STR_VERIFYING_SERVER_CONNECTIONG {
            get {
                return ResourceManager.GetString("STR_VERIFYING_SERVER_CONNECTIONG", resourceCulture);
            }
        }

        /// <summary>
        /// Fetches the text stored under this key; no version number is read, computed or added by
        /// the getter.
        /// </summary>
        public static string STR_VERSION {
            get {
                return ResourceManager.GetString("STR_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        /// Distinct from STR_Y_AXIS further down; the two keys have their own entries and never
        /// share text.
        /// </summary>
        public static string STR_VERTICAL_AXIS {
            get {
                return ResourceManager.GetString("STR_VERTICAL_AXIS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_VIEW, STR_VIEW_2 and STR_VIEWING are separate keys; the suffix _2 is part of the key
        /// string and not an index of any kind.
        /// </summary>
        public static string STR_VIEW {
            get {
                return ResourceManager.GetString("STR_VIEW", resourceCulture);
            }
        }
        
        /// <summary>
        /// Example: reading STR_VIEW_2 asks GetString for the exact key STR_VIEW_2; it does not
        /// fall back to STR_VIEW if that lookup yields nothing, but returns the result as it comes.
        /// </summary>
        public static string STR_VIEW_2 {
            get {
                return ResourceManager.GetString("STR_VIEW_2", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys that start with STR_VIEW_BY are independent of one another; the shared start only
        /// groups them by name.
        /// </summary>
        public static string STR_VIEW_BY {
            get {
                return ResourceManager.GetString("STR_VIEW_BY", resourceCulture);
            }
        }
        
        /// <summary>
        /// No count is computed here; any number shown next to this text is added by the caller.
        /// </summary>
        public static string STR_VIEW_BY_COUNT {
            get {
                return ResourceManager.GetString("STR_VIEW_BY_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Likewise no percentage is calculated; the text is fetched and returned unchanged.
        /// </summary>
        public static string STR_VIEW_BY_PERCENTAGE {
            get {
                return ResourceManager.GetString("STR_VIEW_BY_PERCENTAGE", resourceCulture);
            }
        }
        
        public static string STR_VIEW_COLUMNS {
            get {
                return ResourceManager.GetString("STR_VIEW_COLUMNS", resourceCulture);
            }
        }

        public static string STR_VIEW_DETAILS {
            get {
                return ResourceManager.GetString("STR_VIEW_DETAILS", resourceCulture);
            }
        }

        /// <summary>
        /// STR_VIEW_DRAFT and STR_VIEW_DRAFT_TITLE resolve separately, so a caller that uses both
        /// reads two properties.
        /// </summary>
        public static string STR_VIEW_DRAFT {
            get {
                return ResourceManager.GetString("STR_VIEW_DRAFT", resourceCulture);
            }
        }
        
        public static string STR_VIEW_DRAFT_TITLE {
            get {
                return ResourceManager.GetString("STR_VIEW_DRAFT_TITLE", resourceCulture);
            }
        }
        
        public static string STR_VIEW_EDIT_VIEW {
            get {
                return ResourceManager.GetString("STR_VIEW_EDIT_VIEW", resourceCulture);
            }
        }
        
        public static string STR_VIEW_EVENT_LOG {
            get {
                return ResourceManager.GetString("STR_VIEW_EVENT_LOG", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only a label is returned; the getter opens, reads and exports no file.
        /// </summary>
        public static string STR_VIEW_EXPORT_FILE {
            get {
                return ResourceManager.GetString("STR_VIEW_EXPORT_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Text lookup only; no filter is built or applied by reading this property.
        /// </summary>
        public static string STR_VIEW_FILTER_BY {
            get {
                return ResourceManager.GetString("STR_VIEW_FILTER_BY", resourceCulture);
            }
        }
        
        public static string STR_VIEW_FROM_VIEW {
            get {
                return ResourceManager.GetString("STR_VIEW_FROM_VIEW", resourceCulture);
            }
        }
        
        public static string STR_VIEW_GROUP_MEMBERS {
            get {
                return ResourceManager.GetString("STR_VIEW_GROUP_MEMBERS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_VIEW_IN_DESIGN and STR_VIEW_IN_REPORTS differ only in their last word, and because
        /// the lookup compares whole keys they never share an entry.
        /// </summary>
        public static string STR_VIEW_IN_DESIGN {
            get {
                return ResourceManager.GetString("STR_VIEW_IN_DESIGN", resourceCulture);
            }
        }
        
        public static string STR_VIEW_IN_REPORTS {
            get {
                return ResourceManager.GetString("STR_VIEW_IN_REPORTS", resourceCulture);
            }
        }
        
        public static string STR_VIEW_METRICS {
            get {
                return ResourceManager.GetString("STR_VIEW_METRICS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_VIEW_METRICS2 has no underscore before the 2, unlike STR_VIEW_2; the literal must
        /// keep exactly this form to match its entry.
        /// </summary>
        public static string STR_VIEW_METRICS2 {
            get {
                return ResourceManager.GetString("STR_VIEW_METRICS2", resourceCulture);
            }
        }
        
        /// <summary>
        /// The same literal-equals-property pattern holds, which lets a maintainer find the entry
        /// by searching for the property name.
        /// </summary>
        public static string STR_VIEW_NAME {
            get {
                return ResourceManager.GetString("STR_VIEW_NAME", resourceCulture);
            }
        }
        
        public static string STR_VIEW_OPERATIONAL_REPORT {
            get {
                return ResourceManager.GetString("STR_VIEW_OPERATIONAL_REPORT", resourceCulture);
            }
        }
        
        public static string STR_VIEW_PROCESS_DASHBOARDS {
            get {
                return ResourceManager.GetString("STR_VIEW_PROCESS_DASHBOARDS", resourceCulture);
            }
        }
        
        public static string STR_VIEW_PROCESS_DETAILS {
            get {
                return ResourceManager.GetString("STR_VIEW_PROCESS_DETAILS", resourceCulture);
            }
        }
        
        public static string STR_VIEW_PROFILE {
            get {
                return ResourceManager.GetString("STR_VIEW_PROFILE", resourceCulture);
            }
        }
        
        public static string STR_VIEW_REPORT {
            get {
                return ResourceManager.GetString("STR_VIEW_REPORT", resourceCulture);
            }
        }
        
        public static string STR_VIEW_RICH_TEXT {
            get {
                return ResourceManager.GetString("STR_VIEW_RICH_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading this property changes nothing; it is a pure lookup with no effect on any shared
        /// state.
        /// </summary>
        public static string STR_VIEW_SUBMISSION {
            get {
                return ResourceManager.GetString("STR_VIEW_SUBMISSION", resourceCulture);
            }
        }
        
        public static string STR_VIEW_TASKS {
            get {
                return ResourceManager.GetString("STR_VIEW_TASKS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_VIEW_TEAM and STR_VIEW_TEAM_TASKS resolve separately; the longer key is not formed
        /// by appending to the shorter one.
        /// </summary>
        public static string STR_VIEW_TEAM {
            get {
                return ResourceManager.GetString("STR_VIEW_TEAM", resourceCulture);
            }
        }
        
        public static string STR_VIEW_TEAM_TASKS {
            get {
                return ResourceManager.GetString("STR_VIEW_TEAM_TASKS", resourceCulture);
            }
        }
        
        public static string STR_VIEW_VISIBLE_TO {
            get {
                return ResourceManager.GetString("STR_VIEW_VISIBLE_TO", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_VIEWING has no underscore after VIEW, so it is not part of the STR_VIEW_ group of
        /// keys in any way the lookup uses.
        /// </summary>
        public static string STR_VIEWING {
            get {
                return ResourceManager.GetString("STR_VIEWING", resourceCulture);
            }
        }

        /// <summary>
        /// The key mixes joined words with an underscore; it is passed as written, and the entry
        /// has to carry the same form.
        /// </summary>
        public static string STR_VIEWRESULTS_COLUMNDISPLAY {
            get {
                return ResourceManager.GetString("STR_VIEWRESULTS_COLUMNDISPLAY", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_VOLUME is the base of the volume keys below, each looked up on its own full key.
        /// </summary>
        public static string STR_VOLUME {
            get {
                return ResourceManager.GetString("STR_VOLUME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Caption and summary texts are two entries, each fetched by its own getter with its own
        /// key.
        /// </summary>
        public static string STR_VOLUME_ACCESS_RIGHTS_TABLE_CAPTION {
            get {
                return ResourceManager.GetString("STR_VOLUME_ACCESS_RIGHTS_TABLE_CAPTION", resourceCulture);
            }
        }
        
        public static string STR_VOLUME_ACCESS_RIGHTS_TABLE_SUMMARY {
            get {
                return ResourceManager.GetString("STR_VOLUME_ACCESS_RIGHTS_TABLE_SUMMARY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter does not check whether any volume exists; the message is returned as stored.
        /// </summary>
        public static string STR_VOLUME_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("STR_VOLUME_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string STR_VOLUME_MANAGEMENT {
            get {
                return ResourceManager.GetString("STR_VOLUME_MANAGEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// A fixed message for this key; which name is compared against what happens in the caller,
        /// not here.
        /// </summary>
        public static string STR_VOLUME_NAME_CANNOT_BE_DEFAULT_DATABASE {
            get {
                return ResourceManager.GetString("STR_VOLUME_NAME_CANNOT_BE_DEFAULT_DATABASE", resourceCulture);
            }
        }
        
        public static string STR_VOLUME_NAME_COL {
            get {
                return ResourceManager.GetString("STR_VOLUME_NAME_COL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the uniqueness message only; no list of volume names is searched when it is
        /// read.
        /// </summary>
        public static string STR_VOLUME_NAME_MUST_UNIQUE {
            get {
                return ResourceManager.GetString("STR_VOLUME_NAME_MUST_UNIQUE", resourceCulture);
            }
        }
        
        public static string STR_VOLUME_PATH {
            get {
                return ResourceManager.GetString("STR_VOLUME_PATH", resourceCulture);
            }
        }
        
        /// <summary>
        /// The longest volume key here is still one whole literal, and the entry name has to match
        /// it in full.
        /// </summary>
        public static string STR_VOLUME_PATH_CANNOT_BE_SUB_PARENT_FOLDER_OF_EXISTING_VOLUMES {
            get {
                return ResourceManager.GetString("STR_VOLUME_PATH_CANNOT_BE_SUB_PARENT_FOLDER_OF_EXISTING_VOLUMES", resourceCulture);
            }
        }
        
        /// <summary>
        /// Any characters the message lists come from the entry text; the getter holds no character
        /// set and builds no list.
        /// </summary>
        public static string STR_VOLUME_PATH_CANNOT_CONTAIN_CHARS {
            get {
                return ResourceManager.GetString("STR_VOLUME_PATH_CANNOT_CONTAIN_CHARS", resourceCulture);
            }
        }
        
        public static string STR_VOLUME_PATH_COL {
            get {
                return ResourceManager.GetString("STR_VOLUME_PATH_COL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading this property touches no path and checks no permission; only the message under
        /// this key is fetched.
        /// </summary>
        public static string STR_VOLUME_PATH_DOES_NOT_EXIST_OR_FORMS_NO_PERMISSION {
            get {
                return ResourceManager.GetString("STR_VOLUME_PATH_DOES_NOT_EXIST_OR_FORMS_NO_PERMISSION", resourceCulture);
            }
        }
        
        public static string STR_VOLUME_PATH_MUST_UNIQUE {
            get {
                return ResourceManager.GetString("STR_VOLUME_PATH_MUST_UNIQUE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The message is fetched as is; deciding that a path is empty is left to the caller.
        /// </summary>
        public static string STR_VOLUME_PATH_NO_EMPTY {
            get {
                return ResourceManager.GetString("STR_VOLUME_PATH_NO_EMPTY", resourceCulture);
            }
        }
        
        public static string STR_VOLUME_SECURITY_HELP {
            get {
                return ResourceManager.GetString("STR_VOLUME_SECURITY_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the text under this key regardless of how many entries any list holds; no list
        /// is looked at here.
        /// </summary>
        public static string STR_VOLUME_SECURITY_LIST_EMPTY {
            get {
                return ResourceManager.GetString("STR_VOLUME_SECURITY_LIST_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_VOUME_NAME and STR_VOLUME_NAME_COL are different keys, so each needs its own entry
        /// under exactly the spelling its literal uses.
        /// </summary>
        public static string STR_VOUME_NAME {
            get {
                return ResourceManager.GetString("STR_VOUME_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_WAIT begins a run of WAIT keys; STR_WAIT_FOR and STR_WAIT_FOR_REMINDER, for example,
        /// are separate lookups.
        /// </summary>
        public static string STR_WAIT {
            get {
                return ResourceManager.GetString("STR_WAIT", resourceCulture);
            }
        }
        
        public static string STR_WAIT_AFTER_DUE_DATE {
            get {
                return ResourceManager.GetString("STR_WAIT_AFTER_DUE_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The before and after due date texts are two entries; the getter does no date arithmetic
        /// and holds no due date.
        /// </summary>
        public static string STR_WAIT_BEFORE_DUE_DATE {
            get {
                return ResourceManager.GetString("STR_WAIT_BEFORE_DUE_DATE", resourceCulture);
            }
        }
        
        public static string STR_WAIT_FOR {
            get {
                return ResourceManager.GetString("STR_WAIT_FOR", resourceCulture);
            }
        }
        
        public static string STR_WAIT_FOR_REMINDER {
            get {
                return ResourceManager.GetString("STR_WAIT_FOR_REMINDER", resourceCulture);
            }
        }
        
        /// <summary>
        /// No date or time is formatted here; the caller adds any moment it shows next to this
        /// text.
        /// </summary>
        public static string STR_WAIT_UNTIL {
            get {
                return ResourceManager.GetString("STR_WAIT_UNTIL", resourceCulture);
            }
        }
        
        public static string STR_WAIT_VARIABLE {
            get {
                return ResourceManager.GetString("STR_WAIT_VARIABLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_WAITING is its own key and is not derived from STR_WAIT by adding a suffix.
        /// </summary>
        public static string STR_WAITING {
            get {
                return ResourceManager.GetString("STR_WAITING", resourceCulture);
            }
        }
        
        public static string STR_WALLPAPER {
            get {
                return ResourceManager.GetString("STR_WALLPAPER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The message text and its title are kept under two keys, so a dialog that uses both reads
        /// two properties.
        /// </summary>
        public static string STR_WARN_DELETE_ACTIVE_STEP {
            get {
                return ResourceManager.GetString("STR_WARN_DELETE_ACTIVE_STEP", resourceCulture);
            }
        }
        
        public static string STR_WARN_DELETE_ACTIVE_STEP_TITLE {
            get {
                return ResourceManager.GetString("STR_WARN_DELETE_ACTIVE_STEP_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_WARNING and STR_WARNINGS are separate keys; the trailing S is part of the lookup
        /// key.
        /// </summary>
        public static string STR_WARNING {
            get {
                return ResourceManager.GetString("STR_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the warning text only; reading it starts no deletion.
        /// </summary>
        public static string STR_WARNING_DELETE_BP_LOOKUP {
            get {
                return ResourceManager.GetString("STR_WARNING_DELETE_BP_LOOKUP", resourceCulture);
            }
        }
        
        public static string STR_WARNING_DELETE_PROFILE {
            get {
                return ResourceManager.GetString("STR_WARNING_DELETE_PROFILE", resourceCulture);
            }
        }
        
        public static string STR_WARNING_FOR_EXCLUDING_DATA_POINTS {
            get {
                return ResourceManager.GetString("STR_WARNING_FOR_EXCLUDING_DATA_POINTS", resourceCulture);
            }
        }
        
        public static string STR_WARNING_SCHEDULE_DELETE {
            get {
                return ResourceManager.GetString("STR_WARNING_SCHEDULE_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The single and multiple variants are independent entries; the getter does not choose
        /// between them by any count, which is left to the caller.
        /// </summary>
        public static string STR_WARNING_SCHEDULE_DELETE_MULTIPLE {
            get {
                return ResourceManager.GetString("STR_WARNING_SCHEDULE_DELETE_MULTIPLE", resourceCulture);
            }
        }
        
        public static string STR_WARNING_SELF_MODIFY {
            get {
                return ResourceManager.GetString("STR_WARNING_SELF_MODIFY", resourceCulture);
            }
        }
        
        /// <summary>
        /// A plain lookup whose text is fixed by the entry for the culture in use when the property
        /// is read.
        /// </summary>
        public static string STR_WARNING_UPGRADE {
            get {
                return ResourceManager.GetString("STR_WARNING_UPGRADE", resourceCulture);
            }
        }
        
        public static string STR_WARNING_VIEW_DELETE {
            get {
                return ResourceManager.GetString("STR_WARNING_VIEW_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        /// As with the schedule pair above, the caller picks the single or multiple key; both
        /// getters just fetch their own text.
        /// </summary>
        public static string STR_WARNING_VIEW_DELETE_MULTIPLE {
            get {
                return ResourceManager.GetString("STR_WARNING_VIEW_DELETE_MULTIPLE", resourceCulture);
            }
        }
        
        public static string STR_WARNING_VIEW_REPLACE {
            get {
                return ResourceManager.GetString("STR_WARNING_VIEW_REPLACE", resourceCulture);
            }
        }
        
        public static string STR_WARNINGS {
            get {
                return ResourceManager.GetString("STR_WARNINGS", resourceCulture);
            }
        }

        /// <summary>
        /// The helper text is fetched like any other entry; nothing here changes how the text is
        /// presented.
        /// </summary>
        public static string STR_WCAG_INBOX_NAVIGATION_HELPER {
            get {
                return ResourceManager.GetString("STR_WCAG_INBOX_NAVIGATION_HELPER", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_WEB_HOOKS and STR_WEBHOOK differ by an underscore and a trailing S, so they are
        /// separate keys with separate entries.
        /// </summary>
        public static string STR_WEB_HOOKS {
            get {
                return ResourceManager.GetString("STR_WEB_HOOKS", resourceCulture);
            }
        }
        
        public static string STR_WEBHOOK {
            get {
                return ResourceManager.GetString("STR_WEBHOOK", resourceCulture);
            }
        }
        
        /// <summary>
        /// Help text is kept under its own key and not assembled from the STR_WEBHOOK and
        /// STR_WEBHOOK_URL entries.
        /// </summary>
        public static string STR_WEBHOOK_HELP {
            get {
                return ResourceManager.GetString("STR_WEBHOOK_HELP", resourceCulture);
            }
        }
        
        public static string STR_WEBHOOK_URL {
            get {
                return ResourceManager.GetString("STR_WEBHOOK_URL", resourceCulture);
            }
        }
        
        /// <summary>
        /// This day name comes from the resource entry for the lookup culture, not from the day
        /// names of any calendar or date format.
        /// </summary>
        public static string STR_WEDNESDAY {
            get {
                return ResourceManager.GetString("STR_WEDNESDAY", resourceCulture);
            }
        }
        
        public static string STR_WEEK {
            get {
                return ResourceManager.GetString("STR_WEEK", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_WEEKDAY and STR_WEEKENDS are independent entries; no list of days is computed here.
        /// </summary>
        public static string STR_WEEKDAY {
            get {
                return ResourceManager.GetString("STR_WEEKDAY", resourceCulture);
            }
        }
        
        public static string STR_WEEKENDS {
            get {
                return ResourceManager.GetString("STR_WEEKENDS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter does not decide whether weekends are excluded; it returns only the text under
        /// this key.
        /// </summary>
        public static string STR_WEEKENDS_EXCLUDED {
            get {
                return ResourceManager.GetString("STR_WEEKENDS_EXCLUDED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Description keys are looked up like any label; their length makes no difference to how
        /// the lookup works.
        /// </summary>
        public static string STR_WF_INCLUDE_NAME_IN_URL_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_WF_INCLUDE_NAME_IN_URL_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_WF_NAME {
            get {
                return ResourceManager.GetString("STR_WF_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// No timeout value is read or inserted; any number shown beside this description is
        /// supplied by the caller.
        /// </summary>
        public static string STR_WF_RESPONSE_TIMEOUT_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_WF_RESPONSE_TIMEOUT_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_WF_SERVER, with an underscore, is a different key from STR_WFSERVER below, and each
        /// has to map to its own entry.
        /// </summary>
        public static string STR_WF_SERVER {
            get {
                return ResourceManager.GetString("STR_WF_SERVER", resourceCulture);
            }
        }
        
        public static string STR_WF_VALUE_TITLE {
            get {
                return ResourceManager.GetString("STR_WF_VALUE_TITLE", resourceCulture);
            }
        }
        
        public static string STR_WF_VARIABLE_TITLE {
            get {
                return ResourceManager.GetString("STR_WF_VARIABLE_TITLE", resourceCulture);
            }
        }
        
        public static string STR_WF_WAIT_UNTIL_COMPLETE {
            get {
                return ResourceManager.GetString("STR_WF_WAIT_UNTIL_COMPLETE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Example: reading STR_WFSERVER passes the literal STR_WFSERVER, which does not match
        /// STR_WF_SERVER, so the two properties can return different text.
        /// </summary>
        public static string STR_WFSERVER {
            get {
                return ResourceManager.GetString("STR_WFSERVER", resourceCulture);
            }
        }

        /// <summary>
        /// Returns the uniqueness message only; no server names are compared when the property is
        /// read.
        /// </summary>
        public static string STR_WFSERVER_NAME_MUST_UNIQUE {
            get {
                return ResourceManager.GetString("STR_WFSERVER_NAME_MUST_UNIQUE", resourceCulture);
            }
        }
        
        public static string STR_WHEN {
            get {
                return ResourceManager.GetString("STR_WHEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_WHEN_ALL and STR_WHEN_ANY differ by one letter in the key, and each resolves to its
        /// own entry.
        /// </summary>
        public static string STR_WHEN_ALL {
            get {
                return ResourceManager.GetString("STR_WHEN_ALL", resourceCulture);
            }
        }

        public static string STR_WHEN_ANY {
            get {
                return ResourceManager.GetString("STR_WHEN_ANY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The address and geolocation texts are separate entries; neither is built from the other.
        /// </summary>
        public static string STR_WHOLE_ADDRESS {
            get {
                return ResourceManager.GetString("STR_WHOLE_ADDRESS", resourceCulture);
            }
        }
        
        public static string STR_WHOLE_GEOLOCATION {
            get {
                return ResourceManager.GetString("STR_WHOLE_GEOLOCATION", resourceCulture);
            }
        }
        
        public static string STR_WIDTH {
            get {
                return ResourceManager.GetString("STR_WIDTH", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_WIDTH and STR_WIDTH_REQUIRED are independent keys; the required message is not
        /// STR_WIDTH with text appended.
        /// </summary>
        public static string STR_WIDTH_REQUIRED {
            get {
                return ResourceManager.GetString("STR_WIDTH_REQUIRED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns the stored text only and joins no domain or user name to it.
        /// </summary>
        public static string STR_WINDOWS_DOMAIN_PREFIX {
            get {
                return ResourceManager.GetString("STR_WINDOWS_DOMAIN_PREFIX", resourceCulture);
            }
        }
        
        public static string STR_WITH {
            get {
                return ResourceManager.GetString("STR_WITH", resourceCulture);
            }
        }
        
        public static string STR_WITH_ERROR_LOG {
            get {
                return ResourceManager.GetString("STR_WITH_ERROR_LOG", resourceCulture);
            }
        }
        
        public static string STR_WITH_NO_ERRORS {
            get {
                return ResourceManager.GetString("STR_WITH_NO_ERRORS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_WITH_SP_DATASOURCE and STR_WITH_TABLE_DATASOURCE are looked up separately; callers
        /// pick one per case.
        /// </summary>
        public static string STR_WITH_SP_DATASOURCE {
            get {
                return ResourceManager.GetString("STR_WITH_SP_DATASOURCE", resourceCulture);
            }
        }
        
        public static string STR_WITH_SUSPENDED_STEPS {
            get {
                return ResourceManager.GetString("STR_WITH_SUSPENDED_STEPS", resourceCulture);
            }
        }
        
        public static string STR_WITH_TABLE_DATASOURCE {
            get {
                return ResourceManager.GetString("STR_WITH_TABLE_DATASOURCE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal is passed exactly as written, and the entry name has to use the same
        /// spelling for the lookup to find it.
        /// </summary>
        public static string STR_WOKRFLOW_SERVER_EMPTY_TOOLTIP {
            get {
                return ResourceManager.GetString("STR_WOKRFLOW_SERVER_EMPTY_TOOLTIP", resourceCulture);
            }
        }

        /// <summary>
        /// No throttle count is read or formatted here; the description is returned as it is
        /// stored.
        /// </summary>
        public static string STR_WORKFLOW_CALLBACK_THROTTLE_MAX_COUNT_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_WORKFLOW_CALLBACK_THROTTLE_MAX_COUNT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_WORKFLOW_MAPPING {
            get {
                return ResourceManager.GetString("STR_WORKFLOW_MAPPING", resourceCulture);
            }
        }
        
        public static string STR_WORKFLOW_MAPPING_ADD {
            get {
                return ResourceManager.GetString("STR_WORKFLOW_MAPPING_ADD", resourceCulture);
            }
        }
        
        /// <summary>
        /// Tooltip text is fetched like any label; reading it removes no mapping.
        /// </summary>
        public static string STR_WORKFLOW_MAPPING_DELETE_TOOLTIP {
            get {
                return ResourceManager.GetString("STR_WORKFLOW_MAPPING_DELETE_TOOLTIP", resourceCulture);
            }
        }
        
        public static string STR_WORKFLOW_START_EVENT {
            get {
                return ResourceManager.GetString("STR_WORKFLOW_START_EVENT", resourceCulture);
            }
        }
        
        public static string STR_WORKFLOWS {
            get {
                return ResourceManager.GetString("STR_WORKFLOWS", resourceCulture);
            }
        }
        
        public static string STR_WORKLOAD_NAME {
            get {
                return ResourceManager.GetString("STR_WORKLOAD_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter is laid out with braces on their own lines but behaves the same as every
        /// other: a lookup by its own key with the shared culture.
        /// </summary>
        public static string STR_WRN_NO_ACCESS_RIGHT
        {
            get
            {
                // The key literal still matches the property name, so the different layout changes
                // nothing about which entry is read.
                return ResourceManager.GetString("STR_WRN_NO_ACCESS_RIGHT", resourceCulture);
            }
        }

        /// <summary>
        /// Returns the message only; no password is checked when this property is read.
        /// </summary>
        public static string STR_WRONG_PASSWORD {
            get {
                return ResourceManager.GetString("STR_WRONG_PASSWORD", resourceCulture);
            }
        }
        
        public static string STR_WRONG_REPO {
            get {
                return ResourceManager.GetString("STR_WRONG_REPO", resourceCulture);
            }
        }
        
        public static string STR_WRONG_WFNAME {
            get {
                return ResourceManager.GetString("STR_WRONG_WFNAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_WRONG_WFNAME and STR_WRONG_WFSERVER are separate keys, each fetched by its own
        /// getter.
        /// </summary>
        public static string STR_WRONG_WFSERVER {
            get {
                return ResourceManager.GetString("STR_WRONG_WFSERVER", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_X_AXIS and STR_Y_AXIS are distinct entries, and each is looked up by its own key.
        /// </summary>
        public static string STR_X_AXIS {
            get {
                return ResourceManager.GetString("STR_X_AXIS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_XLARGE and STR_XLARGE_OPTION resolve separately, so the option text is not
        /// STR_XLARGE with a suffix added.
        /// </summary>
        public static string STR_XLARGE {
            get {
                return ResourceManager.GetString("STR_XLARGE", resourceCulture);
            }
        }
        
        public static string STR_XLARGE_OPTION {
            get {
                return ResourceManager.GetString("STR_XLARGE_OPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The gateway name and its description are kept under two keys and read through two
        /// properties.
        /// </summary>
        public static string STR_XOR_GATEWAY {
            get {
                return ResourceManager.GetString("STR_XOR_GATEWAY", resourceCulture);
            }
        }
        
        public static string STR_XOR_GATEWAY_DESC {
            get {
                return ResourceManager.GetString("STR_XOR_GATEWAY_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// The checked and unchecked texts are separate entries; the getter evaluates no expression
        /// and knows no checkbox state.
        /// </summary>
        public static string STR_XPATH_CHECKED {
            get {
                return ResourceManager.GetString("STR_XPATH_CHECKED", resourceCulture);
            }
        }
        
        public static string STR_XPATH_EXP {
            get {
                return ResourceManager.GetString("STR_XPATH_EXP", resourceCulture);
            }
        }
        
        /// <summary>
        /// The XPATH keys only fetch text; nothing here parses or inserts any expression.
        /// </summary>
        public static string STR_XPATH_INSERT {
            get {
                return ResourceManager.GetString("STR_XPATH_INSERT", resourceCulture);
            }
        }
        
        public static string STR_XPATH_INSTANCE_ID {
            get {
                return ResourceManager.GetString("STR_XPATH_INSTANCE_ID", resourceCulture);
            }
        }
        
        public static string STR_XPATH_UNCHECKED {
            get {
                return ResourceManager.GetString("STR_XPATH_UNCHECKED", resourceCulture);
            }
        }
        
        public static string STR_Y_AXIS {
            get {
                return ResourceManager.GetString("STR_Y_AXIS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_YEAR begins a group of keys that are each matched in full; STR_YEAR_PRIOR, for one,
        /// never resolves to STR_YEAR.
        /// </summary>
        public static string STR_YEAR {
            get {
                return ResourceManager.GetString("STR_YEAR", resourceCulture);
            }
        }
        
        public static string STR_YEAR_IN_THE_FUTURE {
            get {
                return ResourceManager.GetString("STR_YEAR_IN_THE_FUTURE", resourceCulture);
            }
        }
        
        public static string STR_YEAR_PRIOR {
            get {
                return ResourceManager.GetString("STR_YEAR_PRIOR", resourceCulture);
            }
        }
        
        /// <summary>
        /// No years are computed or filled in; a caller that shows a range supplies the numbers
        /// itself.
        /// </summary>
        public static string STR_YEAR_RANGE {
            get {
                return ResourceManager.GetString("STR_YEAR_RANGE", resourceCulture);
            }
        }
        
        public static string STR_YES {
            get {
                return ResourceManager.GetString("STR_YES", resourceCulture);
            }
        }
        
        /// <summary>
        /// A fixed word looked up for the current culture; the getter does not know who the current
        /// user is.
        /// </summary>
        public static string STR_YOU {
            get {
                return ResourceManager.GetString("STR_YOU", resourceCulture);
            }
        }
        
        public static string STR_YOUR_RESPONSE_SAVED {
            get {
                return ResourceManager.GetString("STR_YOUR_RESPONSE_SAVED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The note is its own entry; callers that show it together with STR_YOUR_RESPONSE_SAVED
        /// read both properties.
        /// </summary>
        public static string STR_YOUR_RESPONSE_SAVED_NOTE {
            get {
                return ResourceManager.GetString("STR_YOUR_RESPONSE_SAVED_NOTE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The zoom in, zoom out and zoom to fit texts are three independent keys, and reading them
        /// changes no zoom level.
        /// </summary>
        public static string STR_ZOOM_IN {
            get {
                return ResourceManager.GetString("STR_ZOOM_IN", resourceCulture);
            }
        }
        
        public static string STR_ZOOM_OUT {
            get {
                return ResourceManager.GetString("STR_ZOOM_OUT", resourceCulture);
            }
        }
        
        public static string STR_ZOOM_TO_FIT {
            get {
                // Like every getter here, this one returns the lookup result directly, so the text
                // depends only on the entry under STR_ZOOM_TO_FIT and on resourceCulture at the
                // time of the read.
                return ResourceManager.GetString("STR_ZOOM_TO_FIT", resourceCulture);
            }
        }
    }
}
