/*
 * Exposes named text entries as static read-only string properties of Resources, one property per
 * resource key. Each getter passes its own key, spelled exactly as the property name, together
 * with the class's resourceCulture to ResourceManager.GetString, and returns that call's result
 * unchanged. No value is cached here, so every property read repeats the lookup and reflects
 * whatever resourceCulture holds at that moment. The properties share only ResourceManager and
 * resourceCulture, and they need no particular order of calls among themselves.
 */
namespace FormsResource.Properties {
    public partial class Resources {
        /// <summary>
        /// The lookup uses the quoted literal "STR_BOUNDARY_EVENTS". The compiler does not check
        /// this literal against the resource data. A key that differs from the stored entry name
        /// still compiles, and the mismatch appears only when this getter runs.
        /// </summary>
        public static string STR_BOUNDARY_EVENTS {
            get {
                // Reading STR_BOUNDARY_EVENTS evaluates GetString("STR_BOUNDARY_EVENTS",
                // resourceCulture) and hands back exactly what that call returns. In this class,
                // the key argument is the only thing that differs from one getter to the next.
                return ResourceManager.GetString("STR_BOUNDARY_EVENTS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each property is static and has only a getter, so callers reach it as
        /// Resources.STR_BOUNDARY_MSG without an instance. The text cannot be assigned through the
        /// property. Changing it means changing the stored resource entry, not this code.
        /// </summary>
        public static string STR_BOUNDARY_MSG {
            get {
                // These getters are static and read ResourceManager and resourceCulture without an
                // instance, so both must be static members of Resources. A change to
                // resourceCulture therefore affects the next read of every property here, for
                // every caller.
                return ResourceManager.GetString("STR_BOUNDARY_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        /// Nothing is cached, so two reads of STR_BOUNDARY_SIGNAL_EVT make two GetString calls. A
        /// caller that uses the text many times can hold it in a local variable, provided
        /// resourceCulture does not change in between.
        /// </summary>
        public static string STR_BOUNDARY_SIGNAL_EVT {
            get {
                // Because resourceCulture is passed on every call, the same key can yield
                // different text for different cultures. resourceCulture is read when the getter
                // runs, not when the class is first used.
                return ResourceManager.GetString("STR_BOUNDARY_SIGNAL_EVT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_BOUNDARY_TIMER and STR_BOUNDARY_TIMER_DESC use two separate keys and are read from
        /// two separate entries. The shared prefix creates no link between them, so editing one
        /// entry leaves the other untouched.
        /// </summary>
        public static string STR_BOUNDARY_TIMER {
            get {
                return ResourceManager.GetString("STR_BOUNDARY_TIMER", resourceCulture);
            }
        }
        
        public static string STR_BOUNDARY_TIMER_DESC {
            get {
                return ResourceManager.GetString("STR_BOUNDARY_TIMER_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// Whatever GetString yields for this key is returned as is, including its result for a key
        /// the resource data lacks. The getter adds no fallback text and no check, so a caller that
        /// cannot accept such a result must test it itself.
        /// </summary>
        public static string STR_BP_DIALOGUE_REMOVE {
            get {
                return ResourceManager.GetString("STR_BP_DIALOGUE_REMOVE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Any exception raised by ResourceManager or GetString reaches the caller of this property
        /// directly, because the getter has no try or catch around the lookup.
        /// </summary>
        public static string STR_BP_EXPORT_EMAIL_REQUIRED {
            get {
                return ResourceManager.GetString("STR_BP_EXPORT_EMAIL_REQUIRED", resourceCulture);
            }
        }
        
        public static string STR_BP_NAME_USED {
            get {
                return ResourceManager.GetString("STR_BP_NAME_USED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Entries in this class run in key order, with an underscore sorting ahead of letters.
        /// That is why STR_BP_SETTINGS_CHANGED comes before STR_BPL_ALL, and STR_BROWSE_FOLDER
        /// comes before STR_BROWSER_NOT_SUPPORTED_PAGE_TITLE.
        /// </summary>
        public static string STR_BP_SETTINGS {
            get {
                return ResourceManager.GetString("STR_BP_SETTINGS", resourceCulture);
            }
        }
        
        public static string STR_BP_SETTINGS_CHANGED {
            get {
                return ResourceManager.GetString("STR_BP_SETTINGS_CHANGED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_BPL_ keys form the largest contiguous block in this class. The block exists only
        /// because of the shared prefix. Each getter in it performs the same single GetString
        /// lookup as every other getter here.
        /// </summary>
        public static string STR_BPL_ALL {
            get {
                return ResourceManager.GetString("STR_BPL_ALL", resourceCulture);
            }
        }
        
        public static string STR_BPL_ANSWERS {
            get {
                return ResourceManager.GetString("STR_BPL_ANSWERS", resourceCulture);
            }
        }
        
        public static string STR_BPL_BANNERS {
            get {
                return ResourceManager.GetString("STR_BPL_BANNERS", resourceCulture);
            }
        }
        
        public static string STR_BPL_BASIC {
            get {
                return ResourceManager.GetString("STR_BPL_BASIC", resourceCulture);
            }
        }
        
        public static string STR_BPL_BROWSE_SOLUTION_MARKET {
            get {
                return ResourceManager.GetString("STR_BPL_BROWSE_SOLUTION_MARKET", resourceCulture);
            }
        }
        
        public static string STR_BPL_BUCKET {
            get {
                return ResourceManager.GetString("STR_BPL_BUCKET", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_BPL_CANNOT_SHOW_ADVANCE_OFFLINE is a separate key, not a variant derived from
        /// STR_BPL_CANNOT_SHOW_ADVANCE. Neither getter inspects any state besides resourceCulture,
        /// so choosing between the two is left to the caller.
        /// </summary>
        public static string STR_BPL_CANNOT_SHOW_ADVANCE {
            get {
                return ResourceManager.GetString("STR_BPL_CANNOT_SHOW_ADVANCE", resourceCulture);
            }
        }
        
        public static string STR_BPL_CANNOT_SHOW_ADVANCE_OFFLINE {
            get {
                return ResourceManager.GetString("STR_BPL_CANNOT_SHOW_ADVANCE_OFFLINE", resourceCulture);
            }
        }
        
        public static string STR_BPL_COMPLEXITY {
            get {
                return ResourceManager.GetString("STR_BPL_COMPLEXITY", resourceCulture);
            }
        }
        
        public static string STR_BPL_CONSIDERATIONS {
            get {
                return ResourceManager.GetString("STR_BPL_CONSIDERATIONS", resourceCulture);
            }
        }
        
        public static string STR_BPL_CONTRIBUTE {
            get {
                return ResourceManager.GetString("STR_BPL_CONTRIBUTE", resourceCulture);
            }
        }
        
        public static string STR_BPL_CUSTOM {
            get {
                return ResourceManager.GetString("STR_BPL_CUSTOM", resourceCulture);
            }
        }
        
        public static string STR_BPL_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_BPL_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_BPL_DOC {
            get {
                return ResourceManager.GetString("STR_BPL_DOC", resourceCulture);
            }
        }
        
        public static string STR_BPL_DOWNLOAD_FILES {
            get {
                return ResourceManager.GetString("STR_BPL_DOWNLOAD_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        /// No formatting is applied to the returned text. If the stored text for
        /// STR_BPL_DOWNLOAD_FILES_PROMPT contains placeholders, they reach the caller as they are,
        /// and the caller must fill them in.
        /// </summary>
        public static string STR_BPL_DOWNLOAD_FILES_PROMPT {
            get {
                return ResourceManager.GetString("STR_BPL_DOWNLOAD_FILES_PROMPT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_BPL_DOWNLOADS follows STR_BPL_DOWNLOAD_FILES_PROMPT because underscores sort first.
        /// For lookup, the whole key must match exactly, so these two are unrelated entries even
        /// though one name starts like the other.
        /// </summary>
        public static string STR_BPL_DOWNLOADS {
            get {
                return ResourceManager.GetString("STR_BPL_DOWNLOADS", resourceCulture);
            }
        }
        
        public static string STR_BPL_FILES {
            get {
                return ResourceManager.GetString("STR_BPL_FILES", resourceCulture);
            }
        }
        
        public static string STR_BPL_FORMS {
            get {
                return ResourceManager.GetString("STR_BPL_FORMS", resourceCulture);
            }
        }
        
        public static string STR_BPL_HAVE_QUESTIONS {
            get {
                return ResourceManager.GetString("STR_BPL_HAVE_QUESTIONS", resourceCulture);
            }
        }
        
        public static string STR_BPL_HELP {
            get {
                return ResourceManager.GetString("STR_BPL_HELP", resourceCulture);
            }
        }
        
        public static string STR_BPL_HOW_IT_WORKS {
            get {
                return ResourceManager.GetString("STR_BPL_HOW_IT_WORKS", resourceCulture);
            }
        }
        
        public static string STR_BPL_IMPORT_PROCESS {
            get {
                return ResourceManager.GetString("STR_BPL_IMPORT_PROCESS", resourceCulture);
            }
        }
        
        public static string STR_BPL_MORE_SOLUTIONS {
            get {
                return ResourceManager.GetString("STR_BPL_MORE_SOLUTIONS", resourceCulture);
            }
        }
        
        public static string STR_BPL_NO_FILE_TO_DOWNLOAD {
            get {
                return ResourceManager.GetString("STR_BPL_NO_FILE_TO_DOWNLOAD", resourceCulture);
            }
        }
        
        public static string STR_BPL_NO_RELATED_TEMPLATES {
            get {
                return ResourceManager.GetString("STR_BPL_NO_RELATED_TEMPLATES", resourceCulture);
            }
        }
        
        public static string STR_BPL_NO_TEMPLATES {
            get {
                return ResourceManager.GetString("STR_BPL_NO_TEMPLATES", resourceCulture);
            }
        }
        
        public static string STR_BPL_OFFLINE {
            get {
                return ResourceManager.GetString("STR_BPL_OFFLINE", resourceCulture);
            }
        }
        
        public static string STR_BPL_PARTICIPANTS {
            get {
                return ResourceManager.GetString("STR_BPL_PARTICIPANTS", resourceCulture);
            }
        }
        
        public static string STR_BPL_RELATED {
            get {
                return ResourceManager.GetString("STR_BPL_RELATED", resourceCulture);
            }
        }
        
        public static string STR_BPL_REPOSITORY {
            get {
                return ResourceManager.GetString("STR_BPL_REPOSITORY", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_BPL_SORT_BY and the four keys that extend it are five separate entries. No code here
        /// maps a sort choice to a key, so a caller that lists the options reads each property by
        /// name.
        /// </summary>
        public static string STR_BPL_SORT_BY {
            get {
                return ResourceManager.GetString("STR_BPL_SORT_BY", resourceCulture);
            }
        }
        
        public static string STR_BPL_SORT_BY_ALPHABETICAL {
            get {
                return ResourceManager.GetString("STR_BPL_SORT_BY_ALPHABETICAL", resourceCulture);
            }
        }
        
        public static string STR_BPL_SORT_BY_COMPLEXITY {
            get {
                return ResourceManager.GetString("STR_BPL_SORT_BY_COMPLEXITY", resourceCulture);
            }
        }
        
        public static string STR_BPL_SORT_BY_NEWEST {
            get {
                return ResourceManager.GetString("STR_BPL_SORT_BY_NEWEST", resourceCulture);
            }
        }
        
        public static string STR_BPL_SORT_BY_POPULARITY {
            get {
                return ResourceManager.GetString("STR_BPL_SORT_BY_POPULARITY", resourceCulture);
            }
        }
        
        public static string STR_BPL_STAGING {
            get {
                return ResourceManager.GetString("STR_BPL_STAGING", resourceCulture);
            }
        }
        
        /// <summary>
        /// The six STR_BPL_STEP_ keys are six fixed lookups, and no key is built from a step
        /// number. For example, a fourth step would need two new properties with their own literal
        /// keys, plus matching entries in the resource data.
        /// </summary>
        public static string STR_BPL_STEP_1 {
            get {
                return ResourceManager.GetString("STR_BPL_STEP_1", resourceCulture);
            }
        }
        
        public static string STR_BPL_STEP_1_TITLE {
            get {
                return ResourceManager.GetString("STR_BPL_STEP_1_TITLE", resourceCulture);
            }
        }
        
        public static string STR_BPL_STEP_2 {
            get {
                return ResourceManager.GetString("STR_BPL_STEP_2", resourceCulture);
            }
        }
        
        public static string STR_BPL_STEP_2_TITLE {
            get {
                return ResourceManager.GetString("STR_BPL_STEP_2_TITLE", resourceCulture);
            }
        }
        
        public static string STR_BPL_STEP_3 {
            get {
                return ResourceManager.GetString("STR_BPL_STEP_3", resourceCulture);
            }
        }
        
        public static string STR_BPL_STEP_3_TITLE {
            get {
                return ResourceManager.GetString("STR_BPL_STEP_3_TITLE", resourceCulture);
            }
        }
        
        public static string STR_BPL_SUGGESTIONS {
            get {
                return ResourceManager.GetString("STR_BPL_SUGGESTIONS", resourceCulture);
            }
        }
        
        public static string STR_BPL_TEMPLATES_LIST {
            get {
                return ResourceManager.GetString("STR_BPL_TEMPLATES_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        /// Renaming a property changes only the C# name; the lookup still uses the quoted key.
        /// Editing the quoted key instead points the property at another entry. Across this class,
        /// the property name and its key are kept identical, so both should change together.
        /// </summary>
        public static string STR_BPL_TOO_LOW_VERSION {
            get {
                return ResourceManager.GetString("STR_BPL_TOO_LOW_VERSION", resourceCulture);
            }
        }
        
        public static string STR_BPL_VIEW_IN_SOLUTION_MARKET {
            get {
                return ResourceManager.GetString("STR_BPL_VIEW_IN_SOLUTION_MARKET", resourceCulture);
            }
        }
        
        public static string STR_BPL_WARNINGS {
            get {
                return ResourceManager.GetString("STR_BPL_WARNINGS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_BPPROC_ID and STR_BPPROC_NAME come after every STR_BPL_ key because BPL sorts before
        /// BPP. Position in the class helps only in finding an entry; it has no effect on lookup.
        /// </summary>
        public static string STR_BPPROC_ID {
            get {
                return ResourceManager.GetString("STR_BPPROC_ID", resourceCulture);
            }
        }
        
        public static string STR_BPPROC_NAME {
            get {
                return ResourceManager.GetString("STR_BPPROC_NAME", resourceCulture);
            }
        }
        
        public static string STR_BRACKET_EMPTY {
            get {
                return ResourceManager.GetString("STR_BRACKET_EMPTY", resourceCulture);
            }
        }
        
        public static string STR_BRAINTREE_ACCOUNT {
            get {
                return ResourceManager.GetString("STR_BRAINTREE_ACCOUNT", resourceCulture);
            }
        }
        
        public static string STR_BRAINTREE_ACCOUNT_SANDBOX {
            get {
                return ResourceManager.GetString("STR_BRAINTREE_ACCOUNT_SANDBOX", resourceCulture);
            }
        }
        
        public static string STR_BROADCAST_SIGNAL {
            get {
                return ResourceManager.GetString("STR_BROADCAST_SIGNAL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key STR_BROWSE is a prefix of STR_BROWSE_FOLDER, but lookup compares the whole key.
        /// Reading this property therefore never returns the STR_BROWSE_FOLDER entry.
        /// </summary>
        public static string STR_BROWSE {
            get {
                return ResourceManager.GetString("STR_BROWSE", resourceCulture);
            }
        }
        
        public static string STR_BROWSE_FOLDER {
            get {
                return ResourceManager.GetString("STR_BROWSE_FOLDER", resourceCulture);
            }
        }
        
        public static string STR_BROWSER_NOT_SUPPORTED_PAGE_TITLE {
            get {
                return ResourceManager.GetString("STR_BROWSER_NOT_SUPPORTED_PAGE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_BTN_ keys run from STR_BTN_ACCEPT to STR_BTN_UPLOAD as one block. Each property
        /// still performs its own lookup, and no helper is shared beyond ResourceManager and
        /// resourceCulture.
        /// </summary>
        public static string STR_BTN_ACCEPT {
            get {
                return ResourceManager.GetString("STR_BTN_ACCEPT", resourceCulture);
            }
        }
        
        public static string STR_BTN_ADD {
            get {
                return ResourceManager.GetString("STR_BTN_ADD", resourceCulture);
            }
        }
        
        public static string STR_BTN_ADD_NEW_ACCOUNT {
            get {
                return ResourceManager.GetString("STR_BTN_ADD_NEW_ACCOUNT", resourceCulture);
            }
        }
        
        public static string STR_BTN_ADD_NEW_WORKFLOW {
            get {
                return ResourceManager.GetString("STR_BTN_ADD_NEW_WORKFLOW", resourceCulture);
            }
        }
        
        public static string STR_BTN_ALLOCATE_LICENSE {
            get {
                return ResourceManager.GetString("STR_BTN_ALLOCATE_LICENSE", resourceCulture);
            }
        }
        
        public static string STR_BTN_APPROVE {
            get {
                return ResourceManager.GetString("STR_BTN_APPROVE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter produces only a string. It creates and references no button, dialog result or
        /// event handler, so behavior tied to this text has to be set up wherever the text is used.
        /// </summary>
        public static string STR_BTN_CANCEL {
            get {
                return ResourceManager.GetString("STR_BTN_CANCEL", resourceCulture);
            }
        }
        
        public static string STR_BTN_CLOSE {
            get {
                return ResourceManager.GetString("STR_BTN_CLOSE", resourceCulture);
            }
        }
        
        public static string STR_BTN_CONFIRM {
            get {
                return ResourceManager.GetString("STR_BTN_CONFIRM", resourceCulture);
            }
        }
        
        public static string STR_BTN_CONVERT {
            get {
                return ResourceManager.GetString("STR_BTN_CONVERT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_BTN_CONVERTING_DOTS is a separate key from STR_BTN_CONVERT. The code does not derive
        /// one text from the other, for example by adding a suffix at run time.
        /// </summary>
        public static string STR_BTN_CONVERTING_DOTS {
            get {
                return ResourceManager.GetString("STR_BTN_CONVERTING_DOTS", resourceCulture);
            }
        }
        
        public static string STR_BTN_COPY {
            get {
                return ResourceManager.GetString("STR_BTN_COPY", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_BTN_COPY2 and STR_BTN_COPY are distinct keys. Because the whole key string must
        /// match, the trailing 2 selects a different entry rather than a second reading of the same
        /// one.
        /// </summary>
        public static string STR_BTN_COPY2 {
            get {
                return ResourceManager.GetString("STR_BTN_COPY2", resourceCulture);
            }
        }
        
        public static string STR_BTN_CREATE {
            get {
                return ResourceManager.GetString("STR_BTN_CREATE", resourceCulture);
            }
        }
        
        public static string STR_BTN_CREATE_ANOTHER {
            get {
                return ResourceManager.GetString("STR_BTN_CREATE_ANOTHER", resourceCulture);
            }
        }
        
        public static string STR_BTN_CREATING {
            get {
                return ResourceManager.GetString("STR_BTN_CREATING", resourceCulture);
            }
        }
        
        public static string STR_BTN_DELETE {
            get {
                return ResourceManager.GetString("STR_BTN_DELETE", resourceCulture);
            }
        }
        
        public static string STR_BTN_DELETE_ALL_INVALID_GROUPS {
            get {
                return ResourceManager.GetString("STR_BTN_DELETE_ALL_INVALID_GROUPS", resourceCulture);
            }
        }
        
        public static string STR_BTN_DELETE_ALL_INVALID_USERS {
            get {
                return ResourceManager.GetString("STR_BTN_DELETE_ALL_INVALID_USERS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_BTN_DELETE_ALL_INVALID_USERS_GROUPS has its own entry. The code does not build it by
        /// combining the texts behind the USERS and GROUPS keys above.
        /// </summary>
        public static string STR_BTN_DELETE_ALL_INVALID_USERS_GROUPS {
            get {
                return ResourceManager.GetString("STR_BTN_DELETE_ALL_INVALID_USERS_GROUPS", resourceCulture);
            }
        }
        
        public static string STR_BTN_DELETE_TEAM_ROLE {
            get {
                return ResourceManager.GetString("STR_BTN_DELETE_TEAM_ROLE", resourceCulture);
            }
        }
        
        public static string STR_BTN_DELETING {
            get {
                return ResourceManager.GetString("STR_BTN_DELETING", resourceCulture);
            }
        }
        
        public static string STR_BTN_DISABLE {
            get {
                return ResourceManager.GetString("STR_BTN_DISABLE", resourceCulture);
            }
        }
        
        public static string STR_BTN_DISMISS {
            get {
                return ResourceManager.GetString("STR_BTN_DISMISS", resourceCulture);
            }
        }
        
        public static string STR_BTN_DONE {
            get {
                return ResourceManager.GetString("STR_BTN_DONE", resourceCulture);
            }
        }
        
        public static string STR_BTN_DOWNLOAD {
            get {
                return ResourceManager.GetString("STR_BTN_DOWNLOAD", resourceCulture);
            }
        }
        
        public static string STR_BTN_ENABLE {
            get {
                return ResourceManager.GetString("STR_BTN_ENABLE", resourceCulture);
            }
        }
        
        public static string STR_BTN_IMPORT {
            get {
                return ResourceManager.GetString("STR_BTN_IMPORT", resourceCulture);
            }
        }
        
        public static string STR_BTN_IMPORT_PARTICIPANT {
            get {
                return ResourceManager.GetString("STR_BTN_IMPORT_PARTICIPANT", resourceCulture);
            }
        }
        
        public static string STR_BTN_INTERRUPT {
            get {
                return ResourceManager.GetString("STR_BTN_INTERRUPT", resourceCulture);
            }
        }
        
        public static string STR_BTN_INVITE {
            get {
                return ResourceManager.GetString("STR_BTN_INVITE", resourceCulture);
            }
        }
        
        public static string STR_BTN_LOGIN {
            get {
                return ResourceManager.GetString("STR_BTN_LOGIN", resourceCulture);
            }
        }
        
        public static string STR_BTN_MERGE {
            get {
                return ResourceManager.GetString("STR_BTN_MERGE", resourceCulture);
            }
        }
        
        public static string STR_BTN_MIGRATE {
            get {
                return ResourceManager.GetString("STR_BTN_MIGRATE", resourceCulture);
            }
        }
        
        public static string STR_BTN_MORE {
            get {
                return ResourceManager.GetString("STR_BTN_MORE", resourceCulture);
            }
        }
        
        public static string STR_BTN_NEW {
            get {
                return ResourceManager.GetString("STR_BTN_NEW", resourceCulture);
            }
        }
        
        public static string STR_BTN_OK {
            get {
                return ResourceManager.GetString("STR_BTN_OK", resourceCulture);
            }
        }
        
        public static string STR_BTN_OPEN {
            get {
                return ResourceManager.GetString("STR_BTN_OPEN", resourceCulture);
            }
        }
        
        public static string STR_BTN_OVERWRITE {
            get {
                return ResourceManager.GetString("STR_BTN_OVERWRITE", resourceCulture);
            }
        }
        
        public static string STR_BTN_REJECT {
            get {
                return ResourceManager.GetString("STR_BTN_REJECT", resourceCulture);
            }
        }
        
        public static string STR_BTN_RELOAD {
            get {
                return ResourceManager.GetString("STR_BTN_RELOAD", resourceCulture);
            }
        }
        
        public static string STR_BTN_REMOVE {
            get {
                return ResourceManager.GetString("STR_BTN_REMOVE", resourceCulture);
            }
        }
        
        public static string STR_BTN_REMOVE_LICENSE {
            get {
                return ResourceManager.GetString("STR_BTN_REMOVE_LICENSE", resourceCulture);
            }
        }
        
        public static string STR_BTN_RERUN {
            get {
                return ResourceManager.GetString("STR_BTN_RERUN", resourceCulture);
            }
        }
        
        public static string STR_BTN_RESEND {
            get {
                return ResourceManager.GetString("STR_BTN_RESEND", resourceCulture);
            }
        }
        
        public static string STR_BTN_RESTART {
            get {
                return ResourceManager.GetString("STR_BTN_RESTART", resourceCulture);
            }
        }
        
        public static string STR_BTN_RETRY {
            get {
                return ResourceManager.GetString("STR_BTN_RETRY", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_BTN_SAVE, STR_BTN_SAVE_AND_NEXT and STR_BTN_SAVE_AS_DRAFT appear in that order
        /// because AND sorts before AS. Each is fetched on its own, and the longer two are not
        /// built from the first.
        /// </summary>
        public static string STR_BTN_SAVE {
            get {
                return ResourceManager.GetString("STR_BTN_SAVE", resourceCulture);
            }
        }
        
        public static string STR_BTN_SAVE_AND_NEXT {
            get {
                return ResourceManager.GetString("STR_BTN_SAVE_AND_NEXT", resourceCulture);
            }
        }
        
        public static string STR_BTN_SAVE_AS_DRAFT {
            get {
                return ResourceManager.GetString("STR_BTN_SAVE_AS_DRAFT", resourceCulture);
            }
        }
        
        public static string STR_BTN_SIGN {
            get {
                return ResourceManager.GetString("STR_BTN_SIGN", resourceCulture);
            }
        }
        
        public static string STR_BTN_SKIP {
            get {
                return ResourceManager.GetString("STR_BTN_SKIP", resourceCulture);
            }
        }
        
        public static string STR_BTN_STOP {
            get {
                return ResourceManager.GetString("STR_BTN_STOP", resourceCulture);
            }
        }
        
        public static string STR_BTN_SUBMIT {
            get {
                return ResourceManager.GetString("STR_BTN_SUBMIT", resourceCulture);
            }
        }
        
        public static string STR_BTN_UPLOAD {
            get {
                return ResourceManager.GetString("STR_BTN_UPLOAD", resourceCulture);
            }
        }
        
        public static string STR_BUILT_IN_STORAGE_TYPE {
            get {
                return ResourceManager.GetString("STR_BUILT_IN_STORAGE_TYPE", resourceCulture);
            }
        }
        
        public static string STR_BUILT_IN_VOLUME_ACCESS_RIGHT {
            get {
                return ResourceManager.GetString("STR_BUILT_IN_VOLUME_ACCESS_RIGHT", resourceCulture);
            }
        }
        
        public static string STR_BULK_CLAIM {
            get {
                return ResourceManager.GetString("STR_BULK_CLAIM", resourceCulture);
            }
        }
        
        public static string STR_BULK_CLAIM_ERROR_HEADER {
            get {
                return ResourceManager.GetString("STR_BULK_CLAIM_ERROR_HEADER", resourceCulture);
            }
        }
        
        public static string STR_BULK_CLAIM_FAIL_TITLE {
            get {
                return ResourceManager.GetString("STR_BULK_CLAIM_FAIL_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The N and X inside these keys are only part of the literal names. The getters take no
        /// arguments, so any count or item shown with the text has to be supplied by the caller.
        /// </summary>
        public static string STR_BULK_CLAIM_N_ERRORS {
            get {
                return ResourceManager.GetString("STR_BULK_CLAIM_N_ERRORS", resourceCulture);
            }
        }
        
        public static string STR_BULK_CLAIM_X_TASK_ERROR {
            get {
                return ResourceManager.GetString("STR_BULK_CLAIM_X_TASK_ERROR", resourceCulture);
            }
        }
        
        public static string STR_BULK_DELETE_DRAFT {
            get {
                return ResourceManager.GetString("STR_BULK_DELETE_DRAFT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four STR_BULK_DELETE_VARIABLE_ keys differ by FAILED or SUCCESS and by MULTI or
        /// SINGLE. Choosing one of the four from an outcome and a count is left to the caller. No
        /// property here makes that choice.
        /// </summary>
        public static string STR_BULK_DELETE_VARIABLE_FAILED_MULTI {
            get {
                return ResourceManager.GetString("STR_BULK_DELETE_VARIABLE_FAILED_MULTI", resourceCulture);
            }
        }
        
        public static string STR_BULK_DELETE_VARIABLE_FAILED_SINGLE {
            get {
                return ResourceManager.GetString("STR_BULK_DELETE_VARIABLE_FAILED_SINGLE", resourceCulture);
            }
        }
        
        public static string STR_BULK_DELETE_VARIABLE_SUCCESS_MULTI {
            get {
                return ResourceManager.GetString("STR_BULK_DELETE_VARIABLE_SUCCESS_MULTI", resourceCulture);
            }
        }
        
        public static string STR_BULK_DELETE_VARIABLE_SUCCESS_SINGLE {
            get {
                return ResourceManager.GetString("STR_BULK_DELETE_VARIABLE_SUCCESS_SINGLE", resourceCulture);
            }
        }
        
        public static string STR_BULK_DIFFERENT_PRIORITIES {
            get {
                return ResourceManager.GetString("STR_BULK_DIFFERENT_PRIORITIES", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_BULK_EDIT_DUE_DATE and its four outcome keys follow the same FAILED/SUCCESS and
        /// MULTI/SINGLE split as the variable-deletion keys. That gives five fixed lookups for the
        /// caller to choose from.
        /// </summary>
        public static string STR_BULK_EDIT_DUE_DATE {
            get {
                return ResourceManager.GetString("STR_BULK_EDIT_DUE_DATE", resourceCulture);
            }
        }
        
        public static string STR_BULK_EDIT_DUE_DATE_FAILED_MULTI {
            get {
                return ResourceManager.GetString("STR_BULK_EDIT_DUE_DATE_FAILED_MULTI", resourceCulture);
            }
        }
        
        public static string STR_BULK_EDIT_DUE_DATE_FAILED_SINGLE {
            get {
                return ResourceManager.GetString("STR_BULK_EDIT_DUE_DATE_FAILED_SINGLE", resourceCulture);
            }
        }
        
        public static string STR_BULK_EDIT_DUE_DATE_SUCCESS_MULTI {
            get {
                return ResourceManager.GetString("STR_BULK_EDIT_DUE_DATE_SUCCESS_MULTI", resourceCulture);
            }
        }
        
        public static string STR_BULK_EDIT_DUE_DATE_SUCCESS_SINGLE {
            get {
                return ResourceManager.GetString("STR_BULK_EDIT_DUE_DATE_SUCCESS_SINGLE", resourceCulture);
            }
        }
        
        public static string STR_BULK_EDIT_PRIORITY {
            get {
                return ResourceManager.GetString("STR_BULK_EDIT_PRIORITY", resourceCulture);
            }
        }
        
        public static string STR_BULK_EDIT_PRIORITY_FAILED_MULTI {
            get {
                return ResourceManager.GetString("STR_BULK_EDIT_PRIORITY_FAILED_MULTI", resourceCulture);
            }
        }
        
        public static string STR_BULK_EDIT_PRIORITY_FAILED_SINGLE {
            get {
                return ResourceManager.GetString("STR_BULK_EDIT_PRIORITY_FAILED_SINGLE", resourceCulture);
            }
        }
        
        public static string STR_BULK_EDIT_PRIORITY_SUCCESS_MULTI {
            get {
                return ResourceManager.GetString("STR_BULK_EDIT_PRIORITY_SUCCESS_MULTI", resourceCulture);
            }
        }
        
        public static string STR_BULK_EDIT_PRIORITY_SUCCESS_SINGLE {
            get {
                return ResourceManager.GetString("STR_BULK_EDIT_PRIORITY_SUCCESS_SINGLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_BULK_N_CLAIM_FAIL sorts after the STR_BULK_EDIT_ keys and before STR_BULK_REASSIGN.
        /// Ordering goes by the full key, not by the CLAIM word it shares with STR_BULK_CLAIM near
        /// the top of the bulk keys.
        /// </summary>
        public static string STR_BULK_N_CLAIM_FAIL {
            get {
                return ResourceManager.GetString("STR_BULK_N_CLAIM_FAIL", resourceCulture);
            }
        }
        
        public static string STR_BULK_N_CLAIM_SUCCESS {
            get {
                return ResourceManager.GetString("STR_BULK_N_CLAIM_SUCCESS", resourceCulture);
            }
        }
        
        public static string STR_BULK_N_UNCLAIM_FAIL {
            get {
                return ResourceManager.GetString("STR_BULK_N_UNCLAIM_FAIL", resourceCulture);
            }
        }
        
        public static string STR_BULK_N_UNCLAIM_SUCCESS {
            get {
                return ResourceManager.GetString("STR_BULK_N_UNCLAIM_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_BULK_REASSIGN_ keys from here to STR_BULK_REASSIGN_SUCCESS_SINGLE are nine
        /// independent getters. Reading one does not read or prepare any of the others.
        /// </summary>
        public static string STR_BULK_REASSIGN {
            get {
                return ResourceManager.GetString("STR_BULK_REASSIGN", resourceCulture);
            }
        }
        
        public static string STR_BULK_REASSIGN_ACROSS_TEAM_ERROR {
            get {
                return ResourceManager.GetString("STR_BULK_REASSIGN_ACROSS_TEAM_ERROR", resourceCulture);
            }
        }
        
        public static string STR_BULK_REASSIGN_ACROSS_TEAM_WARNING {
            get {
                return ResourceManager.GetString("STR_BULK_REASSIGN_ACROSS_TEAM_WARNING", resourceCulture);
            }
        }
        
        public static string STR_BULK_REASSIGN_FAIL_TITLE {
            get {
                return ResourceManager.GetString("STR_BULK_REASSIGN_FAIL_TITLE", resourceCulture);
            }
        }
        
        public static string STR_BULK_REASSIGN_FAILED_MULTI {
            get {
                return ResourceManager.GetString("STR_BULK_REASSIGN_FAILED_MULTI", resourceCulture);
            }
        }
        
        public static string STR_BULK_REASSIGN_FAILED_SINGLE {
            get {
                return ResourceManager.GetString("STR_BULK_REASSIGN_FAILED_SINGLE", resourceCulture);
            }
        }
        
        public static string STR_BULK_REASSIGN_PRECHECK_ERROR {
            get {
                return ResourceManager.GetString("STR_BULK_REASSIGN_PRECHECK_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key ends in PLURAL, while neighbouring outcome keys end in MULTI. No property maps
        /// one suffix to the other, so the key must be used exactly as written.
        /// </summary>
        public static string STR_BULK_REASSIGN_PRECHECK_ERROR_PLURAL {
            get {
                return ResourceManager.GetString("STR_BULK_REASSIGN_PRECHECK_ERROR_PLURAL", resourceCulture);
            }
        }
        
        public static string STR_BULK_REASSIGN_SUCCESS_MULTI {
            get {
                return ResourceManager.GetString("STR_BULK_REASSIGN_SUCCESS_MULTI", resourceCulture);
            }
        }
        
        public static string STR_BULK_REASSIGN_SUCCESS_SINGLE {
            get {
                return ResourceManager.GetString("STR_BULK_REASSIGN_SUCCESS_SINGLE", resourceCulture);
            }
        }
        
        public static string STR_BULK_RELEASE {
            get {
                return ResourceManager.GetString("STR_BULK_RELEASE", resourceCulture);
            }
        }
        
        public static string STR_BULK_RENAME_DRAFT {
            get {
                return ResourceManager.GetString("STR_BULK_RENAME_DRAFT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Adding another outcome text means adding a property with its own key here and an entry
        /// of exactly that name in the resource data. The code generates neither side from the
        /// other.
        /// </summary>
        public static string STR_BULK_RESEND_NOTIFICATION_FAILED_SINGLE {
            get {
                return ResourceManager.GetString("STR_BULK_RESEND_NOTIFICATION_FAILED_SINGLE", resourceCulture);
            }
        }
        
        public static string STR_BULK_RESEND_NOTITIFICATION_FAILED_MULTI {
            get {
                return ResourceManager.GetString("STR_BULK_RESEND_NOTITIFICATION_FAILED_MULTI", resourceCulture);
            }
        }
        
        public static string STR_BULK_RESEND_NOTITIFICATION_SUCCESS_MULTI {
            get {
                return ResourceManager.GetString("STR_BULK_RESEND_NOTITIFICATION_SUCCESS_MULTI", resourceCulture);
            }
        }
        
        public static string STR_BULK_RESEND_NOTITIFICATION_SUCCESS_SINGLE {
            get {
                return ResourceManager.GetString("STR_BULK_RESEND_NOTITIFICATION_SUCCESS_SINGLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_BULK_UNCLAIM_ERROR_HEADER and STR_BULK_CLAIM_ERROR_HEADER are separate keys. Editing
        /// the entry for one leaves the other's text unchanged.
        /// </summary>
        public static string STR_BULK_UNCLAIM_ERROR_HEADER {
            get {
                return ResourceManager.GetString("STR_BULK_UNCLAIM_ERROR_HEADER", resourceCulture);
            }
        }
        
        public static string STR_BULK_UNCLAIM_FAIL_TITLE {
            get {
                return ResourceManager.GetString("STR_BULK_UNCLAIM_FAIL_TITLE", resourceCulture);
            }
        }
        
        public static string STR_BULK_UNCLAIM_N_ERRORS {
            get {
                return ResourceManager.GetString("STR_BULK_UNCLAIM_N_ERRORS", resourceCulture);
            }
        }
        
        public static string STR_BULK_UNCLAIM_X_TASK_ERROR {
            get {
                return ResourceManager.GetString("STR_BULK_UNCLAIM_X_TASK_ERROR", resourceCulture);
            }
        }
        
        public static string STR_BUSINESS_INSIGHTS {
            get {
                return ResourceManager.GetString("STR_BUSINESS_INSIGHTS", resourceCulture);
            }
        }
        
        public static string STR_BUSINESS_PROCESS {
            get {
                return ResourceManager.GetString("STR_BUSINESS_PROCESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_BUSINESS_PROCESS_ID is its own key and is not derived from STR_BUSINESS_PROCESS. It
        /// is also a different lookup from STR_BPPROC_ID above, even if the stored texts happen to
        /// match.
        /// </summary>
        public static string STR_BUSINESS_PROCESS_ID {
            get {
                return ResourceManager.GetString("STR_BUSINESS_PROCESS_ID", resourceCulture);
            }
        }
        
        public static string STR_BUSINESS_PROCESS_LIBRARY {
            get {
                return ResourceManager.GetString("STR_BUSINESS_PROCESS_LIBRARY", resourceCulture);
            }
        }
        
        public static string STR_BUSINESS_RULE_EXAMPLE {
            get {
                return ResourceManager.GetString("STR_BUSINESS_RULE_EXAMPLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_BUTTON_LABEL and STR_BUTTONLABEL differ only by an underscore, yet they are two keys
        /// and two entries. A caller that picks the wrong property gets the other entry's text and
        /// sees no error.
        /// </summary>
        public static string STR_BUTTON_LABEL {
            get {
                return ResourceManager.GetString("STR_BUTTON_LABEL", resourceCulture);
            }
        }
        
        public static string STR_BUTTONLABEL {
            get {
                return ResourceManager.GetString("STR_BUTTONLABEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_BUTTONS follows STR_BUTTONLABEL because L sorts before S at the first character
        /// where the two keys differ.
        /// </summary>
        public static string STR_BUTTONS {
            get {
                return ResourceManager.GetString("STR_BUTTONS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_BY is the last key in sorted order. A new property whose key sorts after STR_BY
        /// would go below it to keep the ordering intact.
        /// </summary>
        public static string STR_BY {
            get {
                return ResourceManager.GetString("STR_BY", resourceCulture);
            }
        }
    }
}
