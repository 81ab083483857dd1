/*
 * Exposes localized text entries as static, read-only string properties of the partial Resources
 * class, one property per resource key. Each getter passes its own key literal and the class's
 * resourceCulture member to ResourceManager.GetString and returns the result directly. None of the
 * properties store or cache anything. Every read is a new lookup, so the value of resourceCulture
 * at that moment decides which culture's text comes back. Any property can be read at any time,
 * provided ResourceManager and resourceCulture are usable, and no call order between properties is
 * needed.
 */
namespace FormsResource.Properties {
    public partial class Resources {
        
        /// <summary>
        /// The literal must match the stored entry name character for character, including the
        /// single letters split by underscores. A literal written as
        /// STR_AUDIT_LDAP_SERVER_PROFILE_CONFIGURE would name a different entry, and this getter
        /// would no longer read the intended text.
        /// </summary>
        public static string STR_AUDIT_L_D_A_P_SERVER_PROFILE_CONFIGURE {
            get {
                return ResourceManager.GetString("STR_AUDIT_L_D_A_P_SERVER_PROFILE_CONFIGURE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Configure and delete are two separate lookups. Neither key is built from the other, so
        /// an audit message for a new action on the same object needs its own key and its own
        /// property.
        /// </summary>
        public static string STR_AUDIT_L_D_A_P_SERVER_PROFILE_DELETE {
            get {
                return ResourceManager.GetString("STR_AUDIT_L_D_A_P_SERVER_PROFILE_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property name and the key literal are independent. Renaming the property through a
        /// refactor leaves the literal, and therefore the lookup, unchanged. Editing only the
        /// literal changes which entry is read while callers keep the same property name.
        /// </summary>
        public static string STR_AUDIT_LANDING_FILTER_COPY {
            get {
                return ResourceManager.GetString("STR_AUDIT_LANDING_FILTER_COPY", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_LANDING_FILTER_CREATE {
            get {
                return ResourceManager.GetString("STR_AUDIT_LANDING_FILTER_CREATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Copy, create, delete and modify each resolve to their own entry. A caller that picks the
        /// wrong sibling gets that sibling's text, and the compiler cannot catch it because all
        /// four return plain strings.
        /// </summary>
        public static string STR_AUDIT_LANDING_FILTER_DELETE {
            get {
                return ResourceManager.GetString("STR_AUDIT_LANDING_FILTER_DELETE", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_LANDING_FILTER_MODIFY {
            get {
                return ResourceManager.GetString("STR_AUDIT_LANDING_FILTER_MODIFY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is passed exactly as written. Where a property sits among its neighbours has no
        /// effect on the lookup, because each getter runs on its own and the order of properties in
        /// the class never changes what a key returns.
        /// </summary>
        public static string STR_AUDIT_OBNEVIO_SETTINGS_CHANGE {
            get {
                return ResourceManager.GetString("STR_AUDIT_OBNEVIO_SETTINGS_CHANGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Because resourceCulture is read on every access, two reads of this property can return
        /// text for different cultures if that member changes between them. A caller that saved the
        /// first result keeps the old text.
        /// </summary>
        public static string STR_AUDIT_LFDS_PARTICIPANT_MIGRATE {
            get {
                return ResourceManager.GetString("STR_AUDIT_LFDS_PARTICIPANT_MIGRATE", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_NAMED_USER_DELETE {
            get {
                return ResourceManager.GetString("STR_AUDIT_NAMED_USER_DELETE", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_NOTIFICATION_SERVICE_SETTINGS_CHANGE {
            get {
                return ResourceManager.GetString("STR_AUDIT_NOTIFICATION_SERVICE_SETTINGS_CHANGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// One key covers both adding and removing. The getter takes no argument and does not
        /// choose between the two cases, so every caller receives the same string whichever action
        /// happened.
        /// </summary>
        public static string STR_AUDIT_OFFLINE_LOOKUP_TABLES_ADD_OR_REMOVE {
            get {
                return ResourceManager.GetString("STR_AUDIT_OFFLINE_LOOKUP_TABLES_ADD_OR_REMOVE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Add and delete for participants are separate keys. Reading one never falls back to the
        /// other, since GetString is called with just this single literal.
        /// </summary>
        public static string STR_AUDIT_PARTICIPANT_ADD {
            get {
                return ResourceManager.GetString("STR_AUDIT_PARTICIPANT_ADD", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_PARTICIPANT_DELETE {
            get {
                return ResourceManager.GetString("STR_AUDIT_PARTICIPANT_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only a getter is declared, so assigning to this property does not compile. Changing the
        /// displayed text means changing the resource entry, not this code.
        /// </summary>
        public static string STR_AUDIT_PARTICIPANT_LICENSE_CHANGE {
            get {
                return ResourceManager.GetString("STR_AUDIT_PARTICIPANT_LICENSE_CHANGE", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_PARTICIPANT_SETTINGS_CHANGE {
            get {
                return ResourceManager.GetString("STR_AUDIT_PARTICIPANT_SETTINGS_CHANGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Add, change and delete for payment gateways form three independent lookups. No code here
        /// composes a key from an object name and an action, so each combination must exist as its
        /// own literal.
        /// </summary>
        public static string STR_AUDIT_PAYMENT_GATEWAY_ADD {
            get {
                return ResourceManager.GetString("STR_AUDIT_PAYMENT_GATEWAY_ADD", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_PAYMENT_GATEWAY_CHANGE {
            get {
                return ResourceManager.GetString("STR_AUDIT_PAYMENT_GATEWAY_CHANGE", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_PAYMENT_GATEWAY_DELETE {
            get {
                return ResourceManager.GetString("STR_AUDIT_PAYMENT_GATEWAY_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The whole long literal goes to GetString unchanged. The shorter REPORT_ACCESS_RIGHTS_ADD
        /// key below shares the same ending but is a different entry, because the lookup matches
        /// the full key and not a suffix.
        /// </summary>
        public static string STR_AUDIT_PROCESS_OVERVIEW_REPORT_ACCESS_RIGHTS_ADD {
            get {
                return ResourceManager.GetString("STR_AUDIT_PROCESS_OVERVIEW_REPORT_ACCESS_RIGHTS_ADD", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_PROCESS_OVERVIEW_REPORT_ACCESS_RIGHTS_REMOVE {
            get {
                return ResourceManager.GetString("STR_AUDIT_PROCESS_OVERVIEW_REPORT_ACCESS_RIGHTS_REMOVE", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_PROCESS_OVERVIEW_REPORT_DOWNLOAD {
            get {
                return ResourceManager.GetString("STR_AUDIT_PROCESS_OVERVIEW_REPORT_DOWNLOAD", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is distinct from the process overview variant above and from the snapshot and
        /// volume access rights keys further down. Swapping one for another still compiles and
        /// returns a string, just the wrong one.
        /// </summary>
        public static string STR_AUDIT_REPORT_ACCESS_RIGHTS_ADD {
            get {
                return ResourceManager.GetString("STR_AUDIT_REPORT_ACCESS_RIGHTS_ADD", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_REPORT_ACCESS_RIGHTS_REMOVE {
            get {
                return ResourceManager.GetString("STR_AUDIT_REPORT_ACCESS_RIGHTS_REMOVE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Change, create and delete for report schedules are read individually. Each access
        /// repeats the lookup, so nothing ties the three results to the same culture unless
        /// resourceCulture stays unchanged between the reads.
        /// </summary>
        public static string STR_AUDIT_REPORT_SCHEDULE_CHANGE {
            get {
                return ResourceManager.GetString("STR_AUDIT_REPORT_SCHEDULE_CHANGE", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_REPORT_SCHEDULE_CREATE {
            get {
                return ResourceManager.GetString("STR_AUDIT_REPORT_SCHEDULE_CREATE", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_REPORT_SCHEDULE_DELETE {
            get {
                return ResourceManager.GetString("STR_AUDIT_REPORT_SCHEDULE_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        /// SNAPSHOTS here is plural and sits inside a REPORT_SCHEDULE key, while the
        /// SNAPSHOT_ACCESS_RIGHTS keys further down are singular and stand alone. They are
        /// unrelated entries, and neither getter falls back to the other.
        /// </summary>
        public static string STR_AUDIT_REPORT_SCHEDULE_SNAPSHOTS_ACCESS_RIGHTS_ADD {
            get {
                return ResourceManager.GetString("STR_AUDIT_REPORT_SCHEDULE_SNAPSHOTS_ACCESS_RIGHTS_ADD", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_REPORT_SCHEDULE_SNAPSHOTS_ACCESS_RIGHTS_REMOVE {
            get {
                return ResourceManager.GetString("STR_AUDIT_REPORT_SCHEDULE_SNAPSHOTS_ACCESS_RIGHTS_REMOVE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Repository profile access rights have add and remove keys of their own. They are not
        /// shared with the report, snapshot or volume access rights entries, even where the wording
        /// of the names matches.
        /// </summary>
        public static string STR_AUDIT_REPOSITORY_PROFILE_ACCESS_RIGHTS_ADD {
            get {
                return ResourceManager.GetString("STR_AUDIT_REPOSITORY_PROFILE_ACCESS_RIGHTS_ADD", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_REPOSITORY_PROFILE_ACCESS_RIGHTS_REMOVE {
            get {
                return ResourceManager.GetString("STR_AUDIT_REPOSITORY_PROFILE_ACCESS_RIGHTS_REMOVE", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_REPOSITORY_PROFILE_CHANGE {
            get {
                return ResourceManager.GetString("STR_AUDIT_REPOSITORY_PROFILE_CHANGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Create, change and delete for repository profiles are separate keys, alongside the two
        /// access rights keys and the processes key. That makes six distinct lookups for one kind
        /// of object.
        /// </summary>
        public static string STR_AUDIT_REPOSITORY_PROFILE_CREATE {
            get {
                return ResourceManager.GetString("STR_AUDIT_REPOSITORY_PROFILE_CREATE", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_REPOSITORY_PROFILE_DELETE {
            get {
                return ResourceManager.GetString("STR_AUDIT_REPOSITORY_PROFILE_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the lookup tables key, this single entry serves both adding and removing processes.
        /// The getter has no parameter that could select between the two.
        /// </summary>
        public static string STR_AUDIT_REPOSITORY_PROFILE_PROCESSES_ADD_OR_REMOVE {
            get {
                return ResourceManager.GetString("STR_AUDIT_REPOSITORY_PROFILE_PROCESSES_ADD_OR_REMOVE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Login and logout are read through two unrelated lookups. Both pass the same
        /// resourceCulture, so at any given moment they resolve against the same culture.
        /// </summary>
        public static string STR_AUDIT_SESSION_LOGIN {
            get {
                return ResourceManager.GetString("STR_AUDIT_SESSION_LOGIN", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_SESSION_LOGOUT {
            get {
                return ResourceManager.GetString("STR_AUDIT_SESSION_LOGOUT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is passed verbatim. Any wording about the setting belongs to the resource entry,
        /// and this code only retrieves it.
        /// </summary>
        public static string STR_AUDIT_SINGLE_CLICK_RECAPTCHA_SETTINGS_CHANGE {
            get {
                return ResourceManager.GetString("STR_AUDIT_SINGLE_CLICK_RECAPTCHA_SETTINGS_CHANGE", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_SNAPSHOT_ACCESS_RIGHTS_ADD {
            get {
                return ResourceManager.GetString("STR_AUDIT_SNAPSHOT_ACCESS_RIGHTS_ADD", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_SNAPSHOT_ACCESS_RIGHTS_REMOVE {
            get {
                return ResourceManager.GetString("STR_AUDIT_SNAPSHOT_ACCESS_RIGHTS_REMOVE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Snapshots have five action keys here: create, delete, download, rename and view. Each is
        /// its own literal, and adding a sixth action means adding both a key and a property.
        /// </summary>
        public static string STR_AUDIT_SNAPSHOT_CREATE {
            get {
                return ResourceManager.GetString("STR_AUDIT_SNAPSHOT_CREATE", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_SNAPSHOT_DELETE {
            get {
                return ResourceManager.GetString("STR_AUDIT_SNAPSHOT_DELETE", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_SNAPSHOT_DOWNLOAD {
            get {
                return ResourceManager.GetString("STR_AUDIT_SNAPSHOT_DOWNLOAD", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_SNAPSHOT_RENAME {
            get {
                return ResourceManager.GetString("STR_AUDIT_SNAPSHOT_RENAME", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_SNAPSHOT_VIEW {
            get {
                return ResourceManager.GetString("STR_AUDIT_SNAPSHOT_VIEW", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and STR_AUDIT_USERS_MANUAL_TRIGGER_SYNCHRONIZE below are different entries even
        /// though both name a synchronize trigger. The lookup compares the whole key, so word order
        /// matters.
        /// </summary>
        public static string STR_AUDIT_SYNCHRONIZE_GROUP_MEMBERS_TRIGGER {
            get {
                return ResourceManager.GetString("STR_AUDIT_SYNCHRONIZE_GROUP_MEMBERS_TRIGGER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The task keys for complete, download list, edit due date, edit priority, reassign, view
        /// detail and view list are seven independent lookups. A caller must pick the one for the
        /// action it records.
        /// </summary>
        public static string STR_AUDIT_TASK_COMPLETE {
            get {
                return ResourceManager.GetString("STR_AUDIT_TASK_COMPLETE", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_TASK_DOWNLOAD_LIST {
            get {
                return ResourceManager.GetString("STR_AUDIT_TASK_DOWNLOAD_LIST", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_TASK_EDIT_DUE_DATE {
            get {
                return ResourceManager.GetString("STR_AUDIT_TASK_EDIT_DUE_DATE", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_TASK_EDIT_PRIORITY {
            get {
                return ResourceManager.GetString("STR_AUDIT_TASK_EDIT_PRIORITY", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reassign is read the same way as every other entry: a fresh GetString call with the
        /// current resourceCulture and no caching between reads.
        /// </summary>
        public static string STR_AUDIT_TASK_REASSIGN {
            get {
                return ResourceManager.GetString("STR_AUDIT_TASK_REASSIGN", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_TASK_VIEW_DETAIL {
            get {
                return ResourceManager.GetString("STR_AUDIT_TASK_VIEW_DETAIL", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_TASK_VIEW_LIST {
            get {
                return ResourceManager.GetString("STR_AUDIT_TASK_VIEW_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        /// Team create, delete, export and import sit alongside separate member, options and role
        /// keys. No lookup here is derived from another, so every team message is its own entry.
        /// </summary>
        public static string STR_AUDIT_TEAM_CREATE {
            get {
                return ResourceManager.GetString("STR_AUDIT_TEAM_CREATE", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_TEAM_DELETE {
            get {
                return ResourceManager.GetString("STR_AUDIT_TEAM_DELETE", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_TEAM_EXPORT {
            get {
                return ResourceManager.GetString("STR_AUDIT_TEAM_EXPORT", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_TEAM_IMPORT {
            get {
                return ResourceManager.GetString("STR_AUDIT_TEAM_IMPORT", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_TEAM_MEMBER_ADD {
            get {
                return ResourceManager.GetString("STR_AUDIT_TEAM_MEMBER_ADD", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_TEAM_MEMBER_REMOVE {
            get {
                return ResourceManager.GetString("STR_AUDIT_TEAM_MEMBER_REMOVE", resourceCulture);
            }
        }
        
        /// <summary>
        /// MEMBER_ROLES_MODIFY is distinct from the TEAM_ROLE_ADD, CHANGE and DELETE keys below.
        /// One reads a member's roles message and the others read role-definition messages, each
        /// through its own literal.
        /// </summary>
        public static string STR_AUDIT_TEAM_MEMBER_ROLES_MODIFY {
            get {
                return ResourceManager.GetString("STR_AUDIT_TEAM_MEMBER_ROLES_MODIFY", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_TEAM_OPTIONS_CHANGE {
            get {
                return ResourceManager.GetString("STR_AUDIT_TEAM_OPTIONS_CHANGE", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_TEAM_ROLE_ADD {
            get {
                return ResourceManager.GetString("STR_AUDIT_TEAM_ROLE_ADD", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_TEAM_ROLE_CHANGE {
            get {
                return ResourceManager.GetString("STR_AUDIT_TEAM_ROLE_CHANGE", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_TEAM_ROLE_DELETE {
            get {
                return ResourceManager.GetString("STR_AUDIT_TEAM_ROLE_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The long key is passed whole, with no trimming or splitting. Shortening the literal
        /// would point the getter at a different, possibly absent, entry.
        /// </summary>
        public static string STR_AUDIT_TEMP_LOG_PATH_DOES_NOT_EXIST_OR_FORMS_NO_PERMISSION {
            get {
                return ResourceManager.GetString("STR_AUDIT_TEMP_LOG_PATH_DOES_NOT_EXIST_OR_FORMS_NO_PERMISSION", resourceCulture);
            }
        }
        
        /// <summary>
        /// Theme image add and delete are paired keys with no shared lookup. Each getter returns
        /// only its own entry.
        /// </summary>
        public static string STR_AUDIT_THEME_IMAGE_ADD {
            get {
                return ResourceManager.GetString("STR_AUDIT_THEME_IMAGE_ADD", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_THEME_IMAGE_DELETE {
            get {
                return ResourceManager.GetString("STR_AUDIT_THEME_IMAGE_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The TIP ending changes nothing in the code. Tips are fetched exactly like labels and
        /// audit messages, and any difference lies only in the stored text.
        /// </summary>
        public static string STR_AUDIT_TRAIL_ADVANCED_AUDITING_TIP {
            get {
                return ResourceManager.GetString("STR_AUDIT_TRAIL_ADVANCED_AUDITING_TIP", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter applies no validation or connection logic. It returns whatever text the
        /// entry holds for the current resourceCulture.
        /// </summary>
        public static string STR_AUDIT_TRAIL_CONNECT_INVALID {
            get {
                return ResourceManager.GetString("STR_AUDIT_TRAIL_CONNECT_INVALID", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_AUDIT_TRAIL_SERVER is matched as a whole key. It does not return the
        /// CONNECT_INVALID, SOURCE_DELETED or TLS_TIP entries that share its prefix.
        /// </summary>
        public static string STR_AUDIT_TRAIL_SERVER {
            get {
                return ResourceManager.GetString("STR_AUDIT_TRAIL_SERVER", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_TRAIL_SOURCE_DELETED {
            get {
                return ResourceManager.GetString("STR_AUDIT_TRAIL_SOURCE_DELETED", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_TRAIL_TLS_TIP {
            get {
                return ResourceManager.GetString("STR_AUDIT_TRAIL_TLS_TIP", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_USER_AUTHENTICATION_SETTINGS_CHANGE {
            get {
                return ResourceManager.GetString("STR_AUDIT_USER_AUTHENTICATION_SETTINGS_CHANGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Compare with STR_AUDIT_SYNCHRONIZE_GROUP_MEMBERS_TRIGGER above. Both keys mention
        /// synchronizing and triggering, but they are different literals, so they read different
        /// entries.
        /// </summary>
        public static string STR_AUDIT_USERS_MANUAL_TRIGGER_SYNCHRONIZE {
            get {
                return ResourceManager.GetString("STR_AUDIT_USERS_MANUAL_TRIGGER_SYNCHRONIZE", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_VARIABLE_DATA_MAINTENANCE_SETTINGS_CHANGE {
            get {
                return ResourceManager.GetString("STR_AUDIT_VARIABLE_DATA_MAINTENANCE_SETTINGS_CHANGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Variable delete and rename are two lookups, separate from
        /// STR_AUDIT_VARIABLE_DATA_MAINTENANCE_SETTINGS_CHANGE just above them despite the shared
        /// prefix.
        /// </summary>
        public static string STR_AUDIT_VARIABLE_DELETE {
            get {
                return ResourceManager.GetString("STR_AUDIT_VARIABLE_DELETE", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_VARIABLE_RENAME {
            get {
                return ResourceManager.GetString("STR_AUDIT_VARIABLE_RENAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Volume access rights add and remove follow the same paired pattern as the report,
        /// snapshot and repository profile keys. They are still separate entries from all of those.
        /// </summary>
        public static string STR_AUDIT_VOLUME_ACCESS_RIGHTS_ADD {
            get {
                return ResourceManager.GetString("STR_AUDIT_VOLUME_ACCESS_RIGHTS_ADD", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_VOLUME_ACCESS_RIGHTS_REMOVE {
            get {
                return ResourceManager.GetString("STR_AUDIT_VOLUME_ACCESS_RIGHTS_REMOVE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Volume add, change and delete complete the volume keys, five in all together with the
        /// two access rights keys.
        /// </summary>
        public static string STR_AUDIT_VOLUME_ADD {
            get {
                return ResourceManager.GetString("STR_AUDIT_VOLUME_ADD", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_VOLUME_CHANGE {
            get {
                return ResourceManager.GetString("STR_AUDIT_VOLUME_CHANGE", resourceCulture);
            }
        }
        
        public static string STR_AUDIT_VOLUME_DELETE {
            get {
                return ResourceManager.GetString("STR_AUDIT_VOLUME_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Matching is exact, not by prefix. Reading STR_AUDITING never returns
        /// STR_AUDITING_DESCRIPTION or any STR_AUDIT_ entry, even though those keys begin with
        /// similar letters.
        /// </summary>
        public static string STR_AUDITING {
            get {
                return ResourceManager.GetString("STR_AUDITING", resourceCulture);
            }
        }
        
        public static string STR_AUDITING_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_AUDITING_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The month name comes from the resource entry, not from any date formatting API. It
        /// follows resourceCulture through GetString like every other property here.
        /// </summary>
        public static string STR_AUGUST {
            get {
                return ResourceManager.GetString("STR_AUGUST", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_AUTHEN_ keys are separate from STR_AUTHENTICATE_STR and STR_AUTHENTICATION
        /// further down. The shared letters at the start have no effect on the lookup.
        /// </summary>
        public static string STR_AUTHEN_DELETE_ACCESSID {
            get {
                return ResourceManager.GetString("STR_AUTHEN_DELETE_ACCESSID", resourceCulture);
            }
        }
        
        public static string STR_AUTHEN_DELETE_FAIL {
            get {
                return ResourceManager.GetString("STR_AUTHEN_DELETE_FAIL", resourceCulture);
            }
        }
        
        public static string STR_AUTHEN_GET_ACCESSID_FAIL {
            get {
                return ResourceManager.GetString("STR_AUTHEN_GET_ACCESSID_FAIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reminder and reach limit are two entries. No code here checks a limit or chooses between
        /// them, so the caller decides which one applies.
        /// </summary>
        public static string STR_AUTHEN_LIMIT_REMINDER {
            get {
                return ResourceManager.GetString("STR_AUTHEN_LIMIT_REMINDER", resourceCulture);
            }
        }
        
        public static string STR_AUTHEN_MANAGE {
            get {
                return ResourceManager.GetString("STR_AUTHEN_MANAGE", resourceCulture);
            }
        }
        
        public static string STR_AUTHEN_REACH_LIMIT {
            get {
                return ResourceManager.GetString("STR_AUTHEN_REACH_LIMIT", resourceCulture);
            }
        }
        
        public static string STR_AUTHEN_UPDATE_FAIL {
            get {
                return ResourceManager.GetString("STR_AUTHEN_UPDATE_FAIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The trailing STR in the key is part of the literal, so it must stay in for the lookup to
        /// find this entry.
        /// </summary>
        public static string STR_AUTHENTICATE_STR {
            get {
                return ResourceManager.GetString("STR_AUTHENTICATE_STR", resourceCulture);
            }
        }
        
        public static string STR_AUTHENTICATION {
            get {
                return ResourceManager.GetString("STR_AUTHENTICATION", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter here, it returns the raw stored text. No formatting, trimming or
        /// concatenation is applied before returning.
        /// </summary>
        public static string STR_AUTHENTICATION_REQUIRED {
            get {
                return ResourceManager.GetString("STR_AUTHENTICATION_REQUIRED", resourceCulture);
            }
        }
        
        public static string STR_AUTHORIZATION_SUCCEEDED {
            get {
                return ResourceManager.GetString("STR_AUTHORIZATION_SUCCEEDED", resourceCulture);
            }
        }
        
        public static string STR_AUTHORIZE {
            get {
                return ResourceManager.GetString("STR_AUTHORIZE", resourceCulture);
            }
        }
        
        /// <summary>
        /// No composite formatting happens here. If the stored text contains placeholders, they
        /// reach the caller unchanged, and the caller must fill them with string.Format or similar.
        /// </summary>
        public static string STR_AUTHORIZE_FAILED_BECAUSE {
            get {
                return ResourceManager.GetString("STR_AUTHORIZE_FAILED_BECAUSE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The account key and its SANDBOX variant are two separate entries. Reading one never
        /// yields the other, so a caller must pick the property that matches the account kind it
        /// shows.
        /// </summary>
        public static string STR_AUTHORIZEDONET_ACCOUNT {
            get {
                return ResourceManager.GetString("STR_AUTHORIZEDONET_ACCOUNT", resourceCulture);
            }
        }
        
        public static string STR_AUTHORIZEDONET_ACCOUNT_SANDBOX {
            get {
                return ResourceManager.GetString("STR_AUTHORIZEDONET_ACCOUNT_SANDBOX", resourceCulture);
            }
        }
        
        public static string STR_AUTHORIZING {
            get {
                return ResourceManager.GetString("STR_AUTHORIZING", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_AUTO is its own entry. It is not a prefix lookup covering the STR_AUTO_ keys that
        /// follow it.
        /// </summary>
        public static string STR_AUTO {
            get {
                return ResourceManager.GetString("STR_AUTO", resourceCulture);
            }
        }
        
        public static string STR_AUTO_FILL {
            get {
                return ResourceManager.GetString("STR_AUTO_FILL", resourceCulture);
            }
        }
        
        public static string STR_AUTO_GET_LIC {
            get {
                return ResourceManager.GetString("STR_AUTO_GET_LIC", resourceCulture);
            }
        }
        
        public static string STR_AUTO_OFFLINE {
            get {
                return ResourceManager.GetString("STR_AUTO_OFFLINE", resourceCulture);
            }
        }
        
        public static string STR_AUTO_POPULATE_USER_OR_GROUP {
            get {
                return ResourceManager.GetString("STR_AUTO_POPULATE_USER_OR_GROUP", resourceCulture);
            }
        }
        
        public static string STR_AUTO_REPORTING {
            get {
                return ResourceManager.GetString("STR_AUTO_REPORTING", resourceCulture);
            }
        }
        
        /// <summary>
        /// The retry description and its EXCLUDE_WORKFLOW variant are separate entries. Choosing
        /// between them is up to the caller, since both getters take no input.
        /// </summary>
        public static string STR_AUTO_RETRY_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_AUTO_RETRY_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_AUTO_RETRY_EXCLUDE_WORKFLOW_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_AUTO_RETRY_EXCLUDE_WORKFLOW_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_AUTOLOAD_NEXT_FORM {
            get {
                return ResourceManager.GetString("STR_AUTOLOAD_NEXT_FORM", resourceCulture);
            }
        }
        
        /// <summary>
        /// Body and title are read through two lookups, so a dialog that shows both makes two
        /// GetString calls. Both use resourceCulture as it is at the moment of each call.
        /// </summary>
        public static string STR_AUTOSIGNOUT_BODY {
            get {
                return ResourceManager.GetString("STR_AUTOSIGNOUT_BODY", resourceCulture);
            }
        }
        
        public static string STR_AUTOSIGNOUT_TITLE {
            get {
                return ResourceManager.GetString("STR_AUTOSIGNOUT_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_AVAILABLE is matched exactly. The many STR_AVAILABLE_ keys below are separate
        /// entries and are never returned by this getter.
        /// </summary>
        public static string STR_AVAILABLE {
            get {
                return ResourceManager.GetString("STR_AVAILABLE", resourceCulture);
            }
        }
        
        public static string STR_AVAILABLE_PROCESSES {
            get {
                return ResourceManager.GetString("STR_AVAILABLE_PROCESSES", resourceCulture);
            }
        }
        
        public static string STR_AVAILABLE_SEARCH_PLACEHOLDER {
            get {
                return ResourceManager.GetString("STR_AVAILABLE_SEARCH_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string STR_AVAILABLE_SIG {
            get {
                return ResourceManager.GetString("STR_AVAILABLE_SIG", resourceCulture);
            }
        }
        
        /// <summary>
        /// Singular and plural are distinct keys. Reading STR_AVAILABLE_TASK returns only that
        /// entry, never STR_AVAILABLE_TASKS, and nothing here chooses a form based on a count.
        /// </summary>
        public static string STR_AVAILABLE_TASK {
            get {
                return ResourceManager.GetString("STR_AVAILABLE_TASK", resourceCulture);
            }
        }
        
        public static string STR_AVAILABLE_TASKS {
            get {
                return ResourceManager.GetString("STR_AVAILABLE_TASKS", resourceCulture);
            }
        }
        
        public static string STR_AVAILABLE_TEAM_SEARCH_PLACEHOLDER {
            get {
                return ResourceManager.GetString("STR_AVAILABLE_TEAM_SEARCH_PLACEHOLDER", resourceCulture);
            }
        }
        
        public static string STR_AVAILABLE_TO {
            get {
                return ResourceManager.GetString("STR_AVAILABLE_TO", resourceCulture);
            }
        }
        
        /// <summary>
        /// AVERAGE and AVG spellings are different keys. STR_AVERAGE_TASK_CYCLE_TIME and
        /// STR_AVG_CYCLE_TIME, for example, read unrelated entries.
        /// </summary>
        public static string STR_AVERAGE {
            get {
                return ResourceManager.GetString("STR_AVERAGE", resourceCulture);
            }
        }
        
        public static string STR_AVERAGE_INSTANCE_CYCLE_TIME {
            get {
                return ResourceManager.GetString("STR_AVERAGE_INSTANCE_CYCLE_TIME", resourceCulture);
            }
        }
        
        public static string STR_AVERAGE_STAGE_CYCLE_TIME {
            get {
                return ResourceManager.GetString("STR_AVERAGE_STAGE_CYCLE_TIME", resourceCulture);
            }
        }
        
        public static string STR_AVERAGE_TASK_CYCLE_TIME {
            get {
                return ResourceManager.GetString("STR_AVERAGE_TASK_CYCLE_TIME", resourceCulture);
            }
        }
        
        public static string STR_AVG_COMPLETION_TIME {
            get {
                return ResourceManager.GetString("STR_AVG_COMPLETION_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The NC suffix makes this a separate entry from STR_AVG_COMPLETION_TIME. The getter
        /// treats it no differently from any other key.
        /// </summary>
        public static string STR_AVG_COMPLETION_TIME_NC {
            get {
                return ResourceManager.GetString("STR_AVG_COMPLETION_TIME_NC", resourceCulture);
            }
        }
        
        public static string STR_AVG_CYCLE_TIME {
            get {
                return ResourceManager.GetString("STR_AVG_CYCLE_TIME", resourceCulture);
            }
        }
        
        public static string STR_AVG_DURATION {
            get {
                return ResourceManager.GetString("STR_AVG_DURATION", resourceCulture);
            }
        }
        
        /// <summary>
        /// NO_MINS names a separate entry from STR_AVG_DURATION. No duration is computed or
        /// formatted here, and only the stored text is returned.
        /// </summary>
        public static string STR_AVG_DURATION_NO_MINS {
            get {
                return ResourceManager.GetString("STR_AVG_DURATION_NO_MINS", resourceCulture);
            }
        }
        
        public static string STR_AWAITING_ACTIONS {
            get {
                return ResourceManager.GetString("STR_AWAITING_ACTIONS", resourceCulture);
            }
        }
        
        public static string STR_BACK_TO_UPLOADED_PROCESSES {
            get {
                return ResourceManager.GetString("STR_BACK_TO_UPLOADED_PROCESSES", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is looked up as written. No validation logic runs in this getter, whatever the
        /// name suggests.
        /// </summary>
        public static string STR_BACKEND_VALIDATION {
            get {
                return ResourceManager.GetString("STR_BACKEND_VALIDATION", resourceCulture);
            }
        }
        
        public static string STR_BACKGROUND {
            get {
                return ResourceManager.GetString("STR_BACKGROUND", resourceCulture);
            }
        }
        
        public static string STR_BAR {
            get {
                return ResourceManager.GetString("STR_BAR", resourceCulture);
            }
        }
        
        public static string STR_BASED_ON_VARIABLE {
            get {
                return ResourceManager.GetString("STR_BASED_ON_VARIABLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_BASIC, STR_BASIC_AUTHEN_HEADLINE, STR_BASIC_AUTHENTICATION and STR_BASIC_USER are
        /// four exact-match keys. None falls back to another when read.
        /// </summary>
        public static string STR_BASIC {
            get {
                return ResourceManager.GetString("STR_BASIC", resourceCulture);
            }
        }
        
        public static string STR_BASIC_AUTHEN_HEADLINE {
            get {
                return ResourceManager.GetString("STR_BASIC_AUTHEN_HEADLINE", resourceCulture);
            }
        }
        
        public static string STR_BASIC_AUTHENTICATION {
            get {
                return ResourceManager.GetString("STR_BASIC_AUTHENTICATION", resourceCulture);
            }
        }
        
        public static string STR_BASIC_USER {
            get {
                return ResourceManager.GetString("STR_BASIC_USER", resourceCulture);
            }
        }
        
        public static string STR_BEEN_SUSPENDED {
            get {
                return ResourceManager.GetString("STR_BEEN_SUSPENDED", resourceCulture);
            }
        }
        
        /// <summary>
        /// BEFORE and BEFORE_OR_ON are distinct entries. No comparison logic lives here; the
        /// getters only supply text.
        /// </summary>
        public static string STR_BEFORE {
            get {
                return ResourceManager.GetString("STR_BEFORE", resourceCulture);
            }
        }
        
        public static string STR_BEFORE_OR_ON {
            get {
                return ResourceManager.GetString("STR_BEFORE_OR_ON", resourceCulture);
            }
        }
        
        public static string STR_BEGINNING_OF_REPORT {
            get {
                return ResourceManager.GetString("STR_BEGINNING_OF_REPORT", resourceCulture);
            }
        }
        
        public static string STR_BELOW {
            get {
                return ResourceManager.GetString("STR_BELOW", resourceCulture);
            }
        }
        
        public static string STR_BILLING_INFO {
            get {
                return ResourceManager.GetString("STR_BILLING_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        /// These two keys differ only by the word OR and read separate entries. The compiler cannot
        /// tell them apart by type, so callers must use the exact property they mean.
        /// </summary>
        public static string STR_BLACK_OR_WHITELIST_TABLES {
            get {
                return ResourceManager.GetString("STR_BLACK_OR_WHITELIST_TABLES", resourceCulture);
            }
        }
        
        public static string STR_BLACK_WHITELIST_TABLES {
            get {
                return ResourceManager.GetString("STR_BLACK_WHITELIST_TABLES", resourceCulture);
            }
        }
        
        /// <summary>
        /// The content of this entry is whatever the resource data holds for the current culture.
        /// The code imposes no particular value on it.
        /// </summary>
        public static string STR_BLANK {
            get {
                return ResourceManager.GetString("STR_BLANK", resourceCulture);
            }
        }
        
        public static string STR_BLANK_BP_DESC {
            get {
                return ResourceManager.GetString("STR_BLANK_BP_DESC", resourceCulture);
            }
        }
        
        public static string STR_BLANK_DATA_SOURCE {
            get {
                return ResourceManager.GetString("STR_BLANK_DATA_SOURCE", resourceCulture);
            }
        }
        
        public static string STR_BLANK_SOURCE_OBJECT {
            get {
                return ResourceManager.GetString("STR_BLANK_SOURCE_OBJECT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key spelling TABLESPNAME is used as it stands, and the lookup depends on matching it
        /// exactly.
        /// </summary>
        public static string STR_BLANK_TABLESPNAME {
            get {
                return ResourceManager.GetString("STR_BLANK_TABLESPNAME", resourceCulture);
            }
        }
        
        public static string STR_BLUR {
            get {
                return ResourceManager.GetString("STR_BLUR", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_BODY and STR_BODY_TEXT are separate entries. They also differ from
        /// STR_AUTOSIGNOUT_BODY above, because the lookup compares full keys.
        /// </summary>
        public static string STR_BODY {
            get {
                return ResourceManager.GetString("STR_BODY", resourceCulture);
            }
        }
        
        public static string STR_BODY_TEXT {
            get {
                return ResourceManager.GetString("STR_BODY_TEXT", resourceCulture);
            }
        }
        
        public static string STR_BOLD {
            get {
                return ResourceManager.GetString("STR_BOLD", resourceCulture);
            }
        }
        
        public static string STR_BORDER {
            get {
                return ResourceManager.GetString("STR_BORDER", resourceCulture);
            }
        }
        
        public static string STR_BOTTOM {
            get {
                return ResourceManager.GetString("STR_BOTTOM", resourceCulture);
            }
        }
        
        /// <summary>
        /// The error key and its DESC variant are two lookups. A view that shows both reads each
        /// property separately.
        /// </summary>
        public static string STR_BOUNDARY_ERROR {
            get {
                return ResourceManager.GetString("STR_BOUNDARY_ERROR", resourceCulture);
            }
        }
        
        public static string STR_BOUNDARY_ERROR_DESC {
            get {
                return ResourceManager.GetString("STR_BOUNDARY_ERROR_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// This entry follows the same single-lookup pattern as every property before it: key
        /// literal plus resourceCulture, handed to GetString, with the result returned directly.
        /// </summary>
        public static string STR_BOUNDARY_EVENT_OPTIONS {
            get {
                return ResourceManager.GetString("STR_BOUNDARY_EVENT_OPTIONS", resourceCulture);
            }
        }
    }
}
