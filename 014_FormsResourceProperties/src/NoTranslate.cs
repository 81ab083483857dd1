/*
 * Holds fixed strings shared across the Forms code: names of the built-in elements in an
 * instance's dataset XML, values stored as submission actions, tokens, and string.Format patterns.
 * Each member is a static property returning a literal, so every read yields the same text.
 * AttributeToken reads the initiator and task date/time names through its system date/time
 * mapping, which decides whether a resolved token is date-formatted. The dataset names become
 * XPath steps under /dataset, as in {/dataset/_instance_id}.
 */
namespace FormsResource.Properties
{
    /// <summary>
    ///   Strings that are not translated: XPath names of the dataset XML, tokens, formats and stored values.
    /// </summary>
    public static class NoTranslate
    {
        // Element and attribute names of the built-in variables in the dataset XML (XMLGeneratorBase, VariableXMLGenerator).
        public static string STR_XPATH_ACTION_COMMENT => "_action_comment";
        /// <summary>
        /// Each element name here is a step under the dataset root, read by tokens such as
        /// {/dataset/_action}.
        /// </summary>
        public static string STR_XPATH_ACTION_VALUE => "_action";
        public static string STR_XPATH_BPPOC_ID_VALUE => "_bppoc_id";
        public static string STR_XPATH_BPPOC_NAME_VALUE => "_bppoc_name";
        public static string STR_XPATH_FORMS_SERVER => "_forms_server";
        public static string STR_XPATH_FORM_ID => "_form_id";
        public static string STR_XPATH_FORM_NAME => "_form_name";
        public static string STR_XPATH_FS_ACTION_COMMENT => "_fs_action_comment";
        /// <summary>
        /// The _fs_ names mirror the plain ones one to one, e.g. _fs_action beside _action and
        /// _fs_submitter beside _submitter.
        /// </summary>
        public static string STR_XPATH_FS_ACTION_VALUE => "_fs_action";
        public static string STR_XPATH_FS_SUBMISSION_ID => "_fs_submission_id";
        public static string STR_XPATH_FS_SUBMISSION_IP_ADDRESS => "_fs_submission_ip_address";
        public static string STR_XPATH_FS_SUBMISSION_TIME_VALUE => "_fs_submission_time";
        public static string STR_XPATH_FS_SUBMITTER => "_fs_submitter";
        public static string STR_XPATH_FS_SUBMITTER_DISPLAYNAME_VALUE => "_fs_submitter_displayname";
        public static string STR_XPATH_FS_SUBMITTER_EMAIL_VALUE => "_fs_submitter_email";
        public static string STR_XPATH_FS_SUBMITTER_USER_ID => "_fs_submitter_uid";
        public static string STR_XPATH_FS_SUBMITTER_USER_SID => "_fs_submitter_sid";
        /// <summary>
        /// Paired with _initiator_time in AttributeToken's system date/time mapping, so a token
        /// path containing either name is date-formatted.
        /// </summary>
        public static string STR_XPATH_INITIATOR_DATE_VALUE => "_initiator_date";
        public static string STR_XPATH_INITIATOR_DISPLAYNAME_VALUE => "_initiator_displayname";
        public static string STR_XPATH_INITIATOR_EMAIL_VALUE => "_initiator_email";
        public static string STR_XPATH_INITIATOR_TIME_VALUE => "_initiator_time";
        public static string STR_XPATH_INITIATOR_USER_ID => "_initiator_uid";
        public static string STR_XPATH_INITIATOR_USER_SID => "_initiator_sid";
        /// <summary>
        /// Every _initiator_ name above starts with this one, so a substring test on "_initiator"
        /// matches them all.
        /// </summary>
        public static string STR_XPATH_INITIATOR_VALUE => "_initiator";
        /// <summary>
        /// STR_DEFAULT_STL_DOCNAME below reads this element.
        /// </summary>
        public static string STR_XPATH_INSTANCE_ID_VALUE => "_instance_id";
        public static string STR_XPATH_LAST_STR_ATTACHMENT_LIST => "_last_str_attachment_list";
        public static string STR_XPATH_LAST_STR_FOLDER_ATTACHMENT_LIST => "_last_str_folder_attachment_list";
        public static string STR_XPATH_LAST_STR_FOLDER_ID => "_last_str_folder_id";
        public static string STR_XPATH_LAST_STR_FOLDER_NAME => "_last_str_folder_name";
        public static string STR_XPATH_LAST_STR_FOLDER_PATH => "_last_str_folder_path";
        public static string STR_XPATH_LAST_STR_FORM_ID => "_last_str_form_id";
        public static string STR_XPATH_LAST_STR_FORM_NAME => "_last_str_form_name";
        public static string STR_XPATH_LAST_STR_FORM_PATH => "_last_str_form_path";
        public static string STR_XPATH_MOBILE_TASK_LINK => "_mobile_task_link";
        public static string STR_XPATH_PAYMENT_CURRENCY => "_payment_currency";
        public static string STR_XPATH_PAYMENT_GATEWAY_NAME => "_payment_gateway_name";
        public static string STR_XPATH_PAYMENT_GATEWAY_TYPE => "_payment_gateway_type";
        public static string STR_XPATH_PAYMENT_MERCHANTID => "_payment_merchantid";
        public static string STR_XPATH_PAYMENT_PRICE => "_payment_price";
        public static string STR_XPATH_PAYMENT_TRANSACTIONID => "_payment_transactionid";
        public static string STR_XPATH_PAYMENT_TRANSACTIONSTATUS => "_payment_transactionstatus";
        public static string STR_XPATH_PAYMENT_TRANSACTIONSTATUSTF => "_payment_transactionstatustf";
        public static string STR_XPATH_PROCESS_ID => "_process_id";
        public static string STR_XPATH_PROCESS_NAME => "_process_name";
        public static string STR_XPATH_PROCESS_TIME_ZONE => "_process_time_zone";
        /// <summary>
        /// A prefix of _step_id and _step_name, so substring tests on it match those too.
        /// </summary>
        public static string STR_XPATH_STEP => "_step";
        public static string STR_XPATH_STEP_ID => "_step_id";
        public static string STR_XPATH_STEP_NAME => "_step_name";
        public static string STR_XPATH_SUBMISSION_ID => "_submission_id";
        public static string STR_XPATH_SUBMISSION_IP_ADDRESS => "_submission_ip_address";
        public static string STR_XPATH_SUBMISSION_TIME_VALUE => "_submission_time";
        public static string STR_XPATH_SUBMITTER => "_submitter";
        public static string STR_XPATH_SUBMITTER_DISPLAYNAME_VALUE => "_submitter_displayname";
        public static string STR_XPATH_SUBMITTER_EMAIL_VALUE => "_submitter_email";
        public static string STR_XPATH_SUBMITTER_USER_ID => "_submitter_uid";
        public static string STR_XPATH_SUBMITTER_USER_SID => "_submitter_sid";
        public static string STR_XPATH_TASK_ASSIGNED_TO => "_task_assigned_to";
        /// <summary>
        /// Paired with _task_time in AttributeToken's mapping; both names trigger date formatting
        /// of a resolved value.
        /// </summary>
        public static string STR_XPATH_TASK_DATE_VALUE => "_task_date";
        public static string STR_XPATH_TASK_DIRECT_APPROVAL_LINK => "_task_direct_approval_link";
        public static string STR_XPATH_TASK_DUE_DATE => "_task_due_date";
        public static string STR_XPATH_TASK_LINK => "_task_link";
        public static string STR_XPATH_TASK_PRIORITY => "_task_priority";
        public static string STR_XPATH_TASK_RESUME_ID => "_task_resume_id";
        public static string STR_XPATH_TASK_TIME_VALUE => "_task_time";

        // Values of submission actions, stored in cf_submissions.action.
        public static string STR_XPATH_ACTION_SAVE => "Save";
        /// <summary>
        /// Stored in cf_submissions.action, and sent as the submission's action to a workflow
        /// server by LFWorkflowService.
        /// </summary>
        public static string STR_XPATH_ACTION_SAVE_DRAFT => "SaveDraft";

        // Tokens of the current step and the logged-on user (ModernFormTokenGenerator).
        public static string STR_TOKEN_CURRENTSTEP_ID => "{/_currentstep_id}";
        /// <summary>
        /// These tokens name a root element directly, e.g. "/_currentstep_name".
        /// AttributeToken.Parse on a dataset XML, whose root is dataset, finds no node for them, so
        /// it keeps them only when keepIfNoMatch is set.
        /// </summary>
        public static string STR_TOKEN_CURRENTSTEP_NAME => "{/_currentstep_name}";
        public static string STR_TOKEN_LOGON_EMAIL => "{/_logon_email}";
        public static string STR_TOKEN_LOGON_USER => "{/_logon_user}";
        public static string STR_TOKEN_LOGON_USER_DISPLAY => "{/_logon_user_display}";
        public static string STR_TOKEN_LOGON_USER_SID => "{/_logon_user_sid}";

        // Formats and other values.
        public static string FORMAT_FIELDTEMPLATE_DISPLAY_NAME => "{0} ({1})";
        public static string NOTRANSLATE_BASED_ON_VARIABLE => "basedOnVariable";
        public static string NOTRANSLATE_EXACT_DATE => "exactDate";
        /// <summary>
        /// Same root-level form as the logon tokens above.
        /// </summary>
        public static string STR_DEFAULT_STL_ATTACHNAME => "{/_attachment_name}";
        /// <summary>
        /// Two tokens joined by "_". With _bppoc_name "Leave" and _instance_id 42, AttributeToken
        /// gives "Leave_42".
        /// </summary>
        public static string STR_DEFAULT_STL_DOCNAME => "{/dataset/_bppoc_name}_{/dataset/_instance_id}";
        /// <summary>
        /// {0} and {1} are filled by string.Format, so "H" and 17 give "H/form/approval/17".
        /// </summary>
        public static string STR_USER_TASK_FORMS_FORMAT => "{0}/form/approval/{1}";
        /// <summary>
        /// Same path as the forms format under its own URI scheme, with {2} as the instance_id
        /// query value; all three placeholders must be supplied.
        /// </summary>
        public static string STR_USER_TASK_MOBILE_FORMAT => "obnevioforms://{0}/form/approval/{1}?instance_id={2}";
        /// <summary>
        /// For example, 3 gives "file3".
        /// </summary>
        public static string STR_XPATH_FILE => "file{0}";
        /// <summary>
        /// Three placeholders: heading, paragraph and button text. string.Format inserts them
        /// without HTML encoding.
        /// </summary>
        public static string TMP_THANKYOUTEMPLATE => "<div class=\"thank-you\"><h2>{0}</h2><p>{1}</p><button type=\"button\" class=\"close\">{2}</button></div>";
    }
}
