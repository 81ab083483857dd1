#pragma warning disable 1591

namespace FormsResource.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete this team?.
        /// </summary>
        public static string STR_DELETE_TEAM_CONFIRM_MESSAGE {
            get {
                return ResourceManager.GetString("STR_DELETE_TEAM_CONFIRM_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete a member.
        /// </summary>
        public static string STR_DELETE_TEAM_ROLE {
            get {
                return ResourceManager.GetString("STR_DELETE_TEAM_ROLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure that you want to remove this team member?.
        /// </summary>
        public static string STR_DELETE_TEAM_ROLE_CONFIRM {
            get {
                return ResourceManager.GetString("STR_DELETE_TEAM_ROLE_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Team member removed..
        /// </summary>
        public static string STR_DELETE_TEAM_ROLE_SUCCESS {
            get {
                return ResourceManager.GetString("STR_DELETE_TEAM_ROLE_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Team deleted..
        /// </summary>
        public static string STR_DELETE_TEAM_SUCCESS {
            get {
                return ResourceManager.GetString("STR_DELETE_TEAM_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete a team.
        /// </summary>
        public static string STR_DELETE_TEAM_TITLE {
            get {
                return ResourceManager.GetString("STR_DELETE_TEAM_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Variable name is used by workflow and/or decision task rule. Deleting is prevented. Click to view the report. &lt;a class=&apos;downloadbtn&apos;&gt; View Report&lt;/a&gt;.
        /// </summary>
        public static string STR_DELETE_VARIABLE_FAIL {
            get {
                return ResourceManager.GetString("STR_DELETE_VARIABLE_FAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Variable name is used by form fields. Deleting is prevented.
        /// </summary>
        public static string STR_DELETE_VARIABLE_RELATED_FIELDS_WRN {
            get {
                return ResourceManager.GetString("STR_DELETE_VARIABLE_RELATED_FIELDS_WRN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to delete webserver server. {0} webserver server is currently in use..
        /// </summary>
        public static string STR_DELETE_WFSERVER_FAILED {
            get {
                return ResourceManager.GetString("STR_DELETE_WFSERVER_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to delete workflow server. {0} workflow server is currently in use..
        /// </summary>
        public static string STR_DELETE_WFSERVER_FAILED2 {
            get {
                return ResourceManager.GetString("STR_DELETE_WFSERVER_FAILED2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field is used by Rule Script. Deleting is prevented. Click to view the report. &lt;a class=&apos;downloadbtn&apos;&gt; View Report&lt;/a&gt;.
        /// </summary>
        public static string STR_DELETE_WORKFLOW_FIELD_VARIABLE {
            get {
                return ResourceManager.GetString("STR_DELETE_WORKFLOW_FIELD_VARIABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0}(Deleted).
        /// </summary>
        public static string STR_DELETED_STEP_NAME_FORMAT {
            get {
                return ResourceManager.GetString("STR_DELETED_STEP_NAME_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Removed attributes &apos;{0}&apos; from element &lt;{1}&gt; of form &apos;{2}&apos;..
        /// </summary>
        public static string STR_DELETEFORM_CHANGE {
            get {
                return ResourceManager.GetString("STR_DELETEFORM_CHANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleting {0} files...
        /// </summary>
        public static string STR_DELETING_FILE {
            get {
                return ResourceManager.GetString("STR_DELETING_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Removed element &lt;{0}&gt; with ID &apos;{1}&apos; from form &apos;{2}&apos;..
        /// </summary>
        public static string STR_DELETION_CHANGE {
            get {
                return ResourceManager.GetString("STR_DELETION_CHANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Removed view &apos;{0}&apos; from form &apos;{1}&apos;..
        /// </summary>
        public static string STR_DELVIEW_CHANGE {
            get {
                return ResourceManager.GetString("STR_DELVIEW_CHANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Demo version. This feature is disabled..
        /// </summary>
        public static string STR_DEMO_VERSION {
            get {
                return ResourceManager.GetString("STR_DEMO_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to deny the request?.
        /// </summary>
        public static string STR_DENY_LFDS_NOTI {
            get {
                return ResourceManager.GetString("STR_DENY_LFDS_NOTI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Departments.
        /// </summary>
        public static string STR_DEPARTMENTS {
            get {
                return ResourceManager.GetString("STR_DEPARTMENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Descending order.
        /// </summary>
        public static string STR_DESCENDING {
            get {
                return ResourceManager.GetString("STR_DESCENDING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string STR_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description(optional):.
        /// </summary>
        public static string STR_DESCRIPTION_OPTIONAL_COL {
            get {
                return ResourceManager.GetString("STR_DESCRIPTION_OPTIONAL_COL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unselect All.
        /// </summary>
        public static string STR_DESELECT_ALL {
            get {
                return ResourceManager.GetString("STR_DESELECT_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unselect All visible.
        /// </summary>
        public static string STR_DESELECT_ALL_VISIBLE {
            get {
                return ResourceManager.GetString("STR_DESELECT_ALL_VISIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} - In this dialog you can manage and view all stages and milestones..
        /// </summary>
        public static string STR_DESIGNER_DIALOG_SUBTITLE {
            get {
                return ResourceManager.GetString("STR_DESIGNER_DIALOG_SUBTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tips: On this hidden page, you can manage and view all stages and milestones..
        /// </summary>
        public static string STR_DESIGNER_DIALOG_SUBTITLE_BASIC {
            get {
                return ResourceManager.GetString("STR_DESIGNER_DIALOG_SUBTITLE_BASIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage Stages and Milestones.
        /// </summary>
        public static string STR_DESIGNER_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("STR_DESIGNER_DIALOG_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Destination.
        /// </summary>
        public static string STR_DESTINATION {
            get {
                return ResourceManager.GetString("STR_DESTINATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detailed Data Set.
        /// </summary>
        public static string STR_DETAILED_DATA_SET {
            get {
                return ResourceManager.GetString("STR_DETAILED_DATA_SET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Details.
        /// </summary>
        public static string STR_DETAILS {
            get {
                return ResourceManager.GetString("STR_DETAILS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display Details.
        /// </summary>
        public static string STR_DETAILS_TIP {
            get {
                return ResourceManager.GetString("STR_DETAILS_TIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diagnostics.
        /// </summary>
        public static string STR_DIAGNOSTICS {
            get {
                return ResourceManager.GetString("STR_DIAGNOSTICS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Direct Approval Notification.
        /// </summary>
        public static string STR_DIRECT_APPROVAL {
            get {
                return ResourceManager.GetString("STR_DIRECT_APPROVAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This link is used for approving, rejecting, or requesting information for a submitted form. Anyone with this link will be able to perform the action until the form has been processed, even if it is forwarded to another user..
        /// </summary>
        public static string STR_DIRECT_APPROVAL_DEFAULT_LINK_NOTE {
            get {
                return ResourceManager.GetString("STR_DIRECT_APPROVAL_DEFAULT_LINK_NOTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email and device approvals.
        /// </summary>
        public static string STR_DIRECT_APPROVAL_HEADER {
            get {
                return ResourceManager.GetString("STR_DIRECT_APPROVAL_HEADER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error has occurred. Please contact your administrator..
        /// </summary>
        public static string STR_DIRECT_APPROVAL_HEADER_ERROR {
            get {
                return ResourceManager.GetString("STR_DIRECT_APPROVAL_HEADER_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to <p>{0}</p> <p>You can approve, reject, or request an update to this form by clicking one of these links. = If the link does not work, copy and paste it into your browser. = Note: These links are specifically for you and should not be forwarded to other users..
        /// </summary>
        public static string STR_DIRECT_APPROVAL_HELP {
            get {
                return ResourceManager.GetString("STR_DIRECT_APPROVAL_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to <div class=&quot;c-ept-prop-note&quot;> The form approval link is for recipients of the email and may grant permissions that you do not intend for them to have. To prevent unintentional access, the use of the &apos;CC&apos; and &apos;BCC&apos; fields will be deactivated when this feature is activated..
        /// </summary>
        public static string STR_DIRECT_APPROVAL_HIDE_CCBCC_NOTE {
            get {
                return ResourceManager.GetString("STR_DIRECT_APPROVAL_HIDE_CCBCC_NOTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum amount (400) of message records is reached. Newly submitted forms in email and approval mode will be directed to the portal notification center..
        /// </summary>
        public static string STR_DIRECT_APPROVAL_QUEUE_LIMIT_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_DIRECT_APPROVAL_QUEUE_LIMIT_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This request is currently being processed..
        /// </summary>
        public static string STR_DIRECT_APPROVAL_STATUS_INQUEUE {
            get {
                return ResourceManager.GetString("STR_DIRECT_APPROVAL_STATUS_INQUEUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This request is currently being processed by another user..
        /// </summary>
        public static string STR_DIRECT_APPROVAL_STATUS_INQUEUE_BYOTHERS {
            get {
                return ResourceManager.GetString("STR_DIRECT_APPROVAL_STATUS_INQUEUE_BYOTHERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This request has already been processed..
        /// </summary>
        public static string STR_DIRECT_APPROVAL_STATUS_PROCESSED {
            get {
                return ResourceManager.GetString("STR_DIRECT_APPROVAL_STATUS_PROCESSED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This request is already being processed..
        /// </summary>
        public static string STR_DIRECT_APPROVAL_STATUS_PROCESSING {
            get {
                return ResourceManager.GetString("STR_DIRECT_APPROVAL_STATUS_PROCESSING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This request has timed out. Please try again at another time..
        /// </summary>
        public static string STR_DIRECT_APPROVAL_STATUS_TOOLONG {
            get {
                return ResourceManager.GetString("STR_DIRECT_APPROVAL_STATUS_TOOLONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to <h1> Handling the form <br> &lt;small&gt;{0}&lt;/small&gt; </h1>.
        /// </summary>
        public static string STR_DIRECT_APPROVAL_TITLE {
            get {
                return ResourceManager.GetString("STR_DIRECT_APPROVAL_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable direct approval notification.
        /// </summary>
        public static string STR_DIRECT_APPROVAL_TURNON {
            get {
                return ResourceManager.GetString("STR_DIRECT_APPROVAL_TURNON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Server link.
        /// </summary>
        public static string STR_DIRECT_APPROVAL_USE_LINK_OPTION {
            get {
                return ResourceManager.GetString("STR_DIRECT_APPROVAL_USE_LINK_OPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Portal link.
        /// </summary>
        public static string STR_DIRECT_APPROVAL_USE_SERVER_OPTION {
            get {
                return ResourceManager.GetString("STR_DIRECT_APPROVAL_USE_SERVER_OPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Directory server STS URL.
        /// </summary>
        public static string STR_DIRECTORY_SERVER_STS_URL {
            get {
                return ResourceManager.GetString("STR_DIRECTORY_SERVER_STS_URL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disable All.
        /// </summary>
        public static string STR_DISABLE_ALL {
            get {
                return ResourceManager.GetString("STR_DISABLE_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disable Advanced Filters.
        /// </summary>
        public static string STR_DISABLE_FILTERS {
            get {
                return ResourceManager.GetString("STR_DISABLE_FILTERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enabling this option may affect performance. When disabled, global search for certain values will no longer seek matches from inbox..
        /// </summary>
        public static string STR_DISABLE_INBOX_EXPENSIVE_SEARCH_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_DISABLE_INBOX_EXPENSIVE_SEARCH_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enabling this option may affect performance. When disabled, global search for certain values no longer seek matches from monitor reports..
        /// </summary>
        public static string STR_DISABLE_MONITOR_EXPENSIVE_SEARCH_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_DISABLE_MONITOR_EXPENSIVE_SEARCH_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enabling this option may affect performance. When disabled, report variables content search will not be supported in monitor reports..
        /// </summary>
        public static string STR_DISABLE_MONITOR_REPORT_VARIABLE_SEARCH_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_DISABLE_MONITOR_REPORT_VARIABLE_SEARCH_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disable Rule.
        /// </summary>
        public static string STR_DISABLE_RULE {
            get {
                return ResourceManager.GetString("STR_DISABLE_RULE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disabled.
        /// </summary>
        public static string STR_DISABLED {
            get {
                return ResourceManager.GetString("STR_DISABLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Discard.
        /// </summary>
        public static string STR_DISCARD {
            get {
                return ResourceManager.GetString("STR_DISCARD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display.
        /// </summary>
        public static string STR_DISPLAY {
            get {
                return ResourceManager.GetString("STR_DISPLAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type display modes.
        /// </summary>
        public static string STR_DISPLAY_DRAFT_TYPE {
            get {
                return ResourceManager.GetString("STR_DISPLAY_DRAFT_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display Due Date.
        /// </summary>
        public static string STR_DISPLAY_DUE_DATE {
            get {
                return ResourceManager.GetString("STR_DISPLAY_DUE_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display Mini Map.
        /// </summary>
        public static string STR_DISPLAY_MINIMAP {
            get {
                return ResourceManager.GetString("STR_DISPLAY_MINIMAP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display Only.
        /// </summary>
        public static string STR_DISPLAY_ONLY {
            get {
                return ResourceManager.GetString("STR_DISPLAY_ONLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display Priority.
        /// </summary>
        public static string STR_DISPLAY_PRIORITY {
            get {
                return ResourceManager.GetString("STR_DISPLAY_PRIORITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Round robin.
        /// </summary>
        public static string STR_DISTRIBUTE_ROUND_ROBIN {
            get {
                return ResourceManager.GetString("STR_DISTRIBUTE_ROUND_ROBIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The sequence of tasks distributed to team members will not treat users who have completed their assigned tasks as a starting point, but instead start from first user in the list. To optimize the performance of this setting, please conduct setting regularly..
        /// </summary>
        public static string STR_DISTRIBUTE_ROUND_ROBIN_HELP {
            get {
                return ResourceManager.GetString("STR_DISTRIBUTE_ROUND_ROBIN_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distribution.
        /// </summary>
        public static string STR_DISTRIBUTION {
            get {
                return ResourceManager.GetString("STR_DISTRIBUTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unsaved anonymous drafts will be deleted after specified days. -1 means never expire..
        /// </summary>
        public static string STR_DM_REMOVE_ANONYMOUS_DRAFTS {
            get {
                return ResourceManager.GetString("STR_DM_REMOVE_ANONYMOUS_DRAFTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unsaved authenticated drafts will be deleted after specified days. -1 means never expire..
        /// </summary>
        public static string STR_DM_REMOVE_AUTHENTICATED_DRAFTS {
            get {
                return ResourceManager.GetString("STR_DM_REMOVE_AUTHENTICATED_DRAFTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do not break the page on save.
        /// </summary>
        public static string STR_DO_NOT_BREAK_PAGE_ON_SAVE_FORM {
            get {
                return ResourceManager.GetString("STR_DO_NOT_BREAK_PAGE_ON_SAVE_FORM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alphabetic order.
        /// </summary>
        public static string STR_DOC_ALPHABETICALLY {
            get {
                return ResourceManager.GetString("STR_DOC_ALPHABETICALLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Boundary Events.
        /// </summary>
        public static string STR_DOC_BOUNDARY_EVENTS {
            get {
                return ResourceManager.GetString("STR_DOC_BOUNDARY_EVENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group by Stages.
        /// </summary>
        public static string STR_DOC_BY_CATEGORIES {
            get {
                return ResourceManager.GetString("STR_DOC_BY_CATEGORIES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group by Stages and Milestones.
        /// </summary>
        public static string STR_DOC_BY_STAGES {
            get {
                return ResourceManager.GetString("STR_DOC_BY_STAGES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Column Order.
        /// </summary>
        public static string STR_DOC_COLUMN_ORDER {
            get {
                return ResourceManager.GetString("STR_DOC_COLUMN_ORDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to leave without saving?.
        /// </summary>
        public static string STR_DOC_CONFIRM {
            get {
                return ResourceManager.GetString("STR_DOC_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contents.
        /// </summary>
        public static string STR_DOC_CONTENTS {
            get {
                return ResourceManager.GetString("STR_DOC_CONTENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Owner.
        /// </summary>
        public static string STR_DOC_CREATED_BY {
            get {
                return ResourceManager.GetString("STR_DOC_CREATED_BY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hide Outflows.
        /// </summary>
        public static string STR_DOC_HIDE_OUTFLOWS {
            get {
                return ResourceManager.GetString("STR_DOC_HIDE_OUTFLOWS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Updated on.
        /// </summary>
        public static string STR_DOC_LAST_UPDATED {
            get {
                return ResourceManager.GetString("STR_DOC_LAST_UPDATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string STR_DOC_NAME {
            get {
                return ResourceManager.GetString("STR_DOC_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Grouping.
        /// </summary>
        public static string STR_DOC_NO_GROUPING {
            get {
                return ResourceManager.GetString("STR_DOC_NO_GROUPING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Outflows.
        /// </summary>
        public static string STR_DOC_OUTFLOWS {
            get {
                return ResourceManager.GetString("STR_DOC_OUTFLOWS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter a document title.
        /// </summary>
        public static string STR_DOC_PLACEHOLDER {
            get {
                return ResourceManager.GetString("STR_DOC_PLACEHOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Relationships.
        /// </summary>
        public static string STR_DOC_RELATIONSHIP {
            get {
                return ResourceManager.GetString("STR_DOC_RELATIONSHIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Row Order.
        /// </summary>
        public static string STR_DOC_ROW_ORDER {
            get {
                return ResourceManager.GetString("STR_DOC_ROW_ORDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Outflows.
        /// </summary>
        public static string STR_DOC_SHOW_OUTFLOWS {
            get {
                return ResourceManager.GetString("STR_DOC_SHOW_OUTFLOWS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Throw Events.
        /// </summary>
        public static string STR_DOC_THROW_EVENTS {
            get {
                return ResourceManager.GetString("STR_DOC_THROW_EVENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title.
        /// </summary>
        public static string STR_DOC_TITLE {
            get {
                return ResourceManager.GetString("STR_DOC_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document.
        /// </summary>
        public static string STR_DOCUMENTATION {
            get {
                return ResourceManager.GetString("STR_DOCUMENTATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Overview.
        /// </summary>
        public static string STR_DOCUMENTATION_VIEW {
            get {
                return ResourceManager.GetString("STR_DOCUMENTATION_VIEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Documents.
        /// </summary>
        public static string STR_DOCUMENTS {
            get {
                return ResourceManager.GetString("STR_DOCUMENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Documents Entry ID.
        /// </summary>
        public static string STR_DOCUMENTS_ENTRY_ID {
            get {
                return ResourceManager.GetString("STR_DOCUMENTS_ENTRY_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Documents Folder Path.
        /// </summary>
        public static string STR_DOCUMENTS_FOLDER_PATH {
            get {
                return ResourceManager.GetString("STR_DOCUMENTS_FOLDER_PATH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Additional documents.
        /// </summary>
        public static string STR_DOCUMENTS_NAME {
            get {
                return ResourceManager.GetString("STR_DOCUMENTS_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download Export File.
        /// </summary>
        public static string STR_DOWNLOAD_EXPORT_FILE {
            get {
                return ResourceManager.GetString("STR_DOWNLOAD_EXPORT_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *.bmp(Bitmap).
        /// </summary>
        public static string STR_DOWNLOAD_FORMAT_BMP {
            get {
                return ResourceManager.GetString("STR_DOWNLOAD_FORMAT_BMP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *.jpg(JPEG).
        /// </summary>
        public static string STR_DOWNLOAD_FORMAT_JPEG {
            get {
                return ResourceManager.GetString("STR_DOWNLOAD_FORMAT_JPEG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *.png(PNG).
        /// </summary>
        public static string STR_DOWNLOAD_FORMAT_PNG {
            get {
                return ResourceManager.GetString("STR_DOWNLOAD_FORMAT_PNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *.tif(Tiff).
        /// </summary>
        public static string STR_DOWNLOAD_FORMAT_TIFF {
            get {
                return ResourceManager.GetString("STR_DOWNLOAD_FORMAT_TIFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download Image.
        /// </summary>
        public static string STR_DOWNLOAD_IMG {
            get {
                return ResourceManager.GetString("STR_DOWNLOAD_IMG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Process Image.
        /// </summary>
        public static string STR_DOWNLOAD_PROCESS_IMAGE {
            get {
                return ResourceManager.GetString("STR_DOWNLOAD_PROCESS_IMAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The process image file contains the process information. You may model processes in other BPM products if you need to..
        /// </summary>
        public static string STR_DOWNLOAD_PROCESS_IMAGE_OPTIONS {
            get {
                return ResourceManager.GetString("STR_DOWNLOAD_PROCESS_IMAGE_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download Report.
        /// </summary>
        public static string STR_DOWNLOAD_REPORT {
            get {
                return ResourceManager.GetString("STR_DOWNLOAD_REPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloading.
        /// </summary>
        public static string STR_DOWNLOADING {
            get {
                return ResourceManager.GetString("STR_DOWNLOADING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You do not have the ownership of draft. The draft belongs to &quot;{0}&quot;. Redirecting to the inbox in seconds..
        /// </summary>
        public static string STR_DRAFT_BELONG_TO_ANOTHER_USER {
            get {
                return ResourceManager.GetString("STR_DRAFT_BELONG_TO_ANOTHER_USER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to delete saved draft(s), redirecting to inbox in seconds..
        /// </summary>
        public static string STR_DRAFT_DELETE_FAIL {
            get {
                return ResourceManager.GetString("STR_DRAFT_DELETE_FAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to delete {0} saved drafts..
        /// </summary>
        public static string STR_DRAFT_DELETE_FAILED_MULTI {
            get {
                return ResourceManager.GetString("STR_DRAFT_DELETE_FAILED_MULTI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to delete 1 saved draft..
        /// </summary>
        public static string STR_DRAFT_DELETE_FAILED_SINGLE {
            get {
                return ResourceManager.GetString("STR_DRAFT_DELETE_FAILED_SINGLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Successfully deleted saved draft(s)..
        /// </summary>
        public static string STR_DRAFT_DELETE_SUCCESSFUL {
            get {
                return ResourceManager.GetString("STR_DRAFT_DELETE_SUCCESSFUL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form Locked.
        /// </summary>
        public static string STR_DRAFT_LOCKED {
            get {
                return ResourceManager.GetString("STR_DRAFT_LOCKED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1 attempt remaining.
        /// </summary>
        public static string STR_DRAFT_LOCKED_LAST_ATTEMPT {
            get {
                return ResourceManager.GetString("STR_DRAFT_LOCKED_LAST_ATTEMPT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum number of failed login attempts before triggering the lock out.  {0} attempts will lock the form for {1} minutes..
        /// </summary>
        public static string STR_DRAFT_LOCKOUT_DESC {
            get {
                return ResourceManager.GetString("STR_DRAFT_LOCKOUT_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DRAFT LOCKOUT.
        /// </summary>
        public static string STR_DRAFT_LOCKOUT_LABEL {
            get {
                return ResourceManager.GetString("STR_DRAFT_LOCKOUT_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max attempt (2 to 999 attempts).
        /// </summary>
        public static string STR_DRAFT_LOCKOUT_MAX_ATTEMPT {
            get {
                return ResourceManager.GetString("STR_DRAFT_LOCKOUT_MAX_ATTEMPT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lock Time (1 to 20160 minutes).
        /// </summary>
        public static string STR_DRAFT_LOCKOUT_TIME {
            get {
                return ResourceManager.GetString("STR_DRAFT_LOCKOUT_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lock time value invalid..
        /// </summary>
        public static string STR_DRAFT_LOCKOUT_TIME_VALUE_INVALID {
            get {
                return ResourceManager.GetString("STR_DRAFT_LOCKOUT_TIME_VALUE_INVALID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Turn on draft lockout.
        /// </summary>
        public static string STR_DRAFT_LOCKOUT_TURNON {
            get {
                return ResourceManager.GetString("STR_DRAFT_LOCKOUT_TURNON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum attempt value invalid..
        /// </summary>
        public static string STR_DRAFT_MAX_ATTEMPT_VALUE_INVALID {
            get {
                return ResourceManager.GetString("STR_DRAFT_MAX_ATTEMPT_VALUE_INVALID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Successfully deleted draft(s)..
        /// </summary>
        public static string STR_DRAFT_MULTI_DELETE_SUCCESSFUL {
            get {
                return ResourceManager.GetString("STR_DRAFT_MULTI_DELETE_SUCCESSFUL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Successfully renamed {0} drafts..
        /// </summary>
        public static string STR_DRAFT_MULTI_RENAME_SUCCESSFUL {
            get {
                return ResourceManager.GetString("STR_DRAFT_MULTI_RENAME_SUCCESSFUL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form Name.
        /// </summary>
        public static string STR_DRAFT_NAME {
            get {
                return ResourceManager.GetString("STR_DRAFT_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to rename saved draft, redirecting to inbox in seconds..
        /// </summary>
        public static string STR_DRAFT_RENAME_FAIL {
            get {
                return ResourceManager.GetString("STR_DRAFT_RENAME_FAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to rename {0} drafts..
        /// </summary>
        public static string STR_DRAFT_RENAME_FAILED_MULTI {
            get {
                return ResourceManager.GetString("STR_DRAFT_RENAME_FAILED_MULTI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to rename 1 draft..
        /// </summary>
        public static string STR_DRAFT_RENAME_FAILED_SINGLE {
            get {
                return ResourceManager.GetString("STR_DRAFT_RENAME_FAILED_SINGLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Successfully renamed saved draft to &quot;{0}&quot;.
        /// </summary>
        public static string STR_DRAFT_RENAME_SUCCESSFUL {
            get {
                return ResourceManager.GetString("STR_DRAFT_RENAME_SUCCESSFUL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Users has the ownership of saved drafts. If authenticated users intend to claim ownership from anonymous users then they should quit and regain the saved drafts. For redoing the previous work, System Admin can resend the notifications to anonymous users using [Resend Notification] or [Renotify All Email Users] button..
        /// </summary>
        public static string STR_DRAFT_RESEND_NOTITIFICATION {
            get {
                return ResourceManager.GetString("STR_DRAFT_RESEND_NOTITIFICATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search draft name/form name.
        /// </summary>
        public static string STR_DRAFT_SEARCH_PLACEHOLDER {
            get {
                return ResourceManager.GetString("STR_DRAFT_SEARCH_PLACEHOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saved draft unavailable, redirecting to inbox in seconds..
        /// </summary>
        public static string STR_DRAFT_UNAVAILABLE {
            get {
                return ResourceManager.GetString("STR_DRAFT_UNAVAILABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Draft was autosaved at.
        /// </summary>
        public static string STR_DRAFT_WAS_AUTOSAVED {
            get {
                return ResourceManager.GetString("STR_DRAFT_WAS_AUTOSAVED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drafts.
        /// </summary>
        public static string STR_DRAFTS_LABEL {
            get {
                return ResourceManager.GetString("STR_DRAFTS_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag to create a new annotation in the flow..
        /// </summary>
        public static string STR_DRAG_ANNOTATION {
            get {
                return ResourceManager.GetString("STR_DRAG_ANNOTATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag to create a signal intermediate catching (get) event and link to downstream (following) steps..
        /// </summary>
        public static string STR_DRAG_CATCH_SIGNAL_EVT {
            get {
                return ResourceManager.GetString("STR_DRAG_CATCH_SIGNAL_EVT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag to create a message intermediate catching event and link to downstream (following) steps..
        /// </summary>
        public static string STR_DRAG_CATCHMESSAGE {
            get {
                return ResourceManager.GetString("STR_DRAG_CATCHMESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag to create a connection from upstream (previous) step to another step..
        /// </summary>
        public static string STR_DRAG_CONNECT {
            get {
                return ResourceManager.GetString("STR_DRAG_CONNECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag to create a new activity (user task, service task or subprocess) in the flow..
        /// </summary>
        public static string STR_DRAG_CREATE {
            get {
                return ResourceManager.GetString("STR_DRAG_CREATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag to create an end event and connect from upstream (previous) step to downstream step..
        /// </summary>
        public static string STR_DRAG_END {
            get {
                return ResourceManager.GetString("STR_DRAG_END", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag to create an error end event and connect from upstream (previous) step to downstream step..
        /// </summary>
        public static string STR_DRAG_ERROREND {
            get {
                return ResourceManager.GetString("STR_DRAG_ERROREND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag to create an exclusive gateway and connect from upstream (previous) step to downstream step..
        /// </summary>
        public static string STR_DRAG_EXCLUSIVEGATEWAY {
            get {
                return ResourceManager.GetString("STR_DRAG_EXCLUSIVEGATEWAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag to create an inclusive gateway and connect from upstream (previous) step to downstream step..
        /// </summary>
        public static string STR_DRAG_INCLUSIVEGATEWAY {
            get {
                return ResourceManager.GetString("STR_DRAG_INCLUSIVEGATEWAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag to create an intermediate time event and connect from upstream (previous) step to downstream step..
        /// </summary>
        public static string STR_DRAG_INTTIMER {
            get {
                return ResourceManager.GetString("STR_DRAG_INTTIMER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag to create an end message event and connect from upstream (previous) step to downstream step..
        /// </summary>
        public static string STR_DRAG_MESSAGEEND {
            get {
                return ResourceManager.GetString("STR_DRAG_MESSAGEEND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag to create a parallel gateway and connect from upstream (previous) step to downstream step..
        /// </summary>
        public static string STR_DRAG_PARALLELGATEWAY {
            get {
                return ResourceManager.GetString("STR_DRAG_PARALLELGATEWAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag to create a service task and connect from upstream (previous) step to downstream step..
        /// </summary>
        public static string STR_DRAG_SERVICETASK {
            get {
                return ResourceManager.GetString("STR_DRAG_SERVICETASK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag to create a service task that archives a form and connects from upstream (previous) step to this step..
        /// </summary>
        public static string STR_DRAG_SERVICETASK_ARCHIVE {
            get {
                return ResourceManager.GetString("STR_DRAG_SERVICETASK_ARCHIVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag to create a service task that send message and connects from upstream (previous) step to this step..
        /// </summary>
        public static string STR_DRAG_SERVICETASK_MESSAGE {
            get {
                return ResourceManager.GetString("STR_DRAG_SERVICETASK_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag to create a service task that send out requests to external HTTP APIs and connects from upstream (previous) step to this step..
        /// </summary>
        public static string STR_DRAG_SERVICETASK_WEBHOOK {
            get {
                return ResourceManager.GetString("STR_DRAG_SERVICETASK_WEBHOOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag to create a sub process and connect from upstream (previous) step to downstream step..
        /// </summary>
        public static string STR_DRAG_SUBPROCESS {
            get {
                return ResourceManager.GetString("STR_DRAG_SUBPROCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag to create a terminate end event and connect from upstream (previous) step to downstream step..
        /// </summary>
        public static string STR_DRAG_TERMINATE {
            get {
                return ResourceManager.GetString("STR_DRAG_TERMINATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag to create a signal intermediate throw (send) event and connect from upstream (previous) step to this step..
        /// </summary>
        public static string STR_DRAG_THROW_SIGNAL_EVT {
            get {
                return ResourceManager.GetString("STR_DRAG_THROW_SIGNAL_EVT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag to create a message intermediate throwing event and link to this step..
        /// </summary>
        public static string STR_DRAG_THROWMESSAGE {
            get {
                return ResourceManager.GetString("STR_DRAG_THROWMESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag to create a user task and connect from upstream (previous) step to downstream step..
        /// </summary>
        public static string STR_DRAG_USERTASK {
            get {
                return ResourceManager.GetString("STR_DRAG_USERTASK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drawing.
        /// </summary>
        public static string STR_DRAW_TAB {
            get {
                return ResourceManager.GetString("STR_DRAW_TAB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drilldown.
        /// </summary>
        public static string STR_DRILLDOWN {
            get {
                return ResourceManager.GetString("STR_DRILLDOWN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag to add new stage.
        /// </summary>
        public static string STR_DROP_ADD_NEW_STAGE {
            get {
                return ResourceManager.GetString("STR_DROP_ADD_NEW_STAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One dropped file.
        /// </summary>
        public static string STR_DROP_FILE {
            get {
                return ResourceManager.GetString("STR_DROP_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag from the last stage to add a new stage.
        /// </summary>
        public static string STR_DROP_FROM_LAST_STAGE {
            get {
                return ResourceManager.GetString("STR_DROP_FROM_LAST_STAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag and drop here to create a new milestone..
        /// </summary>
        public static string STR_DROP_TO_CREATE_NEW_MS {
            get {
                return ResourceManager.GetString("STR_DROP_TO_CREATE_NEW_MS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dropdown menu.
        /// </summary>
        public static string STR_DROPDOWN_MENU {
            get {
                return ResourceManager.GetString("STR_DROPDOWN_MENU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please click to view the information..
        /// </summary>
        public static string STR_DROPDOWNTIP {
            get {
                return ResourceManager.GetString("STR_DROPDOWNTIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks due within 24 hours by team.
        /// </summary>
        public static string STR_DUE_24_HOURS_TASKS_BY_TEAM {
            get {
                return ResourceManager.GetString("STR_DUE_24_HOURS_TASKS_BY_TEAM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $tasks tasks due within $hours hours by $number teams.
        /// </summary>
        public static string STR_DUE_24_HOURS_TASKS_BY_TEAMS {
            get {
                return ResourceManager.GetString("STR_DUE_24_HOURS_TASKS_BY_TEAMS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tasks due within 24 hours by user.
        /// </summary>
        public static string STR_DUE_24_HOURS_TASKS_BY_USER {
            get {
                return ResourceManager.GetString("STR_DUE_24_HOURS_TASKS_BY_USER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $tasks tasks due within $hours hours by $number users.
        /// </summary>
        public static string STR_DUE_24_HOURS_TASKS_BY_USERS {
            get {
                return ResourceManager.GetString("STR_DUE_24_HOURS_TASKS_BY_USERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Due Date.
        /// </summary>
        public static string STR_DUE_DATE {
            get {
                return ResourceManager.GetString("STR_DUE_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ascending due date.
        /// </summary>
        public static string STR_DUE_DATE_ASCENDING {
            get {
                return ResourceManager.GetString("STR_DUE_DATE_ASCENDING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Descending due date.
        /// </summary>
        public static string STR_DUE_DATE_DESCENDING {
            get {
                return ResourceManager.GetString("STR_DUE_DATE_DESCENDING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Due date:.
        /// </summary>
        public static string STR_DUE_DATE_LABEL {
            get {
                return ResourceManager.GetString("STR_DUE_DATE_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to More than 24 hours.
        /// </summary>
        public static string STR_DUE_LATER {
            get {
                return ResourceManager.GetString("STR_DUE_LATER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Due status:.
        /// </summary>
        public static string STR_DUE_STATUS {
            get {
                return ResourceManager.GetString("STR_DUE_STATUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Within 24 hours.
        /// </summary>
        public static string STR_DUE_WITHIN_24_HOURS {
            get {
                return ResourceManager.GetString("STR_DUE_WITHIN_24_HOURS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Due on {0}.
        /// </summary>
        public static string STR_DUE_X {
            get {
                return ResourceManager.GetString("STR_DUE_X", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Variable name overlaps with an existing variable name of a data set..
        /// </summary>
        public static string STR_DUP_VARIABLE_NAME {
            get {
                return ResourceManager.GetString("STR_DUP_VARIABLE_NAME", resourceCulture);
            }
        }
    }
}
