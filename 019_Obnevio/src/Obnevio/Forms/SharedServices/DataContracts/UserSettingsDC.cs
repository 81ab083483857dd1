/*
 * Copies selected user-profile settings into a contract whose five string members are all
 * serialized.
 */
using Obnevio.Forms.EntityModels;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContract(Name = "userSettings")]
    public class UserSettingsDC
    {
        [DataMember(Name = "processMetricsInfo")]
        public string ProcessMetricsInfo { get; set; }

        [DataMember(Name = "inboxSettingsJson")]
        public string InboxSettingsJson { get; set; }

        [DataMember(Name = "approvalSettingsJson")]
        public string ApprovalSettingsJson { get; set; }

        [DataMember(Name = "manageInfo")]
        public string ManageInfo { get; set; }

        [DataMember(Name = "mobileInboxSettings")]
        public string MobileInboxSettings { get; set; }

        /// <summary>
        /// A null settings array selects all five names. Otherwise only names matching exactly,
        /// with case, are copied; unknown names are ignored and duplicates collapse in the set. An
        /// empty array copies nothing, and any member not selected keeps its previous value.
        /// ManageInfo is taken from the profile's manage_sortby column.
        /// </summary>
        public void ConvertToDataContract(cf_user_profile profile, string[] settings)
        {
            HashSet<string> settingsSet;
            if (settings == null)
            {
                settingsSet = new HashSet<string>()
                {
                    "processMetricsInfo", "inboxSettingsJson", "approvalSettingsJson", "manageInfo", "mobileInboxSettings"
                };
            }
            else
            {
                settingsSet = new HashSet<string>(settings);
            }

            if (settingsSet.Contains("processMetricsInfo"))
            {
                ProcessMetricsInfo = profile.process_metrics_info;
            }

            if (settingsSet.Contains("inboxSettingsJson"))
            {
                InboxSettingsJson = profile.inbox_settings_json;
            }

            if (settingsSet.Contains("approvalSettingsJson"))
            {
                ApprovalSettingsJson = profile.approval_settings_json;
            }

            if (settingsSet.Contains("manageInfo"))
            {
                ManageInfo = profile.manage_sortby;
            }

            if (settingsSet.Contains("mobileInboxSettings"))
            {
                MobileInboxSettings = profile.mobile_inbox_settings;
            }
        }
    }
}
