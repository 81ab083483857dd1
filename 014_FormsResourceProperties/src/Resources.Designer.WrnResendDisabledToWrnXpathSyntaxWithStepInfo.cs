/*
 * Exposes a set of named warning texts as static read-only string properties of the Resources
 * class. Each getter does the same thing: it passes a literal key, spelled exactly like the
 * property's own name, to ResourceManager.GetString together with resourceCulture, and returns the
 * result. Nothing is cached in these getters, so every read performs a new lookup against whatever
 * culture resourceCulture holds at that moment. The properties share no state except those two
 * class members and can be read in any order.
 */
namespace FormsResource.Properties {
    public partial class Resources {

        public static string WRN_RESEND_DISABLED {
            get {
                // The key is a plain string literal, so renaming the property does not change the
                // lookup. The key and the resource entry must be changed together, or the getter
                // will stop finding its text.
                return ResourceManager.GetString("WRN_RESEND_DISABLED", resourceCulture);
            }
        }

        public static string WRN_RESET_REPO_PROFILE_CREDENTIAL {
            get {
                // This lookup and the one below share the WRN_RESET_REPO_PROFILE_ prefix, but
                // GetString matches whole names. CREDENTIAL and SELECTION are therefore separate
                // entries, and neither falls back to the other.
                return ResourceManager.GetString("WRN_RESET_REPO_PROFILE_CREDENTIAL", resourceCulture);
            }
        }

        public static string WRN_RESET_REPO_PROFILE_SELECTION {
            get {
                return ResourceManager.GetString("WRN_RESET_REPO_PROFILE_SELECTION", resourceCulture);
            }
        }
        
        public static string WRN_RESPONSIVENESS_TURNED_OFF {
            get {
                return ResourceManager.GetString("WRN_RESPONSIVENESS_TURNED_OFF", resourceCulture);
            }
        }
        
        public static string WRN_RESPONSIVENESS_WITH_CUSTOM_CSS {
            get {
                return ResourceManager.GetString("WRN_RESPONSIVENESS_WITH_CUSTOM_CSS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _2 suffix makes this a separate key from WRN_RESPONSIVENESS_WITH_CUSTOM_CSS. Reading
        /// one property never returns the other's text, even when only one of the two entries
        /// exists.
        /// </summary>
        public static string WRN_RESPONSIVENESS_WITH_CUSTOM_CSS_2 {
            get {
                return ResourceManager.GetString("WRN_RESPONSIVENESS_WITH_CUSTOM_CSS_2", resourceCulture);
            }
        }
        
        public static string WRN_RETRY_TIMER_WARNING {
            get {
                return ResourceManager.GetString("WRN_RETRY_TIMER_WARNING", resourceCulture);
            }
        }
        
        public static string WRN_RULES_SAME_FIELD_USED_FOR_TARGET_AND_CRITERIA {
            get {
                // The returned text comes straight from the resource set. This getter does no
                // formatting or substitution, so any placeholders in the stored text stay unfilled
                // until the caller formats them.
                return ResourceManager.GetString("WRN_RULES_SAME_FIELD_USED_FOR_TARGET_AND_CRITERIA", resourceCulture);
            }
        }
        
        public static string WRN_RULES_SAME_TARGET_DIFF_VALIDATION_USED {
            get {
                return ResourceManager.GetString("WRN_RULES_SAME_TARGET_DIFF_VALIDATION_USED", resourceCulture);
            }
        }
        
        public static string WRN_RULES_SAME_TARGET_USED {
            get {
                return ResourceManager.GetString("WRN_RULES_SAME_TARGET_USED", resourceCulture);
            }
        }
        
        public static string WRN_RUNNING_INSTANCES {
            get {
                return ResourceManager.GetString("WRN_RUNNING_INSTANCES", resourceCulture);
            }
        }
        
        public static string WRN_SAME_GROUP_SID {
            get {
                return ResourceManager.GetString("WRN_SAME_GROUP_SID", resourceCulture);
            }
        }
        
        public static string WRN_SAME_USER_FULLNAME {
            get {
                return ResourceManager.GetString("WRN_SAME_USER_FULLNAME", resourceCulture);
            }
        }
        
        public static string WRN_SAME_USER_SID {
            get {
                return ResourceManager.GetString("WRN_SAME_USER_SID", resourceCulture);
            }
        }
        
        public static string WRN_SAVE_FAILED {
            get {
                // Reading this property twice, for example once to log and once to display,
                // performs two GetString calls with "WRN_SAVE_FAILED". If resourceCulture changes
                // between the reads, the two results can differ.
                return ResourceManager.GetString("WRN_SAVE_FAILED", resourceCulture);
            }
        }
        
        public static string WRN_SCHEDULE_REPEAT_MONTHLY_ON_LAST_DAY {
            get {
                return ResourceManager.GetString("WRN_SCHEDULE_REPEAT_MONTHLY_ON_LAST_DAY", resourceCulture);
            }
        }
        
        public static string WRN_SCHEDULE_REPEAT_YEARLY_ON_LEAP_DAY {
            get {
                return ResourceManager.GetString("WRN_SCHEDULE_REPEAT_YEARLY_ON_LEAP_DAY", resourceCulture);
            }
        }
        
        public static string WRN_SCHEDULE_REPORT_INVALID_EMAIL_RECIPIENTS_FOR_URL {
            get {
                // With System.Resources.ResourceManager, a name missing from the resource set and
                // its fallback cultures gives a null return rather than an exception. Callers that
                // concatenate or display this value should allow for null.
                return ResourceManager.GetString("WRN_SCHEDULE_REPORT_INVALID_EMAIL_RECIPIENTS_FOR_URL", resourceCulture);
            }
        }

        public static string WRN_SKIP_GATEWAY_WARNING {
            get {
                return ResourceManager.GetString("WRN_SKIP_GATEWAY_WARNING", resourceCulture);
            }
        }
        
        public static string WRN_SOMELOOKUPRULESNOTCOPIED {
            get {
                return ResourceManager.GetString("WRN_SOMELOOKUPRULESNOTCOPIED", resourceCulture);
            }
        }
        
        public static string WRN_SPLIT_OLD_REPORTS {
            get {
                return ResourceManager.GetString("WRN_SPLIT_OLD_REPORTS", resourceCulture);
            }
        }
        
        public static string WRN_SWITCH_FROM_VOLUME_TO_DATABASE_NOT_ALLOWED {
            get {
                return ResourceManager.GetString("WRN_SWITCH_FROM_VOLUME_TO_DATABASE_NOT_ALLOWED", resourceCulture);
            }
        }
        
        public static string WRN_SYNC_USER_ERROR {
            get {
                return ResourceManager.GetString("WRN_SYNC_USER_ERROR", resourceCulture);
            }
        }
        
        public static string WRN_TASK_BUSINESS_PROCESS_UNPUBLISHED {
            get {
                return ResourceManager.GetString("WRN_TASK_BUSINESS_PROCESS_UNPUBLISHED", resourceCulture);
            }
        }
        
        public static string WRN_TEAM_FILTER_INVALID_ROLE {
            get {
                return ResourceManager.GetString("WRN_TEAM_FILTER_INVALID_ROLE", resourceCulture);
            }
        }
        
        public static string WRN_TEAM_FILTER_RULE_NO_CANDIDATES {
            get {
                return ResourceManager.GetString("WRN_TEAM_FILTER_RULE_NO_CANDIDATES", resourceCulture);
            }
        }
        
        public static string WRN_TIMEZONE {
            get {
                // WRN_TIMEZONE, WRN_TIMEZONE_IGNORE and WRN_TIMEZONE_UPDATE are three independent
                // keys. A lookup for "WRN_TIMEZONE" matches only that exact name, not the longer
                // ones that begin with it.
                return ResourceManager.GetString("WRN_TIMEZONE", resourceCulture);
            }
        }
        
        public static string WRN_TIMEZONE_IGNORE {
            get {
                return ResourceManager.GetString("WRN_TIMEZONE_IGNORE", resourceCulture);
            }
        }
        
        public static string WRN_TIMEZONE_UPDATE {
            get {
                return ResourceManager.GetString("WRN_TIMEZONE_UPDATE", resourceCulture);
            }
        }
        
        public static string WRN_UNUSED_VARIABLES {
            get {
                return ResourceManager.GetString("WRN_UNUSED_VARIABLES", resourceCulture);
            }
        }
        
        public static string WRN_UPDATE_LANDING_NO_PROC {
            get {
                return ResourceManager.GetString("WRN_UPDATE_LANDING_NO_PROC", resourceCulture);
            }
        }
        
        public static string WRN_VALIDATION_PASSED {
            get {
                // The name carries the WRN_ prefix like the rest, but the getter treats it the
                // same as every other entry. Only the stored text decides what a reader sees.
                return ResourceManager.GetString("WRN_VALIDATION_PASSED", resourceCulture);
            }
        }
        
        public static string WRN_VAR_DATA_MAINTENANCE_SETTING_NOT_UPDATED {
            get {
                return ResourceManager.GetString("WRN_VAR_DATA_MAINTENANCE_SETTING_NOT_UPDATED", resourceCulture);
            }
        }
        
        public static string WRN_VARIABLE_TYPE_CHANGED {
            get {
                return ResourceManager.GetString("WRN_VARIABLE_TYPE_CHANGED", resourceCulture);
            }
        }
        
        public static string WRN_WARNINGS_IN_STR {
            get {
                // Like each getter here, this runs the lookup on every access. Hold the result in
                // a local when it is used several times in one operation and a single culture is
                // wanted throughout.
                return ResourceManager.GetString("WRN_WARNINGS_IN_STR", resourceCulture);
            }
        }
        
        public static string WRN_XPATH_SYNTAX_WITH_FIELD_INFO {
            get {
                return ResourceManager.GetString("WRN_XPATH_SYNTAX_WITH_FIELD_INFO", resourceCulture);
            }
        }
        
        public static string WRN_XPATH_SYNTAX_WITH_STEP_INFO {
            get {
                // This is the last property in the sequence, and it follows the same rule as the
                // others: the property name and the key literal are identical. A new entry added
                // here must keep that match for its lookup to succeed.
                return ResourceManager.GetString("WRN_XPATH_SYNTAX_WITH_STEP_INFO", resourceCulture);
            }
        }
    }
}
