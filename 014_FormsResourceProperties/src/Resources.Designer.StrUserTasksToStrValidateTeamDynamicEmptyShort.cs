/*
 * Exposes a block of localized strings as static read-only properties of the partial Resources
 * class. Each getter passes its own key literal and the shared resourceCulture to
 * ResourceManager.GetString. No property stores a value, so every read does a new lookup, and the
 * text reflects whatever culture is in effect at the moment of the read. The properties depend
 * only on ResourceManager and resourceCulture and need no call order among themselves. A missing
 * key yields null rather than an exception, so callers only notice the absence when they use the
 * value.
 */
namespace FormsResource.Properties {
    public partial class Resources {
        
        /// <summary>
        /// Reading this property runs the getter below every time. There is no backing field, so
        /// two reads can return different text if resourceCulture or the current UI culture changed
        /// between them.
        /// </summary>
        public static string STR_USER_TASKS {
            get {
                // The key literal must match the resource name exactly. ResourceManager compares
                // names case-sensitively unless its IgnoreCase flag is set, and a name that
                // matches nothing makes GetString return null instead of throwing.
                return ResourceManager.GetString("STR_USER_TASKS", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and STR_USER_TASKS_IN_PROGRESS_WITH_NO_ERRORS share a prefix but are unrelated
        /// entries. If the longer one is missing, its getter returns null and does not fall back to
        /// this shorter key.
        /// </summary>
        public static string STR_USER_TASKS_IN_PROGRESS {
            get {
                return ResourceManager.GetString("STR_USER_TASKS_IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string STR_USER_TASKS_IN_PROGRESS_WITH_NO_ERRORS {
            get {
                // Culture fallback applies per key. With resourceCulture set to fr-CA, for
                // example, the lookup tries fr-CA, then fr, then the neutral resources, and
                // returns the first entry found under this exact name.
                return ResourceManager.GetString("STR_USER_TASKS_IN_PROGRESS_WITH_NO_ERRORS", resourceCulture);
            }
        }
        
        public static string STR_USER_TEAMS_LIST_EMPTY {
            get {
                // When resourceCulture is null, GetString uses the calling thread's
                // CurrentUICulture. The same property can then return different text on two
                // threads whose UI cultures differ.
                return ResourceManager.GetString("STR_USER_TEAMS_LIST_EMPTY", resourceCulture);
            }
        }
        
        public static string STR_USER_TYPE {
            get {
                // GetString throws InvalidOperationException if an entry exists under this key but
                // is not a string. The entry named STR_USER_TYPE must hold a string value for this
                // getter to succeed.
                return ResourceManager.GetString("STR_USER_TYPE", resourceCulture);
            }
        }
        
        public static string STR_USERNAME {
            get {
                // If no resource set can be found anywhere along the culture chain, including the
                // neutral one, GetString throws MissingManifestResourceException rather than
                // returning null.
                return ResourceManager.GetString("STR_USERNAME", resourceCulture);
            }
        }
        
        public static string STR_USERNAME_OPTIONAL {
            get {
                return ResourceManager.GetString("STR_USERNAME_OPTIONAL", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_USERNAME_OPTIONAL and this _DESC key are looked up independently. One may be
        /// translated for a culture while the other falls back to neutral text, so the two can
        /// appear in different languages side by side.
        /// </summary>
        public static string STR_USERNAME_OPTIONAL_DESC {
            get {
                return ResourceManager.GetString("STR_USERNAME_OPTIONAL_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// A null result passed as the format argument to string.Format throws
        /// ArgumentNullException. When this key is absent, code that formats the text fails at that
        /// call, not here.
        /// </summary>
        public static string STR_USERNAME_OR_PASSWORD_IS_WRONG {
            get {
                return ResourceManager.GetString("STR_USERNAME_OR_PASSWORD_IS_WRONG", resourceCulture);
            }
        }
        
        /// <summary>
        /// An entry stored as an empty string comes back as an empty string, not null. Only a null
        /// return means that no entry with this name was found in any culture along the fallback
        /// chain.
        /// </summary>
        public static string STR_USERNAME_REQUIRED {
            get {
                return ResourceManager.GetString("STR_USERNAME_REQUIRED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Renaming this property changes only the C# name that callers compile against. The key
        /// literal stays STR_USERNAME_TITLE, so lookups keep working until the literal itself is
        /// edited.
        /// </summary>
        public static string STR_USERNAME_TITLE {
            get {
                return ResourceManager.GetString("STR_USERNAME_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Editing the literal without renaming the matching resource entry still compiles, but
        /// every read then returns null, because the mismatch only shows up at lookup time.
        /// </summary>
        public static string STR_USERNAME_UNKNOWN {
            get {
                return ResourceManager.GetString("STR_USERNAME_UNKNOWN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Because the property is static, it needs no instance of Resources. Every reader shares
        /// one ResourceManager and one resourceCulture.
        /// </summary>
        public static string STR_USERS {
            get {
                return ResourceManager.GetString("STR_USERS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Assigning resourceCulture changes the result of this getter and of every other getter in
        /// the class at once, because each one passes that same shared field to GetString.
        /// </summary>
        public static string STR_USERS_AND_GROUPS {
            get {
                return ResourceManager.GetString("STR_USERS_AND_GROUPS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading this property inside a loop repeats the lookup on every iteration. Holding the
        /// returned string in a local gives the same text, provided the culture does not change in
        /// the meantime.
        /// </summary>
        public static string STR_USERS_DELETED {
            get {
                return ResourceManager.GetString("STR_USERS_DELETED", resourceCulture);
            }
        }
        
        public static string STR_USERS_ONLY {
            get {
                return ResourceManager.GetString("STR_USERS_ONLY", resourceCulture);
            }
        }
        
        public static string STR_USERS_OR_GROUPS {
            get {
                return ResourceManager.GetString("STR_USERS_OR_GROUPS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_USERS_OR_GROUPS and this _TITLE key differ only by suffix. Keeping them as separate
        /// keys lets each be translated on its own, and neither getter consults the other.
        /// </summary>
        public static string STR_USERS_OR_GROUPS_TITLE {
            get {
                return ResourceManager.GetString("STR_USERS_OR_GROUPS_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The digits in this key are only characters of the name string. The getter passes them to
        /// GetString as text and computes nothing from them.
        /// </summary>
        public static string STR_USERS_OR_TEAMS_DUE_24_HOURS_TASKS {
            get {
                return ResourceManager.GetString("STR_USERS_OR_TEAMS_DUE_24_HOURS_TASKS", resourceCulture);
            }
        }
        
        public static string STR_USERS_OR_TEAMS_ON_TIME_TASKS {
            get {
                return ResourceManager.GetString("STR_USERS_OR_TEAMS_ON_TIME_TASKS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three STR_USERS_OR_TEAMS_ keys follow one pattern, but each is a separate lookup. A
        /// missing entry makes only its own getter return null and leaves the other two unaffected.
        /// </summary>
        public static string STR_USERS_OR_TEAMS_OVERDUE_TASKS {
            get {
                return ResourceManager.GetString("STR_USERS_OR_TEAMS_OVERDUE_TASKS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_USERSETTINGS_ keys share their leading characters with STR_USERS, but GetString
        /// matches whole names only. These entries are unrelated to the STR_USERS_ group as far as
        /// lookup is concerned.
        /// </summary>
        public static string STR_USERSETTINGS_EMAIL_EXISTED {
            get {
                return ResourceManager.GetString("STR_USERSETTINGS_EMAIL_EXISTED", resourceCulture);
            }
        }
        
        public static string STR_USERSETTINGS_EMAIL_INVALID {
            get {
                return ResourceManager.GetString("STR_USERSETTINGS_EMAIL_INVALID", resourceCulture);
            }
        }
        
        public static string STR_USERSETTINGS_EMAILINSTRUCTION {
            get {
                return ResourceManager.GetString("STR_USERSETTINGS_EMAILINSTRUCTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_USERSID_UNKNOWN and STR_USERNAME_UNKNOWN are distinct entries. Each getter returns
        /// only the text stored under its own literal, with no fallback from one to the other.
        /// </summary>
        public static string STR_USERSID_UNKNOWN {
            get {
                return ResourceManager.GetString("STR_USERSID_UNKNOWN", resourceCulture);
            }
        }
        
        public static string STR_USR_SYNC_IN_PROGRESS {
            get {
                return ResourceManager.GetString("STR_USR_SYNC_IN_PROGRESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_VALIDATE and STR_VALIDATE_ALL are two independent entries. The shorter key is not a
        /// group or prefix query, and GetString returns only the single entry whose name equals the
        /// literal.
        /// </summary>
        public static string STR_VALIDATE {
            get {
                return ResourceManager.GetString("STR_VALIDATE", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_ALL {
            get {
                return ResourceManager.GetString("STR_VALIDATE_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal must stay character for character identical to the resource entry's name,
        /// spelling included. Changing either side alone makes this getter return null.
        /// </summary>
        public static string STR_VALIDATE_BOUNDARY_NO_INCOMMING {
            get {
                return ResourceManager.GetString("STR_VALIDATE_BOUNDARY_NO_INCOMMING", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_BOUNDARY_SEVERAL_OUTGOING {
            get {
                return ResourceManager.GetString("STR_VALIDATE_BOUNDARY_SEVERAL_OUTGOING", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_INVALID_ACTION_BUTTON_LABEL {
            get {
                return ResourceManager.GetString("STR_VALIDATE_INVALID_ACTION_BUTTON_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// This _SHORT key carries its own translations. A culture that provides the long text need
        /// not provide this one, so fallback can land on different cultures for the two members of
        /// the pair.
        /// </summary>
        public static string STR_VALIDATE_INVALID_ACTION_BUTTON_LABEL_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_INVALID_ACTION_BUTTON_LABEL_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_INVALID_APPROVER {
            get {
                return ResourceManager.GetString("STR_VALIDATE_INVALID_APPROVER", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_VALIDATE_INVALID_APPROVER and this short form are fetched by separate calls. Reading
        /// both does two lookups, and a missing short entry gives null even when the long entry
        /// exists.
        /// </summary>
        public static string STR_VALIDATE_INVALID_APPROVER_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_INVALID_APPROVER_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_INVALID_BCCRECIPIENT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_INVALID_BCCRECIPIENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _REMINDER variant is looked up on its own, exactly like
        /// STR_VALIDATE_INVALID_BCCRECIPIENT. Neither getter supplies text for the other when one
        /// entry is missing.
        /// </summary>
        public static string STR_VALIDATE_INVALID_BCCRECIPIENT_REMINDER {
            get {
                return ResourceManager.GetString("STR_VALIDATE_INVALID_BCCRECIPIENT_REMINDER", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_INVALID_CCRECIPIENT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_INVALID_CCRECIPIENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each CC-recipient key resolves against the same resourceCulture. Both results therefore
        /// come from one culture choice, even though each may fall back to a different level of the
        /// chain.
        /// </summary>
        public static string STR_VALIDATE_INVALID_CCRECIPIENT_REMINDER {
            get {
                return ResourceManager.GetString("STR_VALIDATE_INVALID_CCRECIPIENT_REMINDER", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_INVALID_FORM_EMAIL {
            get {
                return ResourceManager.GetString("STR_VALIDATE_INVALID_FORM_EMAIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Culture fallback walks the chain separately for this key. If a specific culture such as
        /// de-AT lacks the entry, the lookup tries de and then the neutral text before returning
        /// null.
        /// </summary>
        public static string STR_VALIDATE_INVALID_FORM_EMAIL_REMINDER {
            get {
                return ResourceManager.GetString("STR_VALIDATE_INVALID_FORM_EMAIL_REMINDER", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_INVALID_LENGTH_DURATION {
            get {
                return ResourceManager.GetString("STR_VALIDATE_INVALID_LENGTH_DURATION", resourceCulture);
            }
        }
        
        /// <summary>
        /// A missing entry under the _SHORT name returns null even when
        /// STR_VALIDATE_INVALID_LENGTH_DURATION resolves normally, because the lookup compares full
        /// names only.
        /// </summary>
        public static string STR_VALIDATE_INVALID_LENGTH_DURATION_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_INVALID_LENGTH_DURATION_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_INVALID_RECIPIENT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_INVALID_RECIPIENT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_INVALID_RECIPIENT_REMINDER {
            get {
                return ResourceManager.GetString("STR_VALIDATE_INVALID_RECIPIENT_REMINDER", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_VALIDATE_INVALID_RECIPIENT has three separate keys: base, _REMINDER and _SHORT. Each
        /// read performs one GetString call, so showing all three does three lookups.
        /// </summary>
        public static string STR_VALIDATE_INVALID_RECIPIENT_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_INVALID_RECIPIENT_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_INVALID_SENDER {
            get {
                return ResourceManager.GetString("STR_VALIDATE_INVALID_SENDER", resourceCulture);
            }
        }
        
        /// <summary>
        /// As a static getter with no side effects beyond the lookup, this property can be read any
        /// number of times and in any order relative to the others without changing state.
        /// </summary>
        public static string STR_VALIDATE_INVALID_SENDER_REMINDER {
            get {
                return ResourceManager.GetString("STR_VALIDATE_INVALID_SENDER_REMINDER", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_INVALID_STEP_EMAIL {
            get {
                return ResourceManager.GetString("STR_VALIDATE_INVALID_STEP_EMAIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The resource type of this entry must be string. A non-string value stored under
        /// STR_VALIDATE_INVALID_STEP_EMAIL_REMINDER makes GetString throw InvalidOperationException
        /// at read time.
        /// </summary>
        public static string STR_VALIDATE_INVALID_STEP_EMAIL_REMINDER {
            get {
                return ResourceManager.GetString("STR_VALIDATE_INVALID_STEP_EMAIL_REMINDER", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_INVALID_TIMER_VAR {
            get {
                return ResourceManager.GetString("STR_VALIDATE_INVALID_TIMER_VAR", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_INVALID_TIMER_VAR_REMINDER {
            get {
                return ResourceManager.GetString("STR_VALIDATE_INVALID_TIMER_VAR_REMINDER", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_VALIDATE_INVALID_TIMER_VAR, its _REMINDER and this _SHORT form are three entries.
        /// Removing one from the resources leaves the other two getters working and makes only this
        /// one return null.
        /// </summary>
        public static string STR_VALIDATE_INVALID_TIMER_VAR_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_INVALID_TIMER_VAR_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_INVALID_USERTASK_VAR {
            get {
                return ResourceManager.GetString("STR_VALIDATE_INVALID_USERTASK_VAR", resourceCulture);
            }
        }
        
        /// <summary>
        /// The USERTASK keys have a _SHORT variant but no _REMINDER variant here. Each getter
        /// resolves only the key written in its own literal.
        /// </summary>
        public static string STR_VALIDATE_INVALID_USERTASK_VAR_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_INVALID_USERTASK_VAR_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_LABEL_SHARE_ACTIVITIES {
            get {
                return ResourceManager.GetString("STR_VALIDATE_LABEL_SHARE_ACTIVITIES", resourceCulture);
            }
        }
        
        /// <summary>
        /// The MORE_THAN_ONE_ keys differ in their middle segment, so each literal must be matched
        /// in full. A resource entry with a similar but different name will not satisfy this
        /// lookup.
        /// </summary>
        public static string STR_VALIDATE_MORE_THAN_ONE_BOUNDARY_ERROR_EVENT_SPECIFIED {
            get {
                return ResourceManager.GetString("STR_VALIDATE_MORE_THAN_ONE_BOUNDARY_ERROR_EVENT_SPECIFIED", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_MORE_THAN_ONE_INLINE_ERROR_EVENT_SPECIFIED {
            get {
                return ResourceManager.GetString("STR_VALIDATE_MORE_THAN_ONE_INLINE_ERROR_EVENT_SPECIFIED", resourceCulture);
            }
        }
        
        /// <summary>
        /// An empty-string entry under this key yields empty text that callers cannot tell apart
        /// from an intentional blank. A null return is the only signal that the entry is absent.
        /// </summary>
        public static string STR_VALIDATE_MORE_THAN_ONE_START_EVENT_SPECIFIED {
            get {
                return ResourceManager.GetString("STR_VALIDATE_MORE_THAN_ONE_START_EVENT_SPECIFIED", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_ACTION_FOR_USER_TASK {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_ACTION_FOR_USER_TASK", resourceCulture);
            }
        }
        
        /// <summary>
        /// Properties are resolved by exact key, not by position in the class. Reordering
        /// declarations affects nothing at run time.
        /// </summary>
        public static string STR_VALIDATE_NO_ACTION_FOR_USER_TASK_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_ACTION_FOR_USER_TASK_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_APPROVER_FOR_USER_TASK {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_APPROVER_FOR_USER_TASK", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_APPROVER_FOR_USER_TASK_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_APPROVER_FOR_USER_TASK_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_VALIDATE_NO_CLEARING_TIME_SHORT appears here without a long counterpart. Its getter
        /// depends only on this one entry.
        /// </summary>
        public static string STR_VALIDATE_NO_CLEARING_TIME_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_CLEARING_TIME_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_CONNECT_TO_END {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_CONNECT_TO_END", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_VALIDATE_NO_DEFAULT_FORM and its _SHORT form share resourceCulture, so changing the
        /// culture between the two reads can return them in different languages.
        /// </summary>
        public static string STR_VALIDATE_NO_DEFAULT_FORM {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_DEFAULT_FORM", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_DEFAULT_FORM_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_DEFAULT_FORM_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The same rule holds for this key as for the others: an exact-name entry of string type
        /// is required, otherwise the getter returns null for a missing entry or throws for a
        /// non-string one.
        /// </summary>
        public static string STR_VALIDATE_NO_DEFAULT_OUTFLOW_FOR_GATEWAY {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_DEFAULT_OUTFLOW_FOR_GATEWAY", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_DYNAMIC_FORM_FOR_USER_TASK {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_DYNAMIC_FORM_FOR_USER_TASK", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_DYNAMIC_FORM_FOR_USER_TASK_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_DYNAMIC_FORM_FOR_USER_TASK_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// A null result used in string concatenation with + becomes an empty contribution rather
        /// than an error. Messages built that way silently lose this text when the key is missing.
        /// </summary>
        public static string STR_VALIDATE_NO_END_EVENT_SPECIFIED {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_END_EVENT_SPECIFIED", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_END_TIME {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_END_TIME", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_END_TIME_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_END_TIME_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_VALIDATE_NO_ERROR_CAUGHT and STR_VALIDATE_NO_ERROR_THROWN below differ by one word.
        /// Each getter passes its own full literal, so a typo in either one affects only that
        /// property.
        /// </summary>
        public static string STR_VALIDATE_NO_ERROR_CAUGHT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_ERROR_CAUGHT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_ERROR_CAUGHT_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_ERROR_CAUGHT_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_ERROR_THROWN {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_ERROR_THROWN", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_ERROR_THROWN_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_ERROR_THROWN_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_VALIDATE_NO_FORM and STR_VALIDATE_NO_FORM_SHORT are declared several properties
        /// apart, but they pair only through their key names. Declaration position plays no part in
        /// lookup.
        /// </summary>
        public static string STR_VALIDATE_NO_FORM {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_FORM", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_FORM_EMAIL {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_FORM_EMAIL", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_FORM_EMAIL_REMINDER {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_FORM_EMAIL_REMINDER", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_FORM_FOR_USER_TASK {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_FORM_FOR_USER_TASK", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_FORM_FOR_USER_TASK_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_FORM_FOR_USER_TASK_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// This short form is resolved on its own. Its result does not depend on whether
        /// STR_VALIDATE_NO_FORM, NO_FORM_EMAIL or NO_FORM_FOR_USER_TASK were found.
        /// </summary>
        public static string STR_VALIDATE_NO_FORM_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_FORM_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_INCOMING_FLOW {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_INCOMING_FLOW", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_LENGTH_DURATION {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_LENGTH_DURATION", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_LENGTH_DURATION_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_LENGTH_DURATION_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal must stay identical to the resource entry's name as written. The getter
        /// performs no normalization of spelling, case or separators before the lookup.
        /// </summary>
        public static string STR_VALIDATE_NO_OUTING_FLOW {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_OUTING_FLOW", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_RECIPIENT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_RECIPIENT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_RECIPIENT_REMINDER {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_RECIPIENT_REMINDER", resourceCulture);
            }
        }
        
        /// <summary>
        /// Three NO_RECIPIENT entries exist: base, _REMINDER and _SHORT. Each getter makes its own
        /// GetString call, with no fallback among them.
        /// </summary>
        public static string STR_VALIDATE_NO_RECIPIENT_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_RECIPIENT_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_REPEAT_ON {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_REPEAT_ON", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_REPEAT_ON_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_REPEAT_ON_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_ROUTING_STEP_SPECIFIED {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_ROUTING_STEP_SPECIFIED", resourceCulture);
            }
        }
        
        /// <summary>
        /// When resourceCulture is null, this getter follows the thread's CurrentUICulture at the
        /// moment of the read, so changing that culture later changes the text returned by
        /// subsequent reads.
        /// </summary>
        public static string STR_VALIDATE_NO_SMTP_CONFIGURED {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_SMTP_CONFIGURED", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_START_EVENT_SPECIFIED {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_START_EVENT_SPECIFIED", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_START_TIME {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_START_TIME", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_START_TIME_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_START_TIME_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_STEP_EMAIL {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_STEP_EMAIL", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_STEP_EMAIL_REMINDER {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_STEP_EMAIL_REMINDER", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_URL_WEBHOOK {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_URL_WEBHOOK", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _SHORT key for the webhook URL check can be translated separately from
        /// STR_VALIDATE_NO_URL_WEBHOOK. A culture may supply one and fall back to neutral text for
        /// the other.
        /// </summary>
        public static string STR_VALIDATE_NO_URL_WEBHOOK_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_URL_WEBHOOK_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_VARIABLE {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_VARIABLE", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_VARIABLE_REMINDER {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_VARIABLE_REMINDER", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_VALIDATE_NO_VARIABLE, its _REMINDER and this _SHORT form each read the shared
        /// ResourceManager. None of them caches its result between reads.
        /// </summary>
        public static string STR_VALIDATE_NO_VARIABLE_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_VARIABLE_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_WAIT_BLANK_DAY {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_WAIT_BLANK_DAY", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_WAIT_BLANK_DAY_REMINDER {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_WAIT_BLANK_DAY_REMINDER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The NO_WAIT_BLANK_DAY triple follows the base, _REMINDER, _SHORT pattern. Each entry
        /// must exist under its exact name for its getter to return non-null text.
        /// </summary>
        public static string STR_VALIDATE_NO_WAIT_BLANK_DAY_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_WAIT_BLANK_DAY_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_WAIT_UNTIL_TIME {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_WAIT_UNTIL_TIME", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_WAIT_UNTIL_TIME_REMINDER {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_WAIT_UNTIL_TIME_REMINDER", resourceCulture);
            }
        }
        
        /// <summary>
        /// NO_WAIT_UNTIL_TIME and NO_WAIT_BLANK_DAY are separate families. A missing entry in one
        /// family has no effect on lookups in the other.
        /// </summary>
        public static string STR_VALIDATE_NO_WAIT_UNTIL_TIME_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_WAIT_UNTIL_TIME_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_WFNAME {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_WFNAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The WFNAME and WFSERVER keys are used as they stand. The getter matches these literals
        /// exactly against the resource names and interprets nothing in them.
        /// </summary>
        public static string STR_VALIDATE_NO_WFNAME_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_WFNAME_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_WFSERVER {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_WFSERVER", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_NO_WFSERVER_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_NO_WFSERVER_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key has no _SHORT variant, so any code needing a short form must read a different
        /// property. This getter returns only the text stored under its own name.
        /// </summary>
        public static string STR_VALIDATE_OUTFLOW_IDENTICAL_SOURCE_TARGET {
            get {
                return ResourceManager.GetString("STR_VALIDATE_OUTFLOW_IDENTICAL_SOURCE_TARGET", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_OUTFLOW_NO_SPECIFY_FOR_GATEWAY {
            get {
                return ResourceManager.GetString("STR_VALIDATE_OUTFLOW_NO_SPECIFY_FOR_GATEWAY", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_REMINDERS_EMPTY_NAME {
            get {
                return ResourceManager.GetString("STR_VALIDATE_REMINDERS_EMPTY_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _SHORT reminder-name entry is independent of STR_VALIDATE_REMINDERS_EMPTY_NAME. Both
        /// use the shared culture but may resolve at different fallback levels.
        /// </summary>
        public static string STR_VALIDATE_REMINDERS_EMPTY_NAME_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_REMINDERS_EMPTY_NAME_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_SIGNAL_INTERMEDIATE_NO_SIGNAL {
            get {
                return ResourceManager.GetString("STR_VALIDATE_SIGNAL_INTERMEDIATE_NO_SIGNAL", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_SIGNAL_INTERMEDIATE_NO_SIGNAL_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_SIGNAL_INTERMEDIATE_NO_SIGNAL_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_SIGNAL_THROW_NO_SIGNAL {
            get {
                return ResourceManager.GetString("STR_VALIDATE_SIGNAL_THROW_NO_SIGNAL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The SIGNAL_INTERMEDIATE and SIGNAL_THROW families each have a base and a _SHORT key,
        /// four entries in all, and each is fetched by its own GetString call.
        /// </summary>
        public static string STR_VALIDATE_SIGNAL_THROW_NO_SIGNAL_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_SIGNAL_THROW_NO_SIGNAL_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_SINGLE_OUTFLOW_SHALL_HAVE_NO_CONDITION {
            get {
                return ResourceManager.GetString("STR_VALIDATE_SINGLE_OUTFLOW_SHALL_HAVE_NO_CONDITION", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_START_EVENT_SUBTYPE {
            get {
                return ResourceManager.GetString("STR_VALIDATE_START_EVENT_SUBTYPE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The START_TIMER_WRONG_END_TIME key and its _SHORT form are read separately. Showing both
        /// costs two lookups and can yield one null if only one entry is present.
        /// </summary>
        public static string STR_VALIDATE_START_TIMER_WRONG_END_TIME {
            get {
                return ResourceManager.GetString("STR_VALIDATE_START_TIMER_WRONG_END_TIME", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_START_TIMER_WRONG_END_TIME_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_START_TIMER_WRONG_END_TIME_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_STEP_NAME_NOT_PROVIDED {
            get {
                return ResourceManager.GetString("STR_VALIDATE_STEP_NAME_NOT_PROVIDED", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_STEP_NAME_NOT_PROVIDED_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_STEP_NAME_NOT_PROVIDED_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_STEP_NO_CONNECTED {
            get {
                return ResourceManager.GetString("STR_VALIDATE_STEP_NO_CONNECTED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_VALIDATE_STL_ keys begin with the letters STL, which are matched literally. The
        /// getter passes the full name to GetString without interpreting it.
        /// </summary>
        public static string STR_VALIDATE_STL_INVALID_FORM {
            get {
                return ResourceManager.GetString("STR_VALIDATE_STL_INVALID_FORM", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_STL_INVALID_GLOBAL_REPO {
            get {
                return ResourceManager.GetString("STR_VALIDATE_STL_INVALID_GLOBAL_REPO", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_STL_INVALID_REPO {
            get {
                return ResourceManager.GetString("STR_VALIDATE_STL_INVALID_REPO", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_STL_INVALID_STEP {
            get {
                return ResourceManager.GetString("STR_VALIDATE_STL_INVALID_STEP", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_STL_NO_ACTION_HISTORY_NAME {
            get {
                return ResourceManager.GetString("STR_VALIDATE_STL_NO_ACTION_HISTORY_NAME", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_STL_NO_ACTION_HISTORY_NAME_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_STL_NO_ACTION_HISTORY_NAME_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_VALIDATE_STL_NO_DOC_NAME and its _SHORT form follow the same pairing as the other
        /// STL entries. Each getter looks up exactly one name.
        /// </summary>
        public static string STR_VALIDATE_STL_NO_DOC_NAME {
            get {
                return ResourceManager.GetString("STR_VALIDATE_STL_NO_DOC_NAME", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_STL_NO_DOC_NAME_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_STL_NO_DOC_NAME_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_STL_NO_REPOSITORY {
            get {
                return ResourceManager.GetString("STR_VALIDATE_STL_NO_REPOSITORY", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_STL_NO_REPOSITORY_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_STL_NO_REPOSITORY_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_STL_NO_STEP {
            get {
                return ResourceManager.GetString("STR_VALIDATE_STL_NO_STEP", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_STL_NO_STEP_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_STL_NO_STEP_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_VALIDATE_STL_NON_EXIST_FIELD and the FOLDER_FIELD key below share most of their
        /// characters, yet only an exact match counts. Neither getter returns the other's text.
        /// </summary>
        public static string STR_VALIDATE_STL_NON_EXIST_FIELD {
            get {
                return ResourceManager.GetString("STR_VALIDATE_STL_NON_EXIST_FIELD", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_STL_NON_EXIST_FOLDER_FIELD {
            get {
                return ResourceManager.GetString("STR_VALIDATE_STL_NON_EXIST_FOLDER_FIELD", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_STL_READ_ONLY_FIELD {
            get {
                return ResourceManager.GetString("STR_VALIDATE_STL_READ_ONLY_FIELD", resourceCulture);
            }
        }
        
        /// <summary>
        /// The SUBPROCESS_NONEXISTENT pair resolves like the rest: the first entry matching the
        /// exact name along the culture chain, or null if none matches.
        /// </summary>
        public static string STR_VALIDATE_SUBPROCESS_NONEXISTENT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_SUBPROCESS_NONEXISTENT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_SUBPROCESS_NONEXISTENT_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_SUBPROCESS_NONEXISTENT_SHORT", resourceCulture);
            }
        }
        
        public static string STR_VALIDATE_TEAM_DYNAMIC_EMPTY {
            get {
                return ResourceManager.GetString("STR_VALIDATE_TEAM_DYNAMIC_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The final short key is read like every other property here: one GetString call with this
        /// literal and the shared resourceCulture, returning null if no entry carries this exact
        /// name.
        /// </summary>
        public static string STR_VALIDATE_TEAM_DYNAMIC_EMPTY_SHORT {
            get {
                return ResourceManager.GetString("STR_VALIDATE_TEAM_DYNAMIC_EMPTY_SHORT", resourceCulture);
            }
        }
    }
}
