/*
 * Exposes a run of error-message strings as static read-only properties, each of which fetches its
 * text from the class's shared ResourceManager under a key identical to the property name, passing
 * the shared resourceCulture value as the culture. No property stores or transforms anything:
 * every read performs a fresh lookup, so the returned text follows whatever resource entries and
 * culture are in effect at that moment. The getters share only those two members and never call
 * one another, so they can be read in any order. A key absent from every resource set that is
 * found yields null rather than an exception.
 */
namespace FormsResource.Properties {
    public partial class Resources {
        
        /// <summary>
        /// No backing field exists: each read calls GetString afresh, and it is the
        /// ResourceManager's own caching of loaded resource sets that keeps repeated reads from
        /// reloading resources.
        /// </summary>
        public static string ERR_GEOLOCATION_FORMAT {
            get {
                // The key literal is the contract with the resource file. GetString compares names
                // case-sensitively unless the manager's IgnoreCase is turned on, so a changed
                // letter or underscore on either side makes this return null.
                return ResourceManager.GetString("ERR_GEOLOCATION_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Culture fallback, traced: with resourceCulture set to fr-CA, GetString searches the
        /// fr-CA resources, then fr, then the neutral resources, and returns the first
        /// ERR_GROUP_BY_REQUIRED entry it meets.
        /// </summary>
        public static string ERR_GROUP_BY_REQUIRED {
            get {
                // When resourceCulture is null, GetString uses the calling thread's current UI
                // culture, so two threads reading this property at once can get different text.
                return ResourceManager.GetString("ERR_GROUP_BY_REQUIRED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Nothing here trims, validates or formats the text; callers receive exactly the stored
        /// entry, or null when no entry is found.
        /// </summary>
        public static string ERR_GROUP_INVALID_URL {
            get {
                return ResourceManager.GetString("ERR_GROUP_INVALID_URL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Read the property at the point of use: a string captured earlier keeps the old text even
        /// after resourceCulture changes.
        /// </summary>
        public static string ERR_GROUP_NOT_EXIST {
            get {
                return ResourceManager.GetString("ERR_GROUP_NOT_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        /// Renaming this property alone leaves the lookup working, because only the literal on the
        /// return line decides which entry is read.
        /// </summary>
        public static string ERR_GROUP_NOT_NAMED_USER {
            get {
                return ResourceManager.GetString("ERR_GROUP_NOT_NAMED_USER", resourceCulture);
            }
        }
        
        /// <summary>
        /// If none of the resource sets found for the culture chain holds this key, GetString
        /// returns null; if not even the neutral resource set can be located, it throws
        /// MissingManifestResourceException instead.
        /// </summary>
        public static string ERR_HONEY_POT_CAPTURE {
            get {
                return ResourceManager.GetString("ERR_HONEY_POT_CAPTURE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The digit in this key is part of the entry name and must appear identically in the
        /// literal and in every resource file that provides the text.
        /// </summary>
        public static string ERR_HTML2PDF_DIRECTORY_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERR_HTML2PDF_DIRECTORY_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        /// A separate key from ERR_HTML2PDF_DIRECTORY_NOT_FOUND despite the similar prefix; each
        /// getter reads its own entry and neither depends on the other.
        /// </summary>
        public static string ERR_HTMLTOPDF_TIMEOUT {
            get {
                return ResourceManager.GetString("ERR_HTMLTOPDF_TIMEOUT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter passes resourceCulture through without inspecting it, so whatever culture is
        /// stored there at the moment of the read decides which text comes back.
        /// </summary>
        public static string ERR_IIS_IDLE_TIME_OUT {
            get {
                return ResourceManager.GetString("ERR_IIS_IDLE_TIME_OUT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading has no side effects, so callers may read it any number of times; each read just
        /// repeats the lookup.
        /// </summary>
        public static string ERR_ILLEGAL_CHARACTER {
            get {
                return ResourceManager.GetString("ERR_ILLEGAL_CHARACTER", resourceCulture);
            }
        }
        
        /// <summary>
        /// Callers that concatenate or format this value receive null when the entry is missing, so
        /// any formatting applied to it has to tolerate null.
        /// </summary>
        public static string ERR_IMPORTED_ATTACHMENT_SESSION_IS_NULL {
            get {
                return ResourceManager.GetString("ERR_IMPORTED_ATTACHMENT_SESSION_IS_NULL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Static and getter-only: no instance of Resources is created to read it, and no code can
        /// assign a replacement text through it.
        /// </summary>
        public static string ERR_INACTIVE_USER {
            get {
                return ResourceManager.GetString("ERR_INACTIVE_USER", resourceCulture);
            }
        }
        
        /// <summary>
        /// GetString throws InvalidOperationException if an entry with this name exists but holds a
        /// non-string value, so the entry must be stored as text.
        /// </summary>
        public static string ERR_INCLUSIVE_MERGE_PARENT_OR_ROOT_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERR_INCLUSIVE_MERGE_PARENT_OR_ROOT_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        /// If a culture-specific resource file lacks this key, fallback returns the neutral text
        /// rather than null, so a missing translation shows as untranslated text instead of an
        /// error.
        /// </summary>
        public static string ERR_INCORRECT_FORM_TYPE {
            get {
                return ResourceManager.GetString("ERR_INCORRECT_FORM_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The name describes the message only; the getter itself performs no index or range check
        /// and simply returns the stored text.
        /// </summary>
        public static string ERR_INDEX_OUT_OF_RANGE {
            get {
                return ResourceManager.GetString("ERR_INDEX_OUT_OF_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Distinct from ERR_INVALID_INTEGER further down; the two keys read separate entries, and
        /// picking between them is left to the caller.
        /// </summary>
        public static string ERR_INTEGER {
            get {
                return ResourceManager.GetString("ERR_INTEGER", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each property performs an independent GetString call, so one missing entry elsewhere
        /// does not stop this one from resolving.
        /// </summary>
        public static string ERR_INTERNAL_ERROR {
            get {
                return ResourceManager.GetString("ERR_INTERNAL_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter holds no account data; it returns the same text for every caller under the
        /// same culture.
        /// </summary>
        public static string ERR_INVALID_ACCOUNT_INFO {
            get {
                return ResourceManager.GetString("ERR_INVALID_ACCOUNT_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        /// The result depends on two inputs only, the key literal and resourceCulture; no caller
        /// data reaches the getter.
        /// </summary>
        public static string ERR_INVALID_ACTION_DELETED_TEAMMEMBER {
            get {
                return ResourceManager.GetString("ERR_INVALID_ACTION_DELETED_TEAMMEMBER", resourceCulture);
            }
        }
        
        /// <summary>
        /// Paired with ERR_INVALID_ARG_COUNT2 below: the trailing 2 makes a separate key, so each
        /// translated resource file needs both entries for both getters to resolve in that culture.
        /// </summary>
        public static string ERR_INVALID_ARG_COUNT {
            get {
                return ResourceManager.GetString("ERR_INVALID_ARG_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Resolves independently of ERR_INVALID_ARG_COUNT; a missing 2-suffixed entry yields null
        /// here even when the unsuffixed entry exists.
        /// </summary>
        public static string ERR_INVALID_ARG_COUNT2 {
            get {
                return ResourceManager.GetString("ERR_INVALID_ARG_COUNT2", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_ARGS {
            get {
                return ResourceManager.GetString("ERR_INVALID_ARGS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only the literal on the return line selects the entry; this getter and
        /// ERR_INVALID_AUTHENTICATION_TICKET share a prefix but nothing else.
        /// </summary>
        public static string ERR_INVALID_AUTHENTICATION_INFO {
            get {
                return ResourceManager.GetString("ERR_INVALID_AUTHENTICATION_INFO", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_AUTHENTICATION_TICKET {
            get {
                return ResourceManager.GetString("ERR_INVALID_AUTHENTICATION_TICKET", resourceCulture);
            }
        }
        
        /// <summary>
        /// The returned text is not shaped by any currency rules; only the choice of entry depends
        /// on resourceCulture.
        /// </summary>
        public static string ERR_INVALID_CURRENCY {
            get {
                return ResourceManager.GetString("ERR_INVALID_CURRENCY", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returned text is fixed per culture; no date value is parsed or inserted by this getter.
        /// </summary>
        public static string ERR_INVALID_DATE {
            get {
                return ResourceManager.GetString("ERR_INVALID_DATE", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_DATE_RANGE {
            get {
                return ResourceManager.GetString("ERR_INVALID_DATE_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The message text is chosen per culture but is otherwise static; no database name is
        /// passed in or inserted.
        /// </summary>
        public static string ERR_INVALID_DB_NAME {
            get {
                return ResourceManager.GetString("ERR_INVALID_DB_NAME", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_DOCRELATION {
            get {
                return ResourceManager.GetString("ERR_INVALID_DOCRELATION", resourceCulture);
            }
        }
        
        /// <summary>
        /// ERR_INVALID_FIELD and ERR_INVALID_FIELD_IN_RULE are separate entries; the longer name is
        /// not built from the shorter one at run time.
        /// </summary>
        public static string ERR_INVALID_FIELD {
            get {
                return ResourceManager.GetString("ERR_INVALID_FIELD", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_FIELD_IN_RULE {
            get {
                return ResourceManager.GetString("ERR_INVALID_FIELD_IN_RULE", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_FILE_NAME {
            get {
                return ResourceManager.GetString("ERR_INVALID_FILE_NAME", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_FILE_TYPE {
            get {
                return ResourceManager.GetString("ERR_INVALID_FILE_TYPE", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_FORM {
            get {
                return ResourceManager.GetString("ERR_INVALID_FORM", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_FOUND {
            get {
                return ResourceManager.GetString("ERR_INVALID_FOUND", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_FRIENDLY_NAME {
            get {
                return ResourceManager.GetString("ERR_INVALID_FRIENDLY_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Distinct from ERR_INVALID_PROFILE further down; both are read through the same manager
        /// and culture, but from different entries.
        /// </summary>
        public static string ERR_INVALID_GLOBAL_PROFILE {
            get {
                return ResourceManager.GetString("ERR_INVALID_GLOBAL_PROFILE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Nothing in the getter ties this entry to a particular input or caller, so any number of
        /// call sites can read the same text.
        /// </summary>
        public static string ERR_INVALID_INPUT {
            get {
                return ResourceManager.GetString("ERR_INVALID_INPUT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Compare ERR_INTEGER above: a new culture's resource file must supply this entry
        /// separately, or fallback serves the neutral text for it.
        /// </summary>
        public static string ERR_INVALID_INTEGER {
            get {
                return ResourceManager.GetString("ERR_INVALID_INTEGER", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_LANDING_ID {
            get {
                return ResourceManager.GetString("ERR_INVALID_LANDING_ID", resourceCulture);
            }
        }
        
        /// <summary>
        /// ERR_INVALID_LFDS_DATABASE and ERR_INVALID_LFDS_ORGANIZATION below are independent
        /// lookups; the shared prefix has no effect on how GetString finds them.
        /// </summary>
        public static string ERR_INVALID_LFDS_DATABASE {
            get {
                return ResourceManager.GetString("ERR_INVALID_LFDS_DATABASE", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_LFDS_ORGANIZATION {
            get {
                return ResourceManager.GetString("ERR_INVALID_LFDS_ORGANIZATION", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_LOGICAL {
            get {
                return ResourceManager.GetString("ERR_INVALID_LOGICAL", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_NUMBER {
            get {
                return ResourceManager.GetString("ERR_INVALID_NUMBER", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_PARAM {
            get {
                return ResourceManager.GetString("ERR_INVALID_PARAM", resourceCulture);
            }
        }
        
        /// <summary>
        /// ERR_INVALID_PARAM and ERR_INVALID_PARAMETER are two entries, not one with an alias;
        /// changing the text of one leaves the other untouched.
        /// </summary>
        public static string ERR_INVALID_PARAMETER {
            get {
                return ResourceManager.GetString("ERR_INVALID_PARAMETER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns the message text only; it does not inspect any password, and the text
        /// comes entirely from the resource entry.
        /// </summary>
        public static string ERR_INVALID_PASSWORD_CONTAINS_QUOTE {
            get {
                return ResourceManager.GetString("ERR_INVALID_PASSWORD_CONTAINS_QUOTE", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_PAYMENT_AMOUNT {
            get {
                return ResourceManager.GetString("ERR_INVALID_PAYMENT_AMOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate entry from ERR_INVALID_PAYMENT_AMOUNT above; which one a caller shows is the
        /// caller's choice, since neither getter reads the other.
        /// </summary>
        public static string ERR_INVALID_PAYMENT_AMOUNT_SHORT {
            get {
                return ResourceManager.GetString("ERR_INVALID_PAYMENT_AMOUNT_SHORT", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_PROFILE {
            get {
                return ResourceManager.GetString("ERR_INVALID_PROFILE", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_REDIRECT_URL {
            get {
                return ResourceManager.GetString("ERR_INVALID_REDIRECT_URL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only the entry's presence and resourceCulture affect the result; the property takes no
        /// form or submission data.
        /// </summary>
        public static string ERR_INVALID_RESUBMIT_FORM {
            get {
                return ResourceManager.GetString("ERR_INVALID_RESUBMIT_FORM", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_RESUME_ID {
            get {
                return ResourceManager.GetString("ERR_INVALID_RESUME_ID", resourceCulture);
            }
        }
        
        /// <summary>
        /// Resolved separately from ERR_INVALID_RESUME_ID; the extra suffix is part of the key, so
        /// each needs its own entry.
        /// </summary>
        public static string ERR_INVALID_RESUME_ID_HIDE_ID {
            get {
                return ResourceManager.GetString("ERR_INVALID_RESUME_ID_HIDE_ID", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_SERVER {
            get {
                return ResourceManager.GetString("ERR_INVALID_SERVER", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter and ERR_INVALID_TNS_NAME further down are looked up the same way; no server
        /// name or connection is checked here.
        /// </summary>
        public static string ERR_INVALID_SQL_SERVER_NAME {
            get {
                return ResourceManager.GetString("ERR_INVALID_SQL_SERVER_NAME", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_STEP {
            get {
                return ResourceManager.GetString("ERR_INVALID_STEP", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_TEMPLATE {
            get {
                return ResourceManager.GetString("ERR_INVALID_TEMPLATE", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_THEME {
            get {
                return ResourceManager.GetString("ERR_INVALID_THEME", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_TIME {
            get {
                return ResourceManager.GetString("ERR_INVALID_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Differs from ERR_INVALID_TIME only in its key, so the two messages can diverge freely in
        /// every culture.
        /// </summary>
        public static string ERR_INVALID_TIME_PARAM {
            get {
                return ResourceManager.GetString("ERR_INVALID_TIME_PARAM", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_TNS_NAME {
            get {
                return ResourceManager.GetString("ERR_INVALID_TNS_NAME", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_URI {
            get {
                return ResourceManager.GetString("ERR_INVALID_URI", resourceCulture);
            }
        }
        
        /// <summary>
        /// One letter separates this key from ERR_INVALID_URI above; a literal edited into the
        /// other name would quietly return the other message rather than null.
        /// </summary>
        public static string ERR_INVALID_URL {
            get {
                return ResourceManager.GetString("ERR_INVALID_URL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The text is fetched, not composed: no variable name is checked or inserted by this
        /// property.
        /// </summary>
        public static string ERR_INVALID_VARIABLE_NAME {
            get {
                return ResourceManager.GetString("ERR_INVALID_VARIABLE_NAME", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_VERSIONFORMAT {
            get {
                return ResourceManager.GetString("ERR_INVALID_VERSIONFORMAT", resourceCulture);
            }
        }
        
        public static string ERR_INVALID_VOLUME {
            get {
                return ResourceManager.GetString("ERR_INVALID_VOLUME", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key has no underscore before XML, and the lookup needs that exact spelling in the
        /// resource entry.
        /// </summary>
        public static string ERR_INVALIDXML {
            get {
                return ResourceManager.GetString("ERR_INVALIDXML", resourceCulture);
            }
        }
        
        public static string ERR_IRREMOVABLE_SNAPSHOT_VIEWERS_MISSING {
            get {
                return ResourceManager.GetString("ERR_IRREMOVABLE_SNAPSHOT_VIEWERS_MISSING", resourceCulture);
            }
        }
        
        public static string ERR_JAVASCRIPT_FILTER {
            get {
                return ResourceManager.GetString("ERR_JAVASCRIPT_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four ERR_LDAP_ getters from here on each read their own entry; none of them contacts
        /// a directory or checks configuration.
        /// </summary>
        public static string ERR_LDAP_FAIL_VERIFICATION {
            get {
                return ResourceManager.GetString("ERR_LDAP_FAIL_VERIFICATION", resourceCulture);
            }
        }
        
        public static string ERR_LDAP_MIGRATION_ERROR {
            get {
                return ResourceManager.GetString("ERR_LDAP_MIGRATION_ERROR", resourceCulture);
            }
        }
        
        public static string ERR_LDAP_NOT_CONFIG {
            get {
                return ResourceManager.GetString("ERR_LDAP_NOT_CONFIG", resourceCulture);
            }
        }
        
        public static string ERR_LDAP_USER_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERR_LDAP_USER_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ERR_LF_ getters that follow are separate from the ERR_LFDS_ ones; GetString matches
        /// whole names, so a prefix shared with another key never causes a match.
        /// </summary>
        public static string ERR_LF_BAD_FIELD_VALUE {
            get {
                return ResourceManager.GetString("ERR_LF_BAD_FIELD_VALUE", resourceCulture);
            }
        }
        
        public static string ERR_LF_DOCUMENT_BEING_CHECKED_OUT_BY_OTHERS {
            get {
                return ResourceManager.GetString("ERR_LF_DOCUMENT_BEING_CHECKED_OUT_BY_OTHERS", resourceCulture);
            }
        }
        
        public static string ERR_LF_DOCUMENT_SAME_NAME_AS_FOLDER {
            get {
                return ResourceManager.GetString("ERR_LF_DOCUMENT_SAME_NAME_AS_FOLDER", resourceCulture);
            }
        }
        
        public static string ERR_LF_IDENTITY {
            get {
                return ResourceManager.GetString("ERR_LF_IDENTITY", resourceCulture);
            }
        }
        
        public static string ERR_LF_TEMPLATE {
            get {
                return ResourceManager.GetString("ERR_LF_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// ERR_LF_TEMPLATE_FIELD is its own entry; it does not append to the text of
        /// ERR_LF_TEMPLATE above.
        /// </summary>
        public static string ERR_LF_TEMPLATE_FIELD {
            get {
                return ResourceManager.GetString("ERR_LF_TEMPLATE_FIELD", resourceCulture);
            }
        }
        
        public static string ERR_LFDS_ENABLED {
            get {
                return ResourceManager.GetString("ERR_LFDS_ENABLED", resourceCulture);
            }
        }
        
        public static string ERR_LFDS_GROUP_NOT_EXIST {
            get {
                return ResourceManager.GetString("ERR_LFDS_GROUP_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string ERR_LFDS_PARTICIPANT_MIGRATION_FAIL {
            get {
                return ResourceManager.GetString("ERR_LFDS_PARTICIPANT_MIGRATION_FAIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns message text only; no license or domain is validated by reading it.
        /// </summary>
        public static string ERR_LICENSE_MISMATCHED_DOMAIN_NAME {
            get {
                return ResourceManager.GetString("ERR_LICENSE_MISMATCHED_DOMAIN_NAME", resourceCulture);
            }
        }
        
        public static string ERR_LICENSE_VALIDATION_NO_SUCCESS {
            get {
                return ResourceManager.GetString("ERR_LICENSE_VALIDATION_NO_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four ERR_LINK_VARIABLE_ entries are looked up one by one; a caller that shows
        /// several of them triggers one GetString call per property read.
        /// </summary>
        public static string ERR_LINK_VARIABLE_AT_LEAST_TWO {
            get {
                return ResourceManager.GetString("ERR_LINK_VARIABLE_AT_LEAST_TWO", resourceCulture);
            }
        }
        
        public static string ERR_LINK_VARIABLE_NAME_EMPTY {
            get {
                return ResourceManager.GetString("ERR_LINK_VARIABLE_NAME_EMPTY", resourceCulture);
            }
        }
        
        public static string ERR_LINK_VARIABLE_NOT_MATCH {
            get {
                return ResourceManager.GetString("ERR_LINK_VARIABLE_NOT_MATCH", resourceCulture);
            }
        }
        
        public static string ERR_LINK_VARIABLE_UNIQUE_NAME {
            get {
                return ResourceManager.GetString("ERR_LINK_VARIABLE_UNIQUE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Resolution happens on every read, so if the resource set cannot be located the exception
        /// is raised by this getter at the moment of the read.
        /// </summary>
        public static string ERR_LOADCONFIG {
            get {
                return ResourceManager.GetString("ERR_LOADCONFIG", resourceCulture);
            }
        }
        
        public static string ERR_LOGIN_GENERIC {
            get {
                return ResourceManager.GetString("ERR_LOGIN_GENERIC", resourceCulture);
            }
        }
        
        public static string ERR_LOGIN_INVALID_LFDS_NAMESPACE {
            get {
                return ResourceManager.GetString("ERR_LOGIN_INVALID_LFDS_NAMESPACE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ERR_LOOKUP_ getters through ERR_LOOKUP_WHEN_BLANK all read separate entries under
        /// the same culture; none of them keeps its result in the class.
        /// </summary>
        public static string ERR_LOOKUP_DATASOURCE_BLANK {
            get {
                return ResourceManager.GetString("ERR_LOOKUP_DATASOURCE_BLANK", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unlike the _BLANK keys around it, this one has no suffix, but it is looked up the same
        /// way and can return null just as they can.
        /// </summary>
        public static string ERR_LOOKUP_FAILED {
            get {
                return ResourceManager.GetString("ERR_LOOKUP_FAILED", resourceCulture);
            }
        }
        
        public static string ERR_LOOKUP_FILL_DUPLICATE {
            get {
                return ResourceManager.GetString("ERR_LOOKUP_FILL_DUPLICATE", resourceCulture);
            }
        }
        
        public static string ERR_LOOKUP_FILLDATASOURCE_BLANK {
            get {
                return ResourceManager.GetString("ERR_LOOKUP_FILLDATASOURCE_BLANK", resourceCulture);
            }
        }
        
        public static string ERR_LOOKUP_INVALID_SHOWN {
            get {
                return ResourceManager.GetString("ERR_LOOKUP_INVALID_SHOWN", resourceCulture);
            }
        }
        
        public static string ERR_LOOKUP_MATCH_BLANK {
            get {
                return ResourceManager.GetString("ERR_LOOKUP_MATCH_BLANK", resourceCulture);
            }
        }
        
        public static string ERR_LOOKUP_MATCH_FILL_SAME {
            get {
                return ResourceManager.GetString("ERR_LOOKUP_MATCH_FILL_SAME", resourceCulture);
            }
        }
        
        public static string ERR_LOOKUP_RULES_COPIED_BUT_DISABLED {
            get {
                return ResourceManager.GetString("ERR_LOOKUP_RULES_COPIED_BUT_DISABLED", resourceCulture);
            }
        }
        
        public static string ERR_LOOKUP_USE_BLANK {
            get {
                return ResourceManager.GetString("ERR_LOOKUP_USE_BLANK", resourceCulture);
            }
        }
        
        public static string ERR_LOOKUP_WHEN_BLANK {
            get {
                return ResourceManager.GetString("ERR_LOOKUP_WHEN_BLANK", resourceCulture);
            }
        }
        
        /// <summary>
        /// ERR_MAIN_INSTANCE_CANNOT_BE_ARCHIVED and the two ERR_MAIN_INSTANCE_NOT_FOUND keys below
        /// are three entries; the longer names are not derived from the shorter ones.
        /// </summary>
        public static string ERR_MAIN_INSTANCE_CANNOT_BE_ARCHIVED {
            get {
                return ResourceManager.GetString("ERR_MAIN_INSTANCE_CANNOT_BE_ARCHIVED", resourceCulture);
            }
        }
        
        public static string ERR_MAIN_INSTANCE_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERR_MAIN_INSTANCE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERR_MAIN_INSTANCE_NOT_FOUND_BY_SUBMISSION {
            get {
                return ResourceManager.GetString("ERR_MAIN_INSTANCE_NOT_FOUND_BY_SUBMISSION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter carries no size limit of its own; any figure the user sees comes from the
        /// stored text or from what the caller adds to it.
        /// </summary>
        public static string ERR_MAX_FILE_SIZE {
            get {
                return ResourceManager.GetString("ERR_MAX_FILE_SIZE", resourceCulture);
            }
        }
        
        public static string ERR_MISMATCHED_HIGHERVERSION {
            get {
                return ResourceManager.GetString("ERR_MISMATCHED_HIGHERVERSION", resourceCulture);
            }
        }
        
        /// <summary>
        /// Independent of ERR_MISMATCHED_HIGHERVERSION above; with both entries present in the
        /// neutral resources, a culture may override either one alone and the other falls back.
        /// </summary>
        public static string ERR_MISMATCHED_VERSION {
            get {
                return ResourceManager.GetString("ERR_MISMATCHED_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        /// Despite the name, this getter itself can return null when the entry is absent, the same
        /// as every other getter here.
        /// </summary>
        public static string ERR_MISSING_OR_NULL {
            get {
                return ResourceManager.GetString("ERR_MISSING_OR_NULL", resourceCulture);
            }
        }
        
        public static string ERR_MUST_AGREETO_TERMS {
            get {
                return ResourceManager.GetString("ERR_MUST_AGREETO_TERMS", resourceCulture);
            }
        }
        
        public static string ERR_NAME_LIMIT_REACHED {
            get {
                return ResourceManager.GetString("ERR_NAME_LIMIT_REACHED", resourceCulture);
            }
        }
        
        public static string ERR_NEED_LFSERVER9 {
            get {
                return ResourceManager.GetString("ERR_NEED_LFSERVER9", resourceCulture);
            }
        }
        
        public static string ERR_NO_ACTIVATION {
            get {
                return ResourceManager.GetString("ERR_NO_ACTIVATION", resourceCulture);
            }
        }
        
        public static string ERR_NO_ADMIN_TO_DELETE_INSTANCE {
            get {
                return ResourceManager.GetString("ERR_NO_ADMIN_TO_DELETE_INSTANCE", resourceCulture);
            }
        }
        
        public static string ERR_NO_AUTH {
            get {
                return ResourceManager.GetString("ERR_NO_AUTH", resourceCulture);
            }
        }
        
        /// <summary>
        /// ERR_NO_AUTH and the longer ERR_NO_AUTH_ keys around it are matched as whole names, so
        /// the short key never returns the text of a longer one.
        /// </summary>
        public static string ERR_NO_AUTH_ACTION_SEE_ADMIN {
            get {
                return ResourceManager.GetString("ERR_NO_AUTH_ACTION_SEE_ADMIN", resourceCulture);
            }
        }
        
        public static string ERR_NO_AUTH_PROCESS_DRAFTS {
            get {
                return ResourceManager.GetString("ERR_NO_AUTH_PROCESS_DRAFTS", resourceCulture);
            }
        }
        
        public static string ERR_NO_AUTHORTIY_TO_DOWNLOAD_ATTACHMENT {
            get {
                return ResourceManager.GetString("ERR_NO_AUTHORTIY_TO_DOWNLOAD_ATTACHMENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Length does not change how the key is matched; only an exact match of the full literal
        /// counts.
        /// </summary>
        public static string ERR_NO_CONDTION_SHOULD_BE_SET_FOR_OUTGOING_FLOW_OF_START_EVENT {
            get {
                return ResourceManager.GetString("ERR_NO_CONDTION_SHOULD_BE_SET_FOR_OUTGOING_FLOW_OF_START_EVENT", resourceCulture);
            }
        }
        
        public static string ERR_NO_CUSTOM_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("ERR_NO_CUSTOM_ERROR_MESSAGE", resourceCulture);
            }
        }
        
        public static string ERR_NO_DATA_TO_PLOT {
            get {
                return ResourceManager.GetString("ERR_NO_DATA_TO_PLOT", resourceCulture);
            }
        }
        
        /// <summary>
        /// ERR_NO_DEL_LOGO_IN_USE and ERR_NO_DEL_THEME_IN_USE read separate entries; neither checks
        /// whether anything is in use.
        /// </summary>
        public static string ERR_NO_DEL_LOGO_IN_USE {
            get {
                return ResourceManager.GetString("ERR_NO_DEL_LOGO_IN_USE", resourceCulture);
            }
        }
        
        public static string ERR_NO_DEL_THEME_IN_USE {
            get {
                return ResourceManager.GetString("ERR_NO_DEL_THEME_IN_USE", resourceCulture);
            }
        }
        
        public static string ERR_NO_DRAFT_FOUND {
            get {
                return ResourceManager.GetString("ERR_NO_DRAFT_FOUND", resourceCulture);
            }
        }
        
        public static string ERR_NO_FORM_FOUND_BY_STEP {
            get {
                return ResourceManager.GetString("ERR_NO_FORM_FOUND_BY_STEP", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key contains two consecutive underscores, and the lookup relies on that exact
        /// sequence; the resource entry must carry the same doubled underscore.
        /// </summary>
        public static string ERR_NO_LANDING__NAME_PROVIDED {
            get {
                return ResourceManager.GetString("ERR_NO_LANDING__NAME_PROVIDED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same doubled underscore as the previous key; collapsing it on either side alone makes
        /// this getter return null.
        /// </summary>
        public static string ERR_NO_LANDING__TYPE_PROVIDED {
            get {
                return ResourceManager.GetString("ERR_NO_LANDING__TYPE_PROVIDED", resourceCulture);
            }
        }
        
        public static string ERR_NO_LANDING_FOUND {
            get {
                return ResourceManager.GetString("ERR_NO_LANDING_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unlike the two keys above, this one has a single underscore after LANDING, so the three
        /// are easy to confuse when editing either the literals or the entries.
        /// </summary>
        public static string ERR_NO_LANDING_FRIENDLY_NAME_PROVIDED {
            get {
                return ResourceManager.GetString("ERR_NO_LANDING_FRIENDLY_NAME_PROVIDED", resourceCulture);
            }
        }
        
        public static string ERR_NO_LF_CONNECTION {
            get {
                return ResourceManager.GetString("ERR_NO_LF_CONNECTION", resourceCulture);
            }
        }
        
        public static string ERR_NO_LF_FOLDER_FOUND {
            get {
                return ResourceManager.GetString("ERR_NO_LF_FOLDER_FOUND", resourceCulture);
            }
        }
        
        public static string ERR_NO_LF_SERVER_REPO_CONFIGURED {
            get {
                return ResourceManager.GetString("ERR_NO_LF_SERVER_REPO_CONFIGURED", resourceCulture);
            }
        }
        
        public static string ERR_NO_LFDS_ORG_FOUND {
            get {
                return ResourceManager.GetString("ERR_NO_LFDS_ORG_FOUND", resourceCulture);
            }
        }
        
        public static string ERR_NO_LFDS_SERVICE_ACCOUNT {
            get {
                return ResourceManager.GetString("ERR_NO_LFDS_SERVICE_ACCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        /// No file is opened by this getter; it only fetches the entry named ERR_NO_LICENSE_FILE.
        /// </summary>
        public static string ERR_NO_LICENSE_FILE {
            get {
                return ResourceManager.GetString("ERR_NO_LICENSE_FILE", resourceCulture);
            }
        }
        
        public static string ERR_NO_MAIN_INSTANCE_FOUND_BY_MAIN_INSTANCE_ID {
            get {
                return ResourceManager.GetString("ERR_NO_MAIN_INSTANCE_FOUND_BY_MAIN_INSTANCE_ID", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from ERR_NO_MAIN_INSTANCE_FOUND_BY_MAIN_INSTANCE_ID above; the two long keys
        /// differ only in their last words, so both must be copied exactly.
        /// </summary>
        public static string ERR_NO_MAIN_INSTANCE_FOUND_BY_WORKER_INSTANCE_ID {
            get {
                return ResourceManager.GetString("ERR_NO_MAIN_INSTANCE_FOUND_BY_WORKER_INSTANCE_ID", resourceCulture);
            }
        }
        
        public static string ERR_NO_ORACLE_CLIENT {
            get {
                return ResourceManager.GetString("ERR_NO_ORACLE_CLIENT", resourceCulture);
            }
        }
        
        public static string ERR_NO_OUTFLOW_CONFIGURED {
            get {
                return ResourceManager.GetString("ERR_NO_OUTFLOW_CONFIGURED", resourceCulture);
            }
        }
        
        public static string ERR_NO_RECAPTCHA_FOUND {
            get {
                return ResourceManager.GetString("ERR_NO_RECAPTCHA_FOUND", resourceCulture);
            }
        }
        
        public static string ERR_NO_SIGNAL_CATCH {
            get {
                return ResourceManager.GetString("ERR_NO_SIGNAL_CATCH", resourceCulture);
            }
        }
        
        /// <summary>
        /// ERR_NO_SIGNAL_CATCH and ERR_NO_SIGNAL_THROW are independent entries; a missing
        /// translation of one does not affect the other.
        /// </summary>
        public static string ERR_NO_SIGNAL_THROW {
            get {
                return ResourceManager.GetString("ERR_NO_SIGNAL_THROW", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns message text only; no key material is read or produced here.
        /// </summary>
        public static string ERR_NO_SIGNING_KEY {
            get {
                return ResourceManager.GetString("ERR_NO_SIGNING_KEY", resourceCulture);
            }
        }
        
        public static string ERR_NO_SQL_CONNECTION {
            get {
                return ResourceManager.GetString("ERR_NO_SQL_CONNECTION", resourceCulture);
            }
        }
        
        public static string ERR_NO_STEP_FOUND_BY_WORKER_INSTANCE {
            get {
                return ResourceManager.GetString("ERR_NO_STEP_FOUND_BY_WORKER_INSTANCE", resourceCulture);
            }
        }
        
        public static string ERR_NO_STEP_HISTORY_FOUND {
            get {
                return ResourceManager.GetString("ERR_NO_STEP_HISTORY_FOUND", resourceCulture);
            }
        }
        
        public static string ERR_NO_STL_ACCOUNT_CONFIGURED {
            get {
                return ResourceManager.GetString("ERR_NO_STL_ACCOUNT_CONFIGURED", resourceCulture);
            }
        }
        
        public static string ERR_NO_SUBMISSION_FOUND {
            get {
                return ResourceManager.GetString("ERR_NO_SUBMISSION_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lookup uses the current resourceCulture each time, so a culture switch between two reads
        /// of this property yields text in the new culture on the second read.
        /// </summary>
        public static string ERR_NO_SUCH_VERSION {
            get {
                return ResourceManager.GetString("ERR_NO_SUCH_VERSION", resourceCulture);
            }
        }
        
        public static string ERR_NO_TASK_FOUND {
            get {
                return ResourceManager.GetString("ERR_NO_TASK_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ERR_NO_TEAM_ getters down to ERR_NO_TEAM_ROLE_FOUND each perform one lookup per read
        /// and share nothing but the manager and culture.
        /// </summary>
        public static string ERR_NO_TEAM_ASSIGNED {
            get {
                return ResourceManager.GetString("ERR_NO_TEAM_ASSIGNED", resourceCulture);
            }
        }
        
        public static string ERR_NO_TEAM_AUTHORITY {
            get {
                return ResourceManager.GetString("ERR_NO_TEAM_AUTHORITY", resourceCulture);
            }
        }
        
        public static string ERR_NO_TEAM_FOUND {
            get {
                return ResourceManager.GetString("ERR_NO_TEAM_FOUND", resourceCulture);
            }
        }
        
        public static string ERR_NO_TEAM_MEMBER_FOUND {
            get {
                return ResourceManager.GetString("ERR_NO_TEAM_MEMBER_FOUND", resourceCulture);
            }
        }
        
        public static string ERR_NO_TEAM_NAME_FOUND {
            get {
                return ResourceManager.GetString("ERR_NO_TEAM_NAME_FOUND", resourceCulture);
            }
        }
        
        public static string ERR_NO_TEAM_ROLE_FOUND {
            get {
                return ResourceManager.GetString("ERR_NO_TEAM_ROLE_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        /// This entry and ERR_NO_TASK_FOUND above are separate, so changing one message leaves the
        /// other unchanged.
        /// </summary>
        public static string ERR_NO_USER_TASK_FOUND {
            get {
                return ResourceManager.GetString("ERR_NO_USER_TASK_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and ERR_NOUSER_WITH_SID at the end are distinct, with different underscore
        /// placement; each must be spelled exactly as written to resolve.
        /// </summary>
        public static string ERR_NO_USER_WITH_ID {
            get {
                return ResourceManager.GetString("ERR_NO_USER_WITH_ID", resourceCulture);
            }
        }
        
        public static string ERR_NO_VALID_VARIABLE_FOR_UPDATE {
            get {
                return ResourceManager.GetString("ERR_NO_VALID_VARIABLE_FOR_UPDATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key literal is matched exactly as written, including its spelling, so the resource
        /// entry must use the same letters for the lookup to succeed.
        /// </summary>
        public static string ERR_NO_VALID_VARIALBE_FOR_UPLOAD_FILE {
            get {
                return ResourceManager.GetString("ERR_NO_VALID_VARIALBE_FOR_UPLOAD_FILE", resourceCulture);
            }
        }
        
        public static string ERR_NO_WEEKLY_REPEAT_DAY {
            get {
                return ResourceManager.GetString("ERR_NO_WEEKLY_REPEAT_DAY", resourceCulture);
            }
        }
        
        public static string ERR_NO_WORKERINSTANCE_FOUND {
            get {
                return ResourceManager.GetString("ERR_NO_WORKERINSTANCE_FOUND", resourceCulture);
            }
        }
        
        public static string ERR_NOT_A_DRAFT {
            get {
                return ResourceManager.GetString("ERR_NOT_A_DRAFT", resourceCulture);
            }
        }
        
        public static string ERR_NOT_A_MEMBER {
            get {
                return ResourceManager.GetString("ERR_NOT_A_MEMBER", resourceCulture);
            }
        }
        
        public static string ERR_NOT_VALID_LFDS_LICENSE {
            get {
                return ResourceManager.GetString("ERR_NOT_VALID_LFDS_LICENSE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading this text does not test any connection; it only fetches the stored message for
        /// the current culture.
        /// </summary>
        public static string ERR_NOTIFICATION_SERVER_CONNECTION_DOWN {
            get {
                return ResourceManager.GetString("ERR_NOTIFICATION_SERVER_CONNECTION_DOWN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the rest, its result is the entry named by the literal, resolved through
        /// resourceCulture with parent-culture fallback, or null when no resource set found holds
        /// it.
        /// </summary>
        public static string ERR_NOUSER_WITH_SID {
            get {
                return ResourceManager.GetString("ERR_NOUSER_WITH_SID", resourceCulture);
            }
        }
    }
}
