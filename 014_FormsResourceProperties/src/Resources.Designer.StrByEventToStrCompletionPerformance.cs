#pragma warning disable 1591

namespace FormsResource.Properties {
    public partial class Resources {
        
        /// <summary>
        /// The literal passed to GetString repeats the property name exactly, and every property
        /// here keeps that match, so the key behind a property can be found by searching for its
        /// name. Renaming only the property leaves the lookup working. Changing only the literal
        /// points the property at a different entry, or at none.
        /// </summary>
        public static string STR_BY_EVENT {
            get {
                // With the standard ResourceManager, GetString walks the culture fallback chain
                // and returns the first entry it finds for the key. For example, if
                // resourceCulture is fr-CA, it tries fr-CA, then fr, then the neutral resources.
                // If resourceCulture is null, the lookup starts from the calling thread's
                // CurrentUICulture instead.
                return ResourceManager.GetString("STR_BY_EVENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The properties are static and need no Resources instance. All of them read through one
        /// ResourceManager with one resourceCulture, so whatever resourceCulture holds at the time
        /// of a read sets the starting culture for every property alike.
        /// </summary>
        public static string STR_BY_PROCESS_WITH_COLON {
            get {
                // The WITH_COLON part of the key separates this entry from the other by-process
                // keys by name only. What the displayed value contains comes entirely from the
                // resource entry, so code that shows it should neither assume nor add punctuation
                // of its own.
                return ResourceManager.GetString("STR_BY_PROCESS_WITH_COLON", resourceCulture);
            }
        }
        
        public static string STR_BY_SERVICE_TASK {
            get {
                return ResourceManager.GetString("STR_BY_SERVICE_TASK", resourceCulture);
            }
        }
        
        /// <summary>
        /// GetString matches whole keys only, so this entry and STR_BY_STAGE_ORDER below are
        /// independent. Their shared prefix means nothing to the lookup: a missing
        /// STR_BY_STAGE_ORDER entry never falls back to the STR_BY_STAGE text.
        /// </summary>
        public static string STR_BY_STAGE {
            get {
                return ResourceManager.GetString("STR_BY_STAGE", resourceCulture);
            }
        }
        
        public static string STR_BY_STAGE_ORDER {
            get {
                return ResourceManager.GetString("STR_BY_STAGE_ORDER", resourceCulture);
            }
        }
        
        public static string STR_BY_TASK {
            get {
                return ResourceManager.GetString("STR_BY_TASK", resourceCulture);
            }
        }
        
        public static string STR_BY_TEAM {
            get {
                return ResourceManager.GetString("STR_BY_TEAM", resourceCulture);
            }
        }
        
        public static string STR_BY_USER {
            get {
                return ResourceManager.GetString("STR_BY_USER", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_BY_USERTASK is unrelated to STR_BY_USER or STR_BY_TASK as far as the lookup goes.
        /// Adding or dropping an underscore in this literal makes the read return null or hit a
        /// different entry, rather than finding a nearby one.
        /// </summary>
        public static string STR_BY_USERTASK {
            get {
                return ResourceManager.GetString("STR_BY_USERTASK", resourceCulture);
            }
        }
        
        /// <summary>
        /// When the resource set for the neutral culture cannot be found at all, GetString throws
        /// MissingManifestResourceException rather than returning null. A broken or absent resource
        /// set therefore fails on the first read of any property, this one included, not only on
        /// keys that are missing.
        /// </summary>
        public static string STR_CANCELED {
            get {
                return ResourceManager.GetString("STR_CANCELED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading a property does not tell the caller whether the text came from the requested
        /// culture or from a fallback. A key translated for only some cultures returns neutral text
        /// elsewhere, without any error.
        /// </summary>
        public static string STR_CANCELED_TASKS {
            get {
                return ResourceManager.GetString("STR_CANCELED_TASKS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Default ResourceManager lookups are case-sensitive unless its IgnoreCase property is
        /// set. The literal must therefore match the entry's casing exactly, or the read comes back
        /// null.
        /// </summary>
        public static string STR_CANNOT_ADD_USER_TO_BUILT_IN_VOLUME {
            get {
                return ResourceManager.GetString("STR_CANNOT_ADD_USER_TO_BUILT_IN_VOLUME", resourceCulture);
            }
        }
        
        public static string STR_CANNOT_CHANGE_FILE_STORAGE_REASON {
            get {
                return ResourceManager.GetString("STR_CANNOT_CHANGE_FILE_STORAGE_REASON", resourceCulture);
            }
        }
        
        public static string STR_CANNOT_DELETE_USER_FROM_BUILT_IN_VOLUME {
            get {
                return ResourceManager.GetString("STR_CANNOT_DELETE_USER_FROM_BUILT_IN_VOLUME", resourceCulture);
            }
        }
        
        public static string STR_CANNOT_DELETE_VOLUME_AS_BP_USING {
            get {
                return ResourceManager.GetString("STR_CANNOT_DELETE_VOLUME_AS_BP_USING", resourceCulture);
            }
        }
        
        public static string STR_CANNOT_MODIFY_SYSTEM_DEFAULTS {
            get {
                return ResourceManager.GetString("STR_CANNOT_MODIFY_SYSTEM_DEFAULTS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Every read repeats the lookup. ResourceManager keeps the resource sets it has loaded, so
        /// later reads do not reload them, but code that reads this property many times in a loop
        /// can hold the result in a local variable.
        /// </summary>
        public static string STR_CANT_PROCESS_SOME_ITEMS {
            get {
                return ResourceManager.GetString("STR_CANT_PROCESS_SOME_ITEMS", resourceCulture);
            }
        }
        
        public static string STR_CANVAS_CONTENT_COPY_FAILED {
            get {
                return ResourceManager.GetString("STR_CANVAS_CONTENT_COPY_FAILED", resourceCulture);
            }
        }
        
        public static string STR_CANVAS_CONTENT_COPY_SUCCESSFUL {
            get {
                return ResourceManager.GetString("STR_CANVAS_CONTENT_COPY_SUCCESSFUL", resourceCulture);
            }
        }
        
        public static string STR_CAPTCHA {
            get {
                return ResourceManager.GetString("STR_CAPTCHA", resourceCulture);
            }
        }
        
        /// <summary>
        /// A missing entry yields null rather than an empty string. String concatenation treats
        /// null as empty, but calling a member on the result, such as Length, throws
        /// NullReferenceException. Code that must never display blank text can test the result for
        /// null.
        /// </summary>
        public static string STR_CAPTCHA_INVALID {
            get {
                return ResourceManager.GetString("STR_CAPTCHA_INVALID", resourceCulture);
            }
        }
        
        public static string STR_CATCH_A_SPECIFIC_EXCEPTION {
            get {
                return ResourceManager.GetString("STR_CATCH_A_SPECIFIC_EXCEPTION", resourceCulture);
            }
        }
        
        public static string STR_CATCH_ALL_EXCEPTIONS {
            get {
                return ResourceManager.GetString("STR_CATCH_ALL_EXCEPTIONS", resourceCulture);
            }
        }
        
        public static string STR_CATCH_ERROR_EVT {
            get {
                return ResourceManager.GetString("STR_CATCH_ERROR_EVT", resourceCulture);
            }
        }
        
        public static string STR_CATCH_ERROR_EVT_DESC {
            get {
                return ResourceManager.GetString("STR_CATCH_ERROR_EVT_DESC", resourceCulture);
            }
        }
        
        public static string STR_CATCH_EVENTS {
            get {
                return ResourceManager.GetString("STR_CATCH_EVENTS", resourceCulture);
            }
        }
        
        public static string STR_CATCH_LINK {
            get {
                return ResourceManager.GetString("STR_CATCH_LINK", resourceCulture);
            }
        }
        
        public static string STR_CATCH_SIGNAL_EVT {
            get {
                return ResourceManager.GetString("STR_CATCH_SIGNAL_EVT", resourceCulture);
            }
        }
        
        public static string STR_CATCH_SIGNAL_EVT_DESC {
            get {
                return ResourceManager.GetString("STR_CATCH_SIGNAL_EVT_DESC", resourceCulture);
            }
        }
        
        public static string STR_CATCH_TIMER {
            get {
                return ResourceManager.GetString("STR_CATCH_TIMER", resourceCulture);
            }
        }
        
        public static string STR_CATCH_TIMER_DESC {
            get {
                return ResourceManager.GetString("STR_CATCH_TIMER_DESC", resourceCulture);
            }
        }
        
        public static string STR_CATEGORIES {
            get {
                return ResourceManager.GetString("STR_CATEGORIES", resourceCulture);
            }
        }
        
        public static string STR_CAUGHT_EXCEPTION {
            get {
                return ResourceManager.GetString("STR_CAUGHT_EXCEPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_CE_ keys that start here run through STR_CE_VALID_FORMAT. The shared prefix only
        /// groups the keys by name and gives them no common behavior, since each one resolves on
        /// its own.
        /// </summary>
        public static string STR_CE_ADDRESS {
            get {
                return ResourceManager.GetString("STR_CE_ADDRESS", resourceCulture);
            }
        }
        
        public static string STR_CE_CANNOT_SAVE {
            get {
                return ResourceManager.GetString("STR_CE_CANNOT_SAVE", resourceCulture);
            }
        }
        
        public static string STR_CE_CHECKBOX {
            get {
                return ResourceManager.GetString("STR_CE_CHECKBOX", resourceCulture);
            }
        }
        
        public static string STR_CE_CURRENCY {
            get {
                return ResourceManager.GetString("STR_CE_CURRENCY", resourceCulture);
            }
        }
        
        /// <summary>
        /// Fallback example: if resourceCulture is de-AT and only the neutral resources contain
        /// STR_CE_DATE, the lookup tries de-AT, then de, then neutral, and returns the neutral
        /// text. Adding the entry to a de resource file would then serve both de-AT and de-DE.
        /// </summary>
        public static string STR_CE_DATE {
            get {
                return ResourceManager.GetString("STR_CE_DATE", resourceCulture);
            }
        }
        
        public static string STR_CE_DELETE_RULE {
            get {
                return ResourceManager.GetString("STR_CE_DELETE_RULE", resourceCulture);
            }
        }
        
        public static string STR_CE_DELETE_TITLE {
            get {
                return ResourceManager.GetString("STR_CE_DELETE_TITLE", resourceCulture);
            }
        }
        
        public static string STR_CE_DOC {
            get {
                return ResourceManager.GetString("STR_CE_DOC", resourceCulture);
            }
        }
        
        public static string STR_CE_EDIT_PROCESS {
            get {
                return ResourceManager.GetString("STR_CE_EDIT_PROCESS", resourceCulture);
            }
        }
        
        public static string STR_CE_EMAIL {
            get {
                return ResourceManager.GetString("STR_CE_EMAIL", resourceCulture);
            }
        }
        
        public static string STR_CE_FIELD_ERROR {
            get {
                return ResourceManager.GetString("STR_CE_FIELD_ERROR", resourceCulture);
            }
        }
        
        public static string STR_CE_FIELD_TYPE_ERROR {
            get {
                return ResourceManager.GetString("STR_CE_FIELD_TYPE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property returns the stored text exactly as it is, without formatting. If an entry
        /// carries composite-format placeholders, string.Format belongs in the caller, and the
        /// arguments the caller passes must cover every placeholder that any culture's version of
        /// the text uses.
        /// </summary>
        public static string STR_CE_FILE_NUMBER_TOKEN {
            get {
                return ResourceManager.GetString("STR_CE_FILE_NUMBER_TOKEN", resourceCulture);
            }
        }
        
        public static string STR_CE_FILE_SIZE {
            get {
                return ResourceManager.GetString("STR_CE_FILE_SIZE", resourceCulture);
            }
        }
        
        public static string STR_CE_FILE_SIZE_TOKEN {
            get {
                return ResourceManager.GetString("STR_CE_FILE_SIZE_TOKEN", resourceCulture);
            }
        }
        
        public static string STR_CE_FILE_TYPE {
            get {
                return ResourceManager.GetString("STR_CE_FILE_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys that differ by one inserted word, like STR_CE_FILE_TYPE_BLOCKED_TOKEN and
        /// STR_CE_FILE_TYPE_TOKEN, are separate entries. An edit that drops the word from this
        /// literal quietly redirects the property to the other entry.
        /// </summary>
        public static string STR_CE_FILE_TYPE_BLOCKED_TOKEN {
            get {
                return ResourceManager.GetString("STR_CE_FILE_TYPE_BLOCKED_TOKEN", resourceCulture);
            }
        }
        
        public static string STR_CE_FILE_TYPE_TOKEN {
            get {
                return ResourceManager.GetString("STR_CE_FILE_TYPE_TOKEN", resourceCulture);
            }
        }
        
        public static string STR_CE_GEOLOCATION {
            get {
                return ResourceManager.GetString("STR_CE_GEOLOCATION", resourceCulture);
            }
        }
        
        public static string STR_CE_IMPORT_CONFIRM {
            get {
                return ResourceManager.GetString("STR_CE_IMPORT_CONFIRM", resourceCulture);
            }
        }
        
        public static string STR_CE_IMPORT_CONFIRM_TITLE {
            get {
                return ResourceManager.GetString("STR_CE_IMPORT_CONFIRM_TITLE", resourceCulture);
            }
        }
        
        public static string STR_CE_IMPORT_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_CE_IMPORT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_CE_LINK_TO_PROCESS_ERROR {
            get {
                return ResourceManager.GetString("STR_CE_LINK_TO_PROCESS_ERROR", resourceCulture);
            }
        }
        
        public static string STR_CE_LONG_TEXT {
            get {
                return ResourceManager.GetString("STR_CE_LONG_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CE_MAX, STR_CE_MAX_FILE and STR_CE_MAXIMUM are three separate keys, and the caller
        /// decides which one to read. A caller that reads the wrong one still gets a non-null
        /// string, so a mix-up shows only in the displayed text, never as an error.
        /// </summary>
        public static string STR_CE_MAX {
            get {
                return ResourceManager.GetString("STR_CE_MAX", resourceCulture);
            }
        }
        
        public static string STR_CE_MAX_FILE {
            get {
                return ResourceManager.GetString("STR_CE_MAX_FILE", resourceCulture);
            }
        }
        
        public static string STR_CE_MAXIMUM {
            get {
                return ResourceManager.GetString("STR_CE_MAXIMUM", resourceCulture);
            }
        }
        
        public static string STR_CE_MESSAGE_ERROR {
            get {
                return ResourceManager.GetString("STR_CE_MESSAGE_ERROR", resourceCulture);
            }
        }
        
        public static string STR_CE_MIN {
            get {
                return ResourceManager.GetString("STR_CE_MIN", resourceCulture);
            }
        }
        
        public static string STR_CE_MINIMUM {
            get {
                return ResourceManager.GetString("STR_CE_MINIMUM", resourceCulture);
            }
        }
        
        public static string STR_CE_MULTIPLE_FILE_UPLOAD {
            get {
                return ResourceManager.GetString("STR_CE_MULTIPLE_FILE_UPLOAD", resourceCulture);
            }
        }
        
        public static string STR_CE_NUMBER {
            get {
                return ResourceManager.GetString("STR_CE_NUMBER", resourceCulture);
            }
        }
        
        public static string STR_CE_PATTERN {
            get {
                return ResourceManager.GetString("STR_CE_PATTERN", resourceCulture);
            }
        }
        
        public static string STR_CE_PROCESS_READONLY_ALL {
            get {
                return ResourceManager.GetString("STR_CE_PROCESS_READONLY_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        /// A key that mentions a regex only names an entry. This property returns the entry's text
        /// and compiles or applies no pattern.
        /// </summary>
        public static string STR_CE_PROCESS_READONLY_REGEX {
            get {
                return ResourceManager.GetString("STR_CE_PROCESS_READONLY_REGEX", resourceCulture);
            }
        }
        
        public static string STR_CE_PROCESS_READONLY_TYPE {
            get {
                return ResourceManager.GetString("STR_CE_PROCESS_READONLY_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Singular and plural forms, such as STR_CE_PROCESS_READONLY_TYPE and this one, are
        /// separate entries. GetString does no pluralization, so choosing between them, for example
        /// by whether a count equals 1, is left entirely to the caller.
        /// </summary>
        public static string STR_CE_PROCESS_READONLY_TYPES {
            get {
                return ResourceManager.GetString("STR_CE_PROCESS_READONLY_TYPES", resourceCulture);
            }
        }
        
        public static string STR_CE_RADIO {
            get {
                return ResourceManager.GetString("STR_CE_RADIO", resourceCulture);
            }
        }
        
        public static string STR_CE_RANGE {
            get {
                return ResourceManager.GetString("STR_CE_RANGE", resourceCulture);
            }
        }
        
        public static string STR_CE_REGEX_ERROR {
            get {
                return ResourceManager.GetString("STR_CE_REGEX_ERROR", resourceCulture);
            }
        }
        
        public static string STR_CE_REQUIRED {
            get {
                return ResourceManager.GetString("STR_CE_REQUIRED", resourceCulture);
            }
        }
        
        public static string STR_CE_RICH_TEXT {
            get {
                return ResourceManager.GetString("STR_CE_RICH_TEXT", resourceCulture);
            }
        }
        
        public static string STR_CE_SAVE_AND_EXPORT_BTN {
            get {
                return ResourceManager.GetString("STR_CE_SAVE_AND_EXPORT_BTN", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CE_SAVE_AND_EXPORT_BTN and STR_CE_SAVE_AND_EXPORT_MSG are looked up separately. A
        /// culture that translates one but not the other shows a mixture of that culture's text and
        /// the fallback culture's text.
        /// </summary>
        public static string STR_CE_SAVE_AND_EXPORT_MSG {
            get {
                return ResourceManager.GetString("STR_CE_SAVE_AND_EXPORT_MSG", resourceCulture);
            }
        }
        
        public static string STR_CE_SCOPE_ERROR {
            get {
                return ResourceManager.GetString("STR_CE_SCOPE_ERROR", resourceCulture);
            }
        }
        
        public static string STR_CE_SELECT {
            get {
                return ResourceManager.GetString("STR_CE_SELECT", resourceCulture);
            }
        }
        
        public static string STR_CE_SIGNATURE {
            get {
                return ResourceManager.GetString("STR_CE_SIGNATURE", resourceCulture);
            }
        }
        
        public static string STR_CE_TEXT {
            get {
                return ResourceManager.GetString("STR_CE_TEXT", resourceCulture);
            }
        }
        
        public static string STR_CE_TIME {
            get {
                return ResourceManager.GetString("STR_CE_TIME", resourceCulture);
            }
        }
        
        public static string STR_CE_TYPE_ERROR {
            get {
                return ResourceManager.GetString("STR_CE_TYPE_ERROR", resourceCulture);
            }
        }
        
        public static string STR_CE_UNSAVED {
            get {
                return ResourceManager.GetString("STR_CE_UNSAVED", resourceCulture);
            }
        }
        
        public static string STR_CE_VALID_FILE {
            get {
                return ResourceManager.GetString("STR_CE_VALID_FILE", resourceCulture);
            }
        }
        
        public static string STR_CE_VALID_FORMAT {
            get {
                return ResourceManager.GetString("STR_CE_VALID_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Short keys like STR_CHANGE follow the same rules as the longer ones. The literal is
        /// compared whole, so key length affects nothing except the need for an exact match.
        /// </summary>
        public static string STR_CHANGE {
            get {
                return ResourceManager.GetString("STR_CHANGE", resourceCulture);
            }
        }
        
        public static string STR_CHANGE_CHART_TYPE {
            get {
                return ResourceManager.GetString("STR_CHANGE_CHART_TYPE", resourceCulture);
            }
        }
        
        public static string STR_CHANGE_LOGO {
            get {
                return ResourceManager.GetString("STR_CHANGE_LOGO", resourceCulture);
            }
        }
        
        public static string STR_CHANGE_PASSWORD {
            get {
                return ResourceManager.GetString("STR_CHANGE_PASSWORD", resourceCulture);
            }
        }
        
        public static string STR_CHANGE_PWD_SUCCESS {
            get {
                return ResourceManager.GetString("STR_CHANGE_PWD_SUCCESS", resourceCulture);
            }
        }
        
        public static string STR_CHANGE_REPORT_TEMPLATE {
            get {
                return ResourceManager.GetString("STR_CHANGE_REPORT_TEMPLATE", resourceCulture);
            }
        }
        
        public static string STR_CHANGE_ROLE {
            get {
                return ResourceManager.GetString("STR_CHANGE_ROLE", resourceCulture);
            }
        }
        
        public static string STR_CHANGE_STORAGE_TYPE {
            get {
                return ResourceManager.GetString("STR_CHANGE_STORAGE_TYPE", resourceCulture);
            }
        }
        
        public static string STR_CHANGING_FILE_UPLOAD_LOCATION_IS_IRREVERSIBLE {
            get {
                return ResourceManager.GetString("STR_CHANGING_FILE_UPLOAD_LOCATION_IS_IRREVERSIBLE", resourceCulture);
            }
        }
        
        public static string STR_CHARACTER_REMAINING {
            get {
                return ResourceManager.GetString("STR_CHARACTER_REMAINING", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CHARACTER_REMAINING and STR_CHARACTERS_REMAINING are two fixed entries, and nothing
        /// here looks at a count. A caller that shows a remaining-character count has to choose the
        /// property first, then format the number into the text itself if the entry expects one.
        /// </summary>
        public static string STR_CHARACTERS_REMAINING {
            get {
                return ResourceManager.GetString("STR_CHARACTERS_REMAINING", resourceCulture);
            }
        }
        
        public static string STR_CHART {
            get {
                return ResourceManager.GetString("STR_CHART", resourceCulture);
            }
        }
        
        public static string STR_CHART_OPTIONS {
            get {
                return ResourceManager.GetString("STR_CHART_OPTIONS", resourceCulture);
            }
        }
        
        public static string STR_CHART_REGION {
            get {
                return ResourceManager.GetString("STR_CHART_REGION", resourceCulture);
            }
        }
        
        public static string STR_CHART_TITLE {
            get {
                return ResourceManager.GetString("STR_CHART_TITLE", resourceCulture);
            }
        }
        
        public static string STR_CHART_TYPE {
            get {
                return ResourceManager.GetString("STR_CHART_TYPE", resourceCulture);
            }
        }
        
        public static string STR_CHARTS_HEAT_MAP_DESC {
            get {
                return ResourceManager.GetString("STR_CHARTS_HEAT_MAP_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each chart kind here has a _DESC and a _LABEL entry, read by separate properties. Each
        /// key falls back on its own, so a culture that supplies a label but no description shows
        /// its own label next to fallback-culture description text.
        /// </summary>
        public static string STR_CHARTS_HEAT_MAP_LABEL {
            get {
                return ResourceManager.GetString("STR_CHARTS_HEAT_MAP_LABEL", resourceCulture);
            }
        }
        
        public static string STR_CHARTS_PROCESS_OVERVIEW_DESC {
            get {
                return ResourceManager.GetString("STR_CHARTS_PROCESS_OVERVIEW_DESC", resourceCulture);
            }
        }
        
        public static string STR_CHARTS_PROCESS_OVERVIEW_LABEL {
            get {
                return ResourceManager.GetString("STR_CHARTS_PROCESS_OVERVIEW_LABEL", resourceCulture);
            }
        }
        
        public static string STR_CHARTS_SCATTER_PLOT_DESC {
            get {
                return ResourceManager.GetString("STR_CHARTS_SCATTER_PLOT_DESC", resourceCulture);
            }
        }
        
        public static string STR_CHARTS_SCATTER_PLOT_LABEL {
            get {
                return ResourceManager.GetString("STR_CHARTS_SCATTER_PLOT_LABEL", resourceCulture);
            }
        }
        
        public static string STR_CHARTS_WORKLOAD_DESC {
            get {
                return ResourceManager.GetString("STR_CHARTS_WORKLOAD_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_CHARTS_ pairs end here. Adding a chart kind means adding both resource entries
        /// and both properties, because no code builds these keys from a chart name.
        /// </summary>
        public static string STR_CHARTS_WORKLOAD_LABEL {
            get {
                return ResourceManager.GetString("STR_CHARTS_WORKLOAD_LABEL", resourceCulture);
            }
        }
        
        public static string STR_CHECKBOX {
            get {
                return ResourceManager.GetString("STR_CHECKBOX", resourceCulture);
            }
        }
        
        public static string STR_CHECKBOX_VALUES {
            get {
                return ResourceManager.GetString("STR_CHECKBOX_VALUES", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CHECKBOX, STR_CHECKBOX_VALUES and STR_CHECKBOX_VALUES_WARNING share a prefix but
        /// resolve independently. Removing one entry leaves the other two working and makes only
        /// this property return null.
        /// </summary>
        public static string STR_CHECKBOX_VALUES_WARNING {
            get {
                return ResourceManager.GetString("STR_CHECKBOX_VALUES_WARNING", resourceCulture);
            }
        }
        
        public static string STR_CHOICE {
            get {
                return ResourceManager.GetString("STR_CHOICE", resourceCulture);
            }
        }
        
        public static string STR_CHOOSE_A_REPORT {
            get {
                return ResourceManager.GetString("STR_CHOOSE_A_REPORT", resourceCulture);
            }
        }
        
        public static string STR_CHOOSE_AN_IMAGE {
            get {
                return ResourceManager.GetString("STR_CHOOSE_AN_IMAGE", resourceCulture);
            }
        }
        
        public static string STR_CHOOSE_FILES {
            get {
                return ResourceManager.GetString("STR_CHOOSE_FILES", resourceCulture);
            }
        }
        
        public static string STR_CHOOSE_NEW {
            get {
                return ResourceManager.GetString("STR_CHOOSE_NEW", resourceCulture);
            }
        }
        
        public static string STR_CHOOSE_ONE_CUSTOM_BP_TEMPLATE {
            get {
                return ResourceManager.GetString("STR_CHOOSE_ONE_CUSTOM_BP_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CHOOSE_ONE_CUSTOM_BP_TEMPLATE and STR_CHOOSE_ONE_NEW_BP_TEMPLATE differ by one word.
        /// Copying one property to make the other requires changing both the property name and the
        /// literal, or the two will read the same entry.
        /// </summary>
        public static string STR_CHOOSE_ONE_NEW_BP_TEMPLATE {
            get {
                return ResourceManager.GetString("STR_CHOOSE_ONE_NEW_BP_TEMPLATE", resourceCulture);
            }
        }
        
        public static string STR_CHOOSE_VARIABLE {
            get {
                return ResourceManager.GetString("STR_CHOOSE_VARIABLE", resourceCulture);
            }
        }
        
        public static string STR_CITY {
            get {
                return ResourceManager.GetString("STR_CITY", resourceCulture);
            }
        }
        
        public static string STR_CLAIM {
            get {
                return ResourceManager.GetString("STR_CLAIM", resourceCulture);
            }
        }
        
        public static string STR_CLAIMED {
            get {
                return ResourceManager.GetString("STR_CLAIMED", resourceCulture);
            }
        }
        
        public static string STR_CLASSIC_FORM_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_CLASSIC_FORM_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_CLASSIC_TYPE_FORM {
            get {
                return ResourceManager.GetString("STR_CLASSIC_TYPE_FORM", resourceCulture);
            }
        }
        
        public static string STR_CLEAR {
            get {
                return ResourceManager.GetString("STR_CLEAR", resourceCulture);
            }
        }
        
        public static string STR_CLEAR_FORM {
            get {
                return ResourceManager.GetString("STR_CLEAR_FORM", resourceCulture);
            }
        }
        
        public static string STR_CLEAR_FORM_DELETE_RULES_WRN {
            get {
                return ResourceManager.GetString("STR_CLEAR_FORM_DELETE_RULES_WRN", resourceCulture);
            }
        }
        
        public static string STR_CLEAR_FORM_WARNING {
            get {
                return ResourceManager.GetString("STR_CLEAR_FORM_WARNING", resourceCulture);
            }
        }
        
        public static string STR_CLEARING_TIME {
            get {
                return ResourceManager.GetString("STR_CLEARING_TIME", resourceCulture);
            }
        }
        
        public static string STR_CLEARING_TIME_INFO {
            get {
                return ResourceManager.GetString("STR_CLEARING_TIME_INFO", resourceCulture);
            }
        }
        
        public static string STR_CLICK {
            get {
                return ResourceManager.GetString("STR_CLICK", resourceCulture);
            }
        }
        
        public static string STR_CLICK_HERE {
            get {
                return ResourceManager.GetString("STR_CLICK_HERE", resourceCulture);
            }
        }
        
        public static string STR_CLICK_HERE_TO_COMPLETE_YOUR_FORM {
            get {
                return ResourceManager.GetString("STR_CLICK_HERE_TO_COMPLETE_YOUR_FORM", resourceCulture);
            }
        }
        
        public static string STR_CLICK_HERE_TO_VIEW_THE_SUBMISSION {
            get {
                return ResourceManager.GetString("STR_CLICK_HERE_TO_VIEW_THE_SUBMISSION", resourceCulture);
            }
        }
        
        public static string STR_CLICK_OR_DROP_FILE {
            get {
                return ResourceManager.GetString("STR_CLICK_OR_DROP_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _MODERN entry is looked up separately from STR_CLICK_OR_DROP_FILE. If it is missing,
        /// the read returns null for this key and never falls back to the shorter key.
        /// </summary>
        public static string STR_CLICK_OR_DROP_FILE_MODERN {
            get {
                return ResourceManager.GetString("STR_CLICK_OR_DROP_FILE_MODERN", resourceCulture);
            }
        }
        
        public static string STR_CLICK_TO_BEGIN_FILTERING {
            get {
                return ResourceManager.GetString("STR_CLICK_TO_BEGIN_FILTERING", resourceCulture);
            }
        }
        
        public static string STR_CLICK_TO_EDIT_TITLE_AND_DESC {
            get {
                return ResourceManager.GetString("STR_CLICK_TO_EDIT_TITLE_AND_DESC", resourceCulture);
            }
        }
        
        public static string STR_CLICK_TO_PREFORM_EMAIL_APPROVAL {
            get {
                return ResourceManager.GetString("STR_CLICK_TO_PREFORM_EMAIL_APPROVAL", resourceCulture);
            }
        }
        
        public static string STR_CLICK_TO_SIGN {
            get {
                return ResourceManager.GetString("STR_CLICK_TO_SIGN", resourceCulture);
            }
        }
        
        public static string STR_CLIENT_ID {
            get {
                return ResourceManager.GetString("STR_CLIENT_ID", resourceCulture);
            }
        }
        
        /// <summary>
        /// This property returns only what the resource entry under this key holds. It reads no
        /// configuration, environment or credential store.
        /// </summary>
        public static string STR_CLIENT_SECRET {
            get {
                return ResourceManager.GetString("STR_CLIENT_SECRET", resourceCulture);
            }
        }
        
        public static string STR_CLOSED {
            get {
                return ResourceManager.GetString("STR_CLOSED", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_CLOSED_CAP and STR_CLOSED are distinct entries. The code applies no change to the
        /// returned text, so any difference between them exists only in the stored values.
        /// </summary>
        public static string STR_CLOSED_CAP {
            get {
                return ResourceManager.GetString("STR_CLOSED_CAP", resourceCulture);
            }
        }
        
        public static string STR_CLOSED_INSTANCE_BREAKDOWN {
            get {
                return ResourceManager.GetString("STR_CLOSED_INSTANCE_BREAKDOWN", resourceCulture);
            }
        }
        
        public static string STR_CLOSED_TASK_BREAKDOWN {
            get {
                return ResourceManager.GetString("STR_CLOSED_TASK_BREAKDOWN", resourceCulture);
            }
        }
        
        public static string STR_CODE_TT {
            get {
                return ResourceManager.GetString("STR_CODE_TT", resourceCulture);
            }
        }
        
        public static string STR_COLLAPSE {
            get {
                return ResourceManager.GetString("STR_COLLAPSE", resourceCulture);
            }
        }
        
        public static string STR_COLLAPSED {
            get {
                return ResourceManager.GetString("STR_COLLAPSED", resourceCulture);
            }
        }
        
        public static string STR_COLLECTED_THROUGH {
            get {
                return ResourceManager.GetString("STR_COLLECTED_THROUGH", resourceCulture);
            }
        }
        
        public static string STR_COLLECTION_OPTIONS {
            get {
                return ResourceManager.GetString("STR_COLLECTION_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The numeric suffixes in STR_COLLECTION_TYPE_1 through _3 are part of fixed keys, not an
        /// index. No method here builds the key from a number, so a fourth type needs a new entry
        /// and a new property, or a caller that passes the composed key to
        /// ResourceManager.GetString itself.
        /// </summary>
        public static string STR_COLLECTION_TYPE_1 {
            get {
                return ResourceManager.GetString("STR_COLLECTION_TYPE_1", resourceCulture);
            }
        }
        
        public static string STR_COLLECTION_TYPE_2 {
            get {
                return ResourceManager.GetString("STR_COLLECTION_TYPE_2", resourceCulture);
            }
        }
        
        public static string STR_COLLECTION_TYPE_3 {
            get {
                return ResourceManager.GetString("STR_COLLECTION_TYPE_3", resourceCulture);
            }
        }
        
        public static string STR_COLOR {
            get {
                return ResourceManager.GetString("STR_COLOR", resourceCulture);
            }
        }
        
        public static string STR_COLOR_LABEL {
            get {
                return ResourceManager.GetString("STR_COLOR_LABEL", resourceCulture);
            }
        }
        
        public static string STR_COLUMN {
            get {
                return ResourceManager.GetString("STR_COLUMN", resourceCulture);
            }
        }
        
        public static string STR_COLUMN_LABEL {
            get {
                return ResourceManager.GetString("STR_COLUMN_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_COLUMN_LABEL_2 is a separate entry, not a second form of STR_COLUMN_LABEL. If it is
        /// missing, the read returns null rather than the STR_COLUMN_LABEL text.
        /// </summary>
        public static string STR_COLUMN_LABEL_2 {
            get {
                return ResourceManager.GetString("STR_COLUMN_LABEL_2", resourceCulture);
            }
        }
        
        public static string STR_COLUMN_OF_ROW_LABELS {
            get {
                return ResourceManager.GetString("STR_COLUMN_OF_ROW_LABELS", resourceCulture);
            }
        }
        
        public static string STR_COLUMN_OPTIONS {
            get {
                return ResourceManager.GetString("STR_COLUMN_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_COLUMNNAME, STR_COLUMN and STR_COLUMNS differ by only a few characters. An
        /// accidental edit to one literal can redirect the property to another existing entry,
        /// which still returns text and so raises no error.
        /// </summary>
        public static string STR_COLUMNNAME {
            get {
                return ResourceManager.GetString("STR_COLUMNNAME", resourceCulture);
            }
        }
        
        public static string STR_COLUMNS {
            get {
                return ResourceManager.GetString("STR_COLUMNS", resourceCulture);
            }
        }
        
        public static string STR_COMBINED_WITH {
            get {
                return ResourceManager.GetString("STR_COMBINED_WITH", resourceCulture);
            }
        }
        
        public static string STR_COMMENT {
            get {
                return ResourceManager.GetString("STR_COMMENT", resourceCulture);
            }
        }
        
        public static string STR_COMMENTS {
            get {
                return ResourceManager.GetString("STR_COMMENTS", resourceCulture);
            }
        }
        
        public static string STR_COMMUNITY {
            get {
                return ResourceManager.GetString("STR_COMMUNITY", resourceCulture);
            }
        }
        
        public static string STR_COMPACT_GRID {
            get {
                return ResourceManager.GetString("STR_COMPACT_GRID", resourceCulture);
            }
        }
        
        public static string STR_COMPANY_NAME {
            get {
                return ResourceManager.GetString("STR_COMPANY_NAME", resourceCulture);
            }
        }
        
        public static string STR_COMPLETE {
            get {
                return ResourceManager.GetString("STR_COMPLETE", resourceCulture);
            }
        }
        
        public static string STR_COMPLETED {
            get {
                return ResourceManager.GetString("STR_COMPLETED", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_COMPLETED_BY, STR_COMPLETED_BY_LABEL and STR_COMPLETED_BY_ME are three entries that
        /// callers select by property. A suffix in the key changes nothing about how the lookup is
        /// done.
        /// </summary>
        public static string STR_COMPLETED_BY {
            get {
                return ResourceManager.GetString("STR_COMPLETED_BY", resourceCulture);
            }
        }
        
        public static string STR_COMPLETED_BY_LABEL {
            get {
                return ResourceManager.GetString("STR_COMPLETED_BY_LABEL", resourceCulture);
            }
        }
        
        public static string STR_COMPLETED_BY_ME {
            get {
                return ResourceManager.GetString("STR_COMPLETED_BY_ME", resourceCulture);
            }
        }
        
        public static string STR_COMPLETED_DATE_RANGE {
            get {
                return ResourceManager.GetString("STR_COMPLETED_DATE_RANGE", resourceCulture);
            }
        }
        
        public static string STR_COMPLETED_ON_TIME {
            get {
                return ResourceManager.GetString("STR_COMPLETED_ON_TIME", resourceCulture);
            }
        }
        
        public static string STR_COMPLETED_ON_TIME_LABEL {
            get {
                return ResourceManager.GetString("STR_COMPLETED_ON_TIME_LABEL", resourceCulture);
            }
        }
        
        public static string STR_COMPLETED_OVERDUE {
            get {
                return ResourceManager.GetString("STR_COMPLETED_OVERDUE", resourceCulture);
            }
        }
        
        /// <summary>
        /// This placeholder key and STR_COMPLETED_TEAM_SEARCH_PLACEHOLDER below are independent.
        /// Translating one does not affect the language the other resolves to.
        /// </summary>
        public static string STR_COMPLETED_SEARCH_PLACEHOLDER {
            get {
                return ResourceManager.GetString("STR_COMPLETED_SEARCH_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string STR_COMPLETED_TASK {
            get {
                return ResourceManager.GetString("STR_COMPLETED_TASK", resourceCulture);
            }
        }
        
        public static string STR_COMPLETED_TASKS {
            get {
                return ResourceManager.GetString("STR_COMPLETED_TASKS", resourceCulture);
            }
        }
        
        public static string STR_COMPLETED_TASKS_SHORT {
            get {
                return ResourceManager.GetString("STR_COMPLETED_TASKS_SHORT", resourceCulture);
            }
        }
        
        public static string STR_COMPLETED_TEAM_SEARCH_PLACEHOLDER {
            get {
                return ResourceManager.GetString("STR_COMPLETED_TEAM_SEARCH_PLACEHOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every property here, this one has only a getter. The text can be changed only by
        /// editing or replacing the resource entries, not by assigning to the property.
        /// </summary>
        public static string STR_COMPLETION_EVENT {
            get {
                return ResourceManager.GetString("STR_COMPLETION_EVENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last property in the class. Adding a key means writing another property of
        /// the same shape, with a literal that matches a resource entry exactly; otherwise it
        /// returns null, or throws MissingManifestResourceException when no resource set exists at
        /// all.
        /// </summary>
        public static string STR_COMPLETION_PERFORMANCE {
            get {
                return ResourceManager.GetString("STR_COMPLETION_PERFORMANCE", resourceCulture);
            }
        }
    }
}
