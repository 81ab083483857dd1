/*
 * Exposes a batch of text entries as static, read-only string properties. Each one fetches its
 * text on every read by handing its own key literal and the shared resourceCulture value to
 * ResourceManager.GetString, and it returns the result untouched. The properties hold no state of
 * their own and rely only on those two shared members, so they can be read in any order and at any
 * time. Nothing is cached, so a change to resourceCulture shows up on the next read of any
 * property. The getters add no formatting, no default text and no error handling.
 */
namespace FormsResource.Properties
{
    public partial class Resources
    {

        /// <summary>
        /// Like every property here, STR_AFTER_SET_DAYS is static and has only a getter. It is read
        /// straight off the class with no instance, and it cannot be assigned. To change what it
        /// returns, edit the entry stored under the key STR_AFTER_SET_DAYS in the resource data,
        /// not this code. This property only names which entry to fetch.
        /// </summary>
        public static string STR_AFTER_SET_DAYS
        {
            get
            {
                // The lookup runs again on every read and its result is not kept. resourceCulture
                // is read at call time, not captured once, so if it changes between two reads, the
                // second read can return text for a different culture. ResourceManager and
                // resourceCulture are used from a static getter, so they have to be static
                // members. Every caller of every property shares that same pair.
                return ResourceManager.GetString("STR_AFTER_SET_DAYS", resourceCulture);
            }
        }

        public static string STR_AGGREGATE_FILE_SIZE
        {
            get
            {
                // The key literal is the only thing that ties this property to its stored text.
                // The property name and the literal are kept identical, but nothing checks this.
                // Renaming the property still works, because the literal is unchanged. Editing the
                // literal to a key the resource data lacks also compiles, and it changes what the
                // getter returns without any warning.
                return ResourceManager.GetString("STR_AGGREGATE_FILE_SIZE", resourceCulture);
            }
        }

        public static string STR_ALERT_TIME_FORMATTED
        {
            get
            {
                // The getter does no formatting. It returns the stored text exactly as GetString
                // gives it. Any combining of that text with other values is left to the caller,
                // which receives the raw string.
                return ResourceManager.GetString("STR_ALERT_TIME_FORMATTED", resourceCulture);
            }
        }

        public static string STR_ALIGNMENT_LABEL
        {
            get
            {
                return ResourceManager.GetString("STR_ALIGNMENT_LABEL", resourceCulture);
            }
        }

        public static string STR_ALL
        {
            get
            {
                // Keys are matched as whole strings, not by prefix. STR_ALL fetches only its own
                // entry and shares nothing with STR_ALL_CHANGES_SAVED, STR_ALL_FIELDS or the other
                // keys that start with the same letters. Editing one of those entries in the
                // resource data leaves the text returned here unchanged.
                return ResourceManager.GetString("STR_ALL", resourceCulture);
            }
        }

        public static string STR_ALL_CHANGES_SAVED
        {
            get
            {
                return ResourceManager.GetString("STR_ALL_CHANGES_SAVED", resourceCulture);
            }
        }

        public static string STR_ALL_CHECKED
        {
            get
            {
                return ResourceManager.GetString("STR_ALL_CHECKED", resourceCulture);
            }
        }

        public static string STR_ALL_FIELDS
        {
            get
            {
                return ResourceManager.GetString("STR_ALL_FIELDS", resourceCulture);
            }
        }

        public static string STR_ALL_INSTANCES
        {
            get
            {
                return ResourceManager.GetString("STR_ALL_INSTANCES", resourceCulture);
            }
        }

        public static string STR_ALL_INVALID_USERS_DELETED
        {
            get
            {
                // The getter applies no conversion, parsing or trimming to the result. Leading or
                // trailing spaces stored in an entry reach the caller unchanged, along with
                // anything else the entry contains.
                return ResourceManager.GetString("STR_ALL_INVALID_USERS_DELETED", resourceCulture);
            }
        }

        public static string STR_ALL_PROCESSES
        {
            get
            {
                return ResourceManager.GetString("STR_ALL_PROCESSES", resourceCulture);
            }
        }

        public static string STR_ALL_TASKS
        {
            get
            {
                return ResourceManager.GetString("STR_ALL_TASKS", resourceCulture);
            }
        }

        public static string STR_ALL_USERS_GROUPS
        {
            get
            {
                return ResourceManager.GetString("STR_ALL_USERS_GROUPS", resourceCulture);
            }
        }

        /// <summary>
        /// The members run in alphabetical order with the underscore ranked ahead of letters. That
        /// is why STR_ALL_USERS_GROUPS comes before this property, even though in plain ordinal
        /// order '_' (0x5F) comes after 'O' (0x4F). The order is only for readers: lookups go by
        /// key, so where a new property is placed has no effect on what it returns.
        /// </summary>
        public static string STR_ALLOW_COLLAPSE_EXPAND
        {
            get
            {
                return ResourceManager.GetString("STR_ALLOW_COLLAPSE_EXPAND", resourceCulture);
            }
        }

        public static string STR_ALLOW_HIDDEN_VALIDATION
        {
            get
            {
                return ResourceManager.GetString("STR_ALLOW_HIDDEN_VALIDATION", resourceCulture);
            }
        }

        public static string STR_ALLOW_LFDS_NOTI
        {
            get
            {
                return ResourceManager.GetString("STR_ALLOW_LFDS_NOTI", resourceCulture);
            }
        }

        public static string STR_ALLOW_QR
        {
            get
            {
                return ResourceManager.GetString("STR_ALLOW_QR", resourceCulture);
            }
        }

        public static string STR_ALLOW_QR_TOOLTIP
        {
            get
            {
                // The tooltip text has its own key, separate from STR_ALLOW_QR just above. A
                // control that shows both a caption and a tooltip makes two independent lookups.
                // Each entry is stored and edited on its own, so one can be changed or added for a
                // culture without touching the other.
                return ResourceManager.GetString("STR_ALLOW_QR_TOOLTIP", resourceCulture);
            }
        }

        public static string STR_ALLOW_RETRY
        {
            get
            {
                return ResourceManager.GetString("STR_ALLOW_RETRY", resourceCulture);
            }
        }

        public static string STR_ALLOW_SAVE_DRAFT_BTN_FOR_TASK_REVIEW
        {
            get
            {
                // A long key needs no special handling. The literal is passed through unchanged
                // and must match the stored name character for character, every underscore
                // included. Dropping or doubling one underscore gives a different key, and the
                // compiler cannot catch this because the key is only string content.
                return ResourceManager.GetString("STR_ALLOW_SAVE_DRAFT_BTN_FOR_TASK_REVIEW", resourceCulture);
            }
        }

        public static string STR_ALPHABETICAL
        {
            get
            {
                return ResourceManager.GetString("STR_ALPHABETICAL", resourceCulture);
            }
        }

        public static string STR_ALTERNATIVE_LOGO_NAME
        {
            get
            {
                return ResourceManager.GetString("STR_ALTERNATIVE_LOGO_NAME", resourceCulture);
            }
        }

        public static string STR_ALWAYS
        {
            get
            {
                return ResourceManager.GetString("STR_ALWAYS", resourceCulture);
            }
        }

        public static string STR_AM
        {
            get
            {
                return ResourceManager.GetString("STR_AM", resourceCulture);
            }
        }

        public static string STR_AND
        {
            get
            {
                return ResourceManager.GetString("STR_AND", resourceCulture);
            }
        }

        public static string STR_AND_GATEWAY
        {
            get
            {
                return ResourceManager.GetString("STR_AND_GATEWAY", resourceCulture);
            }
        }

        public static string STR_AND_GATEWAY_DESC
        {
            get
            {
                return ResourceManager.GetString("STR_AND_GATEWAY_DESC", resourceCulture);
            }
        }

        public static string STR_AND_OTHERS
        {
            get
            {
                // Each getter yields exactly one entry. A caller may build a phrase out of several
                // entries, such as this one together with STR_AND. The joining, spacing and
                // ordering of the pieces then happen in that caller, because nothing in these
                // properties combines entries.
                return ResourceManager.GetString("STR_AND_OTHERS", resourceCulture);
            }
        }

        public static string STR_ANNOTATION
        {
            get
            {
                return ResourceManager.GetString("STR_ANNOTATION", resourceCulture);
            }
        }

        public static string STR_ANNOTATION_DESC
        {
            get
            {
                // The _DESC entry is a second key beside STR_ANNOTATION and is fetched on its own.
                // The two getters share only the common GetString call. Removing or renaming
                // either key in the resource data affects only the property whose literal names
                // it.
                return ResourceManager.GetString("STR_ANNOTATION_DESC", resourceCulture);
            }
        }

        public static string STR_ANONYMOUS
        {
            get
            {
                return ResourceManager.GetString("STR_ANONYMOUS", resourceCulture);
            }
        }

        public static string STR_ANONYMOUS_SESSION_TIMEOUT_DESCRIPTION
        {
            get
            {
                // Nothing limits the length of the returned text. A long description entry comes
                // back whole, and fitting it into a control is the caller's concern.
                return ResourceManager.GetString("STR_ANONYMOUS_SESSION_TIMEOUT_DESCRIPTION", resourceCulture);
            }
        }

        public static string STR_ANSWERS_NO_GROUPS
        {
            get
            {
                return ResourceManager.GetString("STR_ANSWERS_NO_GROUPS", resourceCulture);
            }
        }

        public static string STR_ANSWERS_NO_GROUPS_SEARCH
        {
            get
            {
                return ResourceManager.GetString("STR_ANSWERS_NO_GROUPS_SEARCH", resourceCulture);
            }
        }

        public static string STR_ANSWERS_SERVICE
        {
            get
            {
                return ResourceManager.GetString("STR_ANSWERS_SERVICE", resourceCulture);
            }
        }

        public static string STR_ANSWERS_SERVICE_PLACEHOLDER
        {
            get
            {
                // Nothing checks or replaces the lookup result: no null test, no empty-text test
                // and no fallback string follow the call. Whatever GetString produces for this key
                // goes straight to the caller. Code that assigns it to a control receives the
                // lookup's outcome as it is.
                return ResourceManager.GetString("STR_ANSWERS_SERVICE_PLACEHOLDER", resourceCulture);
            }
        }

        public static string STR_ANSWERS_SETTINGS
        {
            get
            {
                return ResourceManager.GetString("STR_ANSWERS_SETTINGS", resourceCulture);
            }
        }

        public static string STR_ANY
        {
            get
            {
                return ResourceManager.GetString("STR_ANY", resourceCulture);
            }
        }

        public static string STR_API_ACCESS
        {
            get
            {
                return ResourceManager.GetString("STR_API_ACCESS", resourceCulture);
            }
        }

        public static string STR_APPEND_CHOICES
        {
            get
            {
                return ResourceManager.GetString("STR_APPEND_CHOICES", resourceCulture);
            }
        }

        public static string STR_APPLY
        {
            get
            {
                // The call has no exception handling around it. An exception raised during the
                // lookup passes out of this getter and reaches whatever code read the property.
                return ResourceManager.GetString("STR_APPLY", resourceCulture);
            }
        }

        public static string STR_APPROVAL
        {
            get
            {
                return ResourceManager.GetString("STR_APPROVAL", resourceCulture);
            }
        }

        public static string STR_APPROVAL_EMAIL_USED_AS_SHARED_MAIL
        {
            get
            {
                return ResourceManager.GetString("STR_APPROVAL_EMAIL_USED_AS_SHARED_MAIL", resourceCulture);
            }
        }

        public static string STR_APPROVER
        {
            get
            {
                return ResourceManager.GetString("STR_APPROVER", resourceCulture);
            }
        }

        public static string STR_APPROVERS
        {
            get
            {
                return ResourceManager.GetString("STR_APPROVERS", resourceCulture);
            }
        }

        public static string STR_APRIL
        {
            get
            {
                return ResourceManager.GetString("STR_APRIL", resourceCulture);
            }
        }

        public static string STR_ARCHIVE_AS_PDF
        {
            get
            {
                // Every read repeats the lookup. Code that reads a property once per row of, say,
                // 500 rows makes 500 GetString calls for the same key. Storing the string in a
                // local before the loop cuts that to one call. The cost is that a change to
                // resourceCulture made while the loop runs is not picked up.
                return ResourceManager.GetString("STR_ARCHIVE_AS_PDF", resourceCulture);
            }
        }

        public static string STR_ARCHIVE_AS_TIFF
        {
            get
            {
                return ResourceManager.GetString("STR_ARCHIVE_AS_TIFF", resourceCulture);
            }
        }

        public static string STR_ARE
        {
            get
            {
                return ResourceManager.GetString("STR_ARE", resourceCulture);
            }
        }

        public static string STR_AREA
        {
            get
            {
                return ResourceManager.GetString("STR_AREA", resourceCulture);
            }
        }

        public static string STR_AS_LOOKUP
        {
            get
            {
                return ResourceManager.GetString("STR_AS_LOOKUP", resourceCulture);
            }
        }

        public static string STR_ASCENDING
        {
            get
            {
                return ResourceManager.GetString("STR_ASCENDING", resourceCulture);
            }
        }

        public static string STR_ASSIGN_SIG_TO
        {
            get
            {
                return ResourceManager.GetString("STR_ASSIGN_SIG_TO", resourceCulture);
            }
        }

        public static string STR_ASSIGN_TO
        {
            get
            {
                return ResourceManager.GetString("STR_ASSIGN_TO", resourceCulture);
            }
        }

        public static string STR_ASSIGN_TO_TEAM
        {
            get
            {
                return ResourceManager.GetString("STR_ASSIGN_TO_TEAM", resourceCulture);
            }
        }

        public static string STR_ASSIGN_VALUES_TO_CHOICES
        {
            get
            {
                return ResourceManager.GetString("STR_ASSIGN_VALUES_TO_CHOICES", resourceCulture);
            }
        }

        public static string STR_ASSIGNED
        {
            get
            {
                return ResourceManager.GetString("STR_ASSIGNED", resourceCulture);
            }
        }

        /// <summary>
        /// STR_ASSIGNED_LOWERCASE is a separate key from STR_ASSIGNED, not a transformed copy; the
        /// getter applies no case conversion. Any difference in letter case between the two texts
        /// lives entirely in the stored entries. Editing one does not alter the other.
        /// </summary>
        public static string STR_ASSIGNED_LOWERCASE
        {
            get
            {
                return ResourceManager.GetString("STR_ASSIGNED_LOWERCASE", resourceCulture);
            }
        }

        public static string STR_ASSIGNED_OR_REASSIGNED
        {
            get
            {
                return ResourceManager.GetString("STR_ASSIGNED_OR_REASSIGNED", resourceCulture);
            }
        }

        public static string STR_ASSIGNED_ROUND_ROBIN
        {
            get
            {
                return ResourceManager.GetString("STR_ASSIGNED_ROUND_ROBIN", resourceCulture);
            }
        }

        public static string STR_ASSIGNED_TASKS
        {
            get
            {
                return ResourceManager.GetString("STR_ASSIGNED_TASKS", resourceCulture);
            }
        }

        public static string STR_ASSIGNED_TEAM_SEARCH_PLACEHOLDER
        {
            get
            {
                return ResourceManager.GetString("STR_ASSIGNED_TEAM_SEARCH_PLACEHOLDER", resourceCulture);
            }
        }

        public static string STR_ASSIGNED_TO
        {
            get
            {
                return ResourceManager.GetString("STR_ASSIGNED_TO", resourceCulture);
            }
        }

        public static string STR_ASSIGNED_TO_LABEL
        {
            get
            {
                // Three keys share the STR_ASSIGNED_TO stem: the plain one, this _LABEL one and
                // the _OTHERS one below. Each getter is bound to exactly one literal and takes no
                // arguments. Choosing which of the three to show is the caller's decision; the
                // properties cannot choose among them.
                return ResourceManager.GetString("STR_ASSIGNED_TO_LABEL", resourceCulture);
            }
        }

        public static string STR_ASSIGNED_TO_OTHERS
        {
            get
            {
                return ResourceManager.GetString("STR_ASSIGNED_TO_OTHERS", resourceCulture);
            }
        }

        public static string STR_ASSIGNMENT_OPTIONS
        {
            get
            {
                return ResourceManager.GetString("STR_ASSIGNMENT_OPTIONS", resourceCulture);
            }
        }

        public static string STR_ASSO_ERROR
        {
            get
            {
                return ResourceManager.GetString("STR_ASSO_ERROR", resourceCulture);
            }
        }

        public static string STR_AT_RISK
        {
            get
            {
                return ResourceManager.GetString("STR_AT_RISK", resourceCulture);
            }
        }

        public static string STR_ATTACH_CURRENT
        {
            get
            {
                return ResourceManager.GetString("STR_ATTACH_CURRENT", resourceCulture);
            }
        }

        public static string STR_ATTACH_ERROR_EVT
        {
            get
            {
                return ResourceManager.GetString("STR_ATTACH_ERROR_EVT", resourceCulture);
            }
        }

        public static string STR_ATTACH_ERROR_LOG_IN_EMAIL
        {
            get
            {
                return ResourceManager.GetString("STR_ATTACH_ERROR_LOG_IN_EMAIL", resourceCulture);
            }
        }

        public static string STR_ATTACH_FORM
        {
            get
            {
                return ResourceManager.GetString("STR_ATTACH_FORM", resourceCulture);
            }
        }

        public static string STR_ATTACH_SIGNAL_EVT
        {
            get
            {
                return ResourceManager.GetString("STR_ATTACH_SIGNAL_EVT", resourceCulture);
            }
        }

        public static string STR_ATTACH_TIMER
        {
            get
            {
                return ResourceManager.GetString("STR_ATTACH_TIMER", resourceCulture);
            }
        }

        public static string STR_ATTACHMENT
        {
            get
            {
                return ResourceManager.GetString("STR_ATTACHMENT", resourceCulture);
            }
        }

        public static string STR_ATTACHMENT_FOLDER_ID_LIST
        {
            get
            {
                return ResourceManager.GetString("STR_ATTACHMENT_FOLDER_ID_LIST", resourceCulture);
            }
        }

        public static string STR_ATTACHMENT_ID_LIST
        {
            get
            {
                return ResourceManager.GetString("STR_ATTACHMENT_ID_LIST", resourceCulture);
            }
        }

        public static string STR_ATTACHMENT_LOCATION
        {
            get
            {
                return ResourceManager.GetString("STR_ATTACHMENT_LOCATION", resourceCulture);
            }
        }

        public static string STR_ATTACHMENT_MIGRATION_STATUS
        {
            get
            {
                return ResourceManager.GetString("STR_ATTACHMENT_MIGRATION_STATUS", resourceCulture);
            }
        }

        public static string STR_ATTACHMENT_TABLE
        {
            get
            {
                return ResourceManager.GetString("STR_ATTACHMENT_TABLE", resourceCulture);
            }
        }

        public static string STR_ATTACHMENTS_ALREADY_IN_VOLUME_CANNOT_MIGRATE
        {
            get
            {
                // STR_ATTACHMENT_TABLE sits just above this member because of the same
                // underscore-before-letter order as the ALL and ALLOW entries. STR_ATTACHMENTS_
                // and STR_ATTACHMENT_ differ by one letter, yet they are entirely separate
                // lookups. Confusing them in a literal fetches a different key.
                return ResourceManager.GetString("STR_ATTACHMENTS_ALREADY_IN_VOLUME_CANNOT_MIGRATE", resourceCulture);
            }
        }

        public static string STR_ATTRIBUTE_INOUT_COLLECTION
        {
            get
            {
                return ResourceManager.GetString("STR_ATTRIBUTE_INOUT_COLLECTION", resourceCulture);
            }
        }

        public static string STR_ATTRIBUTE_INOUT_COLLECTION_MULTIPLE
        {
            get
            {
                // The _MULTIPLE entry is looked up independently of
                // STR_ATTRIBUTE_INOUT_COLLECTION. These getters take no count and do no
                // pluralising. Choosing between the two, for instance by a count of 1 versus 3, is
                // done by the caller.
                return ResourceManager.GetString("STR_ATTRIBUTE_INOUT_COLLECTION_MULTIPLE", resourceCulture);
            }
        }

        public static string STR_ATTRIBUTE_REFERENCE_NOTICE
        {
            get
            {
                return ResourceManager.GetString("STR_ATTRIBUTE_REFERENCE_NOTICE", resourceCulture);
            }
        }

        public static string STR_ATTRIBUTE_REFERENCE_NOTICE_LIST_TITLE
        {
            get
            {
                return ResourceManager.GetString("STR_ATTRIBUTE_REFERENCE_NOTICE_LIST_TITLE", resourceCulture);
            }
        }

        public static string STR_ATTRIBUTE_REFERENCE_NOTICE_NONE
        {
            get
            {
                return ResourceManager.GetString("STR_ATTRIBUTE_REFERENCE_NOTICE_NONE", resourceCulture);
            }
        }

        public static string STR_ATTRIBUTE_UPDATE
        {
            get
            {
                return ResourceManager.GetString("STR_ATTRIBUTE_UPDATE", resourceCulture);
            }
        }

        public static string STR_ATTRIBUTES
        {
            get
            {
                return ResourceManager.GetString("STR_ATTRIBUTES", resourceCulture);
            }
        }

        public static string STR_AUDIT_ACCOUNT_ROLE_CHANGE
        {
            get
            {
                // The STR_AUDIT_ prefix groups these keys by name only. There is no enumeration,
                // dictionary or shared helper for the family. Code that needs several audit
                // entries must refer to each property by name. A new audit key needs its own
                // property written in this same shape.
                return ResourceManager.GetString("STR_AUDIT_ACCOUNT_ROLE_CHANGE", resourceCulture);
            }
        }

        public static string STR_AUDIT_ADVANCED_OPTIONS_CHANGE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_ADVANCED_OPTIONS_CHANGE", resourceCulture);
            }
        }

        public static string STR_AUDIT_AUDITING_CHANGE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_AUDITING_CHANGE", resourceCulture);
            }
        }

        public static string STR_AUDIT_BUSINESS_PROCESS_ACCESS_RIGHTS_ADD
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_BUSINESS_PROCESS_ACCESS_RIGHTS_ADD", resourceCulture);
            }
        }

        public static string STR_AUDIT_BUSINESS_PROCESS_ACCESS_RIGHTS_CHANGE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_BUSINESS_PROCESS_ACCESS_RIGHTS_CHANGE", resourceCulture);
            }
        }

        public static string STR_AUDIT_BUSINESS_PROCESS_ACCESS_RIGHTS_REMOVE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_BUSINESS_PROCESS_ACCESS_RIGHTS_REMOVE", resourceCulture);
            }
        }

        public static string STR_AUDIT_BUSINESS_PROCESS_ACCESS_RIGHTS_SETTINGS_CHANGE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_BUSINESS_PROCESS_ACCESS_RIGHTS_SETTINGS_CHANGE", resourceCulture);
            }
        }

        public static string STR_AUDIT_BUSINESS_PROCESS_CHANGE_DIAGRAM
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_BUSINESS_PROCESS_CHANGE_DIAGRAM", resourceCulture);
            }
        }

        public static string STR_AUDIT_BUSINESS_PROCESS_CHANGE_ERROR_MESSAGES
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_BUSINESS_PROCESS_CHANGE_ERROR_MESSAGES", resourceCulture);
            }
        }

        public static string STR_AUDIT_BUSINESS_PROCESS_CHANGE_NAME_AND_DESCRIPTION
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_BUSINESS_PROCESS_CHANGE_NAME_AND_DESCRIPTION", resourceCulture);
            }
        }

        public static string STR_AUDIT_BUSINESS_PROCESS_CHANGE_OPTIONS
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_BUSINESS_PROCESS_CHANGE_OPTIONS", resourceCulture);
            }
        }

        public static string STR_AUDIT_BUSINESS_PROCESS_CHANGE_STATUS
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_BUSINESS_PROCESS_CHANGE_STATUS", resourceCulture);
            }
        }

        public static string STR_AUDIT_BUSINESS_PROCESS_CHANGE_STORAGE_LOCATION
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_BUSINESS_PROCESS_CHANGE_STORAGE_LOCATION", resourceCulture);
            }
        }

        public static string STR_AUDIT_BUSINESS_PROCESS_CHANGE_VARIABLES
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_BUSINESS_PROCESS_CHANGE_VARIABLES", resourceCulture);
            }
        }

        public static string STR_AUDIT_BUSINESS_PROCESS_COPY
        {
            get
            {
                // Each key here is a valid C# identifier made of upper-case letters and
                // underscores. That is what lets the property name repeat the key exactly. A key
                // with characters an identifier cannot hold, such as a space or a hyphen, could
                // not be mirrored this way. It would need a property name that differs from its
                // literal.
                return ResourceManager.GetString("STR_AUDIT_BUSINESS_PROCESS_COPY", resourceCulture);
            }
        }

        public static string STR_AUDIT_BUSINESS_PROCESS_CREATE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_BUSINESS_PROCESS_CREATE", resourceCulture);
            }
        }

        public static string STR_AUDIT_BUSINESS_PROCESS_DELETE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_BUSINESS_PROCESS_DELETE", resourceCulture);
            }
        }

        public static string STR_AUDIT_BUSINESS_PROCESS_DOWNLOAD
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_BUSINESS_PROCESS_DOWNLOAD", resourceCulture);
            }
        }

        public static string STR_AUDIT_BUSINESS_PROCESS_DOWNLOAD_DIAGRAM
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_BUSINESS_PROCESS_DOWNLOAD_DIAGRAM", resourceCulture);
            }
        }

        public static string STR_AUDIT_BUSINESS_PROCESS_DOWNLOAD_ERROR_MESSAGES
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_BUSINESS_PROCESS_DOWNLOAD_ERROR_MESSAGES", resourceCulture);
            }
        }

        public static string STR_AUDIT_BUSINESS_PROCESS_SOLUTION_TEMPLATE_CREATE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_BUSINESS_PROCESS_SOLUTION_TEMPLATE_CREATE", resourceCulture);
            }
        }

        public static string STR_AUDIT_BUSINESS_PROCESS_UPLOAD
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_BUSINESS_PROCESS_UPLOAD", resourceCulture);
            }
        }

        public static string STR_AUDIT_CUSTOM_REPORT_CHANGE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_CUSTOM_REPORT_CHANGE", resourceCulture);
            }
        }

        public static string STR_AUDIT_CUSTOM_REPORT_COPY
        {
            get
            {
                // Reading a property has no effect beyond the lookup itself. Nothing is recorded
                // or counted here, so reading an audit-named entry does not by itself log
                // anything.
                return ResourceManager.GetString("STR_AUDIT_CUSTOM_REPORT_COPY", resourceCulture);
            }
        }

        public static string STR_AUDIT_CUSTOM_REPORT_CREATE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_CUSTOM_REPORT_CREATE", resourceCulture);
            }
        }

        public static string STR_AUDIT_CUSTOM_REPORT_DELETE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_CUSTOM_REPORT_DELETE", resourceCulture);
            }
        }

        public static string STR_AUDIT_CUSTOM_REPORT_DOWNLOAD
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_CUSTOM_REPORT_DOWNLOAD", resourceCulture);
            }
        }

        public static string STR_AUDIT_CUSTOM_REPORT_DRILLDOWN_DOWNLOAD
        {
            get
            {
                // The getters take no culture parameter. The only culture input passed to the
                // lookup is the shared resourceCulture value. A caller cannot request one specific
                // culture through these properties without changing that shared value, and that
                // change would affect every other reader too.
                return ResourceManager.GetString("STR_AUDIT_CUSTOM_REPORT_DRILLDOWN_DOWNLOAD", resourceCulture);
            }
        }

        public static string STR_AUDIT_CUSTOM_REPORT_DRILLDOWN_VIEW
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_CUSTOM_REPORT_DRILLDOWN_VIEW", resourceCulture);
            }
        }

        public static string STR_AUDIT_CUSTOM_REPORT_VIEW
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_CUSTOM_REPORT_VIEW", resourceCulture);
            }
        }

        public static string STR_AUDIT_CUSTOM_THEME_ADD
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_CUSTOM_THEME_ADD", resourceCulture);
            }
        }

        public static string STR_AUDIT_CUSTOM_THEME_DELETE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_CUSTOM_THEME_DELETE", resourceCulture);
            }
        }

        public static string STR_AUDIT_CUSTOM_THEME_OVERWRITE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_CUSTOM_THEME_OVERWRITE", resourceCulture);
            }
        }

        public static string STR_AUDIT_DATA_MAINTENANCE_SETTINGS_CHANGE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_DATA_MAINTENANCE_SETTINGS_CHANGE", resourceCulture);
            }
        }

        public static string STR_AUDIT_DATA_SOURCE_ACCESS_RIGHTS_ADD
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_DATA_SOURCE_ACCESS_RIGHTS_ADD", resourceCulture);
            }
        }

        public static string STR_AUDIT_DATA_SOURCE_ACCESS_RIGHTS_REMOVE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_DATA_SOURCE_ACCESS_RIGHTS_REMOVE", resourceCulture);
            }
        }

        public static string STR_AUDIT_DATA_SOURCE_CHANGE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_DATA_SOURCE_CHANGE", resourceCulture);
            }
        }

        public static string STR_AUDIT_DATA_SOURCE_CREATE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_DATA_SOURCE_CREATE", resourceCulture);
            }
        }

        public static string STR_AUDIT_DATA_SOURCE_DELETE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_DATA_SOURCE_DELETE", resourceCulture);
            }
        }

        public static string STR_AUDIT_DATA_SOURCE_PROCESSES_ADD_OR_REMOVE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_DATA_SOURCE_PROCESSES_ADD_OR_REMOVE", resourceCulture);
            }
        }

        public static string STR_AUDIT_DATABASE_UPDATE
        {
            get
            {
                // The STR_AUDIT_DATA_SOURCE_ keys sort before this one because of the underscore
                // ordering, even though DATABASE begins with the same four letters. A text search
                // for DATA_ will not find this key, while a search for DATA finds both groups.
                return ResourceManager.GetString("STR_AUDIT_DATABASE_UPDATE", resourceCulture);
            }
        }

        public static string STR_AUDIT_DIAGNOSTICS_SETTINGS_CHANGE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_DIAGNOSTICS_SETTINGS_CHANGE", resourceCulture);
            }
        }

        public static string STR_AUDIT_DRAFT_DELETE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_DRAFT_DELETE", resourceCulture);
            }
        }

        public static string STR_AUDIT_DRAFT_SAVE
        {
            get
            {
                // The getter keeps no state of its own. Reads made from several threads at once
                // share only the ResourceManager and resourceCulture members. How those two behave
                // under concurrent use decides how concurrent reads of these properties behave.
                return ResourceManager.GetString("STR_AUDIT_DRAFT_SAVE", resourceCulture);
            }
        }

        public static string STR_AUDIT_DRAFT_UPDATE_EMAIL
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_DRAFT_UPDATE_EMAIL", resourceCulture);
            }
        }

        public static string STR_AUDIT_DRAFT_VIEW_DETAIL
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_DRAFT_VIEW_DETAIL", resourceCulture);
            }
        }

        public static string STR_AUDIT_DRAFT_VIEW_LIST
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_DRAFT_VIEW_LIST", resourceCulture);
            }
        }

        public static string STR_AUDIT_EMAIL_SETTINGS_CHANGE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_EMAIL_SETTINGS_CHANGE", resourceCulture);
            }
        }

        public static string STR_AUDIT_EMAIL_TEMPLATES_CHANGE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_EMAIL_TEMPLATES_CHANGE", resourceCulture);
            }
        }

        public static string STR_AUDIT_EVENTS
        {
            get
            {
                // Unlike the keys around it, STR_AUDIT_EVENTS has no action word after the prefix,
                // but the code treats it the same way. It is fetched by the same single call with
                // its exact literal. Its position among the audit keys means nothing to the
                // lookup.
                return ResourceManager.GetString("STR_AUDIT_EVENTS", resourceCulture);
            }
        }

        public static string STR_AUDIT_FORM_CHANGE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_FORM_CHANGE", resourceCulture);
            }
        }

        public static string STR_AUDIT_FORM_CONVERT
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_FORM_CONVERT", resourceCulture);
            }
        }

        public static string STR_AUDIT_FORM_COPY
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_FORM_COPY", resourceCulture);
            }
        }

        public static string STR_AUDIT_FORM_CREATE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_FORM_CREATE", resourceCulture);
            }
        }

        public static string STR_AUDIT_FORM_DELETE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_FORM_DELETE", resourceCulture);
            }
        }

        public static string STR_AUDIT_FORMS_SERVER_SETTINGS_CHANGE
        {
            get
            {
                // STR_AUDIT_FORM_ and STR_AUDIT_FORMS_ differ by a single letter. The literal is
                // passed unchanged, so mixing them up when adding or editing a key would look up a
                // different key rather than cause a compile error. Check such edits against the
                // resource data.
                return ResourceManager.GetString("STR_AUDIT_FORMS_SERVER_SETTINGS_CHANGE", resourceCulture);
            }
        }

        public static string STR_AUDIT_INSIGHTS_REPORT_INSTANCES_DOWNLOAD
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_INSIGHTS_REPORT_INSTANCES_DOWNLOAD", resourceCulture);
            }
        }

        public static string STR_AUDIT_INSIGHTS_REPORT_INSTANCES_VIEW
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_INSIGHTS_REPORT_INSTANCES_VIEW", resourceCulture);
            }
        }

        public static string STR_AUDIT_INSIGHTS_REPORT_TASKS_DOWNLOAD
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_INSIGHTS_REPORT_TASKS_DOWNLOAD", resourceCulture);
            }
        }

        public static string STR_AUDIT_INSIGHTS_REPORT_TASKS_VIEW
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_INSIGHTS_REPORT_TASKS_VIEW", resourceCulture);
            }
        }

        public static string STR_AUDIT_INSIGHTS_REPORT_VIEW
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_INSIGHTS_REPORT_VIEW", resourceCulture);
            }
        }

        public static string STR_AUDIT_INSTANCE_DELETE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_INSTANCE_DELETE", resourceCulture);
            }
        }

        public static string STR_AUDIT_INSTANCE_DOWNLOAD_LIST
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_INSTANCE_DOWNLOAD_LIST", resourceCulture);
            }
        }

        public static string STR_AUDIT_INSTANCE_INTERRUPT_STEP
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_INSTANCE_INTERRUPT_STEP", resourceCulture);
            }
        }

        public static string STR_AUDIT_INSTANCE_RESTART_STEP
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_INSTANCE_RESTART_STEP", resourceCulture);
            }
        }

        public static string STR_AUDIT_INSTANCE_RETRY_STEP
        {
            get
            {
                // The four step keys here (interrupt, restart, retry and skip) are separate
                // entries with separate getters. Nothing here maps an action to a key. A caller
                // that picks one of them from some action value has to map that value to the right
                // property itself.
                return ResourceManager.GetString("STR_AUDIT_INSTANCE_RETRY_STEP", resourceCulture);
            }
        }

        public static string STR_AUDIT_INSTANCE_SKIP_STEP
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_INSTANCE_SKIP_STEP", resourceCulture);
            }
        }

        public static string STR_AUDIT_INSTANCE_START
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_INSTANCE_START", resourceCulture);
            }
        }

        public static string STR_AUDIT_INSTANCE_STOP
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_INSTANCE_STOP", resourceCulture);
            }
        }

        public static string STR_AUDIT_INSTANCE_UPDATE_VARIABLE_VALUE
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_INSTANCE_UPDATE_VARIABLE_VALUE", resourceCulture);
            }
        }

        public static string STR_AUDIT_INSTANCE_VIEW_DETAIL
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_INSTANCE_VIEW_DETAIL", resourceCulture);
            }
        }

        /// <summary>
        /// A property added after this one follows the same template: a static getter whose literal
        /// equals its name. It also needs a matching entry in the resource data for each culture
        /// expected to show it. Until that entry exists, the property still compiles and runs, and
        /// returns whatever GetString yields for a key it cannot find.
        /// </summary>
        public static string STR_AUDIT_INSTANCE_VIEW_LIST
        {
            get
            {
                return ResourceManager.GetString("STR_AUDIT_INSTANCE_VIEW_LIST", resourceCulture);
            }
        }
    }
}
