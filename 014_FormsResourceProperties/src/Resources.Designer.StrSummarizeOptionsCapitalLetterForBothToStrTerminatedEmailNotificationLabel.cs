namespace FormsResource.Properties {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to for both;.
        /// </summary>
        public static string STR_SUMMARIZE_OPTIONS_CAPITAL_LETTER_FOR_BOTH {
            get {
                return ResourceManager.GetString("STR_SUMMARIZE_OPTIONS_CAPITAL_LETTER_FOR_BOTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summarize reporting.
        /// </summary>
        public static string STR_SUMMARIZE_REPORTING {
            get {
                return ResourceManager.GetString("STR_SUMMARIZE_REPORTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summarized.
        /// </summary>
        public static string STR_SUMMARIZED {
            get {
                return ResourceManager.GetString("STR_SUMMARIZED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summarized area chart.
        /// </summary>
        public static string STR_SUMMARIZED_AREA_CHART {
            get {
                return ResourceManager.GetString("STR_SUMMARIZED_AREA_CHART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summarized bar chart.
        /// </summary>
        public static string STR_SUMMARIZED_BAR_CHART {
            get {
                return ResourceManager.GetString("STR_SUMMARIZED_BAR_CHART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summarized axis.
        /// </summary>
        public static string STR_SUMMARIZED_CHART_AXIS {
            get {
                return ResourceManager.GetString("STR_SUMMARIZED_CHART_AXIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summarized chart region.
        /// </summary>
        public static string STR_SUMMARIZED_CHART_REGION {
            get {
                return ResourceManager.GetString("STR_SUMMARIZED_CHART_REGION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summarized column chart.
        /// </summary>
        public static string STR_SUMMARIZED_COLUMN_CHART {
            get {
                return ResourceManager.GetString("STR_SUMMARIZED_COLUMN_CHART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summarized data column.
        /// </summary>
        public static string STR_SUMMARIZED_DATA_SET {
            get {
                return ResourceManager.GetString("STR_SUMMARIZED_DATA_SET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summarized funnel chart.
        /// </summary>
        public static string STR_SUMMARIZED_FUNNEL_CHART {
            get {
                return ResourceManager.GetString("STR_SUMMARIZED_FUNNEL_CHART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summarized line chart.
        /// </summary>
        public static string STR_SUMMARIZED_LINE_CHART {
            get {
                return ResourceManager.GetString("STR_SUMMARIZED_LINE_CHART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summarized pie chart.
        /// </summary>
        public static string STR_SUMMARIZED_PIE_CHART {
            get {
                return ResourceManager.GetString("STR_SUMMARIZED_PIE_CHART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summarized table.
        /// </summary>
        public static string STR_SUMMARIZED_TABLE {
            get {
                return ResourceManager.GetString("STR_SUMMARIZED_TABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summarized type.
        /// </summary>
        public static string STR_SUMMARIZED_TYPE {
            get {
                return ResourceManager.GetString("STR_SUMMARIZED_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summary.
        /// </summary>
        public static string STR_SUMMARY {
            get {
                return ResourceManager.GetString("STR_SUMMARY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summary Details.
        /// </summary>
        public static string STR_SUMMARY_DETAILS {
            get {
                return ResourceManager.GetString("STR_SUMMARY_DETAILS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Instances Closed.
        /// </summary>
        public static string STR_SUMMARY_INSTANCES_CLOSED {
            get {
                return ResourceManager.GetString("STR_SUMMARY_INSTANCES_CLOSED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Instances Opened.
        /// </summary>
        public static string STR_SUMMARY_INSTANCES_OPENED {
            get {
                return ResourceManager.GetString("STR_SUMMARY_INSTANCES_OPENED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Instances Pending.
        /// </summary>
        public static string STR_SUMMARY_INSTANCES_PENDING {
            get {
                return ResourceManager.GetString("STR_SUMMARY_INSTANCES_PENDING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks Closed.
        /// </summary>
        public static string STR_SUMMARY_TASKS_CLOSED {
            get {
                return ResourceManager.GetString("STR_SUMMARY_TASKS_CLOSED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks Opened.
        /// </summary>
        public static string STR_SUMMARY_TASKS_OPENED {
            get {
                return ResourceManager.GetString("STR_SUMMARY_TASKS_OPENED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sunday.
        /// </summary>
        public static string STR_SUNDAY {
            get {
                return ResourceManager.GetString("STR_SUNDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oops, something went wrong. Kindly {0} the process again or kindly contact your system administrator if problem persists..
        /// </summary>
        public static string STR_SUSPEND_WITH_ERROR {
            get {
                return ResourceManager.GetString("STR_SUSPEND_WITH_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suspended.
        /// </summary>
        public static string STR_SUSPENDED_EMAIL_NOTIFICATION_LABEL {
            get {
                return ResourceManager.GetString("STR_SUSPENDED_EMAIL_NOTIFICATION_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suspended Instances.
        /// </summary>
        public static string STR_SUSPENDED_INSTANCES {
            get {
                return ResourceManager.GetString("STR_SUSPENDED_INSTANCES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suspended In-App Notification.
        /// </summary>
        public static string STR_SUSPENDED_NOTIFICATION {
            get {
                return ResourceManager.GetString("STR_SUSPENDED_NOTIFICATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suspended Task.
        /// </summary>
        public static string STR_SUSPENDED_TASK {
            get {
                return ResourceManager.GetString("STR_SUSPENDED_TASK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suspended Tasks.
        /// </summary>
        public static string STR_SUSPENDED_TASKS {
            get {
                return ResourceManager.GetString("STR_SUSPENDED_TASKS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suspended User Task.
        /// </summary>
        public static string STR_SUSPENDED_USER_TASK {
            get {
                return ResourceManager.GetString("STR_SUSPENDED_USER_TASK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suspended User Tasks.
        /// </summary>
        public static string STR_SUSPENDED_USER_TASKS {
            get {
                return ResourceManager.GetString("STR_SUSPENDED_USER_TASKS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit process suspension notification.
        /// </summary>
        public static string STR_SUSPENSION_NOTI_EDIT {
            get {
                return ResourceManager.GetString("STR_SUSPENSION_NOTI_EDIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This name already exists. Please choose another name..
        /// </summary>
        public static string STR_SWIMMINGLANE_NAME_DUPLICATE_ERROR {
            get {
                return ResourceManager.GetString("STR_SWIMMINGLANE_NAME_DUPLICATE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch Volume Path.
        /// </summary>
        public static string STR_SWITCH_VOLUME_PATH {
            get {
                return ResourceManager.GetString("STR_SWITCH_VOLUME_PATH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This is a volume path where you have moved the .Net, Java and Mendix Modeler type controls to reference. It is currently not in use. If you would like to switch volume path please contact your system administrator..
        /// </summary>
        public static string STR_SWITCH_VOLUME_PATH_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_SWITCH_VOLUME_PATH_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you are ready to sync your user directory?.
        /// </summary>
        public static string STR_SYNC_ACCOUNTS_CONFIRM {
            get {
                return ResourceManager.GetString("STR_SYNC_ACCOUNTS_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All user groups synced successfully..
        /// </summary>
        public static string STR_SYNC_ALL_GROUP {
            get {
                return ResourceManager.GetString("STR_SYNC_ALL_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User synchornization process is already in progress..
        /// </summary>
        public static string STR_SYNC_ALREADY_RUNNING {
            get {
                return ResourceManager.GetString("STR_SYNC_ALREADY_RUNNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Similar to Saved List and Parameters, you can create and save your user synchronization settings. When launching a process that requires user synchornization, you can load the settings to use in that process..
        /// </summary>
        public static string STR_SYNC_DESC {
            get {
                return ResourceManager.GetString("STR_SYNC_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to notify users when accounts will expire? (For example, &quot;so-and-so&quot; account is expiring in 30 days. Update the password.).
        /// </summary>
        public static string STR_SYNC_EXPIRE_DESC {
            get {
                return ResourceManager.GetString("STR_SYNC_EXPIRE_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable Expiry Notification.
        /// </summary>
        public static string STR_SYNC_EXPIRE_LABEL {
            get {
                return ResourceManager.GetString("STR_SYNC_EXPIRE_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Synchronize User Directory.
        /// </summary>
        public static string STR_SYNC_LABEL {
            get {
                return ResourceManager.GetString("STR_SYNC_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SYNC Settings.
        /// </summary>
        public static string STR_SYNC_SETTINGS {
            get {
                return ResourceManager.GetString("STR_SYNC_SETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} synced successfully..
        /// </summary>
        public static string STR_SYNC_SINGLE_GROUP {
            get {
                return ResourceManager.GetString("STR_SYNC_SINGLE_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select directories that are synchronizable..
        /// </summary>
        public static string STR_SYNC_TYPE_DESC {
            get {
                return ResourceManager.GetString("STR_SYNC_TYPE_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Synchronization.
        /// </summary>
        public static string STR_SYNC_USERS {
            get {
                return ResourceManager.GetString("STR_SYNC_USERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Synchronizing users may take a while. Do you want to proceed?.
        /// </summary>
        public static string STR_SYNCHING_USERS {
            get {
                return ResourceManager.GetString("STR_SYNCHING_USERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syncing....
        /// </summary>
        public static string STR_SYNCING_DOTS {
            get {
                return ResourceManager.GetString("STR_SYNCING_DOTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System.
        /// </summary>
        public static string STR_SYSTEM {
            get {
                return ResourceManager.GetString("STR_SYSTEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Attributes.
        /// </summary>
        public static string STR_SYSTEM_ATTRIBUTES {
            get {
                return ResourceManager.GetString("STR_SYSTEM_ATTRIBUTES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Error.
        /// </summary>
        public static string STR_SYSTEM_ERROR {
            get {
                return ResourceManager.GetString("STR_SYSTEM_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Repository Profiles.
        /// </summary>
        public static string STR_SYSTEM_REPOSITORY_PROFILES {
            get {
                return ResourceManager.GetString("STR_SYSTEM_REPOSITORY_PROFILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Security.
        /// </summary>
        public static string STR_SYSTEM_SECURITY {
            get {
                return ResourceManager.GetString("STR_SYSTEM_SECURITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Settings.
        /// </summary>
        public static string STR_SYSTEM_SETTINGS {
            get {
                return ResourceManager.GetString("STR_SYSTEM_SETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Variables.
        /// </summary>
        public static string STR_SYSTEM_VARIABLES {
            get {
                return ResourceManager.GetString("STR_SYSTEM_VARIABLES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Assign.
        /// </summary>
        public static string STR_TAB_ASSIGN {
            get {
                return ResourceManager.GetString("STR_TAB_ASSIGN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Outflows.
        /// </summary>
        public static string STR_TAB_OUTFLOWS {
            get {
                return ResourceManager.GetString("STR_TAB_OUTFLOWS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reorder.
        /// </summary>
        public static string STR_TAB_REORDER {
            get {
                return ResourceManager.GetString("STR_TAB_REORDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select.
        /// </summary>
        public static string STR_TAB_SELECT {
            get {
                return ResourceManager.GetString("STR_TAB_SELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Reminders.
        /// </summary>
        public static string STR_TAB_TASK_REMINDERS {
            get {
                return ResourceManager.GetString("STR_TAB_TASK_REMINDERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table.
        /// </summary>
        public static string STR_TABLE {
            get {
                return ResourceManager.GetString("STR_TABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table Column Configuration.
        /// </summary>
        public static string STR_TABLE_COLUMN_CONFIGURE {
            get {
                return ResourceManager.GetString("STR_TABLE_COLUMN_CONFIGURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto-suggest.
        /// </summary>
        public static string STR_TABLE_LOOKUP_AUTO_SUGGEST {
            get {
                return ResourceManager.GetString("STR_TABLE_LOOKUP_AUTO_SUGGEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dropdown.
        /// </summary>
        public static string STR_TABLE_LOOKUP_DROPDOWN {
            get {
                return ResourceManager.GetString("STR_TABLE_LOOKUP_DROPDOWN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add new column.
        /// </summary>
        public static string STR_TABLE_LOOKUP_NEW_COLUMN {
            get {
                return ResourceManager.GetString("STR_TABLE_LOOKUP_NEW_COLUMN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add new rows.
        /// </summary>
        public static string STR_TABLE_LOOKUP_NEW_ROWS {
            get {
                return ResourceManager.GetString("STR_TABLE_LOOKUP_NEW_ROWS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table View.
        /// </summary>
        public static string STR_TABLEVIEW {
            get {
                return ResourceManager.GetString("STR_TABLEVIEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target Action.
        /// </summary>
        public static string STR_TARGET_ACTION {
            get {
                return ResourceManager.GetString("STR_TARGET_ACTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target Field.
        /// </summary>
        public static string STR_TARGET_FIELD {
            get {
                return ResourceManager.GetString("STR_TARGET_FIELD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task.
        /// </summary>
        public static string STR_TASK {
            get {
                return ResourceManager.GetString("STR_TASK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Assigned.
        /// </summary>
        public static string STR_TASK_ASSIGNED {
            get {
                return ResourceManager.GetString("STR_TASK_ASSIGNED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Assigned To.
        /// </summary>
        public static string STR_TASK_ASSIGNED_TO {
            get {
                return ResourceManager.GetString("STR_TASK_ASSIGNED_TO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Retried.
        /// </summary>
        public static string STR_TASK_BEING_RETRIED {
            get {
                return ResourceManager.GetString("STR_TASK_BEING_RETRIED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have been assigned with a {0} task and it has been retried. Kindly refresh your inbox to execute the latest execution of the task..
        /// </summary>
        public static string STR_TASK_BEING_RETRIED_LONG {
            get {
                return ResourceManager.GetString("STR_TASK_BEING_RETRIED_LONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Skipped.
        /// </summary>
        public static string STR_TASK_BEING_SKIPPED {
            get {
                return ResourceManager.GetString("STR_TASK_BEING_SKIPPED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Being Started by another Thread.
        /// </summary>
        public static string STR_TASK_BEING_STARTED_BY_ANOTHER_THREAD {
            get {
                return ResourceManager.GetString("STR_TASK_BEING_STARTED_BY_ANOTHER_THREAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks Claimed.
        /// </summary>
        public static string STR_TASK_CLAIM_SUCCESS {
            get {
                return ResourceManager.GetString("STR_TASK_CLAIM_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Claimed By.
        /// </summary>
        public static string STR_TASK_CLAIMED_BY {
            get {
                return ResourceManager.GetString("STR_TASK_CLAIMED_BY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Completed.
        /// </summary>
        public static string STR_TASK_COMPLETED {
            get {
                return ResourceManager.GetString("STR_TASK_COMPLETED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Creation Date.
        /// </summary>
        public static string STR_TASK_CREATION_DATE {
            get {
                return ResourceManager.GetString("STR_TASK_CREATION_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perform Direct Approval.
        /// </summary>
        public static string STR_TASK_DIRECT_APPROVAL_BUTTON {
            get {
                return ResourceManager.GetString("STR_TASK_DIRECT_APPROVAL_BUTTON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Task Detail.
        /// </summary>
        public static string STR_TASK_DIRECT_APPROVAL_LINK {
            get {
                return ResourceManager.GetString("STR_TASK_DIRECT_APPROVAL_LINK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Distribution Method.
        /// </summary>
        public static string STR_TASK_DISTRIBUTION {
            get {
                return ResourceManager.GetString("STR_TASK_DISTRIBUTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        public static string STR_TASK_DISTRIBUTION_NONE {
            get {
                return ResourceManager.GetString("STR_TASK_DISTRIBUTION_NONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Round Robin.
        /// </summary>
        public static string STR_TASK_DISTRIBUTION_ROUNDROBIN {
            get {
                return ResourceManager.GetString("STR_TASK_DISTRIBUTION_ROUNDROBIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Draft.
        /// </summary>
        public static string STR_TASK_DRAFT {
            get {
                return ResourceManager.GetString("STR_TASK_DRAFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drafts.
        /// </summary>
        public static string STR_TASK_DRAFTS {
            get {
                return ResourceManager.GetString("STR_TASK_DRAFTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task due date updated successfully..
        /// </summary>
        public static string STR_TASK_EDIT_DUE_DATE_SUCCESS {
            get {
                return ResourceManager.GetString("STR_TASK_EDIT_DUE_DATE_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task priority updated successfully..
        /// </summary>
        public static string STR_TASK_EDIT_PRIORITY_SUCCESS {
            get {
                return ResourceManager.GetString("STR_TASK_EDIT_PRIORITY_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Task exceeds the maximum create process task count. Contact your System Admin..
        /// </summary>
        public static string STR_TASK_FACTORY_MAX_TASK_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_TASK_FACTORY_MAX_TASK_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Information.
        /// </summary>
        public static string STR_TASK_INFORMATION {
            get {
                return ResourceManager.GetString("STR_TASK_INFORMATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Link.
        /// </summary>
        public static string STR_TASK_LINK {
            get {
                return ResourceManager.GetString("STR_TASK_LINK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can also link the task through {0}.
        /// </summary>
        public static string STR_TASK_LINK_INFO {
            get {
                return ResourceManager.GetString("STR_TASK_LINK_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task.
        /// </summary>
        public static string STR_TASK_LOWER {
            get {
                return ResourceManager.GetString("STR_TASK_LOWER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Name.
        /// </summary>
        public static string STR_TASK_NAME {
            get {
                return ResourceManager.GetString("STR_TASK_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Systems was unable to cancel particular task of the {0} process instance because the {1} process instance task could not be located..
        /// </summary>
        public static string STR_TASK_PARTIAL_DELETED {
            get {
                return ResourceManager.GetString("STR_TASK_PARTIAL_DELETED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Queued.
        /// </summary>
        public static string STR_TASK_QUEUED {
            get {
                return ResourceManager.GetString("STR_TASK_QUEUED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This may take awhile to reassign if there are many task instances to reassign. {1} is reassigning {0} task.  BPM APM APM_TOPIC_CLAIM_REASSIGNMENT  
		///To reassign a task, specify the new assignee. 
		///To define task claim behavior, enable the required behavior under {2} on the Admin tab before clicking Reassign. BPM APM APM_TOPIC_CLAIM_REASSIGNMENT  
		///  
		///  
		///CAUTION: 
		///System does not perform concurrent task assignment using {2}. Modifying tasks at run time using this task assignment method interrupts and stops processing. Messages generated by the different processing phases inform you of th [rest of string was truncated]&quot;;.
        /// </summary>
        public static string STR_TASK_REASSIGN_EMAIL_BODY_PREFIX {
            get {
                return ResourceManager.GetString("STR_TASK_REASSIGN_EMAIL_BODY_PREFIX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Reassignment in Progress.
        /// </summary>
        public static string STR_TASK_REASSIGN_EMAIL_SUBJECT_PREFIX {
            get {
                return ResourceManager.GetString("STR_TASK_REASSIGN_EMAIL_SUBJECT_PREFIX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks Reassigned.
        /// </summary>
        public static string STR_TASK_REASSIGN_SUCCESS {
            get {
                return ResourceManager.GetString("STR_TASK_REASSIGN_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Reassigned By.
        /// </summary>
        public static string STR_TASK_REASSIGNED_BY {
            get {
                return ResourceManager.GetString("STR_TASK_REASSIGNED_BY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Released By.
        /// </summary>
        public static string STR_TASK_RELEASED_BY {
            get {
                return ResourceManager.GetString("STR_TASK_RELEASED_BY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Reminder.
        /// </summary>
        public static string STR_TASK_REMINDER {
            get {
                return ResourceManager.GetString("STR_TASK_REMINDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This task reminder name already exists. Use a different name..
        /// </summary>
        public static string STR_TASK_REMINDERS_DUPLICATE_NAME {
            get {
                return ResourceManager.GetString("STR_TASK_REMINDERS_DUPLICATE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate Name.
        /// </summary>
        public static string STR_TASK_REMINDERS_DUPLICATE_NAME_SHORT {
            get {
                return ResourceManager.GetString("STR_TASK_REMINDERS_DUPLICATE_NAME_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Saved.
        /// </summary>
        public static string STR_TASK_SAVED {
            get {
                return ResourceManager.GetString("STR_TASK_SAVED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search by DueDate#From,To(Optional),Either |  Stage | Progress#Completed,In Progress,Yet to Start (Optional) | Priority#High,Moderate,Low (Optional).
        /// </summary>
        public static string STR_TASK_SEARCH_PLACEHOLDER {
            get {
                return ResourceManager.GetString("STR_TASK_SEARCH_PLACEHOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Stage.
        /// </summary>
        public static string STR_TASK_STAGE {
            get {
                return ResourceManager.GetString("STR_TASK_STAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Status.
        /// </summary>
        public static string STR_TASK_STATUS {
            get {
                return ResourceManager.GetString("STR_TASK_STATUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sorry, the administrator suspended after the task has been submitted..
        /// </summary>
        public static string STR_TASK_SUSPEND_AFTER_SUBMISSION {
            get {
                return ResourceManager.GetString("STR_TASK_SUSPEND_AFTER_SUBMISSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task Unavailable.
        /// </summary>
        public static string STR_TASK_UNAVAILABLE {
            get {
                return ResourceManager.GetString("STR_TASK_UNAVAILABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks Unclaimed.
        /// </summary>
        public static string STR_TASK_UNCLAIM_SUCCESS {
            get {
                return ResourceManager.GetString("STR_TASK_UNCLAIM_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System was unable to complete task(s)..
        /// </summary>
        public static string STR_TASKED_FAILED_TO_COMPLETE_FAIL {
            get {
                return ResourceManager.GetString("STR_TASKED_FAILED_TO_COMPLETE_FAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System was unable to complete {0} tasks..
        /// </summary>
        public static string STR_TASKED_FAILED_TO_COMPLETE_MULTI {
            get {
                return ResourceManager.GetString("STR_TASKED_FAILED_TO_COMPLETE_MULTI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System was unable to complete {0} task..
        /// </summary>
        public static string STR_TASKED_FAILED_TO_COMPLETE_SINGLE {
            get {
                return ResourceManager.GetString("STR_TASKED_FAILED_TO_COMPLETE_SINGLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks.
        /// </summary>
        public static string STR_TASKS {
            get {
                return ResourceManager.GetString("STR_TASKS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks Accumulated per Day.
        /// </summary>
        public static string STR_TASKS_ACCUMULATED_PER_DAY {
            get {
                return ResourceManager.GetString("STR_TASKS_ACCUMULATED_PER_DAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks &amp; Subprocess.
        /// </summary>
        public static string STR_TASKS_AND_SUBPROCESS {
            get {
                return ResourceManager.GetString("STR_TASKS_AND_SUBPROCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks assigned to you.
        /// </summary>
        public static string STR_TASKS_ASSIGNED_TO_YOU {
            get {
                return ResourceManager.GetString("STR_TASKS_ASSIGNED_TO_YOU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks available to you.
        /// </summary>
        public static string STR_TASKS_AVAILABLE_TO_YOU {
            get {
                return ResourceManager.GetString("STR_TASKS_AVAILABLE_TO_YOU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks by Status.
        /// </summary>
        public static string STR_TASKS_BY_STATUS {
            get {
                return ResourceManager.GetString("STR_TASKS_BY_STATUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks by Steps.
        /// </summary>
        public static string STR_TASKS_BY_STEPS {
            get {
                return ResourceManager.GetString("STR_TASKS_BY_STEPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks by Team.
        /// </summary>
        public static string STR_TASKS_BY_TEAM {
            get {
                return ResourceManager.GetString("STR_TASKS_BY_TEAM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks by Teams.
        /// </summary>
        public static string STR_TASKS_BY_TEAMS {
            get {
                return ResourceManager.GetString("STR_TASKS_BY_TEAMS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks by User.
        /// </summary>
        public static string STR_TASKS_BY_USER {
            get {
                return ResourceManager.GetString("STR_TASKS_BY_USER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks by Users.
        /// </summary>
        public static string STR_TASKS_BY_USERS {
            get {
                return ResourceManager.GetString("STR_TASKS_BY_USERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks completed on time.
        /// </summary>
        public static string STR_TASKS_COMPLETED_ON_TIME {
            get {
                return ResourceManager.GetString("STR_TASKS_COMPLETED_ON_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks due withing 24 hours.
        /// </summary>
        public static string STR_TASKS_DUE_WITHIN_24_HOURS {
            get {
                return ResourceManager.GetString("STR_TASKS_DUE_WITHIN_24_HOURS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks list empty.
        /// </summary>
        public static string STR_TASKS_EMPTY {
            get {
                return ResourceManager.GetString("STR_TASKS_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks in Progress.
        /// </summary>
        public static string STR_TASKS_IN_PROGRESS {
            get {
                return ResourceManager.GetString("STR_TASKS_IN_PROGRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks On Time.
        /// </summary>
        public static string STR_TASKS_ON_TIME {
            get {
                return ResourceManager.GetString("STR_TASKS_ON_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks Overdue.
        /// </summary>
        public static string STR_TASKS_OVERDUE {
            get {
                return ResourceManager.GetString("STR_TASKS_OVERDUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks Per Day.
        /// </summary>
        public static string STR_TASKS_PER_DAY {
            get {
                return ResourceManager.GetString("STR_TASKS_PER_DAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks Summary.
        /// </summary>
        public static string STR_TASKS_SUMMARY {
            get {
                return ResourceManager.GetString("STR_TASKS_SUMMARY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks with high accumulation.
        /// </summary>
        public static string STR_TASKS_WITH_HIGH_ACCUMULATION_RATE {
            get {
                return ResourceManager.GetString("STR_TASKS_WITH_HIGH_ACCUMULATION_RATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Team.
        /// </summary>
        public static string STR_TEAM {
            get {
                return ResourceManager.GetString("STR_TEAM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Team name must have maximum of 255 characters..
        /// </summary>
        public static string STR_TEAM_CHARACTERS {
            get {
                return ResourceManager.GetString("STR_TEAM_CHARACTERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Team Created.
        /// </summary>
        public static string STR_TEAM_CREATED {
            get {
                return ResourceManager.GetString("STR_TEAM_CREATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Team Description.
        /// </summary>
        public static string STR_TEAM_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_TEAM_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Team Already Exists.
        /// </summary>
        public static string STR_TEAM_EXISTS_TITLE {
            get {
                return ResourceManager.GetString("STR_TEAM_EXISTS_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This team already exists! Try another name.
        ///{0} team will be updated to {1}..
        /// </summary>
        public static string STR_TEAM_EXISTS_WARNING {
            get {
                return ResourceManager.GetString("STR_TEAM_EXISTS_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Team Management.
        /// </summary>
        public static string STR_TEAM_MANAGEMENT {
            get {
                return ResourceManager.GetString("STR_TEAM_MANAGEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No user is selected..
        /// </summary>
        public static string STR_TEAM_MANAGEMENT_NO_MEMBER_SELECTED {
            get {
                return ResourceManager.GetString("STR_TEAM_MANAGEMENT_NO_MEMBER_SELECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No team role is selected!.
        /// </summary>
        public static string STR_TEAM_MANAGEMENT_NO_ROLE_SELECTED {
            get {
                return ResourceManager.GetString("STR_TEAM_MANAGEMENT_NO_ROLE_SELECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Team Member(s) Added.
        /// </summary>
        public static string STR_TEAM_MEMBER_ADD_SUCCESS {
            get {
                return ResourceManager.GetString("STR_TEAM_MEMBER_ADD_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Team Member Added.
        /// </summary>
        public static string STR_TEAM_MEMBER_ADD_SUCCESS_SINGULAR {
            get {
                return ResourceManager.GetString("STR_TEAM_MEMBER_ADD_SUCCESS_SINGULAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete {0} from the Team? This action cannot be undone!.
        /// </summary>
        public static string STR_TEAM_MEMBER_DELETE_CONFIRM {
            get {
                return ResourceManager.GetString("STR_TEAM_MEMBER_DELETE_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make Manager.
        /// </summary>
        public static string STR_TEAM_MEMBER_MAKE_MANAGER {
            get {
                return ResourceManager.GetString("STR_TEAM_MEMBER_MAKE_MANAGER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You do not have permission to make a manager..
        /// </summary>
        public static string STR_TEAM_MEMBER_MAKE_MANAGER_DISABLED_MESSAGE {
            get {
                return ResourceManager.GetString("STR_TEAM_MEMBER_MAKE_MANAGER_DISABLED_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Team Member Modified.
        /// </summary>
        public static string STR_TEAM_MEMBER_MODIFICATION_SUCCESS {
            get {
                return ResourceManager.GetString("STR_TEAM_MEMBER_MODIFICATION_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Team Member Removed.
        /// </summary>
        public static string STR_TEAM_MEMBER_REMOVE_SUCCESS {
            get {
                return ResourceManager.GetString("STR_TEAM_MEMBER_REMOVE_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Team Member(s).
        /// </summary>
        public static string STR_TEAM_MEMBERS {
            get {
                return ResourceManager.GetString("STR_TEAM_MEMBERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No members added yet.
        /// </summary>
        public static string STR_TEAM_MEMBERS_LIST_EMPTY {
            get {
                return ResourceManager.GetString("STR_TEAM_MEMBERS_LIST_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum 500 Managers Reached.
        /// </summary>
        public static string STR_TEAM_MORE_MANAGERS {
            get {
                return ResourceManager.GetString("STR_TEAM_MORE_MANAGERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Team Name.
        /// </summary>
        public static string STR_TEAM_NAME {
            get {
                return ResourceManager.GetString("STR_TEAM_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Admin.
        /// </summary>
        public static string STR_TEAM_ROLE_ADMIN {
            get {
                return ResourceManager.GetString("STR_TEAM_ROLE_ADMIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manager.
        /// </summary>
        public static string STR_TEAM_ROLE_MANAGER {
            get {
                return ResourceManager.GetString("STR_TEAM_ROLE_MANAGER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Member.
        /// </summary>
        public static string STR_TEAM_ROLE_MEMBER {
            get {
                return ResourceManager.GetString("STR_TEAM_ROLE_MEMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No roles added yet.
        /// </summary>
        public static string STR_TEAM_ROLES_LIST_EMPTY {
            get {
                return ResourceManager.GetString("STR_TEAM_ROLES_LIST_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The manager will be added as a team member when clicking Save Team..
        /// </summary>
        public static string STR_TEAM_ROLES_LIST_PLACEHOLDER {
            get {
                return ResourceManager.GetString("STR_TEAM_ROLES_LIST_PLACEHOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Team Task Visibility.
        /// </summary>
        public static string STR_TEAM_TASK_VISIBILITY {
            get {
                return ResourceManager.GetString("STR_TEAM_TASK_VISIBILITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hide Team Task Option.
        /// </summary>
        public static string STR_TEAM_TASK_VISIBILITY_HIDE_OPTION_OFF {
            get {
                return ResourceManager.GetString("STR_TEAM_TASK_VISIBILITY_HIDE_OPTION_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hide this Team&apos;s task.
        /// </summary>
        public static string STR_TEAM_TASK_VISIBILITY_HIDE_OPTION_ON {
            get {
                return ResourceManager.GetString("STR_TEAM_TASK_VISIBILITY_HIDE_OPTION_ON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove this Team from Team List and Team Task Widget.
        /// </summary>
        public static string STR_TEAM_TASK_VISIBILITY_OFF_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_TEAM_TASK_VISIBILITY_OFF_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select this option, you will hide tasks of all your team because they are built from the same Team.
        /// </summary>
        public static string STR_TEAM_TASK_VISIBILITY_ON_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_TEAM_TASK_VISIBILITY_ON_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Team Tasks.
        /// </summary>
        public static string STR_TEAM_TASKS {
            get {
                return ResourceManager.GetString("STR_TEAM_TASKS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Teams.
        /// </summary>
        public static string STR_TEAMS {
            get {
                return ResourceManager.GetString("STR_TEAMS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temp Pwd.
        /// </summary>
        public static string STR_TEMP_PWD {
            get {
                return ResourceManager.GetString("STR_TEMP_PWD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Template.
        /// </summary>
        public static string STR_TEMPLATE {
            get {
                return ResourceManager.GetString("STR_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Template Fields.
        /// </summary>
        public static string STR_TEMPLATE_FIELDS {
            get {
                return ResourceManager.GetString("STR_TEMPLATE_FIELDS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Template Not Found.
        /// </summary>
        public static string STR_TEMPLATE_NOT_FOUND {
            get {
                return ResourceManager.GetString("STR_TEMPLATE_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ClientID: Required to SSO using OAuth2 or OIDC authentication and authorization methods.
        ///TenantID: Optional for Multi-tenant applications. Required for single-tenant applications..
        /// </summary>
        public static string STR_TENANT_ID_OPTIONAL {
            get {
                return ResourceManager.GetString("STR_TENANT_ID_OPTIONAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ClientID: configuration is required to SSO using OAuth2 or OIDC authentication and authorization methods.
        ///TenantID: required for single-tenant applications and optional for multi-tenant applications..
        /// </summary>
        public static string STR_TENANT_ID_REQUIRED_FOR_SINGLE_TENANT_APPLICATION {
            get {
                return ResourceManager.GetString("STR_TENANT_ID_REQUIRED_FOR_SINGLE_TENANT_APPLICATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have successfully changed your terminal notification..
        /// </summary>
        public static string STR_TERMINAL_NOTI_CHANGE {
            get {
                return ResourceManager.GetString("STR_TERMINAL_NOTI_CHANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terminated.
        /// </summary>
        public static string STR_TERMINATED_EMAIL_NOTIFICATION_LABEL {
            get {
                return ResourceManager.GetString("STR_TERMINATED_EMAIL_NOTIFICATION_LABEL", resourceCulture);
            }
        }
    }
}
