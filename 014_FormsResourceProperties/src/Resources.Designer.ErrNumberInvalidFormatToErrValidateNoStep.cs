/*
 * Exposes localized strings as read-only static properties, each fetching one entry from a
 * resource table by key at the moment it is read. Every getter passes a string literal identical
 * to its own name, together with the shared resourceCulture, to ResourceManager.GetString, so
 * property name and resource entry name stay in step only while both are edited together. The
 * properties cache nothing themselves: each read performs a fresh lookup, so changing
 * resourceCulture between two reads can change what the same property returns. Members are ordered
 * so that an underscore sorts before letters and digits.
 */
namespace FormsResource.Properties {
    public partial class Resources {
        
        /// <summary>
        /// GetString matches keys case-sensitively unless IgnoreCase is set on the ResourceManager,
        /// so a lookup for "err_number_invalid_format" would not find this entry; the literal here
        /// must match the resource entry's case exactly.
        /// </summary>
        public static string ERR_NUMBER_INVALID_FORMAT {
            get {
                return ResourceManager.GetString("ERR_NUMBER_INVALID_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        /// When resourceCulture is null, ResourceManager uses the calling thread's
        /// CurrentUICulture, so two threads with different UI cultures can read different text from
        /// this property at the same time.
        /// </summary>
        public static string ERR_NUMBER_INVALID_INTEGER {
            get {
                return ResourceManager.GetString("ERR_NUMBER_INVALID_INTEGER", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lookup falls back through parent cultures. With resourceCulture set to fr-CA, the key is
        /// sought in fr-CA, then fr, then the neutral resources, and the first set that holds it
        /// supplies the returned string.
        /// </summary>
        public static string ERR_NUMBER_OVERFLOW {
            get {
                return ResourceManager.GetString("ERR_NUMBER_OVERFLOW", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only the quoted literal decides which entry is read. Renaming this property while
        /// leaving the literal unchanged keeps the same text but breaks every caller that uses the
        /// old name.
        /// </summary>
        public static string ERR_OUT_OF_RANGE {
            get {
                return ResourceManager.GetString("ERR_OUT_OF_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// If the key is absent from every resource set that loads, GetString returns null instead
        /// of throwing. A caller concatenating this property with other text then gets the other
        /// text alone, because C# concatenation treats null as empty.
        /// </summary>
        public static string ERR_OVERWRITE_MULTIPLE_REPORTS {
            get {
                return ResourceManager.GetString("ERR_OVERWRITE_MULTIPLE_REPORTS", resourceCulture);
            }
        }
        
        /// <summary>
        /// If the value stored under this key is not a string, GetString throws
        /// InvalidOperationException rather than converting it, so the entry must stay a string
        /// resource.
        /// </summary>
        public static string ERR_PAGE_EXPIRED {
            get {
                return ResourceManager.GetString("ERR_PAGE_EXPIRED", resourceCulture);
            }
        }
        
        /// <summary>
        /// There is no setter, so this text changes only by editing the resource entry, never by
        /// assignment from code.
        /// </summary>
        public static string ERR_PARENT_WORKER_INSTANCE_NOT_EXIST {
            get {
                return ResourceManager.GetString("ERR_PARENT_WORKER_INSTANCE_NOT_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is used exactly as spelled, letters included; an entry stored under any other
        /// spelling is not reached, and the getter returns null.
        /// </summary>
        public static string ERR_PARSE_CVS {
            get {
                return ResourceManager.GetString("ERR_PARSE_CVS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Because the property is static, callers read it without an instance, and every read goes
        /// through the same ResourceManager and resourceCulture that the neighbouring properties
        /// use.
        /// </summary>
        public static string ERR_PARTICIPANT_NAME_CANNOT_BE_EMPTY {
            get {
                return ResourceManager.GetString("ERR_PARTICIPANT_NAME_CANNOT_BE_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        /// ResourceManager keeps loaded resource sets in its own cache. Repeated reads for the same
        /// culture do not reload resources, though each read still performs a key lookup.
        /// </summary>
        public static string ERR_PARTICIPANT_NO_LICENSE {
            get {
                return ResourceManager.GetString("ERR_PARTICIPANT_NO_LICENSE", resourceCulture);
            }
        }
        
        public static string ERR_PASSWORD_BLANK {
            get {
                return ResourceManager.GetString("ERR_PASSWORD_BLANK", resourceCulture);
            }
        }
        
        /// <summary>
        /// A culture-specific set that lacks this key does not make the result null. With
        /// resourceCulture set to de-DE and only the neutral set holding the entry, the neutral
        /// text is returned.
        /// </summary>
        public static string ERR_PAYMENT_AUTHENTICATION_EXCEPTION {
            get {
                return ResourceManager.GetString("ERR_PAYMENT_AUTHENTICATION_EXCEPTION", resourceCulture);
            }
        }
        
        public static string ERR_PAYMENT_AUTHORIZATION_ERROR {
            get {
                return ResourceManager.GetString("ERR_PAYMENT_AUTHORIZATION_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        /// Strings are immutable, so handing the returned instance to callers cannot alter what
        /// later reads of this property return.
        /// </summary>
        public static string ERR_PAYMENT_AUTHORIZATION_EXPIRED {
            get {
                return ResourceManager.GetString("ERR_PAYMENT_AUTHORIZATION_EXPIRED", resourceCulture);
            }
        }
        
        /// <summary>
        /// If no resource set can be found for the requested culture or any fallback, including the
        /// neutral one, GetString throws MissingManifestResourceException instead of returning
        /// null.
        /// </summary>
        public static string ERR_PAYMENT_BROWSER_VERSION_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("ERR_PAYMENT_BROWSER_VERSION_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        public static string ERR_PAYMENT_COMPATIBILITY_VIEW_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("ERR_PAYMENT_COMPATIBILITY_VIEW_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The culture is passed explicitly rather than through the one-argument GetString
        /// overload. This lets a non-null resourceCulture override the thread's UI culture for this
        /// and every other property.
        /// </summary>
        public static string ERR_PAYMENT_FAILED {
            get {
                return ResourceManager.GetString("ERR_PAYMENT_FAILED", resourceCulture);
            }
        }
        
        public static string ERR_PAYMENT_GATEWAY_NAME_DUPLICATED {
            get {
                return ResourceManager.GetString("ERR_PAYMENT_GATEWAY_NAME_DUPLICATED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Setting resourceCulture to CultureInfo.InvariantCulture makes this read go straight to
        /// the neutral entry, skipping any culture-specific sets.
        /// </summary>
        public static string ERR_PAYMENT_GATEWAY_REJECTED {
            get {
                return ResourceManager.GetString("ERR_PAYMENT_GATEWAY_REJECTED", resourceCulture);
            }
        }
        
        public static string ERR_PAYMENT_GENERAL_ERROR {
            get {
                return ResourceManager.GetString("ERR_PAYMENT_GENERAL_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        /// Passing this result as the format argument to string.Format throws ArgumentNullException
        /// when the key is missing, because the getter then yields null.
        /// </summary>
        public static string ERR_PAYMENT_HTTPS_CONNECTION {
            get {
                return ResourceManager.GetString("ERR_PAYMENT_HTTPS_CONNECTION", resourceCulture);
            }
        }
        
        public static string ERR_PAYMENT_PROCESSOR_DECLINED {
            get {
                return ResourceManager.GetString("ERR_PAYMENT_PROCESSOR_DECLINED", resourceCulture);
            }
        }
        
        /// <summary>
        /// A caller that stores the returned text keeps the language in force at that read. Later
        /// changes to resourceCulture affect only later reads of this property.
        /// </summary>
        public static string ERR_PAYMENT_SETTLEMENT_DECLINED {
            get {
                return ResourceManager.GetString("ERR_PAYMENT_SETTLEMENT_DECLINED", resourceCulture);
            }
        }
        
        public static string ERR_PAYMENT_UNDER_REVIEW {
            get {
                return ResourceManager.GetString("ERR_PAYMENT_UNDER_REVIEW", resourceCulture);
            }
        }
        
        /// <summary>
        /// Culture-specific text comes from a satellite resource set for that culture when one is
        /// deployed. Under ja-JP with no such set, the lookup drops to ja and then to the neutral
        /// entry.
        /// </summary>
        public static string ERR_PAYMENT_UNRECOGNIZED {
            get {
                return ResourceManager.GetString("ERR_PAYMENT_UNRECOGNIZED", resourceCulture);
            }
        }
        
        public static string ERR_PAYMENT_VALIDATION_ERROR {
            get {
                return ResourceManager.GetString("ERR_PAYMENT_VALIDATION_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        /// The compiler cannot check the key literal against the resources. A mistyped literal
        /// still compiles and only shows up as a null result when this getter runs.
        /// </summary>
        public static string ERR_PAYMENT_VOIDED {
            get {
                return ResourceManager.GetString("ERR_PAYMENT_VOIDED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each read repeats the lookup, so code that needs this text many times in a loop can read
        /// it once into a local and reuse that value.
        /// </summary>
        public static string ERR_PDF_GENERATION_FAILED {
            get {
                return ResourceManager.GetString("ERR_PDF_GENERATION_FAILED", resourceCulture);
            }
        }
        
        public static string ERR_PDF_NETWORK_ERROR {
            get {
                return ResourceManager.GetString("ERR_PDF_NETWORK_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        /// Fallback happens per key, not per set. If the es-MX set lacks this key but the es set
        /// has it, the es text is returned even though other keys may resolve from es-MX.
        /// </summary>
        public static string ERR_PERFORMANCE_COUNTER_CATEGORY_NOT_CREATED {
            get {
                return ResourceManager.GetString("ERR_PERFORMANCE_COUNTER_CATEGORY_NOT_CREATED", resourceCulture);
            }
        }
        
        public static string ERR_PERFORMANCE_COUNTER_NOT_WORK {
            get {
                return ResourceManager.GetString("ERR_PERFORMANCE_COUNTER_NOT_WORK", resourceCulture);
            }
        }
        
        /// <summary>
        /// ERR_PREV_INSTANCE_NOT_FOUND sits before ERR_PREVIOUS_EMAIL_APPROVAL_FAILED because,
        /// after the shared "ERR_PREV", the underscore is ordered ahead of the letter I.
        /// </summary>
        public static string ERR_PREV_INSTANCE_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERR_PREV_INSTANCE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERR_PREVIOUS_EMAIL_APPROVAL_FAILED {
            get {
                return ResourceManager.GetString("ERR_PREVIOUS_EMAIL_APPROVAL_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is the literal ERR_PRIVERERROR. An entry spelled any other way, even by one
        /// letter, is not found, and the getter yields null.
        /// </summary>
        public static string ERR_PRIVERERROR {
            get {
                return ResourceManager.GetString("ERR_PRIVERERROR", resourceCulture);
            }
        }
        
        public static string ERR_PROCESS_CPU_INTENSIVE_INFINITE_LOOP {
            get {
                return ResourceManager.GetString("ERR_PROCESS_CPU_INTENSIVE_INFINITE_LOOP", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading this property changes neither resourceCulture nor any value the other properties
        /// return, so these properties can be read in any order.
        /// </summary>
        public static string ERR_PROCESS_DELETED {
            get {
                return ResourceManager.GetString("ERR_PROCESS_DELETED", resourceCulture);
            }
        }
        
        public static string ERR_PROCESS_NOT_FOUND_BY_FORM {
            get {
                return ResourceManager.GetString("ERR_PROCESS_NOT_FOUND_BY_FORM", resourceCulture);
            }
        }
        
        /// <summary>
        /// Every property reads through the same ResourceManager, so whatever resource source it
        /// points at supplies all of them together, this one included.
        /// </summary>
        public static string ERR_PROCESS_NOT_FOUND_BY_INSTANCE {
            get {
                return ResourceManager.GetString("ERR_PROCESS_NOT_FOUND_BY_INSTANCE", resourceCulture);
            }
        }
        
        public static string ERR_PROCESS_NOT_FOUND_ID {
            get {
                return ResourceManager.GetString("ERR_PROCESS_NOT_FOUND_ID", resourceCulture);
            }
        }
        
        /// <summary>
        /// With resourceCulture null and CurrentUICulture en-US, this read tries en-US, then en,
        /// then the neutral set.
        /// </summary>
        public static string ERR_PROCESS_SIZE_TOO_LARGE {
            get {
                return ResourceManager.GetString("ERR_PROCESS_SIZE_TOO_LARGE", resourceCulture);
            }
        }
        
        public static string ERR_PUBLISH_INFO_MISSING {
            get {
                return ResourceManager.GetString("ERR_PUBLISH_INFO_MISSING", resourceCulture);
            }
        }
        
        /// <summary>
        /// Nothing checks the key when the class loads. A missing entry for this literal becomes
        /// visible only when this getter actually runs.
        /// </summary>
        public static string ERR_PUPPETEER_NEW_PAGE_TIMEOUT {
            get {
                return ResourceManager.GetString("ERR_PUPPETEER_NEW_PAGE_TIMEOUT", resourceCulture);
            }
        }
        
        public static string ERR_PUSER_LICENSE_STATUS {
            get {
                return ResourceManager.GetString("ERR_PUSER_LICENSE_STATUS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The first set in the fallback chain that holds the key wins, so a culture-specific entry
        /// hides the neutral one for that culture and its child cultures.
        /// </summary>
        public static string ERR_PWD_CHANGE_FAILED {
            get {
                return ResourceManager.GetString("ERR_PWD_CHANGE_FAILED", resourceCulture);
            }
        }
        
        public static string ERR_PWD_LENGTH {
            get {
                return ResourceManager.GetString("ERR_PWD_LENGTH", resourceCulture);
            }
        }
        
        /// <summary>
        /// Setting resourceCulture to it-IT before reading makes this property return the it-IT
        /// entry when one exists, regardless of the thread's UI culture.
        /// </summary>
        public static string ERR_PWD_NOT_MATCH {
            get {
                return ResourceManager.GetString("ERR_PWD_NOT_MATCH", resourceCulture);
            }
        }
        
        public static string ERR_QUERY_STRING_AUTHEN_SECRET_LENGTH_INVALID {
            get {
                return ResourceManager.GetString("ERR_QUERY_STRING_AUTHEN_SECRET_LENGTH_INVALID", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter always passes the same non-null literal, so the ArgumentNullException that
        /// GetString raises for a null name cannot come from this property.
        /// </summary>
        public static string ERR_READONLY_CONCURRENT_NO_ACCESS {
            get {
                return ResourceManager.GetString("ERR_READONLY_CONCURRENT_NO_ACCESS", resourceCulture);
            }
        }
        
        public static string ERR_REASSIGN_NOT_ENABLED {
            get {
                return ResourceManager.GetString("ERR_REASSIGN_NOT_ENABLED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Resource sets for a culture load on the first lookup that needs them, so the first read
        /// of any property under a new culture costs more than later reads.
        /// </summary>
        public static string ERR_REASSIGN_TO_SAME_OWNER {
            get {
                return ResourceManager.GetString("ERR_REASSIGN_TO_SAME_OWNER", resourceCulture);
            }
        }
        
        public static string ERR_RECAPTCHA_INVALID_SECRET_KEY {
            get {
                return ResourceManager.GetString("ERR_RECAPTCHA_INVALID_SECRET_KEY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter applies no trimming, escaping or formatting of its own; callers receive the
        /// stored entry exactly as GetString returns it.
        /// </summary>
        public static string ERR_RECAPTCHA_MISSING_SECRET_KEY {
            get {
                return ResourceManager.GetString("ERR_RECAPTCHA_MISSING_SECRET_KEY", resourceCulture);
            }
        }
        
        public static string ERR_RECAPTCHA_MISSING_SITE_KEY {
            get {
                return ResourceManager.GetString("ERR_RECAPTCHA_MISSING_SITE_KEY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property takes no parameters, so any values to be placed into the text must be
        /// combined by the caller after reading the raw entry.
        /// </summary>
        public static string ERR_RECAPTCHA_NOT_CONFIGURED {
            get {
                return ResourceManager.GetString("ERR_RECAPTCHA_NOT_CONFIGURED", resourceCulture);
            }
        }
        
        public static string ERR_REGISTER_REPO {
            get {
                return ResourceManager.GetString("ERR_REGISTER_REPO", resourceCulture);
            }
        }
        
        /// <summary>
        /// Because the getter is re-evaluated on every read, code that changes CurrentUICulture or
        /// resourceCulture between reads of this property sees the text for each setting in turn.
        /// </summary>
        public static string ERR_REMINDERTIMER_VAR_NOT_DEFINED {
            get {
                return ResourceManager.GetString("ERR_REMINDERTIMER_VAR_NOT_DEFINED", resourceCulture);
            }
        }
        
        public static string ERR_REPORT_EXPIRED {
            get {
                return ResourceManager.GetString("ERR_REPORT_EXPIRED", resourceCulture);
            }
        }
        
        /// <summary>
        /// With resourceCulture set to pt-BR, a read tries pt-BR, then pt, then the neutral set.
        /// </summary>
        public static string ERR_REPORT_NAME_REQUIRED {
            get {
                return ResourceManager.GetString("ERR_REPORT_NAME_REQUIRED", resourceCulture);
            }
        }
        
        public static string ERR_REPORT_V_CHANGED {
            get {
                return ResourceManager.GetString("ERR_REPORT_V_CHANGED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The result depends on only two inputs, the fixed key and the culture chosen at read
        /// time; nothing about the caller is passed to the lookup.
        /// </summary>
        public static string ERR_REPOSITORY_PROFILE_BEING_USED {
            get {
                return ResourceManager.GetString("ERR_REPOSITORY_PROFILE_BEING_USED", resourceCulture);
            }
        }
        
        public static string ERR_REPOSITORY_PROFILE_NOT_EXIST {
            get {
                return ResourceManager.GetString("ERR_REPOSITORY_PROFILE_NOT_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys sharing a long prefix, like this one and ERR_REPOSITORY_PROFILE_PROCESS_BULKUPDATE,
        /// are separate entries with separate text; a shared prefix gives no fallback between them.
        /// </summary>
        public static string ERR_REPOSITORY_PROFILE_PROCESS_BEING_USED {
            get {
                return ResourceManager.GetString("ERR_REPOSITORY_PROFILE_PROCESS_BEING_USED", resourceCulture);
            }
        }
        
        public static string ERR_REPOSITORY_PROFILE_PROCESS_BULKUPDATE {
            get {
                return ResourceManager.GetString("ERR_REPOSITORY_PROFILE_PROCESS_BULKUPDATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// For a key missing from sets that do load, a null return is the only sign: no exception,
        /// log entry or default text is produced here.
        /// </summary>
        public static string ERR_REQUEST_VALIDATION {
            get {
                return ResourceManager.GetString("ERR_REQUEST_VALIDATION", resourceCulture);
            }
        }
        
        public static string ERR_REQUIRED {
            get {
                return ResourceManager.GetString("ERR_REQUIRED", resourceCulture);
            }
        }
        
        /// <summary>
        /// ERR_REQUIRED precedes ERR_REQUIRED_FIELD_DIALOG because a name sorts ahead of any longer
        /// name it is a prefix of.
        /// </summary>
        public static string ERR_REQUIRED_FIELD_DIALOG {
            get {
                return ResourceManager.GetString("ERR_REQUIRED_FIELD_DIALOG", resourceCulture);
            }
        }
        
        public static string ERR_RETRIEVE_SUBMISSION {
            get {
                return ResourceManager.GetString("ERR_RETRIEVE_SUBMISSION", resourceCulture);
            }
        }
        
        /// <summary>
        /// A non-null resourceCulture is honored even for reads on worker threads, which would
        /// otherwise use their own CurrentUICulture.
        /// </summary>
        public static string ERR_ROOT_INSTANCE_CANNOT_CONVERGE {
            get {
                return ResourceManager.GetString("ERR_ROOT_INSTANCE_CANNOT_CONVERGE", resourceCulture);
            }
        }
        
        public static string ERR_ROUTING_INSTANCE_CANNOT_BE_CANCELED {
            get {
                return ResourceManager.GetString("ERR_ROUTING_INSTANCE_CANNOT_BE_CANCELED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Two reads with the same culture return equal text, since both draw from the same cached
        /// resource set.
        /// </summary>
        public static string ERR_ROUTING_SERVICE_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("ERR_ROUTING_SERVICE_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string ERR_ROUTING_SERVICES_NOT_OKAY {
            get {
                return ResourceManager.GetString("ERR_ROUTING_SERVICES_NOT_OKAY", resourceCulture);
            }
        }
        
        /// <summary>
        /// Deleting this entry from the neutral resources while keeping it in a culture-specific
        /// set makes the property return null for cultures without their own copy.
        /// </summary>
        public static string ERR_ROUTING_STEP_DELETED {
            get {
                return ResourceManager.GetString("ERR_ROUTING_STEP_DELETED", resourceCulture);
            }
        }
        
        public static string ERR_ROUTING_XML_DUPLICATE_MEMBER {
            get {
                return ResourceManager.GetString("ERR_ROUTING_XML_DUPLICATE_MEMBER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ERR_RULE_TEAMFILTER_ group comes before the ERR_RULES_ group because the underscore
        /// after "ERR_RULE" is ordered ahead of the letter S.
        /// </summary>
        public static string ERR_RULE_TEAMFILTER_NO_MEMBERS {
            get {
                return ResourceManager.GetString("ERR_RULE_TEAMFILTER_NO_MEMBERS", resourceCulture);
            }
        }
        
        public static string ERR_RULE_TEAMFILTER_NOT_ARRAY {
            get {
                return ResourceManager.GetString("ERR_RULE_TEAMFILTER_NOT_ARRAY", resourceCulture);
            }
        }
        
        /// <summary>
        /// With resourceCulture set to nl-BE, a read tries nl-BE, then nl, then the neutral set.
        /// </summary>
        public static string ERR_RULE_TEAMFILTER_NOT_OBJECT_ARRAY {
            get {
                return ResourceManager.GetString("ERR_RULE_TEAMFILTER_NOT_OBJECT_ARRAY", resourceCulture);
            }
        }
        
        public static string ERR_RULE_TEAMFILTER_OBJECT_HAS_NO_ID {
            get {
                return ResourceManager.GetString("ERR_RULE_TEAMFILTER_OBJECT_HAS_NO_ID", resourceCulture);
            }
        }
        
        /// <summary>
        /// Since a missing key yields null rather than an exception, a caller can apply ?? to this
        /// property to supply its own text.
        /// </summary>
        public static string ERR_RULES_CRITERIA_BLANK {
            get {
                return ResourceManager.GetString("ERR_RULES_CRITERIA_BLANK", resourceCulture);
            }
        }
        
        public static string ERR_RULES_DATE_FIELD_INVALID {
            get {
                return ResourceManager.GetString("ERR_RULES_DATE_FIELD_INVALID", resourceCulture);
            }
        }
        
        /// <summary>
        /// Adding this key only to a culture-specific set such as sv lets readers under sv-SE see
        /// it, while readers under en-US get whatever the neutral set holds, or null.
        /// </summary>
        public static string ERR_RULES_DATE_FIELD_NEED_VALUE {
            get {
                return ResourceManager.GetString("ERR_RULES_DATE_FIELD_NEED_VALUE", resourceCulture);
            }
        }
        
        public static string ERR_RULES_LOW_FIELDS {
            get {
                return ResourceManager.GetString("ERR_RULES_LOW_FIELDS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys are matched in full, with no prefix or partial matching, so a lookup for
        /// ERR_RULES_SAME_TARGET would not reach this entry.
        /// </summary>
        public static string ERR_RULES_SAME_TARGET_INVALID_VALIDATION_USED {
            get {
                return ResourceManager.GetString("ERR_RULES_SAME_TARGET_INVALID_VALIDATION_USED", resourceCulture);
            }
        }
        
        public static string ERR_RULES_TARGET_BLANK {
            get {
                return ResourceManager.GetString("ERR_RULES_TARGET_BLANK", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each property resolves its own key independently, so reading ERR_RULES_TARGET_REPEAT has
        /// no effect on ERR_RULES_TARGET_BLANK or any other neighbour.
        /// </summary>
        public static string ERR_RULES_TARGET_REPEAT {
            get {
                return ResourceManager.GetString("ERR_RULES_TARGET_REPEAT", resourceCulture);
            }
        }
        
        public static string ERR_RULES_TIME_FIELD_INVALID {
            get {
                return ResourceManager.GetString("ERR_RULES_TIME_FIELD_INVALID", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key literal is a compile-time constant, so the runtime interns it and no new key
        /// string is allocated on each read.
        /// </summary>
        public static string ERR_RULES_TIME_FIELD_NEED_VALUE {
            get {
                return ResourceManager.GetString("ERR_RULES_TIME_FIELD_NEED_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal ERR_SAFELF_CREDIENTIALS is matched as written, so the resource entry must
        /// carry the same spelling for the getter to return anything but null.
        /// </summary>
        public static string ERR_SAFELF_CREDIENTIALS {
            get {
                return ResourceManager.GetString("ERR_SAFELF_CREDIENTIALS", resourceCulture);
            }
        }
        
        public static string ERR_SAVE_ACCESS_RIGHTS {
            get {
                return ResourceManager.GetString("ERR_SAVE_ACCESS_RIGHTS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Callers comparing this text with other strings get a different value under each culture,
        /// since every read returns the entry for the culture in effect.
        /// </summary>
        public static string ERR_SAVE_ACTION_HISTORY_ACCESS {
            get {
                return ResourceManager.GetString("ERR_SAVE_ACTION_HISTORY_ACCESS", resourceCulture);
            }
        }
        
        public static string ERR_SAVE_PROCESS_DATA {
            get {
                return ResourceManager.GetString("ERR_SAVE_PROCESS_DATA", resourceCulture);
            }
        }
        
        public static string ERR_SAVE_PROCESS_PUBLIC {
            get {
                return ResourceManager.GetString("ERR_SAVE_PROCESS_PUBLIC", resourceCulture);
            }
        }
        
        /// <summary>
        /// Editing this entry in a culture-specific file such as fr changes the text for fr and for
        /// children like fr-CA that lack their own copy; cultures falling back to the neutral set
        /// keep the neutral text.
        /// </summary>
        public static string ERR_SCHEDULE_EXISTS {
            get {
                return ResourceManager.GetString("ERR_SCHEDULE_EXISTS", resourceCulture);
            }
        }
        
        public static string ERR_SCHEDULE_NAME_REQUIRED {
            get {
                return ResourceManager.GetString("ERR_SCHEDULE_NAME_REQUIRED", resourceCulture);
            }
        }
        
        public static string ERR_SCHEDULE_NOT_EXIST {
            get {
                return ResourceManager.GetString("ERR_SCHEDULE_NOT_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        /// When both resourceCulture and CurrentUICulture are the invariant culture, this read
        /// resolves only against the neutral entry.
        /// </summary>
        public static string ERR_SCRIPT_SYNTAX_ERROR {
            get {
                return ResourceManager.GetString("ERR_SCRIPT_SYNTAX_ERROR", resourceCulture);
            }
        }
        
        public static string ERR_SECURE_ATTACHMENT_TRANSFER_SERVICE_ERROR {
            get {
                return ResourceManager.GetString("ERR_SECURE_ATTACHMENT_TRANSFER_SERVICE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        /// ERR_SERVER_CONNECTION comes before ERR_SERVER500TITLE because, after "ERR_SERVER", the
        /// underscore is ordered ahead of the digit 5.
        /// </summary>
        public static string ERR_SERVER_CONNECTION {
            get {
                return ResourceManager.GetString("ERR_SERVER_CONNECTION", resourceCulture);
            }
        }
        
        public static string ERR_SERVER500TITLE {
            get {
                return ResourceManager.GetString("ERR_SERVER500TITLE", resourceCulture);
            }
        }
        
        public static string ERR_SIGNUP_DUP_COMPANY {
            get {
                return ResourceManager.GetString("ERR_SIGNUP_DUP_COMPANY", resourceCulture);
            }
        }
        
        /// <summary>
        /// ERR_SIGNUP_DUP_COMPANY comes before ERR_SIGNUP_DUPLICATE because the underscore after
        /// "DUP" is ordered ahead of the letter L.
        /// </summary>
        public static string ERR_SIGNUP_DUPLICATE {
            get {
                return ResourceManager.GetString("ERR_SIGNUP_DUPLICATE", resourceCulture);
            }
        }
        
        public static string ERR_SIGNUP_EXPIRED_TOKEN {
            get {
                return ResourceManager.GetString("ERR_SIGNUP_EXPIRED_TOKEN", resourceCulture);
            }
        }
        
        public static string ERR_SIGNUP_INVALID_TOKEN {
            get {
                return ResourceManager.GetString("ERR_SIGNUP_INVALID_TOKEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key used is the literal ERR_SIGNUP_NOREGISTRATION with no separator inside the last
        /// word; an entry named with an added underscore would be a different key.
        /// </summary>
        public static string ERR_SIGNUP_NOREGISTRATION {
            get {
                return ResourceManager.GetString("ERR_SIGNUP_NOREGISTRATION", resourceCulture);
            }
        }
        
        public static string ERR_SIGNUP_NOT_PERMITTED {
            get {
                return ResourceManager.GetString("ERR_SIGNUP_NOT_PERMITTED", resourceCulture);
            }
        }
        
        public static string ERR_SKIP_INVALID_DATETIME {
            get {
                return ResourceManager.GetString("ERR_SKIP_INVALID_DATETIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// A returned null flows straight to callers. The getter has no fallback text, so the
        /// choice of what to show when the entry is missing rests with each call site.
        /// </summary>
        public static string ERR_SNAPSHOT_GENERATION_FAILED {
            get {
                return ResourceManager.GetString("ERR_SNAPSHOT_GENERATION_FAILED", resourceCulture);
            }
        }
        
        public static string ERR_SOME_APPROVER_NO_LICENSE {
            get {
                return ResourceManager.GetString("ERR_SOME_APPROVER_NO_LICENSE", resourceCulture);
            }
        }
        
        public static string ERR_SORT_TABLE_BY_REQUIRED {
            get {
                return ResourceManager.GetString("ERR_SORT_TABLE_BY_REQUIRED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Under zh-TW, a culture-specific entry in that set is used; when only the neutral set
        /// holds this key, the neutral text is returned instead.
        /// </summary>
        public static string ERR_SR_INSTANCE_BEING_GENERATED {
            get {
                return ResourceManager.GetString("ERR_SR_INSTANCE_BEING_GENERATED", resourceCulture);
            }
        }
        
        public static string ERR_START_EVENT_MISSING {
            get {
                return ResourceManager.GetString("ERR_START_EVENT_MISSING", resourceCulture);
            }
        }
        
        public static string ERR_START_FORM_NOT_EXIST {
            get {
                return ResourceManager.GetString("ERR_START_FORM_NOT_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each read yields a string reference obtained from the resource set; comparing two reads
        /// with == compares their contents, not their identity.
        /// </summary>
        public static string ERR_STATIC_REPORT_EXISTS {
            get {
                return ResourceManager.GetString("ERR_STATIC_REPORT_EXISTS", resourceCulture);
            }
        }
        
        public static string ERR_STATIC_REPORT_NO_NAME {
            get {
                return ResourceManager.GetString("ERR_STATIC_REPORT_NO_NAME", resourceCulture);
            }
        }
        
        public static string ERR_STATIC_REPORT_NOT_EXIST {
            get {
                return ResourceManager.GetString("ERR_STATIC_REPORT_NOT_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading this property is independent of any other instance state, so it can be evaluated
        /// from static initializers once the ResourceManager it depends on is usable.
        /// </summary>
        public static string ERR_STEP_IN_USE {
            get {
                return ResourceManager.GetString("ERR_STEP_IN_USE", resourceCulture);
            }
        }
        
        public static string ERR_STEP_NAME_TOO_LONG {
            get {
                return ResourceManager.GetString("ERR_STEP_NAME_TOO_LONG", resourceCulture);
            }
        }
        
        public static string ERR_STL_ACCOUNT_BLANK_BUT_PASSWORD_NOT_BLANK {
            get {
                return ResourceManager.GetString("ERR_STL_ACCOUNT_BLANK_BUT_PASSWORD_NOT_BLANK", resourceCulture);
            }
        }
        
        public static string ERR_STR_ERROR_GENERATE_PAGE {
            get {
                return ResourceManager.GetString("ERR_STR_ERROR_GENERATE_PAGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// ERR_STR_FOLDER_PATH_INVALID comes before ERR_STREAM_READER_MAX_CHAR_LIMIT_EXCEEDED
        /// because the underscore after "ERR_STR" is ordered ahead of the letter E.
        /// </summary>
        public static string ERR_STR_FOLDER_PATH_INVALID {
            get {
                return ResourceManager.GetString("ERR_STR_FOLDER_PATH_INVALID", resourceCulture);
            }
        }
        
        public static string ERR_STREAM_READER_MAX_CHAR_LIMIT_EXCEEDED {
            get {
                return ResourceManager.GetString("ERR_STREAM_READER_MAX_CHAR_LIMIT_EXCEEDED", resourceCulture);
            }
        }
        
        public static string ERR_SUBMISSION_ACTION_INVALID {
            get {
                return ResourceManager.GetString("ERR_SUBMISSION_ACTION_INVALID", resourceCulture);
            }
        }
        
        /// <summary>
        /// A resource entry renamed in the resource file without a matching change to this literal
        /// makes the getter return null from then on, while the code still compiles.
        /// </summary>
        public static string ERR_SUBMISSION_ALREADY_SUBMITTED {
            get {
                return ResourceManager.GetString("ERR_SUBMISSION_ALREADY_SUBMITTED", resourceCulture);
            }
        }
        
        public static string ERR_SUBMISSION_DATA_INVALID {
            get {
                return ResourceManager.GetString("ERR_SUBMISSION_DATA_INVALID", resourceCulture);
            }
        }
        
        public static string ERR_SUBMISSION_EXPIRED {
            get {
                return ResourceManager.GetString("ERR_SUBMISSION_EXPIRED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Under ko-KR, the read tries ko-KR, then ko, then the neutral set, returning the first
        /// entry found for this key.
        /// </summary>
        public static string ERR_SUBMISSION_NOT_LOADING {
            get {
                return ResourceManager.GetString("ERR_SUBMISSION_NOT_LOADING", resourceCulture);
            }
        }
        
        public static string ERR_SUBMISSION_USER_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERR_SUBMISSION_USER_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERR_SUBMITTER_EMAIL_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERR_SUBMITTER_EMAIL_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter makes a single call with no branching, so its only outcomes are the resolved
        /// text, null for a missing key, or an exception from GetString.
        /// </summary>
        public static string ERR_TABLE_EXISTS {
            get {
                return ResourceManager.GetString("ERR_TABLE_EXISTS", resourceCulture);
            }
        }
        
        public static string ERR_TASK_ALREADY_CLAIMED {
            get {
                return ResourceManager.GetString("ERR_TASK_ALREADY_CLAIMED", resourceCulture);
            }
        }
        
        public static string ERR_TASK_CANCELED {
            get {
                return ResourceManager.GetString("ERR_TASK_CANCELED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Changing resourceCulture affects this property and all its neighbours at once, because
        /// none of them keeps a culture of its own.
        /// </summary>
        public static string ERR_TASK_PERFORMED {
            get {
                return ResourceManager.GetString("ERR_TASK_PERFORMED", resourceCulture);
            }
        }
        
        public static string ERR_TEAM_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("ERR_TEAM_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        public static string ERR_TEAM_FILTER_INVALIDROLES_OVERWRITTEN {
            get {
                return ResourceManager.GetString("ERR_TEAM_FILTER_INVALIDROLES_OVERWRITTEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// A new key added beside this one needs both a resource entry and a getter with a matching
        /// literal. Either alone leaves the text unreachable through this class.
        /// </summary>
        public static string ERR_TEAM_NAME_NOT_PROVIDED {
            get {
                return ResourceManager.GetString("ERR_TEAM_NAME_NOT_PROVIDED", resourceCulture);
            }
        }
        
        public static string ERR_TEAM_ROLE_BLANK {
            get {
                return ResourceManager.GetString("ERR_TEAM_ROLE_BLANK", resourceCulture);
            }
        }
        
        public static string ERR_TEAM_ROLE_EXISTS {
            get {
                return ResourceManager.GetString("ERR_TEAM_ROLE_EXISTS", resourceCulture);
            }
        }
        
        /// <summary>
        /// With resourceCulture null and a thread whose UI culture is pl-PL, the read tries pl-PL,
        /// then pl, then the neutral entry.
        /// </summary>
        public static string ERR_TEAM_TASK_NOT_CLAIMED {
            get {
                return ResourceManager.GetString("ERR_TEAM_TASK_NOT_CLAIMED", resourceCulture);
            }
        }
        
        public static string ERR_TEST_VOLUME_ACCESS_ERROR {
            get {
                return ResourceManager.GetString("ERR_TEST_VOLUME_ACCESS_ERROR", resourceCulture);
            }
        }
        
        public static string ERR_THEME_ALREADY_DELETED {
            get {
                return ResourceManager.GetString("ERR_THEME_ALREADY_DELETED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The neutral set is the last stop in the fallback chain, so its entry for this key is the
        /// text every culture without its own copy receives.
        /// </summary>
        public static string ERR_THEME_IN_USE {
            get {
                return ResourceManager.GetString("ERR_THEME_IN_USE", resourceCulture);
            }
        }
        
        /// <summary>
        /// ERR_TIME_ZONE_ID_NOT_FOUND comes before ERR_TIMEOUT_EXPORT_CANVAS because, after
        /// "ERR_TIME", the underscore is ordered ahead of the letter O.
        /// </summary>
        public static string ERR_TIME_ZONE_ID_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERR_TIME_ZONE_ID_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string ERR_TIMEOUT_EXPORT_CANVAS {
            get {
                return ResourceManager.GetString("ERR_TIMEOUT_EXPORT_CANVAS", resourceCulture);
            }
        }
        
        public static string ERR_TRIGGER_FORM_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERR_TRIGGER_FORM_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        /// If GetString throws MissingManifestResourceException for this key, the same condition
        /// affects every other property here, since they share the same resource source.
        /// </summary>
        public static string ERR_TRIGGER_TIME_OUT_OF_RANGE {
            get {
                return ResourceManager.GetString("ERR_TRIGGER_TIME_OUT_OF_RANGE", resourceCulture);
            }
        }
        
        public static string ERR_UNABLE_TO_OPEN_SERVICE_PROXY {
            get {
                return ResourceManager.GetString("ERR_UNABLE_TO_OPEN_SERVICE_PROXY", resourceCulture);
            }
        }
        
        public static string ERR_UNABLE_TO_READ_XML {
            get {
                return ResourceManager.GetString("ERR_UNABLE_TO_READ_XML", resourceCulture);
            }
        }
        
        /// <summary>
        /// A culture-specific entry for this key left empty by mistake is still a found entry, so
        /// fallback stops there and does not reach the neutral text.
        /// </summary>
        public static string ERR_UNABLE_TO_TRIGGER_ROUTING {
            get {
                return ResourceManager.GetString("ERR_UNABLE_TO_TRIGGER_ROUTING", resourceCulture);
            }
        }
        
        public static string ERR_UNEXPECTED {
            get {
                return ResourceManager.GetString("ERR_UNEXPECTED", resourceCulture);
            }
        }
        
        public static string ERR_USER_EXISTED {
            get {
                return ResourceManager.GetString("ERR_USER_EXISTED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reads under en-GB that find no en-GB or en entry return the neutral text, so an
        /// English-only neutral set serves every English variant.
        /// </summary>
        public static string ERR_USER_INVITED {
            get {
                return ResourceManager.GetString("ERR_USER_INVITED", resourceCulture);
            }
        }
        
        public static string ERR_USER_NOT_EXIST {
            get {
                return ResourceManager.GetString("ERR_USER_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string ERR_USER_NOT_NAMED_USER {
            get {
                return ResourceManager.GetString("ERR_USER_NOT_NAMED_USER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is matched as written, including its abbreviated segments, so the resource entry
        /// must use the same abbreviations for the lookup to succeed.
        /// </summary>
        public static string ERR_USER_NOT_PART_OF_LFDS_ADMIN_GRP {
            get {
                return ResourceManager.GetString("ERR_USER_NOT_PART_OF_LFDS_ADMIN_GRP", resourceCulture);
            }
        }
        
        public static string ERR_USER_UNABLE_TO_AUTH_TOSQL {
            get {
                return ResourceManager.GetString("ERR_USER_UNABLE_TO_AUTH_TOSQL", resourceCulture);
            }
        }
        
        public static string ERR_USER_VALIDATION {
            get {
                return ResourceManager.GetString("ERR_USER_VALIDATION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns the value without copying it into a new string, so callers get the
        /// resource set's own immutable instance.
        /// </summary>
        public static string ERR_VALIDATE_AUDIT_TEMP_PATH_ACCESS_ERROR {
            get {
                return ResourceManager.GetString("ERR_VALIDATE_AUDIT_TEMP_PATH_ACCESS_ERROR", resourceCulture);
            }
        }
        
        public static string ERR_VALIDATE_DATE_FAILED {
            get {
                return ResourceManager.GetString("ERR_VALIDATE_DATE_FAILED", resourceCulture);
            }
        }
        
        public static string ERR_VALIDATE_DATE_OUT_OF_RANGE {
            get {
                return ResourceManager.GetString("ERR_VALIDATE_DATE_OUT_OF_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Under ru-RU, this read tries ru-RU, then ru, then the neutral set, and returns null only
        /// if none of them holds the key.
        /// </summary>
        public static string ERR_VALIDATE_EMAIL_FAILED {
            get {
                return ResourceManager.GetString("ERR_VALIDATE_EMAIL_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter in this class, this one returns whatever GetString yields: the entry
        /// for the resolved culture, the fallback text, or null when no loaded set holds the key.
        /// </summary>
        public static string ERR_VALIDATE_NO_STEP {
            get {
                return ResourceManager.GetString("ERR_VALIDATE_NO_STEP", resourceCulture);
            }
        }
    }
}
