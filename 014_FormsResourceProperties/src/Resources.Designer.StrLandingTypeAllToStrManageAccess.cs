/*
 * Exposes localized text entries as static, read-only string properties. Each property turns a
 * fixed key into text by passing that key and the shared resourceCulture value to
 * ResourceManager.GetString. No property keeps its result, so every read performs a fresh lookup,
 * and a change to resourceCulture between two reads can change what the second read returns. The
 * properties share no state besides ResourceManager and resourceCulture, and they can be read in
 * any order. Whatever GetString yields for a key reaches the caller unchanged, with no check,
 * fallback text or substitution in this class.
 */
namespace FormsResource.Properties {
    public partial class Resources {
        
        /// <summary>
        /// Every property here follows the same pattern: the literal handed to GetString spells the
        /// property name exactly. That literal, not the property name, is what the resource data
        /// must contain. Renaming only the property keeps the lookup working. Editing only the
        /// literal points the getter at a different entry.
        /// </summary>
        public static string STR_LANDING_TYPE_ALL {
            // Only a getter is declared, so callers cannot assign this property. To change the
            // text, change the resource entry under the key, not this code.
            get {
                // resourceCulture is read at the moment of each call rather than captured when the
                // class loads. Code that sets it before reading gets text for that culture. Two
                // reads with resourceCulture left unchanged ask for the same key and culture.
                return ResourceManager.GetString("STR_LANDING_TYPE_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_LANDING_TYPE_ keys are five independent entries; nothing in this class groups
        /// them or checks that all five exist. Adding a sixth variant takes a new property of this
        /// shape plus a matching resource entry.
        /// </summary>
        public static string STR_LANDING_TYPE_INTERNAL {
            get {
                return ResourceManager.GetString("STR_LANDING_TYPE_INTERNAL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading this property performs only a string lookup. Any branching on which landing type
        /// applies happens in the callers that pick one of these properties.
        /// </summary>
        public static string STR_LANDING_TYPE_NONE {
            get {
                return ResourceManager.GetString("STR_LANDING_TYPE_NONE", resourceCulture);
            }
        }
        
        public static string STR_LANDING_TYPE_PUBLIC {
            get {
                return ResourceManager.GetString("STR_LANDING_TYPE_PUBLIC", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like its siblings, this getter keeps no memory of earlier reads. Calling it repeatedly
        /// in a loop repeats the ResourceManager lookup each time, so callers that need the text
        /// many times can hold the returned string themselves.
        /// </summary>
        public static string STR_LANDING_TYPE_SELECTED {
            get {
                return ResourceManager.GetString("STR_LANDING_TYPE_SELECTED", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_LANDING_URL is a prefix of STR_LANDING_URL_COPIED, yet the two never interfere:
        /// GetString matches the whole key, so each getter reaches only its own entry.
        /// </summary>
        public static string STR_LANDING_URL {
            get {
                return ResourceManager.GetString("STR_LANDING_URL", resourceCulture);
            }
        }
        
        public static string STR_LANDING_URL_COPIED {
            get {
                return ResourceManager.GetString("STR_LANDING_URL_COPIED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal has no underscore between LANDING and FILTER. The resource entry must be
        /// written the same way, because the key is passed exactly as it appears here.
        /// </summary>
        public static string STR_LANDINGFILTER {
            get {
                return ResourceManager.GetString("STR_LANDINGFILTER", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is a single key with no related variants in this class. The returned text is used
        /// as stored, with no formatting applied.
        /// </summary>
        public static string STR_LANDSCAPE {
            get {
                return ResourceManager.GetString("STR_LANDSCAPE", resourceCulture);
            }
        }
        
        public static string STR_LANE_NAME {
            get {
                return ResourceManager.GetString("STR_LANE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_LARGE and STR_LARGE_OPTION are separate entries. Reading one never reads or changes
        /// the other.
        /// </summary>
        public static string STR_LARGE {
            get {
                return ResourceManager.GetString("STR_LARGE", resourceCulture);
            }
        }
        
        public static string STR_LARGE_OPTION {
            get {
                return ResourceManager.GetString("STR_LARGE_OPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter does no comparison or arithmetic; any limit the text refers to is enforced,
        /// if at all, by its callers.
        /// </summary>
        public static string STR_LARGER_MAXIMUM {
            get {
                return ResourceManager.GetString("STR_LARGER_MAXIMUM", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_OBNEVIO keys sit between STR_LARGER_MAXIMUM and STR_LAST rather than in name
        /// order. Their position in the class has no effect at run time, because each lookup goes
        /// by key and not by order.
        /// </summary>
        public static string STR_OBNEVIO {
            get {
                return ResourceManager.GetString("STR_OBNEVIO", resourceCulture);
            }
        }
        
        public static string STR_OBNEVIO_FORMS {
            get {
                return ResourceManager.GetString("STR_OBNEVIO_FORMS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is used as written, with its parts in this order. A resource entry named with
        /// the same words in another order would not be found by this getter.
        /// </summary>
        public static string STR_OBNEVIO_FORMS_URL_REALM {
            get {
                return ResourceManager.GetString("STR_OBNEVIO_FORMS_URL_REALM", resourceCulture);
            }
        }
        
        public static string STR_OBNEVIO_REALM_URL_TOOLTIP {
            get {
                return ResourceManager.GetString("STR_OBNEVIO_REALM_URL_TOOLTIP", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_OBNEVIO_SERVER and STR_OBNEVIO_WFSERVER are distinct keys; the getter simply returns
        /// whichever entry matches its own literal.
        /// </summary>
        public static string STR_OBNEVIO_SERVER {
            get {
                return ResourceManager.GetString("STR_OBNEVIO_SERVER", resourceCulture);
            }
        }
        
        public static string STR_OBNEVIO_WFSERVER {
            get {
                return ResourceManager.GetString("STR_OBNEVIO_WFSERVER", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_LAST on its own is a complete key, not a stem. The longer STR_LAST_ keys below are
        /// looked up independently and never built from it.
        /// </summary>
        public static string STR_LAST {
            get {
                return ResourceManager.GetString("STR_LAST", resourceCulture);
            }
        }
        
        /// <summary>
        /// The digits are ordinary characters of the key name, not parameters. No date range is
        /// computed here, and the returned text is whatever the resource entry holds.
        /// </summary>
        public static string STR_LAST_14_DAYS {
            get {
                return ResourceManager.GetString("STR_LAST_14_DAYS", resourceCulture);
            }
        }
        
        /// <summary>
        /// This entry is separate from STR_LAST_14_DAYS. Nothing here relates the two, so any text
        /// they share has to be kept consistent in the resource data.
        /// </summary>
        public static string STR_LAST_2_WEEKS {
            get {
                return ResourceManager.GetString("STR_LAST_2_WEEKS", resourceCulture);
            }
        }
        
        public static string STR_LAST_30_DAYS {
            get {
                return ResourceManager.GetString("STR_LAST_30_DAYS", resourceCulture);
            }
        }
        
        public static string STR_LAST_7_DAYS {
            get {
                return ResourceManager.GetString("STR_LAST_7_DAYS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Several keys below begin with STR_LAST_ and differ only in their endings. Each getter
        /// passes its own full literal, so a typo in one affects only that one lookup.
        /// </summary>
        public static string STR_LAST_ACTION {
            get {
                return ResourceManager.GetString("STR_LAST_ACTION", resourceCulture);
            }
        }
        
        public static string STR_LAST_ASSIGNED_DATE {
            get {
                return ResourceManager.GetString("STR_LAST_ASSIGNED_DATE", resourceCulture);
            }
        }
        
        public static string STR_LAST_DELIVERY {
            get {
                return ResourceManager.GetString("STR_LAST_DELIVERY", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_LAST_FOLDER_ID, STR_LAST_FOLDER_NAME and STR_LAST_FOLDER_PATH are three lookups with
        /// no shared value. The getter returns resource text and reads no folder data.
        /// </summary>
        public static string STR_LAST_FOLDER_ID {
            get {
                return ResourceManager.GetString("STR_LAST_FOLDER_ID", resourceCulture);
            }
        }
        
        public static string STR_LAST_FOLDER_NAME {
            get {
                return ResourceManager.GetString("STR_LAST_FOLDER_NAME", resourceCulture);
            }
        }
        
        public static string STR_LAST_FOLDER_PATH {
            get {
                return ResourceManager.GetString("STR_LAST_FOLDER_PATH", resourceCulture);
            }
        }
        
        public static string STR_LAST_MODIFIED {
            get {
                return ResourceManager.GetString("STR_LAST_MODIFIED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _LONG suffix marks a separate entry. Nothing here derives it from STR_LAST_MODIFIED
        /// by lengthening or formatting that text.
        /// </summary>
        public static string STR_LAST_MODIFIED_LONG {
            get {
                return ResourceManager.GetString("STR_LAST_MODIFIED_LONG", resourceCulture);
            }
        }
        
        public static string STR_LAST_MONTH {
            get {
                return ResourceManager.GetString("STR_LAST_MONTH", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_LAST_MONTH and STR_LAST_MONTH_NONCAP are two independent entries. The getter applies
        /// no case change, so any difference in capitalisation between them comes only from the
        /// resource data.
        /// </summary>
        public static string STR_LAST_MONTH_NONCAP {
            get {
                return ResourceManager.GetString("STR_LAST_MONTH_NONCAP", resourceCulture);
            }
        }
        
        public static string STR_LAST_NAME {
            get {
                return ResourceManager.GetString("STR_LAST_NAME", resourceCulture);
            }
        }
        
        public static string STR_LAST_QUARTER {
            get {
                return ResourceManager.GetString("STR_LAST_QUARTER", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_LAST_SYNC_TIME and STR_LAST_SYNCHRONIZED_ON are separate keys. Neither getter
        /// formats a time value, so callers that combine the text with a timestamp do so
        /// themselves.
        /// </summary>
        public static string STR_LAST_SYNC_TIME {
            get {
                return ResourceManager.GetString("STR_LAST_SYNC_TIME", resourceCulture);
            }
        }
        
        public static string STR_LAST_SYNCHRONIZED_ON {
            get {
                return ResourceManager.GetString("STR_LAST_SYNCHRONIZED_ON", resourceCulture);
            }
        }
        
        public static string STR_LAST_UPDATED {
            get {
                return ResourceManager.GetString("STR_LAST_UPDATED", resourceCulture);
            }
        }
        
        public static string STR_LAST_UPDATED_ACTION {
            get {
                return ResourceManager.GetString("STR_LAST_UPDATED_ACTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// Any user name shown beside this text is supplied by the caller. The getter only returns
        /// the stored entry.
        /// </summary>
        public static string STR_LAST_UPDATED_BY {
            get {
                return ResourceManager.GetString("STR_LAST_UPDATED_BY", resourceCulture);
            }
        }
        
        public static string STR_LAST_UPDATED_DATE {
            get {
                return ResourceManager.GetString("STR_LAST_UPDATED_DATE", resourceCulture);
            }
        }
        
        public static string STR_LAST_USER_ACTION {
            get {
                return ResourceManager.GetString("STR_LAST_USER_ACTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the other period keys, this performs a plain lookup and computes no dates. The text
        /// follows resourceCulture at the moment of the read.
        /// </summary>
        public static string STR_LAST_WEEK {
            get {
                return ResourceManager.GetString("STR_LAST_WEEK", resourceCulture);
            }
        }
        
        public static string STR_LAST_YEAR {
            get {
                return ResourceManager.GetString("STR_LAST_YEAR", resourceCulture);
            }
        }
        
        public static string STR_LATE {
            get {
                return ResourceManager.GetString("STR_LATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_LATEST_ATTACH_FORM, STR_LATEST_DEP_STR and STR_LATEST_STR share a prefix but are
        /// matched as whole keys, so the shorter one never stands in for the longer ones.
        /// </summary>
        public static string STR_LATEST_ATTACH_FORM {
            get {
                return ResourceManager.GetString("STR_LATEST_ATTACH_FORM", resourceCulture);
            }
        }
        
        public static string STR_LATEST_DEP_STR {
            get {
                return ResourceManager.GetString("STR_LATEST_DEP_STR", resourceCulture);
            }
        }
        
        public static string STR_LATEST_STR {
            get {
                return ResourceManager.GetString("STR_LATEST_STR", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_LATITUDE and STR_LONGITUDE, further down, are independent lookups. The getter holds
        /// no coordinate values.
        /// </summary>
        public static string STR_LATITUDE {
            get {
                return ResourceManager.GetString("STR_LATITUDE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_LDAP_ keys form a large block of separate entries. Each getter is
        /// self-contained, so adding, removing or renaming one leaves the others' lookups
        /// unchanged.
        /// </summary>
        public static string STR_LDAP_ACCOUNT {
            get {
                return ResourceManager.GetString("STR_LDAP_ACCOUNT", resourceCulture);
            }
        }
        
        public static string STR_LDAP_AUTH_SIMPLE {
            get {
                return ResourceManager.GetString("STR_LDAP_AUTH_SIMPLE", resourceCulture);
            }
        }
        
        public static string STR_LDAP_AUTH_TYPE {
            get {
                return ResourceManager.GetString("STR_LDAP_AUTH_TYPE", resourceCulture);
            }
        }
        
        public static string STR_LDAP_BASE_DIST_NAME {
            get {
                return ResourceManager.GetString("STR_LDAP_BASE_DIST_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_LDAP_CONN_SSL, STR_LDAP_CONN_STANDARD and STR_LDAP_CONN_TYPE are three entries.
        /// Choosing among them is done by callers; nothing here reads a connection setting.
        /// </summary>
        public static string STR_LDAP_CONN_SSL {
            get {
                return ResourceManager.GetString("STR_LDAP_CONN_SSL", resourceCulture);
            }
        }
        
        public static string STR_LDAP_CONN_STANDARD {
            get {
                return ResourceManager.GetString("STR_LDAP_CONN_STANDARD", resourceCulture);
            }
        }
        
        public static string STR_LDAP_CONN_TYPE {
            get {
                return ResourceManager.GetString("STR_LDAP_CONN_TYPE", resourceCulture);
            }
        }
        
        public static string STR_LDAP_DELETED {
            get {
                return ResourceManager.GetString("STR_LDAP_DELETED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The USERS and GROUPS variants below are separate keys. The getter only returns text and
        /// reports no migration result of its own.
        /// </summary>
        public static string STR_LDAP_GROUPS_CANNOT_BE_MIGRATED {
            get {
                return ResourceManager.GetString("STR_LDAP_GROUPS_CANNOT_BE_MIGRATED", resourceCulture);
            }
        }
        
        public static string STR_LDAP_MIGRATION_INCOMPLETE {
            get {
                return ResourceManager.GetString("STR_LDAP_MIGRATION_INCOMPLETE", resourceCulture);
            }
        }
        
        public static string STR_LDAP_MIGRATION_WARNING {
            get {
                return ResourceManager.GetString("STR_LDAP_MIGRATION_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_LDAP_SCHEMA_AD and STR_LDAP_SCHEMA_TYPE are matched in full. The two letters after
        /// SCHEMA_ are simply part of the name.
        /// </summary>
        public static string STR_LDAP_SCHEMA_AD {
            get {
                return ResourceManager.GetString("STR_LDAP_SCHEMA_AD", resourceCulture);
            }
        }
        
        public static string STR_LDAP_SCHEMA_TYPE {
            get {
                return ResourceManager.GetString("STR_LDAP_SCHEMA_TYPE", resourceCulture);
            }
        }
        
        public static string STR_LDAP_SERVER {
            get {
                return ResourceManager.GetString("STR_LDAP_SERVER", resourceCulture);
            }
        }
        
        public static string STR_LDAP_SERVER_CONFIGURED {
            get {
                return ResourceManager.GetString("STR_LDAP_SERVER_CONFIGURED", resourceCulture);
            }
        }
        
        public static string STR_LDAP_SERVER_PROFILE {
            get {
                return ResourceManager.GetString("STR_LDAP_SERVER_PROFILE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key combines several words, and GetString receives the whole string at once. The
        /// resource entry must therefore carry every part exactly, including the NO_DN segment.
        /// </summary>
        public static string STR_LDAP_USER_NO_DN_NOT_MIGRATED {
            get {
                return ResourceManager.GetString("STR_LDAP_USER_NO_DN_NOT_MIGRATED", resourceCulture);
            }
        }
        
        public static string STR_LDAP_USERS_CANNOT_BE_MIGRATED {
            get {
                return ResourceManager.GetString("STR_LDAP_USERS_CANNOT_BE_MIGRATED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter performs no verification or saving; it returns the entry stored under this
        /// key.
        /// </summary>
        public static string STR_LDAP_VERIFY_AND_SAVE {
            get {
                return ResourceManager.GetString("STR_LDAP_VERIFY_AND_SAVE", resourceCulture);
            }
        }
        
        public static string STR_LDAP_WARNING_DELETE {
            get {
                return ResourceManager.GetString("STR_LDAP_WARNING_DELETE", resourceCulture);
            }
        }
        
        public static string STR_LEARN_MORE {
            get {
                return ResourceManager.GetString("STR_LEARN_MORE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_LEAST_LIKELY_OVERDUE, STR_LEAST_OVERDUE_TASKS and STR_LEAST_OVERDUE_TASKS_BY_USER
        /// are separate keys. The _BY_USER suffix selects another entry rather than adding a user
        /// to the text.
        /// </summary>
        public static string STR_LEAST_LIKELY_OVERDUE {
            get {
                return ResourceManager.GetString("STR_LEAST_LIKELY_OVERDUE", resourceCulture);
            }
        }
        
        public static string STR_LEAST_OVERDUE_TASKS {
            get {
                return ResourceManager.GetString("STR_LEAST_OVERDUE_TASKS", resourceCulture);
            }
        }
        
        public static string STR_LEAST_OVERDUE_TASKS_BY_USER {
            get {
                return ResourceManager.GetString("STR_LEAST_OVERDUE_TASKS_BY_USER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The trailing digits belong to the key name. The getter compares no version, and the
        /// returned text is whatever the entry holds.
        /// </summary>
        public static string STR_LEAST_VERSION_2008 {
            get {
                return ResourceManager.GetString("STR_LEAST_VERSION_2008", resourceCulture);
            }
        }
        
        public static string STR_LEAVE_TEMPLATE {
            get {
                return ResourceManager.GetString("STR_LEAVE_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_LEAVEEMPTY has no underscore between its words, and STR_LEAVE_TEMPLATE above has
        /// one. Each literal must match its resource entry exactly as written.
        /// </summary>
        public static string STR_LEAVEEMPTY {
            get {
                return ResourceManager.GetString("STR_LEAVEEMPTY", resourceCulture);
            }
        }
        
        public static string STR_LEFT {
            get {
                return ResourceManager.GetString("STR_LEFT", resourceCulture);
            }
        }
        
        /// <summary>
        /// This long key is passed whole to GetString, so the resource entry must keep every
        /// segment in the same order.
        /// </summary>
        public static string STR_LEFT_NAV_DESIGNER_PROCESS_DESIGNER {
            get {
                return ResourceManager.GetString("STR_LEFT_NAV_DESIGNER_PROCESS_DESIGNER", resourceCulture);
            }
        }
        
        public static string STR_LEFT_NAV_DESIGNER_SETTINGS {
            get {
                return ResourceManager.GetString("STR_LEFT_NAV_DESIGNER_SETTINGS", resourceCulture);
            }
        }
        
        public static string STR_LEGAL_TEXT {
            get {
                return ResourceManager.GetString("STR_LEGAL_TEXT", resourceCulture);
            }
        }
        
        public static string STR_LEGEND {
            get {
                return ResourceManager.GetString("STR_LEGEND", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal carries its letters exactly as shown. The resource entry must use this same
        /// spelling, because the getter passes the literal unchanged and the lookup goes by key.
        /// </summary>
        public static string STR_LEGEND_COMLPETED {
            get {
                return ResourceManager.GetString("STR_LEGEND_COMLPETED", resourceCulture);
            }
        }
        
        public static string STR_LEGEND_IN_PROGRESS {
            get {
                return ResourceManager.GetString("STR_LEGEND_IN_PROGRESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// No size is measured or formatted here. The characters after STR_LESS_ are part of the
        /// key, and any figure shown next to this text is supplied by the caller.
        /// </summary>
        public static string STR_LESS_1KB {
            get {
                return ResourceManager.GetString("STR_LESS_1KB", resourceCulture);
            }
        }
        
        public static string STR_LESS_COLORS {
            get {
                return ResourceManager.GetString("STR_LESS_COLORS", resourceCulture);
            }
        }
        
        public static string STR_LESS_THAN_ONE_MINUTE {
            get {
                return ResourceManager.GetString("STR_LESS_THAN_ONE_MINUTE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_LF_ and STR_LFDS_ families are plain lookups like the rest. The prefixes are
        /// ordinary parts of the key strings, and no code branches on them.
        /// </summary>
        public static string STR_LF_ATTR {
            get {
                return ResourceManager.GetString("STR_LF_ATTR", resourceCulture);
            }
        }
        
        public static string STR_LF_DOCUMENT_NAME {
            get {
                return ResourceManager.GetString("STR_LF_DOCUMENT_NAME", resourceCulture);
            }
        }
        
        public static string STR_LF_NOTIFICATION_MASTER_SERVICE_SERVER {
            get {
                return ResourceManager.GetString("STR_LF_NOTIFICATION_MASTER_SERVICE_SERVER", resourceCulture);
            }
        }
        
        public static string STR_LF_REPO {
            get {
                return ResourceManager.GetString("STR_LF_REPO", resourceCulture);
            }
        }
        
        public static string STR_LF_SERVER_AUTH {
            get {
                return ResourceManager.GetString("STR_LF_SERVER_AUTH", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns this entry as stored and adds or removes nothing, so any marks or
        /// symbols in the text come only from the resource data.
        /// </summary>
        public static string STR_LF_TRADEMARK {
            get {
                return ResourceManager.GetString("STR_LF_TRADEMARK", resourceCulture);
            }
        }
        
        public static string STR_LF_WF {
            get {
                return ResourceManager.GetString("STR_LF_WF", resourceCulture);
            }
        }
        
        public static string STR_LF_WORKFLOW_DISPLAY_NAME {
            get {
                return ResourceManager.GetString("STR_LF_WORKFLOW_DISPLAY_NAME", resourceCulture);
            }
        }
        
        public static string STR_LFDIR_SERVER_ADMIN_ACCOUNT {
            get {
                return ResourceManager.GetString("STR_LFDIR_SERVER_ADMIN_ACCOUNT", resourceCulture);
            }
        }
        
        public static string STR_LFDIR_SERVER_ADMIN_ACCOUNT_DESC {
            get {
                return ResourceManager.GetString("STR_LFDIR_SERVER_ADMIN_ACCOUNT_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter compares no identifiers. It returns the entry for this key, and any
        /// comparison the text describes happens in callers.
        /// </summary>
        public static string STR_LFDS_APPID_NOTMATCH {
            get {
                return ResourceManager.GetString("STR_LFDS_APPID_NOTMATCH", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_LFDS_AUTH is a complete key of its own. The longer STR_LFDS_AUTH_ entries below are
        /// separate lookups, not extensions of its text.
        /// </summary>
        public static string STR_LFDS_AUTH {
            get {
                return ResourceManager.GetString("STR_LFDS_AUTH", resourceCulture);
            }
        }
        
        public static string STR_LFDS_AUTH_ALLOW_EVERYONE {
            get {
                return ResourceManager.GetString("STR_LFDS_AUTH_ALLOW_EVERYONE", resourceCulture);
            }
        }
        
        public static string STR_LFDS_AUTH_GROUP_OPTION {
            get {
                return ResourceManager.GetString("STR_LFDS_AUTH_GROUP_OPTION", resourceCulture);
            }
        }
        
        public static string STR_LFDS_GROUP_CHOICE {
            get {
                return ResourceManager.GetString("STR_LFDS_GROUP_CHOICE", resourceCulture);
            }
        }
        
        public static string STR_LFDS_LICENSING_SITE {
            get {
                return ResourceManager.GetString("STR_LFDS_LICENSING_SITE", resourceCulture);
            }
        }
        
        public static string STR_LFDS_MIGRATION_PROMPT {
            get {
                return ResourceManager.GetString("STR_LFDS_MIGRATION_PROMPT", resourceCulture);
            }
        }
        
        public static string STR_LFDS_MIGRATION_TOOL_WARNING {
            get {
                return ResourceManager.GetString("STR_LFDS_MIGRATION_TOOL_WARNING", resourceCulture);
            }
        }
        
        public static string STR_LFDS_MODAL_TITLE {
            get {
                return ResourceManager.GetString("STR_LFDS_MODAL_TITLE", resourceCulture);
            }
        }
        
        public static string STR_LFDS_ORG {
            get {
                return ResourceManager.GetString("STR_LFDS_ORG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The value returned is whatever the resource entry holds under this key. The getter
        /// neither reads nor keeps any input typed by a user.
        /// </summary>
        public static string STR_LFDS_PASSWORD {
            get {
                return ResourceManager.GetString("STR_LFDS_PASSWORD", resourceCulture);
            }
        }
        
        public static string STR_LFDS_RELICENSE_SETTING {
            get {
                return ResourceManager.GetString("STR_LFDS_RELICENSE_SETTING", resourceCulture);
            }
        }
        
        public static string STR_LFDS_SERVER_ERROR {
            get {
                return ResourceManager.GetString("STR_LFDS_SERVER_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_LFDS_SIGNOUT_BTN supplies text only. Any button behaviour tied to it lives in the
        /// code that reads the property.
        /// </summary>
        public static string STR_LFDS_SIGNOUT_BTN {
            get {
                return ResourceManager.GetString("STR_LFDS_SIGNOUT_BTN", resourceCulture);
            }
        }
        
        public static string STR_LFDS_USER_NO_FULL_LICENSE {
            get {
                return ResourceManager.GetString("STR_LFDS_USER_NO_FULL_LICENSE", resourceCulture);
            }
        }
        
        public static string STR_LFDS_USERNAME {
            get {
                return ResourceManager.GetString("STR_LFDS_USERNAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Nothing here reads a licence state; the status text comes straight from the resource
        /// entry.
        /// </summary>
        public static string STR_LICENSE_STATUS {
            get {
                return ResourceManager.GetString("STR_LICENSE_STATUS", resourceCulture);
            }
        }
        
        public static string STR_LIKELY_TO_BE_OVERDUE {
            get {
                return ResourceManager.GetString("STR_LIKELY_TO_BE_OVERDUE", resourceCulture);
            }
        }
        
        public static string STR_LINE {
            get {
                return ResourceManager.GetString("STR_LINE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_LINE and STR_LINES_HIGH are separate entries. The second is not built by appending
        /// to the first.
        /// </summary>
        public static string STR_LINES_HIGH {
            get {
                return ResourceManager.GetString("STR_LINES_HIGH", resourceCulture);
            }
        }
        
        public static string STR_LINK_EDIT {
            get {
                return ResourceManager.GetString("STR_LINK_EDIT", resourceCulture);
            }
        }
        
        public static string STR_LINK_TO_TASK {
            get {
                return ResourceManager.GetString("STR_LINK_TO_TASK", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_LINK_VARIABLE_IN_USE and STR_LINK_VARIABLES differ by more than a suffix. Each is
        /// matched in full, so neither lookup can return the other's text.
        /// </summary>
        public static string STR_LINK_VARIABLE_IN_USE {
            get {
                return ResourceManager.GetString("STR_LINK_VARIABLE_IN_USE", resourceCulture);
            }
        }
        
        public static string STR_LINK_VARIABLES {
            get {
                return ResourceManager.GetString("STR_LINK_VARIABLES", resourceCulture);
            }
        }
        
        public static string STR_LINKED {
            get {
                return ResourceManager.GetString("STR_LINKED", resourceCulture);
            }
        }
        
        public static string STR_LISTEN_SIGNAL {
            get {
                return ResourceManager.GetString("STR_LISTEN_SIGNAL", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_LISTVIEW is written as one word after the prefix. The resource entry must be named
        /// identically for this getter to find it.
        /// </summary>
        public static string STR_LISTVIEW {
            get {
                return ResourceManager.GetString("STR_LISTVIEW", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_LM_ISSUER and STR_LM_REALM_DATABASE use the prefix as it stands. The getters treat
        /// the whole literal as one opaque key.
        /// </summary>
        public static string STR_LM_ISSUER {
            get {
                return ResourceManager.GetString("STR_LM_ISSUER", resourceCulture);
            }
        }
        
        public static string STR_LM_REALM_DATABASE {
            get {
                return ResourceManager.GetString("STR_LM_REALM_DATABASE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_LOAD_ALL, STR_LOAD_ALL_FIELDS and STR_LOAD_MORE are three lookups. Reading one
        /// triggers no loading and has no effect on the others.
        /// </summary>
        public static string STR_LOAD_ALL {
            get {
                return ResourceManager.GetString("STR_LOAD_ALL", resourceCulture);
            }
        }
        
        public static string STR_LOAD_ALL_FIELDS {
            get {
                return ResourceManager.GetString("STR_LOAD_ALL_FIELDS", resourceCulture);
            }
        }
        
        public static string STR_LOAD_MORE {
            get {
                return ResourceManager.GetString("STR_LOAD_MORE", resourceCulture);
            }
        }
        
        public static string STR_LOAD_OUTSIDEFORMS {
            get {
                return ResourceManager.GetString("STR_LOAD_OUTSIDEFORMS", resourceCulture);
            }
        }
        
        public static string STR_LOAD_SEQUENTIALLY {
            get {
                return ResourceManager.GetString("STR_LOAD_SEQUENTIALLY", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_LOADING and the STR_LOADING_ keys below are separate entries. A caller that shows
        /// this text while work runs must read it on each use or keep the string, since nothing
        /// here caches it.
        /// </summary>
        public static string STR_LOADING {
            get {
                return ResourceManager.GetString("STR_LOADING", resourceCulture);
            }
        }
        
        public static string STR_LOADING_LOOKUP {
            get {
                return ResourceManager.GetString("STR_LOADING_LOOKUP", resourceCulture);
            }
        }
        
        /// <summary>
        /// The inner STR_ is part of this key, so the full literal, with both occurrences, must
        /// match the resource entry.
        /// </summary>
        public static string STR_LOADING_STR_INFO {
            get {
                return ResourceManager.GetString("STR_LOADING_STR_INFO", resourceCulture);
            }
        }
        
        public static string STR_LOADING_SUBMISSION {
            get {
                return ResourceManager.GetString("STR_LOADING_SUBMISSION", resourceCulture);
            }
        }
        
        public static string STR_LOCATION {
            get {
                return ResourceManager.GetString("STR_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_LOCK_ getters return text only. No lock is taken or checked when any of them is
        /// read.
        /// </summary>
        public static string STR_LOCK_FILE_UPLOADS {
            get {
                return ResourceManager.GetString("STR_LOCK_FILE_UPLOADS", resourceCulture);
            }
        }
        
        public static string STR_LOCK_FORM {
            get {
                return ResourceManager.GetString("STR_LOCK_FORM", resourceCulture);
            }
        }
        
        public static string STR_LOCK_INST_DATA {
            get {
                return ResourceManager.GetString("STR_LOCK_INST_DATA", resourceCulture);
            }
        }
        
        public static string STR_LOCK_INST_STATS {
            get {
                return ResourceManager.GetString("STR_LOCK_INST_STATS", resourceCulture);
            }
        }
        
        public static string STR_LOCKED_TASK {
            get {
                return ResourceManager.GetString("STR_LOCKED_TASK", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_LOG_ keys are independent lookups. None of them writes to a log, and each read
        /// returns stored text for the current resourceCulture.
        /// </summary>
        public static string STR_LOG_BP_ID {
            get {
                return ResourceManager.GetString("STR_LOG_BP_ID", resourceCulture);
            }
        }
        
        public static string STR_LOG_BP_NAME {
            get {
                return ResourceManager.GetString("STR_LOG_BP_NAME", resourceCulture);
            }
        }
        
        public static string STR_LOG_BROWSER {
            get {
                return ResourceManager.GetString("STR_LOG_BROWSER", resourceCulture);
            }
        }
        
        public static string STR_LOG_FUNCTION {
            get {
                return ResourceManager.GetString("STR_LOG_FUNCTION", resourceCulture);
            }
        }
        
        public static string STR_LOG_IP_ADDRESS {
            get {
                return ResourceManager.GetString("STR_LOG_IP_ADDRESS", resourceCulture);
            }
        }
        
        public static string STR_LOG_LEVEL {
            get {
                return ResourceManager.GetString("STR_LOG_LEVEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_LOG_LEVEL_HELP is a separate entry from STR_LOG_LEVEL, not a derived form of it.
        /// Updating one in the resource data leaves the other as it was.
        /// </summary>
        public static string STR_LOG_LEVEL_HELP {
            get {
                return ResourceManager.GetString("STR_LOG_LEVEL_HELP", resourceCulture);
            }
        }
        
        public static string STR_LOG_MSG {
            get {
                return ResourceManager.GetString("STR_LOG_MSG", resourceCulture);
            }
        }
        
        public static string STR_LOG_NOTIF_ERRORS_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_LOG_NOTIF_ERRORS_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_LOG_OFF {
            get {
                return ResourceManager.GetString("STR_LOG_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading this property evaluates no policy or threshold; it fetches the entry under this
        /// key and nothing more.
        /// </summary>
        public static string STR_LOG_POLICY_THRESHOLD_FAIL {
            get {
                return ResourceManager.GetString("STR_LOG_POLICY_THRESHOLD_FAIL", resourceCulture);
            }
        }
        
        public static string STR_LOG_SESSION {
            get {
                return ResourceManager.GetString("STR_LOG_SESSION", resourceCulture);
            }
        }
        
        public static string STR_LOG_STACK_TRACE {
            get {
                return ResourceManager.GetString("STR_LOG_STACK_TRACE", resourceCulture);
            }
        }
        
        public static string STR_LOG_URL {
            get {
                return ResourceManager.GetString("STR_LOG_URL", resourceCulture);
            }
        }
        
        public static string STR_LOG_USER {
            get {
                return ResourceManager.GetString("STR_LOG_USER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_LOGIN_ getters perform no authentication. Each passes its literal to GetString
        /// and returns the result.
        /// </summary>
        public static string STR_LOGIN_FORGOT_PWD {
            get {
                return ResourceManager.GetString("STR_LOGIN_FORGOT_PWD", resourceCulture);
            }
        }
        
        public static string STR_LOGIN_HEADER {
            get {
                return ResourceManager.GetString("STR_LOGIN_HEADER", resourceCulture);
            }
        }
        
        public static string STR_LOGIN_NAME_TIPS {
            get {
                return ResourceManager.GetString("STR_LOGIN_NAME_TIPS", resourceCulture);
            }
        }
        
        public static string STR_LOGIN_NEWUSER {
            get {
                return ResourceManager.GetString("STR_LOGIN_NEWUSER", resourceCulture);
            }
        }
        
        public static string STR_LOGIN_REMEMBER_ME {
            get {
                return ResourceManager.GetString("STR_LOGIN_REMEMBER_ME", resourceCulture);
            }
        }
        
        public static string STR_LOGIN_SIGNUP {
            get {
                return ResourceManager.GetString("STR_LOGIN_SIGNUP", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_LOGIN_SIGNUP, STR_LOGIN_SIGNUP_BTN and STR_LOGIN_SIGNUP_TITLE are three separate
        /// entries. Their suffixes select different resources rather than decorating shared text.
        /// </summary>
        public static string STR_LOGIN_SIGNUP_BTN {
            get {
                return ResourceManager.GetString("STR_LOGIN_SIGNUP_BTN", resourceCulture);
            }
        }
        
        public static string STR_LOGIN_SIGNUP_TITLE {
            get {
                return ResourceManager.GetString("STR_LOGIN_SIGNUP_TITLE", resourceCulture);
            }
        }
        
        public static string STR_LOGIN_TITLE {
            get {
                return ResourceManager.GetString("STR_LOGIN_TITLE", resourceCulture);
            }
        }
        
        public static string STR_LOGO {
            get {
                return ResourceManager.GetString("STR_LOGO", resourceCulture);
            }
        }
        
        public static string STR_LOGO_ALT_TEXT {
            get {
                return ResourceManager.GetString("STR_LOGO_ALT_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter does not check whether any gallery holds items. It returns this entry
        /// whenever it is read, and callers decide when to show it.
        /// </summary>
        public static string STR_LOGO_GALLERY_EMPTY {
            get {
                return ResourceManager.GetString("STR_LOGO_GALLERY_EMPTY", resourceCulture);
            }
        }
        
        public static string STR_LOGO_NAME {
            get {
                return ResourceManager.GetString("STR_LOGO_NAME", resourceCulture);
            }
        }
        
        public static string STR_LOGO_PICKER {
            get {
                return ResourceManager.GetString("STR_LOGO_PICKER", resourceCulture);
            }
        }
        
        public static string STR_LOGO_UPLOAD_SUCCESS {
            get {
                return ResourceManager.GetString("STR_LOGO_UPLOAD_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// No width is computed here. Any number shown with this text comes from the caller.
        /// </summary>
        public static string STR_LOGO_WIDTH {
            get {
                return ResourceManager.GetString("STR_LOGO_WIDTH", resourceCulture);
            }
        }
        
        public static string STR_LOGON_USER_LOOKUP_TOKEN {
            get {
                return ResourceManager.GetString("STR_LOGON_USER_LOOKUP_TOKEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key ends in a lowercase letter, unlike its neighbours. The literal is passed with
        /// that mixed case exactly as written, so the resource entry must match it.
        /// </summary>
        public static string STR_LOGOs {
            get {
                return ResourceManager.GetString("STR_LOGOs", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_LONGEST_ keys are separate lookups, and none of them computes a duration or
        /// ranking.
        /// </summary>
        public static string STR_LONGEST_PERFORMANCE_TIME {
            get {
                return ResourceManager.GetString("STR_LONGEST_PERFORMANCE_TIME", resourceCulture);
            }
        }
        
        public static string STR_LONGEST_STAGES {
            get {
                return ResourceManager.GetString("STR_LONGEST_STAGES", resourceCulture);
            }
        }
        
        public static string STR_LONGEST_TASKS {
            get {
                return ResourceManager.GetString("STR_LONGEST_TASKS", resourceCulture);
            }
        }
        
        public static string STR_LONGEST_WAIT_TIME_TASKS {
            get {
                return ResourceManager.GetString("STR_LONGEST_WAIT_TIME_TASKS", resourceCulture);
            }
        }
        
        public static string STR_LONGITUDE {
            get {
                return ResourceManager.GetString("STR_LONGITUDE", resourceCulture);
            }
        }
        
        public static string STR_LOOKUP_RULES {
            get {
                return ResourceManager.GetString("STR_LOOKUP_RULES", resourceCulture);
            }
        }
        
        public static string STR_LOOKUP_RULES_INSTRUCTIONS {
            get {
                return ResourceManager.GetString("STR_LOOKUP_RULES_INSTRUCTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns the stored sentence as is and substitutes nothing into it. Any
        /// placeholders it may contain are filled by callers after the read.
        /// </summary>
        public static string STR_LOOKUP_SENTENCE_SP_MATCHCONDITION {
            get {
                return ResourceManager.GetString("STR_LOOKUP_SENTENCE_SP_MATCHCONDITION", resourceCulture);
            }
        }
        
        public static string STR_LOOKUP_SP_NO_ELEMENTS {
            get {
                return ResourceManager.GetString("STR_LOOKUP_SP_NO_ELEMENTS", resourceCulture);
            }
        }
        
        public static string STR_LOOKUP_TYPE {
            get {
                return ResourceManager.GetString("STR_LOOKUP_TYPE", resourceCulture);
            }
        }
        
        public static string STR_LOOKUP_USE {
            get {
                return ResourceManager.GetString("STR_LOOKUP_USE", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is distinct from STR_LOOKUP_SENTENCE_SP_MATCHCONDITION above, even though the
        /// two share several words. Each getter matches only its own full literal.
        /// </summary>
        public static string STR_LOOKUPMAPPING_SENTENCE_MATCHCONDITION {
            get {
                return ResourceManager.GetString("STR_LOOKUPMAPPING_SENTENCE_MATCHCONDITION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter applies no case conversion of its own. Any lowercase form comes from how the
        /// entry is stored in the resource data.
        /// </summary>
        public static string STR_LOWERCASE_AND {
            get {
                return ResourceManager.GetString("STR_LOWERCASE_AND", resourceCulture);
            }
        }
        
        public static string STR_LOWEST_OCCURRENCE {
            get {
                return ResourceManager.GetString("STR_LOWEST_OCCURRENCE", resourceCulture);
            }
        }
        
        /// <summary>
        /// This entry sits outside name order between STR_LOWEST_OCCURRENCE and STR_MANAGE_ACCESS.
        /// As elsewhere, placement in the class has no effect on the lookup.
        /// </summary>
        public static string STR_MAIN_PROCESS_TAB {
            get {
                return ResourceManager.GetString("STR_MAIN_PROCESS_TAB", resourceCulture);
            }
        }
        
        /// <summary>
        /// New entries can be added in this same getter shape, with the key literal matching both
        /// the property and a resource entry. Nothing in this class depends on the set of keys
        /// being complete.
        /// </summary>
        public static string STR_MANAGE_ACCESS {
            get {
                return ResourceManager.GetString("STR_MANAGE_ACCESS", resourceCulture);
            }
        }
    }
}
