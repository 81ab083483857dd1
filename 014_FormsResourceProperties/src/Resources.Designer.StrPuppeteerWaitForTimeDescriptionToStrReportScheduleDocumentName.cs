/*
 * Exposes culture-specific text as read-only static string properties, each of which passes its
 * own key and the shared resourceCulture to ResourceManager.GetString on every read. Nothing is
 * cached, combined or computed here. The text a caller gets depends only on which entry the key
 * literal names and on the culture in force at the moment of the read. ResourceManager and
 * resourceCulture are the only state involved, and every property below reads them without
 * changing them, so the properties can be read in any order and as often as needed.
 */
namespace FormsResource.Properties {
    public partial class Resources {
        
        /// <summary>
        /// The key literal repeats the property name character for character. The lookup matches on
        /// the literal alone, so renaming this property leaves the key and the text found
        /// unchanged. Editing the literal without also editing the resource entry breaks the match
        /// even though the code still compiles.
        /// </summary>
        public static string STR_PUPPETEER_WAIT_FOR_TIME_DESCRIPTION {
            get {
                // What GetString returns reaches the caller untouched. No fallback text, trimming
                // or null check is applied here, so a key with no entry for the current culture
                // surfaces as whatever GetString yields for it.
                return ResourceManager.GetString("STR_PUPPETEER_WAIT_FOR_TIME_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// There is no setter, so this text cannot be overridden through the property. A different
        /// wording needs a different resource entry or a different resourceCulture.
        /// </summary>
        public static string STR_PWD_ASSISTANCE {
            get {
                return ResourceManager.GetString("STR_PWD_ASSISTANCE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter runs the lookup on every read rather than storing the text. A caller that
        /// keeps the returned string keeps the wording of the culture in force when it read, and
        /// must read the property again after resourceCulture changes to get the new wording.
        /// </summary>
        public static string STR_PX {
            get {
                return ResourceManager.GetString("STR_PX", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_QUARTER is its own entry. The four numbered properties below do not build their text
        /// from it, and changing one entry has no effect on the others.
        /// </summary>
        public static string STR_QUARTER {
            get {
                return ResourceManager.GetString("STR_QUARTER", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_QUARTER_1 through STR_QUARTER_4 are four independent keys, and this file offers no
        /// lookup by number. Code that holds a quarter index of 1 to 4 must map it to one of these
        /// properties itself, and an index such as 0 or 5 has no matching property here.
        /// </summary>
        public static string STR_QUARTER_1 {
            get {
                return ResourceManager.GetString("STR_QUARTER_1", resourceCulture);
            }
        }
        
        public static string STR_QUARTER_2 {
            get {
                return ResourceManager.GetString("STR_QUARTER_2", resourceCulture);
            }
        }
        
        public static string STR_QUARTER_3 {
            get {
                return ResourceManager.GetString("STR_QUARTER_3", resourceCulture);
            }
        }
        
        public static string STR_QUARTER_4 {
            get {
                return ResourceManager.GetString("STR_QUARTER_4", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_QUARTER_TO_DATE has a separate key. Its text is not assembled from STR_QUARTER, so
        /// the two can be worded independently in each culture.
        /// </summary>
        public static string STR_QUARTER_TO_DATE {
            get {
                return ResourceManager.GetString("STR_QUARTER_TO_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_QUERY_STRING_AUTHEN_HEADLINE and STR_QUERY_STRING_AUTHENTICATION name different
        /// entries. The shortened word in the first key is part of its literal and must stay
        /// exactly as written for the lookup to match.
        /// </summary>
        public static string STR_QUERY_STRING_AUTHEN_HEADLINE {
            get {
                return ResourceManager.GetString("STR_QUERY_STRING_AUTHEN_HEADLINE", resourceCulture);
            }
        }
        
        public static string STR_QUERY_STRING_AUTHENTICATION {
            get {
                return ResourceManager.GetString("STR_QUERY_STRING_AUTHENTICATION", resourceCulture);
            }
        }
        
        public static string STR_QUICK_LINKS {
            get {
                return ResourceManager.GetString("STR_QUICK_LINKS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Both tracing properties only return text. Reading them neither reads nor changes any
        /// tracing state, because the getter does nothing except call GetString.
        /// </summary>
        public static string STR_RA_TRACING_ENABLED {
            get {
                return ResourceManager.GetString("STR_RA_TRACING_ENABLED", resourceCulture);
            }
        }
        
        public static string STR_RA_TRACING_PATH {
            get {
                return ResourceManager.GetString("STR_RA_TRACING_PATH", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every property here, STR_RADIO_BUTTON returns display text only. It creates no
        /// control, and its value is whatever wording the current culture's entry holds.
        /// </summary>
        public static string STR_RADIO_BUTTON {
            get {
                return ResourceManager.GetString("STR_RADIO_BUTTON", resourceCulture);
            }
        }
        
        public static string STR_RANGE {
            get {
                return ResourceManager.GetString("STR_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_RE_ properties share a prefix, but each is looked up by its full literal. The
        /// prefix is never used as a key on its own, so there is no way here to fetch the group as
        /// a whole; each caption needs its own property read.
        /// </summary>
        public static string STR_RE_ADDHYPERLINK {
            get {
                return ResourceManager.GetString("STR_RE_ADDHYPERLINK", resourceCulture);
            }
        }
        
        public static string STR_RE_ALIGNLEFT {
            get {
                return ResourceManager.GetString("STR_RE_ALIGNLEFT", resourceCulture);
            }
        }
        
        public static string STR_RE_ALIGNRIGHT {
            get {
                return ResourceManager.GetString("STR_RE_ALIGNRIGHT", resourceCulture);
            }
        }
        
        public static string STR_RE_BOLD {
            get {
                return ResourceManager.GetString("STR_RE_BOLD", resourceCulture);
            }
        }
        
        public static string STR_RE_BULLETLIST {
            get {
                return ResourceManager.GetString("STR_RE_BULLETLIST", resourceCulture);
            }
        }
        
        public static string STR_RE_CENTER {
            get {
                return ResourceManager.GetString("STR_RE_CENTER", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RE_FILE_UNSUPPORTED and STR_RE_FILE_UPLOAD_ERROR return message text only. The
        /// getter checks no file and raises no error, so showing the message is left entirely to
        /// the caller.
        /// </summary>
        public static string STR_RE_FILE_UNSUPPORTED {
            get {
                return ResourceManager.GetString("STR_RE_FILE_UNSUPPORTED", resourceCulture);
            }
        }
        
        public static string STR_RE_FILE_UPLOAD_ERROR {
            get {
                return ResourceManager.GetString("STR_RE_FILE_UPLOAD_ERROR", resourceCulture);
            }
        }
        
        public static string STR_RE_FONT {
            get {
                return ResourceManager.GetString("STR_RE_FONT", resourceCulture);
            }
        }
        
        public static string STR_RE_FONTSIZE {
            get {
                return ResourceManager.GetString("STR_RE_FONTSIZE", resourceCulture);
            }
        }
        
        public static string STR_RE_HYPERLINK {
            get {
                return ResourceManager.GetString("STR_RE_HYPERLINK", resourceCulture);
            }
        }
        
        public static string STR_RE_INDENT {
            get {
                return ResourceManager.GetString("STR_RE_INDENT", resourceCulture);
            }
        }
        
        public static string STR_RE_INSERTPICTURE {
            get {
                return ResourceManager.GetString("STR_RE_INSERTPICTURE", resourceCulture);
            }
        }
        
        public static string STR_RE_ITALIC {
            get {
                return ResourceManager.GetString("STR_RE_ITALIC", resourceCulture);
            }
        }
        
        public static string STR_RE_JUSTIFY {
            get {
                return ResourceManager.GetString("STR_RE_JUSTIFY", resourceCulture);
            }
        }
        
        public static string STR_RE_NUMBERLIST {
            get {
                return ResourceManager.GetString("STR_RE_NUMBERLIST", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RE_REDO and STR_REDO further down are separate keys and may hold different text.
        /// Using the wrong property still compiles but shows the other entry's wording.
        /// </summary>
        public static string STR_RE_REDO {
            get {
                return ResourceManager.GetString("STR_RE_REDO", resourceCulture);
            }
        }
        
        public static string STR_RE_REDUCEINDENT {
            get {
                return ResourceManager.GetString("STR_RE_REDUCEINDENT", resourceCulture);
            }
        }
        
        public static string STR_RE_REMOVEHYPERLINK {
            get {
                return ResourceManager.GetString("STR_RE_REMOVEHYPERLINK", resourceCulture);
            }
        }
        
        public static string STR_RE_STRIKETHROUGH {
            get {
                return ResourceManager.GetString("STR_RE_STRIKETHROUGH", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RE_SWITCH_HTML and STR_RE_SWITCH_VISUAL are two unrelated lookups. Nothing here
        /// links one to the other, so a control that shows either caption, depending on its mode,
        /// must read the matching property each time.
        /// </summary>
        public static string STR_RE_SWITCH_HTML {
            get {
                return ResourceManager.GetString("STR_RE_SWITCH_HTML", resourceCulture);
            }
        }
        
        public static string STR_RE_SWITCH_VISUAL {
            get {
                return ResourceManager.GetString("STR_RE_SWITCH_VISUAL", resourceCulture);
            }
        }
        
        public static string STR_RE_UNDERLINE {
            get {
                return ResourceManager.GetString("STR_RE_UNDERLINE", resourceCulture);
            }
        }
        
        public static string STR_RE_UNDO {
            get {
                return ResourceManager.GetString("STR_RE_UNDO", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RE_WARNINGIMPORT keeps its run-together spelling in the key literal. Inserting an
        /// underscore in the literal would look up a different entry.
        /// </summary>
        public static string STR_RE_WARNINGIMPORT {
            get {
                return ResourceManager.GetString("STR_RE_WARNINGIMPORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REACH_MAX_UPLOAD_FILE_NUMBER yields wording, not a limit. Any maximum count shown
        /// with it, or enforced, comes from the caller, since this getter returns a string and
        /// computes nothing.
        /// </summary>
        public static string STR_REACH_MAX_UPLOAD_FILE_NUMBER {
            get {
                return ResourceManager.GetString("STR_REACH_MAX_UPLOAD_FILE_NUMBER", resourceCulture);
            }
        }
        
        public static string STR_READ_ONLY {
            get {
                return ResourceManager.GetString("STR_READ_ONLY", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading STR_REASON_REQUIRED_FOR_OTHER_CHOICE performs no validation. It only fetches the
        /// message that a caller may show after doing its own check.
        /// </summary>
        public static string STR_REASON_REQUIRED_FOR_OTHER_CHOICE {
            get {
                return ResourceManager.GetString("STR_REASON_REQUIRED_FOR_OTHER_CHOICE", resourceCulture);
            }
        }
        
        public static string STR_REASSIGN {
            get {
                return ResourceManager.GetString("STR_REASSIGN", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REASSIGN_BULK and the plain STR_REASSIGN above are separate entries. Neither is
        /// derived from the other at run time.
        /// </summary>
        public static string STR_REASSIGN_BULK {
            get {
                return ResourceManager.GetString("STR_REASSIGN_BULK", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REASSIGN_DRAFT_OPTION and STR_REASSIGN_DRAFT_OPTION_MULTI are distinct keys. Nothing
        /// in this file picks between them by a count, so the caller must choose which one to read.
        /// </summary>
        public static string STR_REASSIGN_DRAFT_OPTION {
            get {
                return ResourceManager.GetString("STR_REASSIGN_DRAFT_OPTION", resourceCulture);
            }
        }
        
        public static string STR_REASSIGN_DRAFT_OPTION_MULTI {
            get {
                return ResourceManager.GetString("STR_REASSIGN_DRAFT_OPTION_MULTI", resourceCulture);
            }
        }
        
        public static string STR_REASSIGN_LABEL {
            get {
                return ResourceManager.GetString("STR_REASSIGN_LABEL", resourceCulture);
            }
        }
        
        public static string STR_REASSIGN_TASK {
            get {
                return ResourceManager.GetString("STR_REASSIGN_TASK", resourceCulture);
            }
        }
        
        public static string STR_REASSIGN_TASK_WITH_ACTIVE_USER {
            get {
                return ResourceManager.GetString("STR_REASSIGN_TASK_WITH_ACTIVE_USER", resourceCulture);
            }
        }
        
        public static string STR_REASSIGN_TO_TEAM {
            get {
                return ResourceManager.GetString("STR_REASSIGN_TO_TEAM", resourceCulture);
            }
        }
        
        public static string STR_REASSIGN_TO_USERS {
            get {
                return ResourceManager.GetString("STR_REASSIGN_TO_USERS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REASSIGNED and STR_REASSIGNED_LOWERCASE are looked up independently. The lowercase
        /// form is not produced by lowering the first string in code, so keeping the two consistent
        /// is a matter for the resource entries of each culture.
        /// </summary>
        public static string STR_REASSIGNED {
            get {
                return ResourceManager.GetString("STR_REASSIGNED", resourceCulture);
            }
        }
        
        public static string STR_REASSIGNED_LOWERCASE {
            get {
                return ResourceManager.GetString("STR_REASSIGNED_LOWERCASE", resourceCulture);
            }
        }
        
        public static string STR_REASSIGNED_TASKS {
            get {
                return ResourceManager.GetString("STR_REASSIGNED_TASKS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_RECAPTCHA properties fetch captions and messages only. No challenge is verified
        /// in any getter; for example, reading STR_RECAPTCHA_INCORRECT records nothing about an
        /// attempt.
        /// </summary>
        public static string STR_RECAPTCHA {
            get {
                return ResourceManager.GetString("STR_RECAPTCHA", resourceCulture);
            }
        }
        
        public static string STR_RECAPTCHA_ALL_VERIFIED {
            get {
                return ResourceManager.GetString("STR_RECAPTCHA_ALL_VERIFIED", resourceCulture);
            }
        }
        
        public static string STR_RECAPTCHA_ALTIMG {
            get {
                return ResourceManager.GetString("STR_RECAPTCHA_ALTIMG", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RECAPTCHA_AUDIO and STR_RECAPTCHA_CANTHEAR are separate entries. Each must exist for
        /// the culture in use, because no getter here substitutes one for the other.
        /// </summary>
        public static string STR_RECAPTCHA_AUDIO {
            get {
                return ResourceManager.GetString("STR_RECAPTCHA_AUDIO", resourceCulture);
            }
        }
        
        public static string STR_RECAPTCHA_CANTHEAR {
            get {
                return ResourceManager.GetString("STR_RECAPTCHA_CANTHEAR", resourceCulture);
            }
        }
        
        public static string STR_RECAPTCHA_HELPBTN {
            get {
                return ResourceManager.GetString("STR_RECAPTCHA_HELPBTN", resourceCulture);
            }
        }
        
        public static string STR_RECAPTCHA_INCORRECT {
            get {
                return ResourceManager.GetString("STR_RECAPTCHA_INCORRECT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RECAPTCHA_INSTRUCTIONAUDIO and STR_RECAPTCHA_INSTRUCTIONVISUAL differ only in their
        /// key suffix. A single wrong character in either literal makes the lookup miss.
        /// </summary>
        public static string STR_RECAPTCHA_INSTRUCTIONAUDIO {
            get {
                return ResourceManager.GetString("STR_RECAPTCHA_INSTRUCTIONAUDIO", resourceCulture);
            }
        }
        
        public static string STR_RECAPTCHA_INSTRUCTIONVISUAL {
            get {
                return ResourceManager.GetString("STR_RECAPTCHA_INSTRUCTIONVISUAL", resourceCulture);
            }
        }
        
        public static string STR_RECAPTCHA_INVALID {
            get {
                return ResourceManager.GetString("STR_RECAPTCHA_INVALID", resourceCulture);
            }
        }
        
        public static string STR_RECAPTCHA_NEEDED {
            get {
                return ResourceManager.GetString("STR_RECAPTCHA_NEEDED", resourceCulture);
            }
        }
        
        public static string STR_RECAPTCHA_PLAYAGAIN {
            get {
                return ResourceManager.GetString("STR_RECAPTCHA_PLAYAGAIN", resourceCulture);
            }
        }
        
        public static string STR_RECAPTCHA_PRIVACY {
            get {
                return ResourceManager.GetString("STR_RECAPTCHA_PRIVACY", resourceCulture);
            }
        }
        
        public static string STR_RECAPTCHA_REFRESHBTN {
            get {
                return ResourceManager.GetString("STR_RECAPTCHA_REFRESHBTN", resourceCulture);
            }
        }
        
        public static string STR_RECAPTCHA_VISUALCHALLENGE {
            get {
                return ResourceManager.GetString("STR_RECAPTCHA_VISUALCHALLENGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_RECEIVE_EMAIL_ properties return labels only. For example, reading
        /// STR_RECEIVE_EMAIL_INTERVAL gives a string, not a number of time units, so any actual
        /// interval value must come from elsewhere.
        /// </summary>
        public static string STR_RECEIVE_EMAIL_ACCOUNT {
            get {
                return ResourceManager.GetString("STR_RECEIVE_EMAIL_ACCOUNT", resourceCulture);
            }
        }
        
        public static string STR_RECEIVE_EMAIL_FOLDER {
            get {
                return ResourceManager.GetString("STR_RECEIVE_EMAIL_FOLDER", resourceCulture);
            }
        }
        
        public static string STR_RECEIVE_EMAIL_FOLDER_DESC {
            get {
                return ResourceManager.GetString("STR_RECEIVE_EMAIL_FOLDER_DESC", resourceCulture);
            }
        }
        
        public static string STR_RECEIVE_EMAIL_INTERVAL {
            get {
                return ResourceManager.GetString("STR_RECEIVE_EMAIL_INTERVAL", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RECENT_PAYMENT_AMOUNT supplies a caption and carries no amount. The figure shown
        /// beside it is formatted by the caller, and this getter does not touch it.
        /// </summary>
        public static string STR_RECENT_PAYMENT_AMOUNT {
            get {
                return ResourceManager.GetString("STR_RECENT_PAYMENT_AMOUNT", resourceCulture);
            }
        }
        
        public static string STR_RECENT_PAYMENT_TRANS_STATUS {
            get {
                return ResourceManager.GetString("STR_RECENT_PAYMENT_TRANS_STATUS", resourceCulture);
            }
        }
        
        public static string STR_RECENT_TASK_TREND_PLOT {
            get {
                return ResourceManager.GetString("STR_RECENT_TASK_TREND_PLOT", resourceCulture);
            }
        }
        
        public static string STR_RECIPIENT {
            get {
                return ResourceManager.GetString("STR_RECIPIENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RECONNECTING is fetched fresh on each read. A status line that reads it repeatedly
        /// always shows the wording for the current resourceCulture.
        /// </summary>
        public static string STR_RECONNECTING {
            get {
                return ResourceManager.GetString("STR_RECONNECTING", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RECURRING_NOTIFICATION_DESC and STR_RECURRING_NOTIFICATIONS are independent keys.
        /// The description is not built by extending the title string.
        /// </summary>
        public static string STR_RECURRING_NOTIFICATION_DESC {
            get {
                return ResourceManager.GetString("STR_RECURRING_NOTIFICATION_DESC", resourceCulture);
            }
        }
        
        public static string STR_RECURRING_NOTIFICATIONS {
            get {
                return ResourceManager.GetString("STR_RECURRING_NOTIFICATIONS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RED resolves against resourceCulture like every other property here. How a null
        /// culture is treated is left to GetString, because this getter passes the field on without
        /// inspecting it.
        /// </summary>
        public static string STR_RED {
            get {
                return ResourceManager.GetString("STR_RED", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REDO is distinct from STR_RE_REDO above. Both exist side by side, and each returns
        /// only its own entry.
        /// </summary>
        public static string STR_REDO {
            get {
                return ResourceManager.GetString("STR_REDO", resourceCulture);
            }
        }
        
        public static string STR_REFER_TO {
            get {
                return ResourceManager.GetString("STR_REFER_TO", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REFERENCED_FILE_RETENTION_TOTAL_LIMIT_DESCRIPTION returns descriptive text only. No
        /// retention limit is read or applied in the getter.
        /// </summary>
        public static string STR_REFERENCED_FILE_RETENTION_TOTAL_LIMIT_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_REFERENCED_FILE_RETENTION_TOTAL_LIMIT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_REFRESH {
            get {
                return ResourceManager.GetString("STR_REFRESH", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REFRESH_PAGE_DESC and STR_REFRESH_PAGE_TITLE are a title-and-body pair held as two
        /// entries. A dialog using both needs two reads, and neither read triggers a refresh.
        /// </summary>
        public static string STR_REFRESH_PAGE_DESC {
            get {
                return ResourceManager.GetString("STR_REFRESH_PAGE_DESC", resourceCulture);
            }
        }
        
        public static string STR_REFRESH_PAGE_TITLE {
            get {
                return ResourceManager.GetString("STR_REFRESH_PAGE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REGEX and STR_REGULAR_EXPRESSION are two keys that may return different wording. The
        /// getters treat them as unrelated, and neither compiles or tests a pattern.
        /// </summary>
        public static string STR_REGEX {
            get {
                return ResourceManager.GetString("STR_REGEX", resourceCulture);
            }
        }
        
        public static string STR_REGISTER_DB {
            get {
                return ResourceManager.GetString("STR_REGISTER_DB", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REGISTER_DB_SUCCESSFUL is only text. Reading it does not confirm that any
        /// registration happened; that must be known before the message is shown.
        /// </summary>
        public static string STR_REGISTER_DB_SUCCESSFUL {
            get {
                return ResourceManager.GetString("STR_REGISTER_DB_SUCCESSFUL", resourceCulture);
            }
        }
        
        public static string STR_REGULAR_EXPRESSION {
            get {
                return ResourceManager.GetString("STR_REGULAR_EXPRESSION", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RELATED_REPORTS_NUM returns text, not a count. Any number shown with it is supplied
        /// by the caller.
        /// </summary>
        public static string STR_RELATED_REPORTS_NUM {
            get {
                return ResourceManager.GetString("STR_RELATED_REPORTS_NUM", resourceCulture);
            }
        }
        
        public static string STR_RELEASE {
            get {
                return ResourceManager.GetString("STR_RELEASE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _N suffix in STR_RELEASE_BACK_TO_TEAM_N is part of the key literal and is matched
        /// exactly. Dropping it from the literal would target a different entry, if one exists at
        /// all.
        /// </summary>
        public static string STR_RELEASE_BACK_TO_TEAM_N {
            get {
                return ResourceManager.GetString("STR_RELEASE_BACK_TO_TEAM_N", resourceCulture);
            }
        }
        
        public static string STR_RELEASE_BACK_TO_USERS {
            get {
                return ResourceManager.GetString("STR_RELEASE_BACK_TO_USERS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The generic, specific and specific-details release properties are three separate
        /// lookups. Nothing here selects among them, and none of them releases a task.
        /// </summary>
        public static string STR_RELEASE_N_TASKS_TO_GENERIC_APPROVERS {
            get {
                return ResourceManager.GetString("STR_RELEASE_N_TASKS_TO_GENERIC_APPROVERS", resourceCulture);
            }
        }
        
        public static string STR_RELEASE_N_TASKS_TO_SPECIFIC_APPROVERS {
            get {
                return ResourceManager.GetString("STR_RELEASE_N_TASKS_TO_SPECIFIC_APPROVERS", resourceCulture);
            }
        }
        
        public static string STR_RELEASE_N_TASKS_TO_SPECIFIC_APPROVERS_DETAILS {
            get {
                return ResourceManager.GetString("STR_RELEASE_N_TASKS_TO_SPECIFIC_APPROVERS_DETAILS", resourceCulture);
            }
        }
        
        public static string STR_RELEASE_TASK {
            get {
                return ResourceManager.GetString("STR_RELEASE_TASK", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RELEASE_TASK_DRAFT_GENERIC_WARNING and STR_RELEASE_TASK_DRAFT_WARNING are separate
        /// entries. The longer key is not a computed variant of the shorter one.
        /// </summary>
        public static string STR_RELEASE_TASK_DRAFT_GENERIC_WARNING {
            get {
                return ResourceManager.GetString("STR_RELEASE_TASK_DRAFT_GENERIC_WARNING", resourceCulture);
            }
        }
        
        public static string STR_RELEASE_TASK_DRAFT_WARNING {
            get {
                return ResourceManager.GetString("STR_RELEASE_TASK_DRAFT_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RELEASED and STR_RELEASE are distinct keys. One key differs from the other by a
        /// single trailing letter, so a typo in either literal quietly switches entries.
        /// </summary>
        public static string STR_RELEASED {
            get {
                return ResourceManager.GetString("STR_RELEASED", resourceCulture);
            }
        }
        
        public static string STR_RELOAD {
            get {
                return ResourceManager.GetString("STR_RELOAD", resourceCulture);
            }
        }
        
        public static string STR_REMINDER {
            get {
                return ResourceManager.GetString("STR_REMINDER", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REMINDER_SEND_TO_PARTICIPANT and STR_REMINDER_SEND_TO_RECIPIENT each fetch their own
        /// wording. Reading either one sends nothing.
        /// </summary>
        public static string STR_REMINDER_SEND_TO_PARTICIPANT {
            get {
                return ResourceManager.GetString("STR_REMINDER_SEND_TO_PARTICIPANT", resourceCulture);
            }
        }
        
        public static string STR_REMINDER_SEND_TO_RECIPIENT {
            get {
                return ResourceManager.GetString("STR_REMINDER_SEND_TO_RECIPIENT", resourceCulture);
            }
        }
        
        public static string STR_REMINDER_SENT {
            get {
                return ResourceManager.GetString("STR_REMINDER_SENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REMOVE_AFTER_SET_DAYS is text only. No number of days is stored or applied by this
        /// getter.
        /// </summary>
        public static string STR_REMOVE_AFTER_SET_DAYS {
            get {
                return ResourceManager.GetString("STR_REMOVE_AFTER_SET_DAYS", resourceCulture);
            }
        }
        
        public static string STR_REMOVE_ALL_COLUMN {
            get {
                return ResourceManager.GetString("STR_REMOVE_ALL_COLUMN", resourceCulture);
            }
        }
        
        public static string STR_REMOVE_FROM_COMPLETED_PROCESSES {
            get {
                return ResourceManager.GetString("STR_REMOVE_FROM_COMPLETED_PROCESSES", resourceCulture);
            }
        }
        
        public static string STR_REMOVE_GROUP {
            get {
                return ResourceManager.GetString("STR_REMOVE_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REMOVE_GROUP_MESSAGE and STR_REMOVE_GROUP are a message-and-caption pair with
        /// independent entries. The getters perform no removal.
        /// </summary>
        public static string STR_REMOVE_GROUP_MESSAGE {
            get {
                return ResourceManager.GetString("STR_REMOVE_GROUP_MESSAGE", resourceCulture);
            }
        }
        
        public static string STR_REMOVE_STATS_INFO {
            get {
                return ResourceManager.GetString("STR_REMOVE_STATS_INFO", resourceCulture);
            }
        }
        
        public static string STR_REMOVE_SUB_FILTER {
            get {
                return ResourceManager.GetString("STR_REMOVE_SUB_FILTER", resourceCulture);
            }
        }
        
        public static string STR_REMOVED_COLTABLE_DATA {
            get {
                return ResourceManager.GetString("STR_REMOVED_COLTABLE_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REMOVEUSER has no underscore between its words. The literal must keep exactly that
        /// spelling to match its entry.
        /// </summary>
        public static string STR_REMOVEUSER {
            get {
                return ResourceManager.GetString("STR_REMOVEUSER", resourceCulture);
            }
        }
        
        public static string STR_RENAME {
            get {
                return ResourceManager.GetString("STR_RENAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RENAME_DRAFT, STR_RENAME_DRAFT_BODY, STR_RENAME_DRAFT_BTN and
        /// STR_RENAME_DRAFT_SUCCESS are four separate lookups. A rename dialog showing all of them
        /// reads four entries, and none of the reads renames anything.
        /// </summary>
        public static string STR_RENAME_DRAFT {
            get {
                return ResourceManager.GetString("STR_RENAME_DRAFT", resourceCulture);
            }
        }
        
        public static string STR_RENAME_DRAFT_BODY {
            get {
                return ResourceManager.GetString("STR_RENAME_DRAFT_BODY", resourceCulture);
            }
        }
        
        public static string STR_RENAME_DRAFT_BTN {
            get {
                return ResourceManager.GetString("STR_RENAME_DRAFT_BTN", resourceCulture);
            }
        }
        
        public static string STR_RENAME_DRAFT_SUCCESS {
            get {
                return ResourceManager.GetString("STR_RENAME_DRAFT_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_RENAME_LANE and STR_RENAME_STAGE are independent of the draft rename strings above,
        /// even though they share the STR_RENAME prefix.
        /// </summary>
        public static string STR_RENAME_LANE {
            get {
                return ResourceManager.GetString("STR_RENAME_LANE", resourceCulture);
            }
        }
        
        public static string STR_RENAME_STAGE {
            get {
                return ResourceManager.GetString("STR_RENAME_STAGE", resourceCulture);
            }
        }
        
        public static string STR_RENAME_VARIABLE_TITLE {
            get {
                return ResourceManager.GetString("STR_RENAME_VARIABLE_TITLE", resourceCulture);
            }
        }
        
        public static string STR_REORDER_SELECTED_COLUMNS {
            get {
                return ResourceManager.GetString("STR_REORDER_SELECTED_COLUMNS", resourceCulture);
            }
        }
        
        public static string STR_REORDER_VARS {
            get {
                return ResourceManager.GetString("STR_REORDER_VARS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REP_PROFILE and STR_REP_PROFILE_TITLE are two entries. The title is not the first
        /// string with a suffix added in code.
        /// </summary>
        public static string STR_REP_PROFILE {
            get {
                return ResourceManager.GetString("STR_REP_PROFILE", resourceCulture);
            }
        }
        
        public static string STR_REP_PROFILE_TITLE {
            get {
                return ResourceManager.GetString("STR_REP_PROFILE_TITLE", resourceCulture);
            }
        }
        
        public static string STR_REPEAT {
            get {
                return ResourceManager.GetString("STR_REPEAT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each STR_REPEAT_ option is its own entry. For example, STR_REPEAT_DAILY and
        /// STR_REPEAT_EVERY_DAYS can word the same idea differently, because no property here is
        /// derived from another.
        /// </summary>
        public static string STR_REPEAT_BOTH {
            get {
                return ResourceManager.GetString("STR_REPEAT_BOTH", resourceCulture);
            }
        }
        
        public static string STR_REPEAT_DAILY {
            get {
                return ResourceManager.GetString("STR_REPEAT_DAILY", resourceCulture);
            }
        }
        
        public static string STR_REPEAT_EVERY {
            get {
                return ResourceManager.GetString("STR_REPEAT_EVERY", resourceCulture);
            }
        }
        
        public static string STR_REPEAT_EVERY_DAYS {
            get {
                return ResourceManager.GetString("STR_REPEAT_EVERY_DAYS", resourceCulture);
            }
        }
        
        public static string STR_REPEAT_EVERY_HOURS {
            get {
                return ResourceManager.GetString("STR_REPEAT_EVERY_HOURS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REPEAT_EVERY_MINUTE and STR_REPEAT_EVERY_MINUTES are separate singular and plural
        /// keys. Nothing in this file chooses between them by a count, so the caller picks the one
        /// it reads.
        /// </summary>
        public static string STR_REPEAT_EVERY_MINUTE {
            get {
                return ResourceManager.GetString("STR_REPEAT_EVERY_MINUTE", resourceCulture);
            }
        }
        
        public static string STR_REPEAT_EVERY_MINUTES {
            get {
                return ResourceManager.GetString("STR_REPEAT_EVERY_MINUTES", resourceCulture);
            }
        }
        
        public static string STR_REPEAT_EVERY_MONTHS {
            get {
                return ResourceManager.GetString("STR_REPEAT_EVERY_MONTHS", resourceCulture);
            }
        }
        
        public static string STR_REPEAT_EVERY_WEEKS {
            get {
                return ResourceManager.GetString("STR_REPEAT_EVERY_WEEKS", resourceCulture);
            }
        }
        
        public static string STR_REPEAT_EVERY_YEARS {
            get {
                return ResourceManager.GetString("STR_REPEAT_EVERY_YEARS", resourceCulture);
            }
        }
        
        public static string STR_REPEAT_HOURLY {
            get {
                return ResourceManager.GetString("STR_REPEAT_HOURLY", resourceCulture);
            }
        }
        
        public static string STR_REPEAT_MONTHLY {
            get {
                return ResourceManager.GetString("STR_REPEAT_MONTHLY", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REPEAT_NEVER and STR_REPEAT_NO are different keys and may carry different wording.
        /// Neither getter sets any repeat behaviour.
        /// </summary>
        public static string STR_REPEAT_NEVER {
            get {
                return ResourceManager.GetString("STR_REPEAT_NEVER", resourceCulture);
            }
        }
        
        public static string STR_REPEAT_NO {
            get {
                return ResourceManager.GetString("STR_REPEAT_NO", resourceCulture);
            }
        }
        
        public static string STR_REPEAT_ON {
            get {
                return ResourceManager.GetString("STR_REPEAT_ON", resourceCulture);
            }
        }
        
        /// <summary>
        /// The seven day properties are listed by key spelling (FRI, MON, SAT, SUN, THR, TUE, WED),
        /// not in week order. A caller that lays them out by weekday must put them in order itself.
        /// </summary>
        public static string STR_REPEAT_ON_FRI {
            get {
                return ResourceManager.GetString("STR_REPEAT_ON_FRI", resourceCulture);
            }
        }
        
        public static string STR_REPEAT_ON_MON {
            get {
                return ResourceManager.GetString("STR_REPEAT_ON_MON", resourceCulture);
            }
        }
        
        public static string STR_REPEAT_ON_SAT {
            get {
                return ResourceManager.GetString("STR_REPEAT_ON_SAT", resourceCulture);
            }
        }
        
        public static string STR_REPEAT_ON_SUN {
            get {
                return ResourceManager.GetString("STR_REPEAT_ON_SUN", resourceCulture);
            }
        }
        
        /// <summary>
        /// This day's key is spelled STR_REPEAT_ON_THR. Code that expects a different abbreviation
        /// for it would not find this entry.
        /// </summary>
        public static string STR_REPEAT_ON_THR {
            get {
                return ResourceManager.GetString("STR_REPEAT_ON_THR", resourceCulture);
            }
        }
        
        public static string STR_REPEAT_ON_TUE {
            get {
                return ResourceManager.GetString("STR_REPEAT_ON_TUE", resourceCulture);
            }
        }
        
        public static string STR_REPEAT_ON_WED {
            get {
                return ResourceManager.GetString("STR_REPEAT_ON_WED", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REPEAT_REMINDER and STR_REPEAT_TIMER return labels only. The getters neither
        /// schedule nor repeat anything.
        /// </summary>
        public static string STR_REPEAT_REMINDER {
            get {
                return ResourceManager.GetString("STR_REPEAT_REMINDER", resourceCulture);
            }
        }
        
        public static string STR_REPEAT_TIMER {
            get {
                return ResourceManager.GetString("STR_REPEAT_TIMER", resourceCulture);
            }
        }
        
        public static string STR_REPEAT_WEEKLY {
            get {
                return ResourceManager.GetString("STR_REPEAT_WEEKLY", resourceCulture);
            }
        }
        
        public static string STR_REPEAT_X {
            get {
                return ResourceManager.GetString("STR_REPEAT_X", resourceCulture);
            }
        }
        
        public static string STR_REPEAT_Y {
            get {
                return ResourceManager.GetString("STR_REPEAT_Y", resourceCulture);
            }
        }
        
        public static string STR_REPEAT_YEARLY {
            get {
                return ResourceManager.GetString("STR_REPEAT_YEARLY", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REPEATABLE and STR_REPEATABLE_NOTIFICATION_ENABLED are unrelated lookups. The second
        /// is not formed by extending the first.
        /// </summary>
        public static string STR_REPEATABLE {
            get {
                return ResourceManager.GetString("STR_REPEATABLE", resourceCulture);
            }
        }
        
        public static string STR_REPEATABLE_NOTIFICATION_ENABLED {
            get {
                return ResourceManager.GetString("STR_REPEATABLE_NOTIFICATION_ENABLED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key literal STR_REPLY_EMAIL_TO_PREFORM_EMAIL_APPROVAL must be kept exactly as
        /// spelled. Changing any letter of it in code alone makes the lookup miss its entry.
        /// </summary>
        public static string STR_REPLY_EMAIL_TO_PREFORM_EMAIL_APPROVAL {
            get {
                return ResourceManager.GetString("STR_REPLY_EMAIL_TO_PREFORM_EMAIL_APPROVAL", resourceCulture);
            }
        }
        
        public static string STR_REPORT {
            get {
                return ResourceManager.GetString("STR_REPORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The chart-type description properties (aggregation, bar and column, funnel, line and
        /// area, pie) each read their own entry. Adding a new chart description needs both a new
        /// resource entry and a new property whose literal matches it.
        /// </summary>
        public static string STR_REPORT_AGGREGATION_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_REPORT_AGGREGATION_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_REPORT_BAR_COLUMN_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_REPORT_BAR_COLUMN_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_REPORT_CREATE_NEW {
            get {
                return ResourceManager.GetString("STR_REPORT_CREATE_NEW", resourceCulture);
            }
        }
        
        public static string STR_REPORT_CREATED {
            get {
                return ResourceManager.GetString("STR_REPORT_CREATED", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REPORT_DEFAULT_SORT_MSG provides message text. No sort order is applied or read by
        /// this getter.
        /// </summary>
        public static string STR_REPORT_DEFAULT_SORT_MSG {
            get {
                return ResourceManager.GetString("STR_REPORT_DEFAULT_SORT_MSG", resourceCulture);
            }
        }
        
        public static string STR_REPORT_DELETED {
            get {
                return ResourceManager.GetString("STR_REPORT_DELETED", resourceCulture);
            }
        }
        
        public static string STR_REPORT_EDITED {
            get {
                return ResourceManager.GetString("STR_REPORT_EDITED", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REPORT_FILTER_DESCRIPTION and STR_REPORT_FILTER_DESCRIPTION_NEXT are two entries. A
        /// caller that shows both in sequence must read each one; nothing links them.
        /// </summary>
        public static string STR_REPORT_FILTER_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_REPORT_FILTER_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_REPORT_FILTER_DESCRIPTION_NEXT {
            get {
                return ResourceManager.GetString("STR_REPORT_FILTER_DESCRIPTION_NEXT", resourceCulture);
            }
        }
        
        public static string STR_REPORT_FUNNEL_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_REPORT_FUNNEL_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_REPORT_INCLUDE_ARCHIVED_INSTANCE {
            get {
                return ResourceManager.GetString("STR_REPORT_INCLUDE_ARCHIVED_INSTANCE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REPORT_INSTANCE_DELETED, STR_REPORT_INSTANCE_DELETED_MULTIPLE and
        /// STR_REPORT_INSTANCE_DELETED_SINGLE are three separate keys. No getter here chooses among
        /// them by the number of deleted instances.
        /// </summary>
        public static string STR_REPORT_INSTANCE_DELETED {
            get {
                return ResourceManager.GetString("STR_REPORT_INSTANCE_DELETED", resourceCulture);
            }
        }
        
        public static string STR_REPORT_INSTANCE_DELETED_MULTIPLE {
            get {
                return ResourceManager.GetString("STR_REPORT_INSTANCE_DELETED_MULTIPLE", resourceCulture);
            }
        }
        
        public static string STR_REPORT_INSTANCE_DELETED_SINGLE {
            get {
                return ResourceManager.GetString("STR_REPORT_INSTANCE_DELETED_SINGLE", resourceCulture);
            }
        }
        
        public static string STR_REPORT_INSTANCE_NAME {
            get {
                return ResourceManager.GetString("STR_REPORT_INSTANCE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_REPORT_INSTANCES_SEARCH_PLACEHOLDER is placeholder text only. It performs no search
        /// and holds no query.
        /// </summary>
        public static string STR_REPORT_INSTANCES_SEARCH_PLACEHOLDER {
            get {
                return ResourceManager.GetString("STR_REPORT_INSTANCES_SEARCH_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string STR_REPORT_LINE_AREA_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_REPORT_LINE_AREA_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_REPORT_NAME {
            get {
                return ResourceManager.GetString("STR_REPORT_NAME", resourceCulture);
            }
        }
        
        public static string STR_REPORT_PIE_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_REPORT_PIE_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// This last property follows the same pattern as all the others. Its key literal must
        /// match the resource entry exactly, and its value is resolved afresh against
        /// resourceCulture on each read.
        /// </summary>
        public static string STR_REPORT_SCHEDULE_DOCUMENT_NAME {
            get {
                return ResourceManager.GetString("STR_REPORT_SCHEDULE_DOCUMENT_NAME", resourceCulture);
            }
        }
    }
}
