#pragma warning disable 1591

namespace FormsResource.Properties {
    
    
    public partial class Resources {
        
        /// <summary>
        /// Every property below follows this shape: a static, get-only property whose quoted lookup
        /// key is spelled exactly like the property name. If a property is renamed, the string
        /// literal must stay equal to the entry name in the resource file, or the lookup stops
        /// finding it.
        /// </summary>
        public static string STR_INSTANCE_ACTION_HISTORY_FROM {
            get {
                // GetString looks in the resource set for resourceCulture first and then moves up
                // the culture fallback chain to the neutral resources. For example, with
                // resourceCulture set to fr-CA it tries fr-CA, then fr, then the neutral entry,
                // and returns the first match it finds.
                return ResourceManager.GetString("STR_INSTANCE_ACTION_HISTORY_FROM", resourceCulture);
            }
        }
        
        public static string STR_INSTANCE_BATCH_LIMIT_CHANGED {
            get {
                // If no culture on the fallback chain has an entry with this name, GetString
                // returns null instead of throwing, so a missing entry reaches callers as null and
                // not as an exception.
                return ResourceManager.GetString("STR_INSTANCE_BATCH_LIMIT_CHANGED", resourceCulture);
            }
        }
        
        public static string STR_INSTANCE_CANCEL_LOG {
            get {
                // The stored text comes back exactly as it is. This getter does not trim, format
                // or insert anything into it, so any combining with runtime values happens in the
                // caller.
                return ResourceManager.GetString("STR_INSTANCE_CANCEL_LOG", resourceCulture);
            }
        }
        
        public static string STR_INSTANCE_COMPLETION_TIME {
            get {
                // The key is a plain string literal and not nameof, so the compiler does not check
                // that it matches the property name. Keeping the two identical is a rule the
                // maintainer enforces by hand in every accessor here.
                return ResourceManager.GetString("STR_INSTANCE_COMPLETION_TIME", resourceCulture);
            }
        }
        
        public static string STR_INSTANCE_CYCLE_TIME_GOAL {
            get {
                // Because the getter runs a lookup on each access, code that reads this property
                // many times in a loop repeats the lookup every time. Holding the result in a
                // local gives the same text for that pass.
                return ResourceManager.GetString("STR_INSTANCE_CYCLE_TIME_GOAL", resourceCulture);
            }
        }
        
        public static string STR_INSTANCE_DATA {
            get {
                // STR_INSTANCE_DATA and the helper-text property below are two separate keys with
                // two separate lookups. The helper text is not built from this value, so editing
                // one entry leaves the other unchanged.
                return ResourceManager.GetString("STR_INSTANCE_DATA", resourceCulture);
            }
        }
        
        public static string STR_INSTANCE_DATA_HELPER_TEXT {
            get {
                return ResourceManager.GetString("STR_INSTANCE_DATA_HELPER_TEXT", resourceCulture);
            }
        }
        
        public static string STR_INSTANCE_DETAIL {
            get {
                // The property is static and has only a getter, so callers cannot assign it. The
                // only way to change the text shown for STR_INSTANCE_DETAIL is to change the
                // resource entry itself.
                return ResourceManager.GetString("STR_INSTANCE_DETAIL", resourceCulture);
            }
        }
        
        public static string STR_INSTANCE_EMAIL {
            get {
                return ResourceManager.GetString("STR_INSTANCE_EMAIL", resourceCulture);
            }
        }
        
        public static string STR_INSTANCE_FILTER {
            get {
                return ResourceManager.GetString("STR_INSTANCE_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The value is looked up fresh on each read, so two reads with a change to resourceCulture
        /// in between can return the same label in two different languages.
        /// </summary>
        public static string STR_INSTANCE_ID {
            get {
                return ResourceManager.GetString("STR_INSTANCE_ID", resourceCulture);
            }
        }
        
        /// <summary>
        /// This property makes no case changes to what it returns. Any lower-case form has to be
        /// stored that way in the STR_INSTANCE_LOWER entry.
        /// </summary>
        public static string STR_INSTANCE_LOWER {
            get {
                return ResourceManager.GetString("STR_INSTANCE_LOWER", resourceCulture);
            }
        }
        
        public static string STR_INSTANCE_MONITORING {
            get {
                return ResourceManager.GetString("STR_INSTANCE_MONITORING", resourceCulture);
            }
        }
        
        public static string STR_INSTANCE_NAME {
            get {
                return ResourceManager.GetString("STR_INSTANCE_NAME", resourceCulture);
            }
        }
        
        public static string STR_INSTANCE_NAME_IN_ERROR_MSG {
            get {
                // Only the key is passed to GetString, with no arguments. Whatever error text this
                // entry is combined with is put together outside this getter.
                return ResourceManager.GetString("STR_INSTANCE_NAME_IN_ERROR_MSG", resourceCulture);
            }
        }
        
        public static string STR_INSTANCE_NAME_UPDATE {
            get {
                return ResourceManager.GetString("STR_INSTANCE_NAME_UPDATE", resourceCulture);
            }
        }
        
        public static string STR_INSTANCE_NO_EVENT_LOG {
            get {
                return ResourceManager.GetString("STR_INSTANCE_NO_EVENT_LOG", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_INSTANCE_PARTIAL_DELETED is looked up by its whole key. GetString matches full
        /// names, not prefixes, so it never returns the text of a longer key that starts with the
        /// same words.
        /// </summary>
        public static string STR_INSTANCE_PARTIAL_DELETED {
            get {
                return ResourceManager.GetString("STR_INSTANCE_PARTIAL_DELETED", resourceCulture);
            }
        }
        
        public static string STR_INSTANCE_RETENTION_LIMITS_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_INSTANCE_RETENTION_LIMITS_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and STR_INSTANCE_RETENTION_LIMITS_DESCRIPTION above differ by only a few words,
        /// but they are separate entries. A mistyped literal would quietly return the other entry's
        /// text, or null if the name matches nothing.
        /// </summary>
        public static string STR_INSTANCE_RETENTION_TOTAL_LIMIT_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_INSTANCE_RETENTION_TOTAL_LIMIT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_INSTANCE_START_DATE {
            get {
                return ResourceManager.GetString("STR_INSTANCE_START_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The start time and start date properties read separate entries. Neither one is derived
        /// from the other, and this code does no date or time formatting.
        /// </summary>
        public static string STR_INSTANCE_START_TIME {
            get {
                return ResourceManager.GetString("STR_INSTANCE_START_TIME", resourceCulture);
            }
        }
        
        public static string STR_INSTANCE_STATS {
            get {
                return ResourceManager.GetString("STR_INSTANCE_STATS", resourceCulture);
            }
        }
        
        public static string STR_INSTANCE_STATS_HELPER_TEXT {
            get {
                return ResourceManager.GetString("STR_INSTANCE_STATS_HELPER_TEXT", resourceCulture);
            }
        }
        
        public static string STR_INSTANCE_STATUS {
            get {
                return ResourceManager.GetString("STR_INSTANCE_STATUS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every accessor in this class, this getter takes no parameters, so what it returns
        /// depends only on the key, the current value of resourceCulture and the contents of the
        /// resource files.
        /// </summary>
        public static string STR_INSTANCE_TERMINATED_AS_STEP_DELETED {
            get {
                return ResourceManager.GetString("STR_INSTANCE_TERMINATED_AS_STEP_DELETED", resourceCulture);
            }
        }
        
        public static string STR_INSTANCE_TITLE_NAME {
            get {
                return ResourceManager.GetString("STR_INSTANCE_TITLE_NAME", resourceCulture);
            }
        }
        
        public static string STR_INSTANCE_TITLE_PREFIX {
            get {
                return ResourceManager.GetString("STR_INSTANCE_TITLE_PREFIX", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _2 suffix is part of the key, so this reads its own entry and has no link to
        /// STR_INSTANCE_TITLE_PREFIX above. Changing one entry never affects the other.
        /// </summary>
        public static string STR_INSTANCE_TITLE_PREFIX_2 {
            get {
                return ResourceManager.GetString("STR_INSTANCE_TITLE_PREFIX_2", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_INSTANCES and STR_INSTANCE_* are distinct keys. Removing or renaming one of these
        /// literals affects only its own property, because no property reads another property's
        /// key.
        /// </summary>
        public static string STR_INSTANCES {
            get {
                return ResourceManager.GetString("STR_INSTANCES", resourceCulture);
            }
        }
        
        public static string STR_INSTANCES_BY_STAGE {
            get {
                return ResourceManager.GetString("STR_INSTANCES_BY_STAGE", resourceCulture);
            }
        }
        
        public static string STR_INSTANCES_DETAILS {
            get {
                return ResourceManager.GetString("STR_INSTANCES_DETAILS", resourceCulture);
            }
        }
        
        /// <summary>
        /// If this entry is missing, callers get null and not an empty string, so a check written
        /// as an empty-string comparison will not catch a missing entry.
        /// </summary>
        public static string STR_INSTANCES_EMPTY {
            get {
                return ResourceManager.GetString("STR_INSTANCES_EMPTY", resourceCulture);
            }
        }
        
        public static string STR_INSTANCES_IN_PROGRESS {
            get {
                return ResourceManager.GetString("STR_INSTANCES_IN_PROGRESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The capitalized form is a separate resource entry, not the result of converting the text
        /// of STR_INSTANCES_IN_PROGRESS, so each casing has to be translated in each culture's
        /// resource file.
        /// </summary>
        public static string STR_INSTANCES_IN_PROGRESS_CAPITALIZED {
            get {
                return ResourceManager.GetString("STR_INSTANCES_IN_PROGRESS_CAPITALIZED", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is longer than its neighbours but is handled the same way: one GetString call
        /// with the literal name and no further work on the result.
        /// </summary>
        public static string STR_INSTANCES_IN_PROGRESS_SUSPENDED_STEPS_CAPITALIZED {
            get {
                return ResourceManager.GetString("STR_INSTANCES_IN_PROGRESS_SUSPENDED_STEPS_CAPITALIZED", resourceCulture);
            }
        }
        
        public static string STR_INSTANCES_IN_PROGRESS_WITH_NO_ERRORS {
            get {
                return ResourceManager.GetString("STR_INSTANCES_IN_PROGRESS_WITH_NO_ERRORS", resourceCulture);
            }
        }
        
        public static string STR_INSTANCES_NO_COLUMN {
            get {
                return ResourceManager.GetString("STR_INSTANCES_NO_COLUMN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Overview and summary text sit in separate entries. A culture that supplies only one of
        /// them still gets the other through neutral-resource fallback, as long as the neutral file
        /// has it.
        /// </summary>
        public static string STR_INSTANCES_OVERVIEW {
            get {
                return ResourceManager.GetString("STR_INSTANCES_OVERVIEW", resourceCulture);
            }
        }
        
        public static string STR_INSTANCES_SUMMARY {
            get {
                return ResourceManager.GetString("STR_INSTANCES_SUMMARY", resourceCulture);
            }
        }
        
        public static string STR_INSTANCES_SUSPENDED_TASK {
            get {
                return ResourceManager.GetString("STR_INSTANCES_SUSPENDED_TASK", resourceCulture);
            }
        }
        
        public static string STR_INSTANCES_TERMINATED {
            get {
                return ResourceManager.GetString("STR_INSTANCES_TERMINATED", resourceCulture);
            }
        }
        
        public static string STR_INSTANCES_WITH_SUSPENDED_TASKS {
            get {
                return ResourceManager.GetString("STR_INSTANCES_WITH_SUSPENDED_TASKS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The instruction properties from here on return whole blocks of stored text. Their length
        /// and content depend only on the resource files, because this code returns them as they
        /// are.
        /// </summary>
        public static string STR_INSTRUCTION_BP_SECURITY {
            get {
                return ResourceManager.GetString("STR_INSTRUCTION_BP_SECURITY", resourceCulture);
            }
        }
        
        public static string STR_INSTRUCTION_ON_REPOSITORY_PROFILES {
            get {
                return ResourceManager.GetString("STR_INSTRUCTION_ON_REPOSITORY_PROFILES", resourceCulture);
            }
        }
        
        public static string STR_INSTRUCTION_ON_SECURITY_SETTING {
            get {
                return ResourceManager.GetString("STR_INSTRUCTION_ON_SECURITY_SETTING", resourceCulture);
            }
        }
        
        public static string STR_INSTRUCTION_USER_MANAGEMENT {
            get {
                return ResourceManager.GetString("STR_INSTRUCTION_USER_MANAGEMENT", resourceCulture);
            }
        }
        
        public static string STR_INSTRUCTION_VIEWRESULTS_NEWREPORT {
            get {
                return ResourceManager.GetString("STR_INSTRUCTION_VIEWRESULTS_NEWREPORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_INSTRUCTION_VIEWRESULTS_RESULTS and the NEWREPORT property above read two separate
        /// keys that share a prefix. The lookup treats the full literal as one name, so the shared
        /// prefix has no effect.
        /// </summary>
        public static string STR_INSTRUCTION_VIEWRESULTS_RESULTS {
            get {
                return ResourceManager.GetString("STR_INSTRUCTION_VIEWRESULTS_RESULTS", resourceCulture);
            }
        }
        
        public static string STR_INTERMEDIATE_CATCH_EVENT {
            get {
                return ResourceManager.GetString("STR_INTERMEDIATE_CATCH_EVENT", resourceCulture);
            }
        }
        
        public static string STR_INTERMEDIATE_EVENTS {
            get {
                return ResourceManager.GetString("STR_INTERMEDIATE_EVENTS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The trailing 1 belongs to the key. This property reads the STR_INTERRUPT_CONFIRM1 entry
        /// only and has no connection to any other confirmation entry.
        /// </summary>
        public static string STR_INTERRUPT_CONFIRM1 {
            get {
                return ResourceManager.GetString("STR_INTERRUPT_CONFIRM1", resourceCulture);
            }
        }
        
        public static string STR_INTERRUPT_HELP_INFO {
            get {
                return ResourceManager.GetString("STR_INTERRUPT_HELP_INFO", resourceCulture);
            }
        }
        
        public static string STR_INTERRUPT_INSTANCE {
            get {
                return ResourceManager.GetString("STR_INTERRUPT_INSTANCE", resourceCulture);
            }
        }
        
        public static string STR_INTERRUPT_STEPS {
            get {
                return ResourceManager.GetString("STR_INTERRUPT_STEPS", resourceCulture);
            }
        }
        
        public static string STR_INTERRUPTING {
            get {
                return ResourceManager.GetString("STR_INTERRUPTING", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_INTERRUPTING2 is its own entry, separate from STR_INTERRUPTING. Each one is fetched
        /// independently on every read.
        /// </summary>
        public static string STR_INTERRUPTING2 {
            get {
                return ResourceManager.GetString("STR_INTERRUPTING2", resourceCulture);
            }
        }
        
        public static string STR_INTERVAL {
            get {
                return ResourceManager.GetString("STR_INTERVAL", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_INVALID is the shortest of the STR_INVALID keys. Since GetString matches whole
        /// names, this returns only the STR_INVALID entry and never the text of STR_INVALID_DATE or
        /// any other longer key.
        /// </summary>
        public static string STR_INVALID {
            get {
                return ResourceManager.GetString("STR_INVALID", resourceCulture);
            }
        }
        
        public static string STR_INVALID_ANSWER {
            get {
                return ResourceManager.GetString("STR_INVALID_ANSWER", resourceCulture);
            }
        }
        
        public static string STR_INVALID_ATTACHMENT_ID_ERROR {
            get {
                return ResourceManager.GetString("STR_INVALID_ATTACHMENT_ID_ERROR", resourceCulture);
            }
        }
        
        public static string STR_INVALID_BASE_DN {
            get {
                return ResourceManager.GetString("STR_INVALID_BASE_DN", resourceCulture);
            }
        }
        
        public static string STR_INVALID_CHAR_LIMIT {
            get {
                return ResourceManager.GetString("STR_INVALID_CHAR_LIMIT", resourceCulture);
            }
        }
        
        public static string STR_INVALID_CHOICE {
            get {
                return ResourceManager.GetString("STR_INVALID_CHOICE", resourceCulture);
            }
        }
        
        public static string STR_INVALID_CONFIG {
            get {
                return ResourceManager.GetString("STR_INVALID_CONFIG", resourceCulture);
            }
        }
        
        public static string STR_INVALID_DATA_INVALID_SESSION {
            get {
                return ResourceManager.GetString("STR_INVALID_DATA_INVALID_SESSION", resourceCulture);
            }
        }
        
        /// <summary>
        /// This property and STR_INVALID_DATA_SENT1 below read separate entries. Code that needs
        /// one of these messages must pick the property it means, because they are not kept in
        /// step.
        /// </summary>
        public static string STR_INVALID_DATA_SENT {
            get {
                return ResourceManager.GetString("STR_INVALID_DATA_SENT", resourceCulture);
            }
        }
        
        public static string STR_INVALID_DATA_SENT1 {
            get {
                return ResourceManager.GetString("STR_INVALID_DATA_SENT1", resourceCulture);
            }
        }
        
        public static string STR_INVALID_DATE {
            get {
                return ResourceManager.GetString("STR_INVALID_DATE", resourceCulture);
            }
        }
        
        public static string STR_INVALID_DATE_FORMAT {
            get {
                return ResourceManager.GetString("STR_INVALID_DATE_FORMAT", resourceCulture);
            }
        }
        
        public static string STR_INVALID_DATE_RANGE {
            get {
                return ResourceManager.GetString("STR_INVALID_DATE_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_INVALID_DATETIME, STR_INVALID_DATE and STR_INVALID_TIME are three separate lookups.
        /// This class does not pick one based on input type; the caller decides which property to
        /// read.
        /// </summary>
        public static string STR_INVALID_DATETIME {
            get {
                return ResourceManager.GetString("STR_INVALID_DATETIME", resourceCulture);
            }
        }
        
        public static string STR_INVALID_DECIMAL_PLACES {
            get {
                return ResourceManager.GetString("STR_INVALID_DECIMAL_PLACES", resourceCulture);
            }
        }
        
        public static string STR_INVALID_DUE_DATE_VARIABLE {
            get {
                return ResourceManager.GetString("STR_INVALID_DUE_DATE_VARIABLE", resourceCulture);
            }
        }
        
        public static string STR_INVALID_DUE_TIME {
            get {
                return ResourceManager.GetString("STR_INVALID_DUE_TIME", resourceCulture);
            }
        }
        
        public static string STR_INVALID_EMAIL {
            get {
                return ResourceManager.GetString("STR_INVALID_EMAIL", resourceCulture);
            }
        }
        
        public static string STR_INVALID_EMAIL_APPROVAL {
            get {
                return ResourceManager.GetString("STR_INVALID_EMAIL_APPROVAL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Text for each email approval failure comes from its own key. Adding a new failure
        /// message means adding an entry and a matching accessor written the same way.
        /// </summary>
        public static string STR_INVALID_EMAIL_APPROVAL_APPROVAL_FAILS {
            get {
                return ResourceManager.GetString("STR_INVALID_EMAIL_APPROVAL_APPROVAL_FAILS", resourceCulture);
            }
        }
        
        public static string STR_INVALID_EMAIL_APPROVAL_INVALID_ACTION {
            get {
                return ResourceManager.GetString("STR_INVALID_EMAIL_APPROVAL_INVALID_ACTION", resourceCulture);
            }
        }
        
        public static string STR_INVALID_EMAIL_FORMAT {
            get {
                return ResourceManager.GetString("STR_INVALID_EMAIL_FORMAT", resourceCulture);
            }
        }
        
        public static string STR_INVALID_ERROR_NAME {
            get {
                return ResourceManager.GetString("STR_INVALID_ERROR_NAME", resourceCulture);
            }
        }
        
        public static string STR_INVALID_FIELD_NOT_FOUND {
            get {
                return ResourceManager.GetString("STR_INVALID_FIELD_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string STR_INVALID_FILE_EXTENSION_ERROR {
            get {
                return ResourceManager.GetString("STR_INVALID_FILE_EXTENSION_ERROR", resourceCulture);
            }
        }
        
        public static string STR_INVALID_GROUP {
            get {
                return ResourceManager.GetString("STR_INVALID_GROUP", resourceCulture);
            }
        }
        
        public static string STR_INVALID_GROUPS_OPTION {
            get {
                return ResourceManager.GetString("STR_INVALID_GROUPS_OPTION", resourceCulture);
            }
        }
        
        public static string STR_INVALID_GROUPS_USERS_OPTION {
            get {
                return ResourceManager.GetString("STR_INVALID_GROUPS_USERS_OPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key literal is passed to GetString exactly as written, abbreviation included.
        /// Changing how it is spelled here without changing the resource entry makes the lookup
        /// miss.
        /// </summary>
        public static string STR_INVALID_LFDS_ADDOMAIN {
            get {
                return ResourceManager.GetString("STR_INVALID_LFDS_ADDOMAIN", resourceCulture);
            }
        }
        
        public static string STR_INVALID_LFDS_CREDENTIAL {
            get {
                return ResourceManager.GetString("STR_INVALID_LFDS_CREDENTIAL", resourceCulture);
            }
        }
        
        public static string STR_INVALID_LFDS_SERVER {
            get {
                return ResourceManager.GetString("STR_INVALID_LFDS_SERVER", resourceCulture);
            }
        }
        
        public static string STR_INVALID_LFDS_SERVER_BAD_REQUEST {
            get {
                return ResourceManager.GetString("STR_INVALID_LFDS_SERVER_BAD_REQUEST", resourceCulture);
            }
        }
        
        public static string STR_INVALID_NAMED_USER {
            get {
                return ResourceManager.GetString("STR_INVALID_NAMED_USER", resourceCulture);
            }
        }
        
        public static string STR_INVALID_NUMBER {
            get {
                return ResourceManager.GetString("STR_INVALID_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only the name is looked up here, not a value. Any count or limit mentioned in the
        /// returned message is supplied by the caller, not by this getter.
        /// </summary>
        public static string STR_INVALID_NUMBER_OF_ELEMENTS_IN_COLLECTION {
            get {
                return ResourceManager.GetString("STR_INVALID_NUMBER_OF_ELEMENTS_IN_COLLECTION", resourceCulture);
            }
        }
        
        public static string STR_INVALID_PASSWORD {
            get {
                return ResourceManager.GetString("STR_INVALID_PASSWORD", resourceCulture);
            }
        }
        
        public static string STR_INVALID_PWD_FORMSUSER {
            get {
                return ResourceManager.GetString("STR_INVALID_PWD_FORMSUSER", resourceCulture);
            }
        }
        
        public static string STR_INVALID_QUESTION {
            get {
                return ResourceManager.GetString("STR_INVALID_QUESTION", resourceCulture);
            }
        }
        
        public static string STR_INVALID_RANGE {
            get {
                return ResourceManager.GetString("STR_INVALID_RANGE", resourceCulture);
            }
        }
        
        public static string STR_INVALID_REGEX {
            get {
                return ResourceManager.GetString("STR_INVALID_REGEX", resourceCulture);
            }
        }
        
        public static string STR_INVALID_REQUEST {
            get {
                return ResourceManager.GetString("STR_INVALID_REQUEST", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the others, this accessor calls nothing besides GetString, so reading it has no
        /// effect other than the resource lookup.
        /// </summary>
        public static string STR_INVALID_REQUEST_SUBMISSION_EXIST {
            get {
                return ResourceManager.GetString("STR_INVALID_REQUEST_SUBMISSION_EXIST", resourceCulture);
            }
        }
        
        public static string STR_INVALID_RETAIN_FORM_REQUEST {
            get {
                return ResourceManager.GetString("STR_INVALID_RETAIN_FORM_REQUEST", resourceCulture);
            }
        }
        
        public static string STR_INVALID_TIME {
            get {
                return ResourceManager.GetString("STR_INVALID_TIME", resourceCulture);
            }
        }
        
        public static string STR_INVALID_TIME_FORMAT {
            get {
                return ResourceManager.GetString("STR_INVALID_TIME_FORMAT", resourceCulture);
            }
        }
        
        public static string STR_INVALID_TIME_RANGE {
            get {
                return ResourceManager.GetString("STR_INVALID_TIME_RANGE", resourceCulture);
            }
        }
        
        public static string STR_INVALID_USER {
            get {
                return ResourceManager.GetString("STR_INVALID_USER", resourceCulture);
            }
        }
        
        public static string STR_INVALID_USERNAME {
            get {
                return ResourceManager.GetString("STR_INVALID_USERNAME", resourceCulture);
            }
        }
        
        public static string STR_INVALID_USERS_OPTION {
            get {
                return ResourceManager.GetString("STR_INVALID_USERS_OPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key has no separator after INVALID. The lookup matches the literal as written, so a
        /// caller or resource entry using STR_INVALID_FORM_ID would not be connected to this
        /// property.
        /// </summary>
        public static string STR_INVALIDFORMID {
            get {
                return ResourceManager.GetString("STR_INVALIDFORMID", resourceCulture);
            }
        }
        
        public static string STR_INVITATION_LETTER_BODY {
            get {
                return ResourceManager.GetString("STR_INVITATION_LETTER_BODY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The invitation title and body are stored as separate entries for both letters and
        /// reminders. Each property returns one piece, and combining them is left to the caller.
        /// </summary>
        public static string STR_INVITATION_LETTER_TITLE {
            get {
                return ResourceManager.GetString("STR_INVITATION_LETTER_TITLE", resourceCulture);
            }
        }
        
        public static string STR_INVITATION_REMINDER_BODY {
            get {
                return ResourceManager.GetString("STR_INVITATION_REMINDER_BODY", resourceCulture);
            }
        }
        
        public static string STR_INVITATION_REMINDER_TITLE {
            get {
                return ResourceManager.GetString("STR_INVITATION_REMINDER_TITLE", resourceCulture);
            }
        }
        
        public static string STR_INVITATION_SENT {
            get {
                return ResourceManager.GetString("STR_INVITATION_SENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_IS is a very short key used as a single entry. It is fetched and returned like any
        /// longer key, with no extra spacing or joining added here.
        /// </summary>
        public static string STR_IS {
            get {
                return ResourceManager.GetString("STR_IS", resourceCulture);
            }
        }
        
        public static string STR_IS_ARCHIVED {
            get {
                return ResourceManager.GetString("STR_IS_ARCHIVED", resourceCulture);
            }
        }
        
        public static string STR_IS_LARGER_THAN {
            get {
                return ResourceManager.GetString("STR_IS_LARGER_THAN", resourceCulture);
            }
        }
        
        public static string STR_IS_MISSIN_PAYMENT_GATEWAY {
            get {
                return ResourceManager.GetString("STR_IS_MISSIN_PAYMENT_GATEWAY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The returned value is always a string or null. Nothing in this getter parses or converts
        /// the text into a number or any other type.
        /// </summary>
        public static string STR_IS_NUMBER_STRING_USED_AS_TEXT {
            get {
                return ResourceManager.GetString("STR_IS_NUMBER_STRING_USED_AS_TEXT", resourceCulture);
            }
        }
        
        public static string STR_ITALIC {
            get {
                return ResourceManager.GetString("STR_ITALIC", resourceCulture);
            }
        }
        
        public static string STR_ITEM {
            get {
                return ResourceManager.GetString("STR_ITEM", resourceCulture);
            }
        }
        
        /// <summary>
        /// If the current culture's resource set lacks this entry but the neutral set has it, the
        /// neutral text is returned, so a partly translated culture shows a mix of languages
        /// instead of failing.
        /// </summary>
        public static string STR_ITEM_DETAILS_NO_TASK_SELECTED {
            get {
                return ResourceManager.GetString("STR_ITEM_DETAILS_NO_TASK_SELECTED", resourceCulture);
            }
        }
        
        public static string STR_ITEM_LIST_ROLE {
            get {
                return ResourceManager.GetString("STR_ITEM_LIST_ROLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The singular and plural list labels for roles, teams and users are separate keys. This
        /// code does not create plurals, so each form must be present in the resource files.
        /// </summary>
        public static string STR_ITEM_LIST_ROLES {
            get {
                return ResourceManager.GetString("STR_ITEM_LIST_ROLES", resourceCulture);
            }
        }
        
        public static string STR_ITEM_LIST_TEAM {
            get {
                return ResourceManager.GetString("STR_ITEM_LIST_TEAM", resourceCulture);
            }
        }
        
        public static string STR_ITEM_LIST_TEAMS {
            get {
                return ResourceManager.GetString("STR_ITEM_LIST_TEAMS", resourceCulture);
            }
        }
        
        public static string STR_ITEM_LIST_USER {
            get {
                return ResourceManager.GetString("STR_ITEM_LIST_USER", resourceCulture);
            }
        }
        
        public static string STR_ITEM_LIST_USERS {
            get {
                return ResourceManager.GetString("STR_ITEM_LIST_USERS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The month name is whatever this resource entry holds for the selected culture. It is not
        /// produced by any date or calendar formatting in this code.
        /// </summary>
        public static string STR_JANUARY {
            get {
                return ResourceManager.GetString("STR_JANUARY", resourceCulture);
            }
        }
        
        public static string STR_JAVASCRIPT {
            get {
                return ResourceManager.GetString("STR_JAVASCRIPT", resourceCulture);
            }
        }
        
        public static string STR_JINT_TIMER_SECONDS_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_JINT_TIMER_SECONDS_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three join entries starting here are separate lookups. This class does not put them
        /// together; any joining of lists with them happens elsewhere.
        /// </summary>
        public static string STR_JOIN_MANY_FINAL {
            get {
                return ResourceManager.GetString("STR_JOIN_MANY_FINAL", resourceCulture);
            }
        }
        
        public static string STR_JOIN_MANY_REPEAT {
            get {
                return ResourceManager.GetString("STR_JOIN_MANY_REPEAT", resourceCulture);
            }
        }
        
        public static string STR_JOIN_TWO {
            get {
                return ResourceManager.GetString("STR_JOIN_TWO", resourceCulture);
            }
        }
        
        public static string STR_JULY {
            get {
                return ResourceManager.GetString("STR_JULY", resourceCulture);
            }
        }
        
        public static string STR_JUNE {
            get {
                return ResourceManager.GetString("STR_JUNE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each getter is independent, so reading STR_KEEP_INDEFINITELY needs no other property to
        /// have been read first. Properties can be read in any order and any number of times.
        /// </summary>
        public static string STR_KEEP_INDEFINITELY {
            get {
                return ResourceManager.GetString("STR_KEEP_INDEFINITELY", resourceCulture);
            }
        }
        
        public static string STR_KILL_SESSION {
            get {
                return ResourceManager.GetString("STR_KILL_SESSION", resourceCulture);
            }
        }
        
        public static string STR_LABEL {
            get {
                return ResourceManager.GetString("STR_LABEL", resourceCulture);
            }
        }
        
        public static string STR_LABEL_ACCOUNT {
            get {
                return ResourceManager.GetString("STR_LABEL_ACCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The label properties that start here follow the same key-equals-name rule. A new label
        /// needs both a resource entry and an accessor whose literal matches it exactly.
        /// </summary>
        public static string STR_LABEL_APPLICATION_NAME {
            get {
                return ResourceManager.GetString("STR_LABEL_APPLICATION_NAME", resourceCulture);
            }
        }
        
        public static string STR_LABEL_APPLICATION_TYPE {
            get {
                return ResourceManager.GetString("STR_LABEL_APPLICATION_TYPE", resourceCulture);
            }
        }
        
        public static string STR_LABEL_AUTO_SUGGESTIONS {
            get {
                return ResourceManager.GetString("STR_LABEL_AUTO_SUGGESTIONS", resourceCulture);
            }
        }
        
        public static string STR_LABEL_CHARACTERS_ALLOWED {
            get {
                return ResourceManager.GetString("STR_LABEL_CHARACTERS_ALLOWED", resourceCulture);
            }
        }
        
        public static string STR_LABEL_CONTACT_EMAIL {
            get {
                return ResourceManager.GetString("STR_LABEL_CONTACT_EMAIL", resourceCulture);
            }
        }
        
        public static string STR_LABEL_DATA_SOURCE_NAME {
            get {
                return ResourceManager.GetString("STR_LABEL_DATA_SOURCE_NAME", resourceCulture);
            }
        }
        
        public static string STR_LABEL_DATABASE {
            get {
                return ResourceManager.GetString("STR_LABEL_DATABASE", resourceCulture);
            }
        }
        
        public static string STR_LABEL_DEFAULT_VALUE {
            get {
                return ResourceManager.GetString("STR_LABEL_DEFAULT_VALUE", resourceCulture);
            }
        }
        
        public static string STR_LABEL_EDIT_YOUR_APPLICATION {
            get {
                return ResourceManager.GetString("STR_LABEL_EDIT_YOUR_APPLICATION", resourceCulture);
            }
        }
        
        public static string STR_LABEL_FIELD_WIDTH {
            get {
                return ResourceManager.GetString("STR_LABEL_FIELD_WIDTH", resourceCulture);
            }
        }
        
        public static string STR_LABEL_FORMULA_EXPRESSION {
            get {
                return ResourceManager.GetString("STR_LABEL_FORMULA_EXPRESSION", resourceCulture);
            }
        }
        
        public static string STR_LABEL_FORMULAS {
            get {
                return ResourceManager.GetString("STR_LABEL_FORMULAS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_LABEL_INSTANCE_STATUS and STR_INSTANCE_STATUS above are two separate entries.
        /// Changing the text of one does not change the other, even if they show the same words.
        /// </summary>
        public static string STR_LABEL_INSTANCE_STATUS {
            get {
                return ResourceManager.GetString("STR_LABEL_INSTANCE_STATUS", resourceCulture);
            }
        }
        
        public static string STR_LABEL_INSTRUCTION_ABOVE_FIELD {
            get {
                return ResourceManager.GetString("STR_LABEL_INSTRUCTION_ABOVE_FIELD", resourceCulture);
            }
        }
        
        public static string STR_LABEL_LAYOUT {
            get {
                return ResourceManager.GetString("STR_LABEL_LAYOUT", resourceCulture);
            }
        }
        
        public static string STR_LABEL_MAX {
            get {
                return ResourceManager.GetString("STR_LABEL_MAX", resourceCulture);
            }
        }
        
        public static string STR_LABEL_MIN {
            get {
                return ResourceManager.GetString("STR_LABEL_MIN", resourceCulture);
            }
        }
        
        public static string STR_LABEL_NAME {
            get {
                return ResourceManager.GetString("STR_LABEL_NAME", resourceCulture);
            }
        }
        
        public static string STR_LABEL_NOTE_BELOW_FIELD {
            get {
                return ResourceManager.GetString("STR_LABEL_NOTE_BELOW_FIELD", resourceCulture);
            }
        }
        
        public static string STR_LABEL_PASSWORD {
            get {
                return ResourceManager.GetString("STR_LABEL_PASSWORD", resourceCulture);
            }
        }
        
        public static string STR_LABEL_REGISTER_YOUR_APPLICATION {
            get {
                return ResourceManager.GetString("STR_LABEL_REGISTER_YOUR_APPLICATION", resourceCulture);
            }
        }
        
        public static string STR_LABEL_ROWLABELS {
            get {
                return ResourceManager.GetString("STR_LABEL_ROWLABELS", resourceCulture);
            }
        }
        
        public static string STR_LABEL_SCRIPT {
            get {
                return ResourceManager.GetString("STR_LABEL_SCRIPT", resourceCulture);
            }
        }
        
        public static string STR_LABEL_SERVER {
            get {
                return ResourceManager.GetString("STR_LABEL_SERVER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is used exactly as written, with no separators between its parts. The resource
        /// entry must use the same spelling for the lookup to succeed.
        /// </summary>
        public static string STR_LABEL_SERVERTNSDSN {
            get {
                return ResourceManager.GetString("STR_LABEL_SERVERTNSDSN", resourceCulture);
            }
        }
        
        public static string STR_LABEL_STARTED_BY {
            get {
                return ResourceManager.GetString("STR_LABEL_STARTED_BY", resourceCulture);
            }
        }
        
        public static string STR_LABEL_TABLE_WIDTH {
            get {
                return ResourceManager.GetString("STR_LABEL_TABLE_WIDTH", resourceCulture);
            }
        }
        
        public static string STR_LABEL_TEXT {
            get {
                return ResourceManager.GetString("STR_LABEL_TEXT", resourceCulture);
            }
        }
        
        public static string STR_LABEL_TITLE {
            get {
                return ResourceManager.GetString("STR_LABEL_TITLE", resourceCulture);
            }
        }
        
        public static string STR_LABEL_TNS_SERVICE_NAME {
            get {
                return ResourceManager.GetString("STR_LABEL_TNS_SERVICE_NAME", resourceCulture);
            }
        }
        
        public static string STR_LABEL_TOOLTIP {
            get {
                return ResourceManager.GetString("STR_LABEL_TOOLTIP", resourceCulture);
            }
        }
        
        public static string STR_LABELS {
            get {
                return ResourceManager.GetString("STR_LABELS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal here has to match the resource entry letter for letter. Correcting the
        /// spelling in only one of the two places makes the property return null.
        /// </summary>
        public static string STR_LABLE_CHOICES {
            get {
                return ResourceManager.GetString("STR_LABLE_CHOICES", resourceCulture);
            }
        }
        
        public static string STR_LANDING {
            get {
                return ResourceManager.GetString("STR_LANDING", resourceCulture);
            }
        }
        
        /// <summary>
        /// This property returns only descriptive text. It does not apply or check any filter; any
        /// filtering behaviour lives elsewhere.
        /// </summary>
        public static string STR_LANDING_FILTERS_ONLY_INCLUDE_PUBLISHED {
            get {
                return ResourceManager.GetString("STR_LANDING_FILTERS_ONLY_INCLUDE_PUBLISHED", resourceCulture);
            }
        }
        
        public static string STR_LANDING_FRIENDLY_NAME {
            get {
                return ResourceManager.GetString("STR_LANDING_FRIENDLY_NAME", resourceCulture);
            }
        }
        
        public static string STR_LANDING_MANAGEMENT {
            get {
                return ResourceManager.GetString("STR_LANDING_MANAGEMENT", resourceCulture);
            }
        }
        
        public static string STR_LANDING_NAME {
            get {
                return ResourceManager.GetString("STR_LANDING_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// As with every message property, a missing entry comes back as null. Code that builds a
        /// display string from this value should allow for a null result.
        /// </summary>
        public static string STR_LANDING_NO_PROCESS_FOUND {
            get {
                return ResourceManager.GetString("STR_LANDING_NO_PROCESS_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last accessor in this part of the class. Any key added to this part should
        /// use the same static get-only shape, a literal equal to the property name, and the shared
        /// ResourceManager and resourceCulture.
        /// </summary>
        public static string STR_LANDING_TYPE {
            get {
                return ResourceManager.GetString("STR_LANDING_TYPE", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
