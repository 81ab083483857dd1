using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Obnevio.Forms.Api.InternalObject;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.Api.DataContract
{
    /// <summary>
    /// Representation of business process
    /// </summary>
    [DataContract(Name = "businessprocess", Namespace = "")]
    public class BusinessProcess : BaseModel
    {
        /// <summary>
        /// Unique identifier of business process
        /// </summary>
        [DataMember(Order = 0, Name = "id")]
        public int Id { get; set; }

        /// <summary>
        /// User who created the business process
        /// </summary>
        [DataMember(Order = 1, Name = "createdby")]
        public string CreatedBy { get; set; }

        /// <summary>
        /// User sid of the user who created the business process
        /// </summary>
        [DataMember(Order = 2, Name = "createdby_sid")]
        public string CreatedBySID { get; set; }

        /// <summary>
        /// The date created of the business process
        /// </summary>
        [DataMember(Order = 3, Name = "dateCreated")]
        public DateTime? DateCreated { get; set; }

        /// <summary>
        /// Name of the business process
        /// </summary>
        [DataMember(Order = 4, Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Description of the business process
        /// </summary>
        [DataMember(Order = 5, Name = "description")]
        public string Description { get; set; }

        /// <summary>
        /// User who last updated the business process
        /// </summary>
        [DataMember(Order = 6, Name = "updatedby")]
        public string UpdatedBy { get; set; }

        /// <summary>
        /// User sid of the user who last updated the business process
        /// </summary>
        [DataMember(Order = 6, Name = "updatedby_sid")]
        public string UpdatedBySID { get; set; }

        /// <summary>
        /// The date updated of the business process
        /// </summary>
        [DataMember(Order = 7, Name = "dateUpdated")]
        public DateTime? DateUpdated { get; set; }

        /// <summary>
        /// Indicate if the business process is activated
        /// </summary>
        [DataMember(Order = 8, Name = "isActivated")]
        public bool IsActivated { get; set; }

        /// <summary>
        /// Indicate if the business process is deleted
        /// </summary>
        [DataMember(Order = 9, Name = "isDeleted")]
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Indicate if the business process is archived
        /// </summary>
        [DataMember(Order = 10, Name = "isArchived")]
        public bool IsArchived { get; set; }

        /// <summary>
        /// The list of processes in the business process
        /// </summary>
        [DataMember(Order = 11, Name = "Processes")]
        public ProcessList Processes { get; set; }

        /// <summary>
        /// Who has last updated the status information
        /// </summary>
        [DataMember(Order = 12, Name = "statusupdatedby")]
        public string StatusUpdatedBy { get; set; }

        /// <summary>
        ///  Who's sid has last updated the status information of the business process
        /// </summary>
        [DataMember(Order = 13, Name = "statusupdatedby_SID")]
        public string StatusUpdatedBySID { get; set; }

        /// <summary>
        /// When the status was updated
        /// </summary>
        [DataMember(Order = 14, Name = "statusdateUpdated")]
        public System.DateTime? StatusDateUpdated { get; set; }

        /// <summary>
        /// The update option of the business process
        /// </summary>
        [DataMember(Order = 15, Name = "UpdateOption")]
        public short? UpdateOption { get; set; }

        /// <summary>
        /// The external database list of business process
        /// </summary>
        [DataMember(Order = 16, Name = "externalDatasource")]
        public ExternalDatabaseList ExternalDatabaseList { get; set; }


        /// <summary>
        /// Indicates if to save the business process instance to lf
        /// </summary>
        [DataMember(Order = 17, Name = "isSaveToLF")]
        public bool IsSaveToLF { get; set; }

        /// <summary>
        /// Indicates if the trigger is publicly accessible
        /// </summary>
        [DataMember(Order = 18, Name = "isTriggerPublic")]
        public bool IsTriggerPublic { get; set; }


        /// <summary>
        /// The save lf format of trigger
        /// </summary>
        [DataMember(Order = 19, Name = "saveToLFFormat")]
        public Int16 SaveToLFFormat { get; set; }


        /// <summary>
        /// Indicates if the save to lf option is included in the trigger
        /// </summary>
        [DataMember(Order = 20, Name = "isSaveToLFIncluded")]
        public bool IsSaveToLFFormatIncluded { get; set; }


        /// <summary>
        /// Stores the json that captures the style of the business process
        /// </summary>
        [DataMember(Order = 21, Name = "styleJson")]
        public string StyleJson { get; set; }

        /// <summary>
        /// List of teams used by business process
        /// </summary>
        [DataMember(Order = 22, Name = "teamUsedList")]
        public global::FormsModel.Api.DataContract.TeamList TeamUsedList { get; set; }
        /// <summary>
        /// List of business rules used by business process
        /// </summary>
        [DataMember(Order = 23, Name = "businessRuleUsedList")]
        public global::FormsModel.Api.DataContract.BusinessRuleList BusinessRuleUsedList { get; set; }

        /// <summary>
        /// Faq options of the business process
        /// </summary>
        [DataMember(Order = 24, Name = "faqOptions")]
        public faq_options FaqOptions { get; set; }

        /// <summary>
        /// The Faq group id of the business process.
        /// </summary>
        [DataMember(Order = 25, Name = "faqGroupId")]
        public int? FaqGroupId { get; set; }

        /// <summary>
        /// The Faq group name of the business process
        /// </summary>
        [DataMember(Order = 26, Name = "faqGroupName")]
        public string FaqGroupName { get; set; }

        /// <summary>
        /// The error msg of the business process
        /// </summary>
        [DataMember(Order = 27, Name = "customErrorMsg")]
        public string CustomErrorMsg { get; set; }

        /// <summary>
        /// Indicates if the notification when the process is terminated is enabled
        /// </summary>
        [DataMember(Order = 28, Name = "isTerminalNotificationEnabled")]
        public bool IsTerminalNotificationEnabled { get; set; }

        /// <summary>
        /// Terminal Notification of the business process
        /// </summary>
        [DataMember(Order = 29, Name = "terminalNotification")]
        public TerminalNotification TerminalNotification { get; set; }

        /// <summary>
        /// The user group list of the business process
        /// </summary>
        [DataMember(Order = 30, Name = "userGroupsInRoleList")]
        public UserGroupInRoleList UserGroupsInRoleList { get; set; }

        /// <summary>
        /// Short description for the business process.
        /// </summary>
        [DataMember(Order = 31, Name = "FriendlyName")]
        public string FriendlyName { get; set; }

        /// <summary>
        /// The error list of the business process
        /// </summary>
        [DataMember(Order = 32, Name = "customErrorList")]
        public CustomErrorList CustomErrorList { get; set; }

        /// <summary>
        /// The unique id for the snapshot of this business process.
        /// </summary>
        [DataMember(Order = 33, Name = "uniqueId")]
        public Guid? UniqueId { get; set; }

        /// <summary>
        /// The list of the view access of the business process
        /// </summary>
        [DataMember(Order = 34, Name = "dashboardViewAccessList")]
        public ViewAcessList DashboardViewAccessList { get; set; }

        /// <summary>
        /// True if sweep task instances data according to the retention days.
        /// </summary>
        [DataMember(Order = 35, Name = "instanceDataRetentionEnabled")]
        public bool InstanceDataRetentionEnabled { get; set; }

        /// <summary>
        /// The number of days to retain the data of the instances of this business process.
        /// </summary>
        [DataMember(Order = 36, Name = "instanceDataRetentionDays")]
        public int? InstanceDataRetentionDays { get; set; }

        /// <summary>
        /// True if sweep business process instances stats according to the retention days.
        /// </summary>
        [DataMember(Order = 37, Name = "instanceStatsRetentionEnabled")]
        public bool InstanceStatsRetentionEnabled { get; set; }

        /// <summary>
        /// The number of days to retain the instances statistics of this business process.
        /// </summary>
        [DataMember(Order = 38, Name = "instanceStatsRetentionDays")]
        public int? InstanceStatsRetentionDays { get; set; }

        /// <summary>
        /// Indicates if suspend notification enabled for the trigger
        /// </summary>
        [DataMember(Order = 39, Name = "isSuspendNotificationEnabled")]
        public bool IsSuspendNotificationEnabled { get; set; }

        /// <summary>
        /// The content of suspend notification
        /// </summary>
        [DataMember(Order = 40, Name = "suspendNotification")]
        public SuspendNotification SuspendNotification { get; set; }

        /// <summary>
        /// True if hide history from initiator
        /// </summary>
        [DataMember(Order = 41, Name = "hideHistoryFromInitiator")]
        public bool HideHistoryFromInitiator { get; set; }

        /// <summary>
        /// True if hide history from participant
        /// </summary>
        [DataMember(Order = 42, Name = "hideHistoryFromParticipant")]
        public bool HideHistoryFromParticipant { get; set; }

        /// <summary>
        /// Instance output storage type of the process.
        /// </summary>
        [DataMember(Order = 43, Name = "storageType")]
        public byte? StorageType { get; set; }

        /// <summary>
        /// The volume id used to store the instance output.
        /// </summary>
        [DataMember(Order = 44, Name = "volumeId")]
        public int? VolumeId { get; set; }

        /// <summary>
        /// The volume name used to store the instance output.
        /// </summary>
        [DataMember(Order = 45, Name = "volumeName")]
        public string VolumeName { get; set; }
        /// <summary>
        /// The tenant id of the business processes.
        /// </summary>
        public int TenantId { get; set; }

        /// <summary>
        /// The constructor of the business process.
        /// </summary>
        public BusinessProcess() : base()
        {
        }

        /// <summary>
        /// Resets the volume settings
        /// </summary>
        public void ResetVolumeSetting()
        {
            this.StorageType = 0;
            this.VolumeId = null;
        }

        /// <summary>
        /// Method is used to add business process and all the containing component to the collection using info from DB.
        /// </summary>
        /// <param name="cf_bp">The entity representing the business process.</param>
        /// <param name="IncludeProcesses">If processes should be in the result.</param>
        /// <param name="CollectionofProcesses">The collection of all the process.</param>
        /// <param name="hasCredential">Indicate if the user has credential or not.</param>
        /// <param name="NeedReportsAndForms">Indicate if the report and process are need or not.</param>
        public void GetDataFromDb(cf_business_processes cf_bp, Boolean IncludeProcesses,
                                    Dictionary<int, List<int>> CollectionofProcesses = null, bool hasCredential = false, bool NeedReportsAndForms = true)
        {
            if (cf_bp == null) { return; }

            if (HasParameterOptions)
            {
                var parameterOption = (this.parameterOptions as Obnevio.Forms.Api.Models.ParameterOptions.FieldDefinitionOptions);
                if (parameterOption.ElementSelected != null)
                {
                    GetAllDataFromDb(cf_bp, parameterOption.ElementSelected, IncludeProcesses, CollectionofProcesses,
                        hasCredential, NeedReportsAndForms);
                    return;
                }
            }

            GetAllDataFromDb(cf_bp, null, IncludeProcesses, CollectionofProcesses, hasCredential, NeedReportsAndForms);
        }

        /// <summary>
        /// Method is used to add business process and all the containing component to the collection using info from DB.
        /// </summary>
        /// <param name="bp_id">The process id.</param>
        /// <param name="IncludeProcesses">If processes should be in the result.</param>
        /// <param name="CollectionofProcesses">The collection of all the process.</param>
        /// <param name="hasCredential">Indicate if the user has credential or not.</param>
        /// <param name="NeedReportsAndForms">Indicate if the report and process are need or not.</param>
        public void GetDataFromDb(int bp_id, Boolean IncludeProcesses,
                                        Dictionary<int, List<int>> CollectionofProcesses = null, bool hasCredential = false, bool NeedReportsAndForms = true)
        {
            using (_DB = new CymeTixEntities())
            {
                GetDataFromDb(_DB.cf_business_processes.FirstOrDefault(bp => bp.bp_id == bp_id && bp.is_deleted != 1),
                    IncludeProcesses, CollectionofProcesses, hasCredential, NeedReportsAndForms);
            }
        }


        /// <summary>
        /// Method is used to add business process and all the containing component to the collection using info from DB.
        /// </summary>
        /// <param name="cf_bp">The entity representing the business process.</param>
        /// <param name="elementsSelected">The elements select.</param>
        /// <param name="IncludeProcesses">If processes should be in the result.</param>
        /// <param name="CollectionofProcesses">The collection of all the process.</param>
        /// <param name="hasCredential">Indicate if the user has credential or not.</param>
        /// <param name="NeedReportsAndForms">Indicate if the report and process are need or not.</param>
        public void GetAllDataFromDb(cf_business_processes cf_bp, string[] elementsSelected, Boolean IncludeProcesses,
                                    Dictionary<int, List<int>> CollectionofProcesses = null, bool hasCredential = false, bool NeedReportsAndForms = true)
        {
            this.Id = (elementsSelected == null) ? cf_bp.bp_id :
                                (PropertyHelper.IsSelected<BusinessProcess, int>(this, f => this.Id, elementsSelected) ? cf_bp.bp_id : 0);
            this.CreatedBy = (elementsSelected == null) ? (cf_bp.creator_snapshot != null)? cf_bp.creator_snapshot.username : null :
                                (PropertyHelper.IsSelected<BusinessProcess, string>(this, f => this.CreatedBy, elementsSelected) ? (cf_bp.creator_snapshot != null) ? cf_bp.creator_snapshot.username : null : null);
            this.CreatedBySID = (elementsSelected == null) ? cf_bp.creator_snapshot?.sid :
                                (PropertyHelper.IsSelected<BusinessProcess, string>(this, f => this.CreatedBy, elementsSelected) ? cf_bp.creator_snapshot?.sid : null);
            this.DateCreated = (elementsSelected == null) ? cf_bp.date_created :
                                (PropertyHelper.IsSelected<BusinessProcess, DateTime?>(this, f => this.DateCreated, elementsSelected) ? cf_bp.date_created : null);
            this.Name = (elementsSelected == null) ? cf_bp.name :
                                (PropertyHelper.IsSelected<BusinessProcess, string>(this, f => this.Name, elementsSelected) ? cf_bp.name : null);
            this.Description = (elementsSelected == null) ? cf_bp.description :
                                (PropertyHelper.IsSelected<BusinessProcess, string>(this, f => this.Description, elementsSelected) ? cf_bp.description : null);
            this.UpdatedBy = (elementsSelected == null) ? cf_bp.updater_snapshot?.username :
                                (PropertyHelper.IsSelected<BusinessProcess, string>(this, f => this.UpdatedBy, elementsSelected) ? cf_bp.updater_snapshot?.username : null);
            this.UpdatedBySID = (elementsSelected == null) ? cf_bp.updater_snapshot?.sid :
                                (PropertyHelper.IsSelected<BusinessProcess, string>(this, f => this.UpdatedBy, elementsSelected) ? cf_bp.updater_snapshot?.sid : null);
            this.DateUpdated = (elementsSelected == null) ? cf_bp.date_updated :
                                (PropertyHelper.IsSelected<BusinessProcess, DateTime?>(this, f => this.DateUpdated, elementsSelected) ? cf_bp.date_updated : null);
            this.IsActivated = (elementsSelected == null) ? (cf_bp.is_activated == 1) :
                                (PropertyHelper.IsSelected<BusinessProcess, bool>(this, f => this.IsActivated, elementsSelected) ? (cf_bp.is_activated != null && (short)cf_bp.is_activated != 0) : false);
            this.IsDeleted = (elementsSelected == null) ? (cf_bp.is_deleted == 1) :
                                (PropertyHelper.IsSelected<BusinessProcess, bool>(this, f => this.IsDeleted, elementsSelected) ? (cf_bp.is_deleted != null && (short)cf_bp.is_deleted != 0) : false);
            this.IsArchived = (elementsSelected == null) ? (cf_bp.is_archived == 1) :
                                (PropertyHelper.IsSelected<BusinessProcess, bool>(this, f => this.IsArchived, elementsSelected) ? (cf_bp.is_archived != null && (short)cf_bp.is_archived != 0) : false);
            this.StatusUpdatedBy = (elementsSelected == null) ? cf_bp.status_updater_snapshot?.username :
                                (PropertyHelper.IsSelected<BusinessProcess, string>(this, f => this.StatusUpdatedBy, elementsSelected) ? cf_bp.status_updater_snapshot?.username : null);
            this.StatusUpdatedBySID = (elementsSelected == null) ? cf_bp.status_updater_snapshot?.sid :
                                (PropertyHelper.IsSelected<BusinessProcess, string>(this, f => this.StatusUpdatedBy, elementsSelected) ? cf_bp.status_updater_snapshot?.sid : null);
            this.StatusDateUpdated = (elementsSelected == null) ? cf_bp.status_date_updated :
                                (PropertyHelper.IsSelected<BusinessProcess, DateTime?>(this, f => this.StatusDateUpdated, elementsSelected) ? cf_bp.status_date_updated : null);
            this.UpdateOption = (elementsSelected == null) ? cf_bp.update_option :
                                (PropertyHelper.IsSelected<BusinessProcess, short?>(this, f => this.UpdateOption, elementsSelected) ? cf_bp.update_option : null);
            this.IsSaveToLF = (elementsSelected == null) ? cf_bp.is_savetolf == 1 :
                                 (PropertyHelper.IsSelected<BusinessProcess, bool>(this, f => this.IsSaveToLF, elementsSelected) ? (cf_bp.is_savetolf != null && (short)cf_bp.is_savetolf != 0) : false);
            this.IsTriggerPublic = (elementsSelected == null) ? cf_bp.is_triggerpublic == 1 :
                                (PropertyHelper.IsSelected<BusinessProcess, bool>(this, f => this.IsTriggerPublic, elementsSelected) ? (cf_bp.is_triggerpublic != null && (short)cf_bp.is_triggerpublic != 0) : false);
            this.SaveToLFFormat = (elementsSelected == null) ? cf_bp.savetolf_format :
                                (PropertyHelper.IsSelected<BusinessProcess, Int16>(this, f => this.SaveToLFFormat, elementsSelected) ? cf_bp.savetolf_format : (Int16)0);
            this.IsSaveToLFFormatIncluded = (elementsSelected == null) ? cf_bp.is_savetolf_xml_included == 1 :
                                 (PropertyHelper.IsSelected<BusinessProcess, bool>(this, f => this.IsSaveToLFFormatIncluded, elementsSelected) ? (cf_bp.is_savetolf_xml_included != null && (short)cf_bp.is_savetolf_xml_included != 0) : false);
            this.StyleJson = (elementsSelected == null) ? cf_bp.style_json :
                                (PropertyHelper.IsSelected<BusinessProcess, String>(this, f => this.StyleJson, elementsSelected) ? cf_bp.style_json : null);
            this.FaqOptions = (elementsSelected == null) ? cf_bp.faq_options :
                                (PropertyHelper.IsSelected<BusinessProcess, faq_options>(this, f => this.FaqOptions, elementsSelected) ? cf_bp.faq_options : 0);
            this.FaqGroupId = (elementsSelected == null) ? cf_bp.faq_group_id :
                                (PropertyHelper.IsSelected<BusinessProcess, int?>(this, f => this.FaqGroupId, elementsSelected) ? cf_bp.faq_group_id : null);
            this.FaqGroupName = (elementsSelected == null) ? cf_bp.faq_group_name :
                                (PropertyHelper.IsSelected<BusinessProcess, String>(this, f => this.FaqGroupName, elementsSelected) ? cf_bp.faq_group_name : null);
            this.CustomErrorMsg = (elementsSelected == null) ? cf_bp.custom_error_msg :
                                (PropertyHelper.IsSelected<BusinessProcess, string>(this, f => this.CustomErrorMsg, elementsSelected) ? cf_bp.custom_error_msg : null);
            this.IsTerminalNotificationEnabled = (elementsSelected == null) ? cf_bp.is_terminal_notification_enabled == 1 :
                                (PropertyHelper.IsSelected<BusinessProcess, bool>(this, f => this.IsTerminalNotificationEnabled, elementsSelected) ? (cf_bp.is_terminal_notification_enabled != null && (short)cf_bp.is_terminal_notification_enabled == 1) : false);
            this.TerminalNotification = (elementsSelected == null) ? BaseNotification.Marshal<TerminalNotification>(cf_bp.terminal_email_template) :
                            (PropertyHelper.IsSelected<BusinessProcess, TerminalNotification>(this, f => this.TerminalNotification, elementsSelected) ? BaseNotification.Marshal<TerminalNotification>(cf_bp.terminal_email_template) : null);
            this.IsSuspendNotificationEnabled = (elementsSelected == null) ? cf_bp.is_suspend_notification_enabled == 1 :
                            (PropertyHelper.IsSelected<BusinessProcess, bool>(this, f => this.IsSuspendNotificationEnabled, elementsSelected) ? (cf_bp.is_suspend_notification_enabled != null && (short)cf_bp.is_suspend_notification_enabled == 1) : false);
            this.SuspendNotification = (elementsSelected == null) ? BaseNotification.Marshal<SuspendNotification>(cf_bp.suspend_email_template) :
                            (PropertyHelper.IsSelected<BusinessProcess, SuspendNotification>(this, f => this.SuspendNotification, elementsSelected) ? BaseNotification.Marshal<SuspendNotification>(cf_bp.suspend_email_template) : null);

            this.FriendlyName = (elementsSelected != null) ? (PropertyHelper.IsSelected<BusinessProcess, String>(this, f => this.FriendlyName, elementsSelected) ? cf_bp.friendly_name : null) : cf_bp.friendly_name;
            this.UniqueId = (elementsSelected == null) ? cf_bp.unique_id : (PropertyHelper.IsSelected<BusinessProcess, Guid?>(this, f => this.UniqueId, elementsSelected) ? cf_bp.unique_id : null);
            this.InstanceDataRetentionEnabled = (elementsSelected == null) ? cf_bp.instance_data_retention_enabled : (PropertyHelper.IsSelected<BusinessProcess, bool>(this, f => this.InstanceDataRetentionEnabled, elementsSelected) ? cf_bp.instance_data_retention_enabled : false);
            this.InstanceDataRetentionDays = (elementsSelected == null) ? cf_bp.instance_data_retention_days : (PropertyHelper.IsSelected<BusinessProcess, int?>(this, f => this.InstanceDataRetentionDays, elementsSelected) ? cf_bp.instance_data_retention_days : 0);
            this.InstanceStatsRetentionEnabled = (elementsSelected == null) ? cf_bp.instance_stats_retention_enabled : (PropertyHelper.IsSelected<BusinessProcess, bool>(this, f => this.InstanceStatsRetentionEnabled, elementsSelected) ? cf_bp.instance_stats_retention_enabled : false);
            this.InstanceStatsRetentionDays = (elementsSelected == null) ? cf_bp.instance_stats_retention_days : (PropertyHelper.IsSelected<BusinessProcess, int?>(this, f => this.InstanceStatsRetentionDays, elementsSelected) ? cf_bp.instance_stats_retention_days : 0);
            this.HideHistoryFromInitiator = (elementsSelected == null) ? cf_bp.hide_history_from_initiator : (PropertyHelper.IsSelected<BusinessProcess, bool>(this, f => this.HideHistoryFromInitiator, elementsSelected) ? cf_bp.hide_history_from_initiator : false);
            this.HideHistoryFromParticipant = (elementsSelected == null) ? cf_bp.hide_history_from_participant : (PropertyHelper.IsSelected<BusinessProcess, bool>(this, f => this.HideHistoryFromParticipant, elementsSelected) ? cf_bp.hide_history_from_participant : false);
            this.StorageType = (elementsSelected == null) ? cf_bp.storage_type : (PropertyHelper.IsSelected<BusinessProcess, byte?>(this, f => this.StorageType, elementsSelected) ? cf_bp.storage_type : (byte)0);
            this.VolumeId = (elementsSelected == null) ? cf_bp.volume_id : (PropertyHelper.IsSelected<BusinessProcess, int?>(this, f => this.VolumeId, elementsSelected) ? cf_bp.volume_id : null);
            this.VolumeName = (elementsSelected == null) ? cf_bp.cf_volumes?.volume_name : (PropertyHelper.IsSelected<BusinessProcess, string>(this, f => this.VolumeName, elementsSelected) ? cf_bp.cf_volumes?.volume_name : null);

            HashSet<int> setOfTeamId = new HashSet<int>();
            HashSet<int> setOfBusinessRuleId = new HashSet<int>();
            if (IncludeProcesses)
            {
                this.Processes = new ProcessList();
                if (CollectionofProcesses == null)
                {
                    foreach (cf_bp_processes p in cf_bp.cf_bp_processes.Where(p => p.bp_id == cf_bp.bp_id && p.is_deleted != 1).ToList())
                    {
                        Process onePro = new Process();
                        onePro.GetDataFromDb(p, true, hasCredential: hasCredential,
                            NeededTeams: setOfTeamId,
                            NeededBusinessRules: setOfBusinessRuleId, NeedReportsAndForms: NeedReportsAndForms);
                        this.Processes.Add(onePro);
                    }
                }
                else
                {
                    foreach (var cPro in CollectionofProcesses)
                    {
                        Process onePro = new Process();
                        onePro._AppContext = this._AppContext;
                        onePro.GetDataFromDb(cPro.Key, true, cPro.Value, hasCredential: hasCredential,
                            NeededTeams: setOfTeamId,
                            NeededBusinessRules: setOfBusinessRuleId, NeedReportsAndForms: NeedReportsAndForms);
                        this.Processes.Add(onePro);
                    }
                }
            }

            this.ExternalDatabaseList = new ExternalDatabaseList(cf_bp);

            if (elementsSelected == null || PropertyHelper.IsSelected<BusinessProcess, global::FormsModel.Api.DataContract.TeamList>(this, f => this.TeamUsedList, elementsSelected))
            {
                this.TeamUsedList = new global::FormsModel.Api.DataContract.TeamList();
                foreach (var tId in setOfTeamId)
                {
                    global::FormsModel.Api.DataContract.Team team = new global::FormsModel.Api.DataContract.Team();
                    if (team.GetDataFromDb(tId))
                    {
                        this.TeamUsedList.Add(team);
                    }
                }
            }

            if (elementsSelected == null || PropertyHelper.IsSelected<BusinessProcess, global::FormsModel.Api.DataContract.BusinessRuleList>(this, f => this.BusinessRuleUsedList, elementsSelected))
            {
                this.BusinessRuleUsedList = new global::FormsModel.Api.DataContract.BusinessRuleList();
                foreach (var brId in setOfBusinessRuleId)
                {
                    global::FormsModel.Api.DataContract.BusinessRule br = new global::FormsModel.Api.DataContract.BusinessRule();
                    if (br.GetDataFromDB(brId))
                    {
                        if (br.TeamId.HasValue && !setOfTeamId.Contains(br.TeamId.Value)) continue;

                        this.BusinessRuleUsedList.Add(br);
                    }
                }
            }

            if (elementsSelected == null || PropertyHelper.IsSelected<BusinessProcess, CustomErrorList>(this, f => this.CustomErrorList, elementsSelected))
            {
                this.CustomErrorList = new CustomErrorList();
                foreach (var ce in cf_bp.cf_bp_custom_errors.Where(ce => !ce.is_deleted))
                {
                    CustomError temp = new CustomError();
                    temp.GetDataFromDb(ce);
                    this.CustomErrorList.Add(temp);
                }
            }
        }

        /// <summary>
        /// Method is used to write database within transaction.
        /// </summary>
        /// <param name="overwrite">Indicate to overwrite an existing object or not.</param>
        /// <param name="cf_bp">The database entity.</param>
        /// <param name="bpContext">The collection of tables represented by a entity gets added from a instance of model.</param>
        /// <param name="cascade">Cascade to its dependents.</param>
        /// <param name="Warnings">The messages sent back to users.</param>
        /// <param name="warningExceptions">The warning exceptions encountered while writing.</param>
        /// <param name="credentialOption">Specifies how existing profile credential records are to be updated.</param>
        public void WriteDataToDb(Boolean overwrite, cf_business_processes cf_bp, global::FormsModel.Api.DataContract.BusinessProcessContext bpContext, Boolean cascade = false,
            Dictionary<string, string> Warnings = null,
            List<Obnevio.Forms.CommonUtils.Exceptions.CymeTixException> warningExceptions = null,
            Obnevio.Forms.CommonUtils.SaveToObnevio.ProfileCredentialHandling credentialOption = Obnevio.Forms.CommonUtils.SaveToObnevio.ProfileCredentialHandling.Clear)
        {
            cf_bp.creator_snapshot = cf_users.TryToMatchUser(this._AppContext, this.CreatedBySID, this.CreatedBy).GetLatestSnapshot();
            cf_bp.date_created = this.DateCreated;
            cf_bp.name = this.Name;
            cf_bp.description = this.Description;
            cf_bp.updater_snapshot = cf_users.TryToMatchUser(this._AppContext, this.UpdatedBySID, this.UpdatedBy).GetLatestSnapshot();
            cf_bp.date_updated = this.DateUpdated;
            cf_bp.update_option = this.UpdateOption;
            cf_bp.status_date_updated = this.StatusDateUpdated;
            cf_bp.status_updater_snapshot = cf_users.TryToMatchUser(this._AppContext, this.StatusUpdatedBySID, this.StatusUpdatedBy).GetLatestSnapshot();
            cf_bp.update_option = this.UpdateOption;
            cf_bp.is_archived = (short)(this.IsArchived ? 1 : 0);
            cf_bp.is_activated = (short)(this.IsActivated ? 1 : 0);
            cf_bp.is_deleted = (short)(this.IsDeleted ? 1 : 0);
            cf_bp.is_savetolf = (short)(this.IsSaveToLF ? 1 : 0);
            cf_bp.is_triggerpublic = (short)(IsTriggerPublic ? 1 : 0);
            cf_bp.savetolf_format = this.SaveToLFFormat;
            cf_bp.is_savetolf_xml_included = (short)(IsSaveToLFFormatIncluded ? 1 : 0);
            cf_bp.style_json = this.StyleJson;
            cf_bp.tenant_id = TenantId;
            cf_bp.faq_options = this.FaqOptions;
            cf_bp.faq_group_id = this.FaqGroupId;
            cf_bp.faq_group_name = this.FaqGroupName;
            cf_bp.custom_error_msg = this.CustomErrorMsg;
            cf_bp.is_terminal_notification_enabled = (short)(this.IsTerminalNotificationEnabled ? 1 : 0);
            cf_bp.terminal_email_template = BaseNotification.Serialize<TerminalNotification>(this.TerminalNotification);
            cf_bp.is_suspend_notification_enabled = (short)(this.IsSuspendNotificationEnabled ? 1 : 0);
            cf_bp.suspend_email_template = BaseNotification.Serialize<SuspendNotification>(this.SuspendNotification);
            cf_bp.unique_id = (overwrite || bpContext.bpNotInCurServer) ? (UniqueId ?? Guid.NewGuid()) : Guid.NewGuid();
            cf_bp.friendly_name = this.FriendlyName;

            // For overwriting just keep the original settings.
            if (!overwrite)
            {
                cf_bp.instance_data_retention_enabled = this.InstanceDataRetentionEnabled ? true : false;
                cf_bp.instance_data_retention_days = this.InstanceDataRetentionDays;
                cf_bp.instance_stats_retention_enabled = this.InstanceStatsRetentionEnabled ? true : false;
                cf_bp.instance_stats_retention_days = this.InstanceStatsRetentionDays;
            }

            else if (Warnings != null && (cf_bp.instance_data_retention_enabled != this.InstanceDataRetentionEnabled
                || (this.InstanceDataRetentionEnabled && cf_bp.instance_data_retention_days != this.InstanceDataRetentionDays)
                || cf_bp.instance_stats_retention_enabled != this.InstanceStatsRetentionEnabled
                || (this.InstanceStatsRetentionEnabled && cf_bp.instance_stats_retention_days != this.InstanceStatsRetentionDays)))
            {
                Warnings.Add("WRN_PROCESS_DATA_MAINTENANCE_SETTING_NOT_UPDATED", FormsResource.Properties.Resources.WRN_PROCESS_DATA_MAINTENANCE_SETTING_NOT_UPDATED);
            }

            cf_bp.hide_history_from_initiator = this.HideHistoryFromInitiator;
            cf_bp.hide_history_from_participant = this.HideHistoryFromParticipant;

            cf_bp.storage_type = this.StorageType;
            cf_bp.volume_id = this.VolumeId;

            if (cascade)
            {
                Dictionary<int, cf_forms> AllforForms = new Dictionary<int, cf_forms>();
                Dictionary<int, Tuple<member, cf_bp_dataset, bool, int>> Allms = bpContext.AttributeMap;
                Dictionary<int, cf_bp_custom_errors> AllCustomError = new Dictionary<int, cf_bp_custom_errors>();
                Stack<Dictionary<int, Tuple<cf_bp_milestones, bool>>> AllMilestone = new Stack<Dictionary<int, Tuple<cf_bp_milestones, bool>>>();
                Dictionary<int, cf_bp_steps> AllStep = new Dictionary<int, cf_bp_steps>();
                Process rootProcess = this.Processes.Find(i => !i.RootProcessId.HasValue);

                rootProcess._AppContext = this._AppContext;
                cf_bp_processes rootProcEnt = null;
                if (cf_bp.cf_bp_processes.Count == 0)
                {
                    rootProcEnt = new cf_bp_processes();
                    cf_bp.cf_bp_processes.Add(rootProcEnt);
                    rootProcEnt.cf_business_processes = cf_bp;
                }
                else
                {
                    rootProcEnt = cf_bp.GetRootProccesses().FirstOrDefault();
                }
                if (this.CustomErrorList != null)
                {
                    if (overwrite)
                    {
                        int MaxErrorId = cf_bp.bp_id > 0 ? cf_bp_custom_errors.GetMaxId(_AppContext, cf_bp.bp_id) : 0;
                        foreach (var customError in this.CustomErrorList)
                        {
                            cf_bp_custom_errors temp = cf_bp.cf_bp_custom_errors.FirstOrDefault(i => i.error_name.ToLower() == customError.ErrorName.ToLower());
                            if (temp == null)
                            {
                                temp = new cf_bp_custom_errors();
                                customError.WriteDataToDb(temp);
                                temp.error_id = ++MaxErrorId;
                                cf_bp.cf_bp_custom_errors.Add(temp);
                            }
                            else
                            {
                                temp.is_deleted = false;
                            }
                            AllCustomError.Add(customError.Id, temp);
                        }
                    }
                    else
                    {
                        foreach (var customError in this.CustomErrorList)
                        {
                            cf_bp_custom_errors temp = new cf_bp_custom_errors();
                            customError.WriteDataToDb(temp);
                            cf_bp.cf_bp_custom_errors.Add(temp);
                            AllCustomError.Add(temp.error_id, temp);
                        }
                    }
                }

                bpContext.ProcCollection.Add(rootProcess.ProcessId, rootProcEnt);
                rootProcess.WriteDataToDb(overwrite, rootProcEnt, null, null, bpContext, AllforForms, AllCustomError, AllMilestone, cascade, Warnings, warningExceptions, bpContext.IsSystemAdmin,
                    credentialOption, listMembers: Allms,
                    PossibleTeams: this.TeamUsedList, PossibleBusinessRules: this.BusinessRuleUsedList, SubPocessSteps: AllStep);

                if (overwrite)
                {
                    foreach (cf_bp_processes curProcesses in cf_bp.cf_bp_processes)
                    {
                        if (curProcesses.root_process_id.HasValue && !Processes.Exists(t => t.ProcessId == curProcesses.process_id))
                        {
                            curProcesses.IsDeleted = true;
                        }
                    }
                }

                foreach (Process p in this.Processes)
                {
                    if (p.RootProcessId.HasValue)
                    {
                        cf_bp_processes ent = null;
                        if (overwrite)
                        {
                            ent = cf_bp.cf_bp_processes.Where(i => i.unique_id == p.UniqueId && p.UniqueId != null).FirstOrDefault();
                        }
                        if (ent == null)
                        {
                            if (p.IsDeleted)
                                continue;
                            ent = new cf_bp_processes();
                        }
                        ent.cf_business_processes = cf_bp;

                        ent.unique_id = p.UniqueId ?? Guid.NewGuid();
                        p._AppContext = this._AppContext;

                        bpContext.ProcCollection.Add(p.ProcessId, ent);
                        p.WriteDataToDb(overwrite, ent, rootProcEnt, rootProcess, bpContext, AllforForms, AllCustomError, AllMilestone, cascade, Warnings, warningExceptions, bpContext.IsSystemAdmin,
                            credentialOption, listMembers: Allms,
                            PossibleTeams: this.TeamUsedList, PossibleBusinessRules: this.BusinessRuleUsedList, SubPocessSteps: AllStep);
                    }
                }
                foreach (Form f in rootProcess.Forms)
                {
                    if (!AllforForms.ContainsKey(f.FormId))
                    {
                        cf_forms addedForm = new cf_forms();
                        f._AppContext = this._AppContext;
                        f.WriteDataToDb(rootProcEnt, addedForm, true, Warnings, warningExceptions, bpContext.IsSystemAdmin,
                            Allms);
                        rootProcEnt.cf_forms.Add(addedForm);
                    }
                }

                foreach (KeyValuePair<int, cf_bp_steps> pair in AllStep)
                {
                    if (bpContext.ProcCollection.ContainsKey(pair.Key))
                    {
                        pair.Value.cf_bp_subprocesses_called = bpContext.ProcCollection[pair.Key];
                    }
                }
                foreach (var pair in bpContext.ProcCollection)
                {
                    // Need to write the cf_bp_ProcessesRoot & cf_bp_ProcessesParent in a second pass after all entites were written.
                    if (pair.Value.root_process_id.HasValue)
                    {
                        pair.Value.cf_bp_processes_root = bpContext.ProcCollection[pair.Value.root_process_id.Value];
                        pair.Value.root_process_id = pair.Value.cf_bp_processes_root.process_id;
                    }
                    if (pair.Value.parent_process_id.HasValue)
                    {
                        pair.Value.cf_bp_processes_parent = bpContext.ProcCollection[pair.Value.parent_process_id.Value];
                        pair.Value.parent_process_id = pair.Value.cf_bp_processes_parent.process_id;
                    }
                }
                if (cf_bp.dashboard.Count() == 0)
                {
                    var dashboard = new dashboard() { cf_business_processes = cf_bp, type = 1 };
                    cf_bp.dashboard.Add(dashboard);
                }

                // Creates prediction options if empty
                if (cf_bp.prediction_options == null)
                {
                    cf_bp.prediction_options = new prediction_options() { enable_predictions = true, exclude_weekends = true };
                }
            }
        }
    }
}
