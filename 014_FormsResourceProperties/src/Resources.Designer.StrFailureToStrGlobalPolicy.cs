/*
 * Exposes read-only static string properties on the partial Resources class, and each one looks up
 * a single named entry by calling ResourceManager.GetString with the shared resourceCulture field.
 * Every getter passes a literal key identical to its own property name, so callers get
 * compile-time names while the actual match against the resource data happens at run time. Nothing
 * is cached: each read repeats the lookup, so if resourceCulture changes between reads, later
 * reads return text for the new culture. Whatever GetString yields, null included, goes straight
 * back to the caller without any check.
 */
namespace FormsResource.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        /// <summary>
        /// There is no setter, so calling code can never replace this text. It changes only through
        /// the resource data or through the culture value handed to the lookup.
        /// </summary>
        public static string STR_FAILURE {
            get {
                // The literal key, not the property name, selects the entry. Renaming the property
                // leaves the old key in place, while a typo in the literal still compiles and only
                // shows up when this getter runs and the lookup finds nothing under that text.
                return ResourceManager.GetString("STR_FAILURE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_FAQ and the STR_FAQ_ keys that follow are grouped only by naming. No getter refers
        /// to another, so each entry is found or missed on its own, and a gap in one leaves the
        /// rest unaffected.
        /// </summary>
        public static string STR_FAQ {
            get {
                // The getter holds no cache, so each read of STR_FAQ performs a new lookup. A
                // caller that shows the same text many times in a loop can keep the returned
                // string, which as a .NET string cannot change after it is returned.
                return ResourceManager.GetString("STR_FAQ", resourceCulture);
            }
        }
        
        public static string STR_FAQ_ANSWERS_GROUP {
            get {
                // Any exception raised inside GetString propagates out of this getter unchanged,
                // since there is no try or catch here. The code reading the property is the first
                // place that can handle a failed lookup.
                return ResourceManager.GetString("STR_FAQ_ANSWERS_GROUP", resourceCulture);
            }
        }
        
        public static string STR_FAQ_CHANGE {
            get {
                return ResourceManager.GetString("STR_FAQ_CHANGE", resourceCulture);
            }
        }
        
        public static string STR_FAQ_CHANGE_GROUP {
            get {
                return ResourceManager.GetString("STR_FAQ_CHANGE_GROUP", resourceCulture);
            }
        }
        
        public static string STR_FAQ_CHOOSE_GROUP {
            get {
                return ResourceManager.GetString("STR_FAQ_CHOOSE_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_FAQ_CHANGE, STR_FAQ_CHANGE_GROUP, STR_FAQ_CHOOSE_GROUP and this key are siblings by
        /// name only. The getters hold no group state, so which prompt a screen shows is decided
        /// where they are read.
        /// </summary>
        public static string STR_FAQ_ENTER_GROUP {
            get {
                return ResourceManager.GetString("STR_FAQ_ENTER_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        /// Because the properties are static, any code with access to Resources can read them
        /// without an instance, and every reader uses whatever resourceCulture value is set at the
        /// moment of its read.
        /// </summary>
        public static string STR_FAQ_PROC_ACTIVATE {
            get {
                return ResourceManager.GetString("STR_FAQ_PROC_ACTIVATE", resourceCulture);
            }
        }
        
        public static string STR_FAQ_TITLE {
            get {
                return ResourceManager.GetString("STR_FAQ_TITLE", resourceCulture);
            }
        }
        
        public static string STR_FAX_NUMBER {
            get {
                return ResourceManager.GetString("STR_FAX_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        /// Month and weekday keys such as this one and STR_FRIDAY further down are not built from a
        /// date API. Their wording is whatever entry the lookup returns for the culture held in
        /// resourceCulture at the time of the read.
        /// </summary>
        public static string STR_FEBRUARY {
            get {
                return ResourceManager.GetString("STR_FEBRUARY", resourceCulture);
            }
        }
        
        public static string STR_FIELD {
            get {
                return ResourceManager.GetString("STR_FIELD", resourceCulture);
            }
        }
        
        public static string STR_FIELD_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_FIELD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_FIELD_HEIGHT {
            get {
                return ResourceManager.GetString("STR_FIELD_HEIGHT", resourceCulture);
            }
        }
        
        public static string STR_FIELD_LABEL {
            get {
                return ResourceManager.GetString("STR_FIELD_LABEL", resourceCulture);
            }
        }
        
        public static string STR_FIELD_OPTIONS {
            get {
                return ResourceManager.GetString("STR_FIELD_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and STR_FIELD_REQUIRE_VALID_EMAIL_EXCLUDE_VARIABLE below share a leading run of
        /// text, but the lookup matches the whole key, so an absent longer entry is not replaced by
        /// this shorter one.
        /// </summary>
        public static string STR_FIELD_REQUIRE_VALID_EMAIL {
            get {
                return ResourceManager.GetString("STR_FIELD_REQUIRE_VALID_EMAIL", resourceCulture);
            }
        }
        
        public static string STR_FIELD_REQUIRE_VALID_EMAIL_EXCLUDE_VARIABLE {
            get {
                return ResourceManager.GetString("STR_FIELD_REQUIRE_VALID_EMAIL_EXCLUDE_VARIABLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_FIELD_TYPE returns label text only. The getter takes no arguments and knows nothing
        /// of any field or its type, so whatever value is shown beside it must be supplied by the
        /// caller.
        /// </summary>
        public static string STR_FIELD_TYPE {
            get {
                return ResourceManager.GetString("STR_FIELD_TYPE", resourceCulture);
            }
        }
        
        public static string STR_FIELD_VALID_USER_GROUP {
            get {
                return ResourceManager.GetString("STR_FIELD_VALID_USER_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_FIELDS and STR_FIELD above are separate entries with separate getters. Neither looks
        /// at a count, so choosing singular or plural wording is left entirely to the code that
        /// reads them.
        /// </summary>
        public static string STR_FIELDS {
            get {
                return ResourceManager.GetString("STR_FIELDS", resourceCulture);
            }
        }
        
        public static string STR_FIELDS_WITH_LABEL_MATCHING {
            get {
                return ResourceManager.GetString("STR_FIELDS_WITH_LABEL_MATCHING", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_FILE_BATCH_DELETE_FINISHED and STR_FILE_BATCH_DELETE_STARTED below are independent
        /// lookups. Reading one neither requires nor records a read of the other, so any order
        /// between the two messages is kept by the caller.
        /// </summary>
        public static string STR_FILE_BATCH_DELETE_FINISHED {
            get {
                return ResourceManager.GetString("STR_FILE_BATCH_DELETE_FINISHED", resourceCulture);
            }
        }
        
        public static string STR_FILE_BATCH_DELETE_STARTED {
            get {
                return ResourceManager.GetString("STR_FILE_BATCH_DELETE_STARTED", resourceCulture);
            }
        }
        
        public static string STR_FILE_BATCH_LIMIT_CHANGED {
            get {
                return ResourceManager.GetString("STR_FILE_BATCH_LIMIT_CHANGED", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_FILE_EXTENSION_ALLOWING and STR_FILE_EXTENSION_BLOCKING below name the two modes
        /// only in text. No list of extensions is kept or checked here.
        /// </summary>
        public static string STR_FILE_EXTENSION_ALLOWING {
            get {
                return ResourceManager.GetString("STR_FILE_EXTENSION_ALLOWING", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _GLOBAL_WARNING variants for allowing and blocking are stand-alone keys, not
        /// suffixes appended at run time. Each getter passes its full literal, so adding a new
        /// variant needs both a new entry and a new getter.
        /// </summary>
        public static string STR_FILE_EXTENSION_ALLOWING_GLOBAL_WARNING {
            get {
                return ResourceManager.GetString("STR_FILE_EXTENSION_ALLOWING_GLOBAL_WARNING", resourceCulture);
            }
        }
        
        public static string STR_FILE_EXTENSION_BLOCKING {
            get {
                return ResourceManager.GetString("STR_FILE_EXTENSION_BLOCKING", resourceCulture);
            }
        }
        
        public static string STR_FILE_EXTENSION_BLOCKING_CHECKBOX {
            get {
                return ResourceManager.GetString("STR_FILE_EXTENSION_BLOCKING_CHECKBOX", resourceCulture);
            }
        }
        
        public static string STR_FILE_EXTENSION_BLOCKING_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_FILE_EXTENSION_BLOCKING_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_FILE_EXTENSION_BLOCKING_GLOBAL_WARNING {
            get {
                return ResourceManager.GetString("STR_FILE_EXTENSION_BLOCKING_GLOBAL_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_FILE_NOT_DELETED and STR_FILE_PARTIAL_DELETED below hold no outcome themselves. The
        /// getters just return text, and the choice of which one fits a given delete result is made
        /// wherever they are read.
        /// </summary>
        public static string STR_FILE_NOT_DELETED {
            get {
                return ResourceManager.GetString("STR_FILE_NOT_DELETED", resourceCulture);
            }
        }
        
        public static string STR_FILE_PARTIAL_DELETED {
            get {
                return ResourceManager.GetString("STR_FILE_PARTIAL_DELETED", resourceCulture);
            }
        }
        
        public static string STR_FILE_RETENTION_LIMITS_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_FILE_RETENTION_LIMITS_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// This size message, STR_FILE_SIZE_INVALID and STR_FILE_TOO_LARGE below carry no numbers
        /// in this code. If a limit appears in the shown text, it comes from the stored entry or
        /// from formatting done by the caller.
        /// </summary>
        public static string STR_FILE_SIZE_EXCEED_LIMIT {
            get {
                return ResourceManager.GetString("STR_FILE_SIZE_EXCEED_LIMIT", resourceCulture);
            }
        }
        
        public static string STR_FILE_SIZE_INVALID {
            get {
                return ResourceManager.GetString("STR_FILE_SIZE_INVALID", resourceCulture);
            }
        }
        
        public static string STR_FILE_STORAGE_LOCATION_CHANGED {
            get {
                return ResourceManager.GetString("STR_FILE_STORAGE_LOCATION_CHANGED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key literal must match the stored entry letter for letter, so the spelling used in
        /// this name is part of the lookup. Changing it in the literal without changing the
        /// resource data makes the lookup miss.
        /// </summary>
        public static string STR_FILE_STORAGE_LOCATION_IS_NOT_OVERRITE {
            get {
                return ResourceManager.GetString("STR_FILE_STORAGE_LOCATION_IS_NOT_OVERRITE", resourceCulture);
            }
        }
        
        public static string STR_FILE_STORAGE_LOCATION_IS_SET_TO {
            get {
                return ResourceManager.GetString("STR_FILE_STORAGE_LOCATION_IS_SET_TO", resourceCulture);
            }
        }
        
        public static string STR_FILE_TOO_LARGE {
            get {
                return ResourceManager.GetString("STR_FILE_TOO_LARGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_FILE_TYPE_NOT_SUPPORTED, _2 and _3 are three distinct keys. The digits are part of
        /// each literal and nothing here picks among them by number, so the caller names the
        /// variant it wants directly.
        /// </summary>
        public static string STR_FILE_TYPE_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("STR_FILE_TYPE_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        public static string STR_FILE_TYPE_NOT_SUPPORTED_2 {
            get {
                return ResourceManager.GetString("STR_FILE_TYPE_NOT_SUPPORTED_2", resourceCulture);
            }
        }
        
        public static string STR_FILE_TYPE_NOT_SUPPORTED_3 {
            get {
                return ResourceManager.GetString("STR_FILE_TYPE_NOT_SUPPORTED_3", resourceCulture);
            }
        }
        
        public static string STR_FILE_UPLOADS {
            get {
                return ResourceManager.GetString("STR_FILE_UPLOADS", resourceCulture);
            }
        }
        
        public static string STR_FILENAME {
            get {
                return ResourceManager.GetString("STR_FILENAME", resourceCulture);
            }
        }
        
        public static string STR_FILES_ARE_BEING_STORED_IN {
            get {
                return ResourceManager.GetString("STR_FILES_ARE_BEING_STORED_IN", resourceCulture);
            }
        }
        
        public static string STR_FILES_STORAGE_CLICK_HERE {
            get {
                return ResourceManager.GetString("STR_FILES_STORAGE_CLICK_HERE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property name and its key literal are kept identical by convention only. No
        /// attribute, table or reflection links them, so searching for the key text is how to find
        /// every reader of an entry.
        /// </summary>
        public static string STR_FILEUPLOAD_EXCEEDED_NUMBEROFATTACHMENTS {
            get {
                return ResourceManager.GetString("STR_FILEUPLOAD_EXCEEDED_NUMBEROFATTACHMENTS", resourceCulture);
            }
        }
        
        public static string STR_FILL {
            get {
                return ResourceManager.GetString("STR_FILL", resourceCulture);
            }
        }
        
        public static string STR_FILL_LABEL {
            get {
                return ResourceManager.GetString("STR_FILL_LABEL", resourceCulture);
            }
        }
        
        public static string STR_FILTER {
            get {
                return ResourceManager.GetString("STR_FILTER", resourceCulture);
            }
        }
        
        public static string STR_FILTER_ADVANCED_OPTIONS {
            get {
                return ResourceManager.GetString("STR_FILTER_ADVANCED_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_FILTER_..._IS getters return only the label part of a filter description. None
        /// takes the filtered value as a parameter, so the caller joins any date, name or status
        /// onto this text.
        /// </summary>
        public static string STR_FILTER_ASSIGN_DATE_IS {
            get {
                return ResourceManager.GetString("STR_FILTER_ASSIGN_DATE_IS", resourceCulture);
            }
        }
        
        public static string STR_FILTER_ASSIGNED_TO_IS {
            get {
                return ResourceManager.GetString("STR_FILTER_ASSIGNED_TO_IS", resourceCulture);
            }
        }
        
        public static string STR_FILTER_BP_NAME_IS {
            get {
                return ResourceManager.GetString("STR_FILTER_BP_NAME_IS", resourceCulture);
            }
        }
        
        public static string STR_FILTER_COMPLETED_BY {
            get {
                return ResourceManager.GetString("STR_FILTER_COMPLETED_BY", resourceCulture);
            }
        }
        
        public static string STR_FILTER_COMPLETION_DATE_IS {
            get {
                return ResourceManager.GetString("STR_FILTER_COMPLETION_DATE_IS", resourceCulture);
            }
        }
        
        public static string STR_FILTER_CREATION_DATE_IS {
            get {
                return ResourceManager.GetString("STR_FILTER_CREATION_DATE_IS", resourceCulture);
            }
        }
        
        public static string STR_FILTER_DUE_DATE_IS {
            get {
                return ResourceManager.GetString("STR_FILTER_DUE_DATE_IS", resourceCulture);
            }
        }
        
        public static string STR_FILTER_EDIT_FILTER {
            get {
                return ResourceManager.GetString("STR_FILTER_EDIT_FILTER", resourceCulture);
            }
        }
        
        public static string STR_FILTER_INITIATOR_IS {
            get {
                return ResourceManager.GetString("STR_FILTER_INITIATOR_IS", resourceCulture);
            }
        }
        
        public static string STR_FILTER_INSTANCE_STATUS_IS {
            get {
                return ResourceManager.GetString("STR_FILTER_INSTANCE_STATUS_IS", resourceCulture);
            }
        }
        
        public static string STR_FILTER_LAST_UPDATED_BY {
            get {
                return ResourceManager.GetString("STR_FILTER_LAST_UPDATED_BY", resourceCulture);
            }
        }
        
        public static string STR_FILTER_NAME {
            get {
                return ResourceManager.GetString("STR_FILTER_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_FILTER_NAME_DUPLICATE_ERROR only supplies message text. This getter does not detect
        /// that two filters share a name, and it returns the same entry whether or not a duplicate
        /// exists.
        /// </summary>
        public static string STR_FILTER_NAME_DUPLICATE_ERROR {
            get {
                return ResourceManager.GetString("STR_FILTER_NAME_DUPLICATE_ERROR", resourceCulture);
            }
        }
        
        public static string STR_FILTER_PRIORITY_IS {
            get {
                return ResourceManager.GetString("STR_FILTER_PRIORITY_IS", resourceCulture);
            }
        }
        
        public static string STR_FILTER_REPORT {
            get {
                return ResourceManager.GetString("STR_FILTER_REPORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Error-text getters like STR_FILTER_SCRIPT_ERROR throw nothing of their own. Reading them
        /// never signals a failure; it only fetches the wording that the code reporting the error
        /// chooses to show.
        /// </summary>
        public static string STR_FILTER_SCRIPT_ERROR {
            get {
                return ResourceManager.GetString("STR_FILTER_SCRIPT_ERROR", resourceCulture);
            }
        }
        
        public static string STR_FILTER_SEARCH_PLACEHOLDER {
            get {
                return ResourceManager.GetString("STR_FILTER_SEARCH_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string STR_FILTER_START_DATE_IS {
            get {
                return ResourceManager.GetString("STR_FILTER_START_DATE_IS", resourceCulture);
            }
        }
        
        public static string STR_FILTER_STEP_NAME_IS {
            get {
                return ResourceManager.GetString("STR_FILTER_STEP_NAME_IS", resourceCulture);
            }
        }
        
        public static string STR_FILTER_TASK_NAME_IS {
            get {
                return ResourceManager.GetString("STR_FILTER_TASK_NAME_IS", resourceCulture);
            }
        }
        
        public static string STR_FILTER_TASK_OWNER_IS {
            get {
                return ResourceManager.GetString("STR_FILTER_TASK_OWNER_IS", resourceCulture);
            }
        }
        
        public static string STR_FILTER_TEAM_IS {
            get {
                return ResourceManager.GetString("STR_FILTER_TEAM_IS", resourceCulture);
            }
        }
        
        public static string STR_FILTER_TEMPLATES {
            get {
                return ResourceManager.GetString("STR_FILTER_TEMPLATES", resourceCulture);
            }
        }
        
        public static string STR_FILTER_UPDATE_DATE_IS {
            get {
                return ResourceManager.GetString("STR_FILTER_UPDATE_DATE_IS", resourceCulture);
            }
        }
        
        public static string STR_FILTERS {
            get {
                return ResourceManager.GetString("STR_FILTERS", resourceCulture);
            }
        }
        
        public static string STR_FINISH_DATE {
            get {
                return ResourceManager.GetString("STR_FINISH_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_FINISHED and STR_FINISHED_CAP below are stored as two entries rather than one entry
        /// changed with ToUpper. The getter returns the stored text as is, so capitalisation per
        /// culture is decided in the resource data, not in code.
        /// </summary>
        public static string STR_FINISHED {
            get {
                return ResourceManager.GetString("STR_FINISHED", resourceCulture);
            }
        }
        
        public static string STR_FINISHED_CAP {
            get {
                return ResourceManager.GetString("STR_FINISHED_CAP", resourceCulture);
            }
        }
        
        public static string STR_FINISHED_WITHIN {
            get {
                return ResourceManager.GetString("STR_FINISHED_WITHIN", resourceCulture);
            }
        }
        
        public static string STR_FIRST {
            get {
                return ResourceManager.GetString("STR_FIRST", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_FIRST_ADMIN_NOT_IN_GROUP_WITH_ACCESS states a condition in words only. This getter
        /// examines no membership or access and returns the same text regardless of any user or
        /// group.
        /// </summary>
        public static string STR_FIRST_ADMIN_NOT_IN_GROUP_WITH_ACCESS {
            get {
                return ResourceManager.GetString("STR_FIRST_ADMIN_NOT_IN_GROUP_WITH_ACCESS", resourceCulture);
            }
        }
        
        public static string STR_FIRST_NAME {
            get {
                return ResourceManager.GetString("STR_FIRST_NAME", resourceCulture);
            }
        }
        
        public static string STR_FIXED_WIDTH {
            get {
                return ResourceManager.GetString("STR_FIXED_WIDTH", resourceCulture);
            }
        }
        
        public static string STR_FOLDER_PATH {
            get {
                return ResourceManager.GetString("STR_FOLDER_PATH", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three STR_FOLLOW_UP_MESSAGE keys differ only by suffix. Each is looked up on its
        /// own, and the getter for the plain key never consults the _BUTTONS or _FS entries.
        /// </summary>
        public static string STR_FOLLOW_UP_MESSAGE {
            get {
                return ResourceManager.GetString("STR_FOLLOW_UP_MESSAGE", resourceCulture);
            }
        }
        
        public static string STR_FOLLOW_UP_MESSAGE_BUTTONS {
            get {
                return ResourceManager.GetString("STR_FOLLOW_UP_MESSAGE_BUTTONS", resourceCulture);
            }
        }
        
        public static string STR_FOLLOW_UP_MESSAGE_FS {
            get {
                return ResourceManager.GetString("STR_FOLLOW_UP_MESSAGE_FS", resourceCulture);
            }
        }
        
        public static string STR_FONT_LABEL {
            get {
                return ResourceManager.GetString("STR_FONT_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_FONT_LARGE, STR_FONT_NORMAL and STR_FONT_SMALL return size names as text. No font
        /// object or size value is created here, so the caller maps each label to an actual font.
        /// </summary>
        public static string STR_FONT_LARGE {
            get {
                return ResourceManager.GetString("STR_FONT_LARGE", resourceCulture);
            }
        }
        
        public static string STR_FONT_NORMAL {
            get {
                return ResourceManager.GetString("STR_FONT_NORMAL", resourceCulture);
            }
        }
        
        public static string STR_FONT_SMALL {
            get {
                return ResourceManager.GetString("STR_FONT_SMALL", resourceCulture);
            }
        }
        
        public static string STR_FOR {
            get {
                return ResourceManager.GetString("STR_FOR", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_FOR_LOWER, like STR_FINISHED_CAP, encodes a casing choice in its key. The code never
        /// transforms case, so a culture without that casing distinction can still supply suitable
        /// text under this key.
        /// </summary>
        public static string STR_FOR_LOWER {
            get {
                return ResourceManager.GetString("STR_FOR_LOWER", resourceCulture);
            }
        }
        
        public static string STR_FORGET_PASSWORD {
            get {
                return ResourceManager.GetString("STR_FORGET_PASSWORD", resourceCulture);
            }
        }
        
        public static string STR_FORM {
            get {
                return ResourceManager.GetString("STR_FORM", resourceCulture);
            }
        }
        
        public static string STR_FORM_BASED_ON_VARIABLE {
            get {
                return ResourceManager.GetString("STR_FORM_BASED_ON_VARIABLE", resourceCulture);
            }
        }
        
        public static string STR_FORM_BEEN_MODIFIED {
            get {
                return ResourceManager.GetString("STR_FORM_BEEN_MODIFIED", resourceCulture);
            }
        }
        
        public static string STR_FORM_BODY {
            get {
                return ResourceManager.GetString("STR_FORM_BODY", resourceCulture);
            }
        }
        
        public static string STR_FORM_BORDER {
            get {
                return ResourceManager.GetString("STR_FORM_BORDER", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_FORM_CREATED and STR_FORM_CREATED_SUCCESSFULLY are separate entries and the getters
        /// do not combine them. A caller wanting both pieces reads both properties and joins the
        /// results itself.
        /// </summary>
        public static string STR_FORM_CREATED {
            get {
                return ResourceManager.GetString("STR_FORM_CREATED", resourceCulture);
            }
        }
        
        public static string STR_FORM_CREATED_SUCCESSFULLY {
            get {
                return ResourceManager.GetString("STR_FORM_CREATED_SUCCESSFULLY", resourceCulture);
            }
        }
        
        public static string STR_FORM_CUSTOM_ERROR_HELP {
            get {
                return ResourceManager.GetString("STR_FORM_CUSTOM_ERROR_HELP", resourceCulture);
            }
        }
        
        public static string STR_FORM_CUSTOM_ERROR_TITLE {
            get {
                return ResourceManager.GetString("STR_FORM_CUSTOM_ERROR_TITLE", resourceCulture);
            }
        }
        
        public static string STR_FORM_DELETE {
            get {
                return ResourceManager.GetString("STR_FORM_DELETE", resourceCulture);
            }
        }
        
        public static string STR_FORM_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_FORM_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_FORM_DESIGNER_COMPARISON_LINK {
            get {
                return ResourceManager.GetString("STR_FORM_DESIGNER_COMPARISON_LINK", resourceCulture);
            }
        }
        
        public static string STR_FORM_DESIGNER_NEW_TAG {
            get {
                return ResourceManager.GetString("STR_FORM_DESIGNER_NEW_TAG", resourceCulture);
            }
        }
        
        public static string STR_FORM_ID {
            get {
                return ResourceManager.GetString("STR_FORM_ID", resourceCulture);
            }
        }
        
        public static string STR_FORM_LABEL {
            get {
                return ResourceManager.GetString("STR_FORM_LABEL", resourceCulture);
            }
        }
        
        public static string STR_FORM_LAYOUT {
            get {
                return ResourceManager.GetString("STR_FORM_LAYOUT", resourceCulture);
            }
        }
        
        public static string STR_FORM_NAME {
            get {
                return ResourceManager.GetString("STR_FORM_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_FORM_NOT_EXIST and STR_FORM_NOT_EXIST_FOR_USER_TASK are both message texts. Neither
        /// getter checks whether a form exists, and the longer key is not a fallback for the
        /// shorter.
        /// </summary>
        public static string STR_FORM_NOT_EXIST {
            get {
                return ResourceManager.GetString("STR_FORM_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string STR_FORM_NOT_EXIST_FOR_USER_TASK {
            get {
                return ResourceManager.GetString("STR_FORM_NOT_EXIST_FOR_USER_TASK", resourceCulture);
            }
        }
        
        public static string STR_FORM_OUTOFDATE {
            get {
                return ResourceManager.GetString("STR_FORM_OUTOFDATE", resourceCulture);
            }
        }
        
        public static string STR_FORM_REACH_WORKFLOW_OK {
            get {
                return ResourceManager.GetString("STR_FORM_REACH_WORKFLOW_OK", resourceCulture);
            }
        }
        
        public static string STR_FORM_RETAINED {
            get {
                return ResourceManager.GetString("STR_FORM_RETAINED", resourceCulture);
            }
        }
        
        public static string STR_FORM_SETTINGS {
            get {
                return ResourceManager.GetString("STR_FORM_SETTINGS", resourceCulture);
            }
        }
        
        public static string STR_FORM_SUBMITTER {
            get {
                return ResourceManager.GetString("STR_FORM_SUBMITTER", resourceCulture);
            }
        }
        
        public static string STR_FORM_TITLE {
            get {
                return ResourceManager.GetString("STR_FORM_TITLE", resourceCulture);
            }
        }
        
        public static string STR_FORM_TYPE {
            get {
                return ResourceManager.GetString("STR_FORM_TYPE", resourceCulture);
            }
        }
        
        public static string STR_FORM_UPDATE {
            get {
                return ResourceManager.GetString("STR_FORM_UPDATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_FORMS and STR_FORM earlier differ by one letter. Because keys are compared in full,
        /// mixing them up in a literal would silently fetch the other entry rather than fail, so
        /// check both literals when editing either.
        /// </summary>
        public static string STR_FORMS {
            get {
                return ResourceManager.GetString("STR_FORMS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_FORMS_AGGREGATE_ERROR returns one message string. It neither gathers nor counts
        /// errors, so the caller assembles any list of individual problems shown with it.
        /// </summary>
        public static string STR_FORMS_AGGREGATE_ERROR {
            get {
                return ResourceManager.GetString("STR_FORMS_AGGREGATE_ERROR", resourceCulture);
            }
        }
        
        public static string STR_FORMS_AUDIT_LOG_FOLDER {
            get {
                return ResourceManager.GetString("STR_FORMS_AUDIT_LOG_FOLDER", resourceCulture);
            }
        }
        
        public static string STR_FORMS_CONFIGURATION {
            get {
                return ResourceManager.GetString("STR_FORMS_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string STR_FORMS_DATABASE_ID {
            get {
                return ResourceManager.GetString("STR_FORMS_DATABASE_ID", resourceCulture);
            }
        }
        
        /// <summary>
        /// This _TIP key is a separate entry from STR_FORMS_DATABASE_ID above. Pairing a label with
        /// its tip is a naming habit here, and the getters do not check that both entries exist.
        /// </summary>
        public static string STR_FORMS_DATABASE_ID_TIP {
            get {
                return ResourceManager.GetString("STR_FORMS_DATABASE_ID_TIP", resourceCulture);
            }
        }
        
        public static string STR_FORMS_FILEUPLOAD_VALIDATION_ERROR {
            get {
                return ResourceManager.GetString("STR_FORMS_FILEUPLOAD_VALIDATION_ERROR", resourceCulture);
            }
        }
        
        public static string STR_FORMS_HOST {
            get {
                return ResourceManager.GetString("STR_FORMS_HOST", resourceCulture);
            }
        }
        
        public static string STR_FORMS_HOST_EMAIL_OVERRIDE_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_FORMS_HOST_EMAIL_OVERRIDE_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_FORMS_PER_SESSION_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_FORMS_PER_SESSION_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_FORMS_SERVER {
            get {
                return ResourceManager.GetString("STR_FORMS_SERVER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_FORMS_SERVER_ keys hold text only. These getters read no server address or
        /// setting; they call nothing but the resource lookup.
        /// </summary>
        public static string STR_FORMS_SERVER_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_FORMS_SERVER_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_FORMS_SERVER_INFO_UPDATE_DONE {
            get {
                return ResourceManager.GetString("STR_FORMS_SERVER_INFO_UPDATE_DONE", resourceCulture);
            }
        }
        
        public static string STR_FORMS_SERVER_SECURITY_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_FORMS_SERVER_SECURITY_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_FORMS_SERVER_TITLE {
            get {
                return ResourceManager.GetString("STR_FORMS_SERVER_TITLE", resourceCulture);
            }
        }
        
        public static string STR_FORMS_SERVER_URL {
            get {
                return ResourceManager.GetString("STR_FORMS_SERVER_URL", resourceCulture);
            }
        }
        
        public static string STR_FORMS_TITLE {
            get {
                return ResourceManager.GetString("STR_FORMS_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unlike its neighbours, this key literal has mixed casing, and the property name matches
        /// it exactly. Keep the two identical, because the literal as written is what must equal
        /// the stored entry name.
        /// </summary>
        public static string STR_Forms_URI_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_Forms_URI_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_FORMS_USING {
            get {
                return ResourceManager.GetString("STR_FORMS_USING", resourceCulture);
            }
        }
        
        public static string STR_FORMS_VALIDATION_ERROR {
            get {
                return ResourceManager.GetString("STR_FORMS_VALIDATION_ERROR", resourceCulture);
            }
        }
        
        public static string STR_FORMS_WEB_SERVER_CANNOT_ACCESS_PATH {
            get {
                return ResourceManager.GetString("STR_FORMS_WEB_SERVER_CANNOT_ACCESS_PATH", resourceCulture);
            }
        }
        
        public static string STR_FORMULA_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_FORMULA_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_FORMULA_EXAMPLE, like every value here, is returned as plain text. The getter
        /// neither evaluates nor parses anything in it, so any formula shown is only displayed.
        /// </summary>
        public static string STR_FORMULA_EXAMPLE {
            get {
                return ResourceManager.GetString("STR_FORMULA_EXAMPLE", resourceCulture);
            }
        }
        
        public static string STR_FORMULA_REFRESH_VALIDATION {
            get {
                return ResourceManager.GetString("STR_FORMULA_REFRESH_VALIDATION", resourceCulture);
            }
        }
        
        public static string STR_FREQUENCY {
            get {
                return ResourceManager.GetString("STR_FREQUENCY", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_FRIDAY is the only weekday getter among these members, and STR_FEBRUARY the only
        /// month. Each is a fixed key whose localized form depends on the resource data and
        /// resourceCulture, not on any calendar setting read in code.
        /// </summary>
        public static string STR_FRIDAY {
            get {
                return ResourceManager.GetString("STR_FRIDAY", resourceCulture);
            }
        }
        
        public static string STR_FRIENDLYNAME_CHANGE {
            get {
                return ResourceManager.GetString("STR_FRIENDLYNAME_CHANGE", resourceCulture);
            }
        }
        
        public static string STR_FULL_TEAM_NAME {
            get {
                return ResourceManager.GetString("STR_FULL_TEAM_NAME", resourceCulture);
            }
        }
        
        public static string STR_FUNNEL_INVALID {
            get {
                return ResourceManager.GetString("STR_FUNNEL_INVALID", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_FUTURE_DATE_ keys give labels for date groups, and the getters compute no dates.
        /// Whether an item falls into today, tomorrow, later this week or overdue is decided in the
        /// code that picks which label to read.
        /// </summary>
        public static string STR_FUTURE_DATE_FILTER_THIS_WEEK {
            get {
                return ResourceManager.GetString("STR_FUTURE_DATE_FILTER_THIS_WEEK", resourceCulture);
            }
        }
        
        public static string STR_FUTURE_DATE_GROUP_LATER_THIS_WEEK {
            get {
                return ResourceManager.GetString("STR_FUTURE_DATE_GROUP_LATER_THIS_WEEK", resourceCulture);
            }
        }
        
        public static string STR_FUTURE_DATE_GROUP_OVERDUE {
            get {
                return ResourceManager.GetString("STR_FUTURE_DATE_GROUP_OVERDUE", resourceCulture);
            }
        }
        
        public static string STR_FUTURE_DATE_GROUP_TODAY {
            get {
                return ResourceManager.GetString("STR_FUTURE_DATE_GROUP_TODAY", resourceCulture);
            }
        }
        
        public static string STR_FUTURE_DATE_GROUP_TOMORROW {
            get {
                return ResourceManager.GetString("STR_FUTURE_DATE_GROUP_TOMORROW", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_FV_ keys are read like the rest. Labels such as STR_FV_SORT_A_Z carry no sorting or
        /// filtering behaviour, since the getter only returns text and the ordering is applied
        /// wherever the chosen option is handled.
        /// </summary>
        public static string STR_FV_FILTERALL {
            get {
                return ResourceManager.GetString("STR_FV_FILTERALL", resourceCulture);
            }
        }
        
        public static string STR_FV_FILTERUNASSIGNED {
            get {
                return ResourceManager.GetString("STR_FV_FILTERUNASSIGNED", resourceCulture);
            }
        }
        
        public static string STR_FV_SORT_A_Z {
            get {
                return ResourceManager.GetString("STR_FV_SORT_A_Z", resourceCulture);
            }
        }
        
        public static string STR_FV_SORT_CREATIONDATE {
            get {
                return ResourceManager.GetString("STR_FV_SORT_CREATIONDATE", resourceCulture);
            }
        }
        
        public static string STR_FV_SORT_TYPE {
            get {
                return ResourceManager.GetString("STR_FV_SORT_TYPE", resourceCulture);
            }
        }
        
        public static string STR_FV_TITLE {
            get {
                return ResourceManager.GetString("STR_FV_TITLE", resourceCulture);
            }
        }
        
        public static string STR_GALLERY {
            get {
                return ResourceManager.GetString("STR_GALLERY", resourceCulture);
            }
        }
        
        public static string STR_GATEWAY_TYPE {
            get {
                return ResourceManager.GetString("STR_GATEWAY_TYPE", resourceCulture);
            }
        }
        
        public static string STR_GATEWAYS {
            get {
                return ResourceManager.GetString("STR_GATEWAYS", resourceCulture);
            }
        }
        
        public static string STR_GENERAL {
            get {
                return ResourceManager.GetString("STR_GENERAL", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_GENERAL_ERROR is an ordinary lookup, not a fallback. If another entry is missing, no
        /// getter here substitutes this text, and the caller receives what GetString returned for
        /// the key it asked for.
        /// </summary>
        public static string STR_GENERAL_ERROR {
            get {
                return ResourceManager.GetString("STR_GENERAL_ERROR", resourceCulture);
            }
        }
        
        public static string STR_GENERATE_REPORT {
            get {
                return ResourceManager.GetString("STR_GENERATE_REPORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_GENERATING_RECAPTCHA and STR_GET_RECAPTCHA below are plain text entries. These
        /// getters make no request to any captcha service; their only call is to
        /// ResourceManager.GetString.
        /// </summary>
        public static string STR_GENERATING_RECAPTCHA {
            get {
                return ResourceManager.GetString("STR_GENERATING_RECAPTCHA", resourceCulture);
            }
        }
        
        public static string STR_GEOGRAPHY {
            get {
                return ResourceManager.GetString("STR_GEOGRAPHY", resourceCulture);
            }
        }
        
        public static string STR_GEOGRAPHY_PLACEHOLDER {
            get {
                return ResourceManager.GetString("STR_GEOGRAPHY_PLACEHOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_GEOLOCATION_DECLINED and STR_GEOLOCATION_NOT_SUPPORTED are separate messages, and
        /// neither case is tested here. The caller must tell a refusal from a lack of support and
        /// read the matching property.
        /// </summary>
        public static string STR_GEOLOCATION_DECLINED {
            get {
                return ResourceManager.GetString("STR_GEOLOCATION_DECLINED", resourceCulture);
            }
        }
        
        public static string STR_GEOLOCATION_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("STR_GEOLOCATION_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        public static string STR_GET {
            get {
                return ResourceManager.GetString("STR_GET", resourceCulture);
            }
        }
        
        /// <summary>
        /// Words like RETRIES in this key describe text only. The getter performs a single lookup
        /// with no retry of its own.
        /// </summary>
        public static string STR_GET_NEXT_ASSIGNED_TASK_RETRIES_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_GET_NEXT_ASSIGNED_TASK_RETRIES_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_GET_RECAPTCHA {
            get {
                return ResourceManager.GetString("STR_GET_RECAPTCHA", resourceCulture);
            }
        }
        
        public static string STR_GET_SUBMIT_NOT_ALLOWED {
            get {
                return ResourceManager.GetString("STR_GET_SUBMIT_NOT_ALLOWED", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_GLOBAL_FILE_UPLOAD_MAXIMUM_SIZE returns wording only. No size limit is stored or
        /// enforced here; the getter yields text and nothing else.
        /// </summary>
        public static string STR_GLOBAL_FILE_UPLOAD_MAXIMUM_SIZE {
            get {
                return ResourceManager.GetString("STR_GLOBAL_FILE_UPLOAD_MAXIMUM_SIZE", resourceCulture);
            }
        }
        
        /// <summary>
        /// New entries take the same shape as this one: a read-only static string property whose
        /// getter passes resourceCulture and a literal equal to the stored entry name, so every
        /// lookup in the class stays uniform.
        /// </summary>
        public static string STR_GLOBAL_POLICY {
            get {
                return ResourceManager.GetString("STR_GLOBAL_POLICY", resourceCulture);
            }
        }
    }
}
