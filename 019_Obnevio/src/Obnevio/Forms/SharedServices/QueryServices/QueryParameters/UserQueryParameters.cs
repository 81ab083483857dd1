/*
 * Holds what a user request asks for: the user listing mode and fields, draft and team modes with
 * their child parameter objects, and the total-count mode. Initialize parses each mode
 * case-insensitively and always builds the draft and team children, whatever their modes.
 * SetLimitedRights, which reads the field string Initialize stored, then switches drafts and teams
 * off and cuts the fields down to a fixed allow-list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnevio.Forms.EntityModels.Repositories;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public class UserQueryParameters : DCFieldsSelectorBase, IUserQueryParameters
    {
        #region IUserQueryParameters
        private UserListingMode _UserMode;
        public UserListingMode UserPopulationMode
        {
            get { return _UserMode; }
            set { _UserMode = value; }
        }

        private IDraftQueryParameters _DraftQueryParameters;
        public IDraftQueryParameters DraftQueryParameters
        {
            get { return _DraftQueryParameters; }
        }
        private DraftListingMode _DraftMode;
        public DraftListingMode DraftMode
        {
            get { return _DraftMode; }
            set { _DraftMode = value; }
        }

        private ITeamQueryParameters _TeamQueryParameters;
        public ITeamQueryParameters TeamQueryParameters
        {
            get { return _TeamQueryParameters; }
        }

        private TeamListingMode _TeamMode;
        public TeamListingMode TeamMode
        {
            get { return _TeamMode; }
            set { _TeamMode = value; }
        }

        private TotalCountListingMode _TotalCountPopulationMode;
        public TotalCountListingMode TotalCountPopulationMode
        {
            get { return _TotalCountPopulationMode; }
        }

        /// <summary>
        /// Field names a limited caller may receive; the membership check against this list is
        /// case-sensitive.
        /// </summary>
        private List<string> AllowedLimitedList = new List<string>{
            "id", "fullName", "displayName",
            "email", "sid", "avatar", "avatarCompressed1", "avatarCompressed2", "userType", "accountType", "groupType"
        };
        #endregion

        public UserQueryParameters(string mode, string user_fields, string draftMode, string draft_fields, string teamMode, string team_fields, string workerResumeMode, string workerResume_fields, string totalCountMode = "hide")
        {
            Initialize(mode, user_fields, draftMode, draft_fields, teamMode, team_fields, workerResumeMode, workerResume_fields, totalCountMode);
        }

        public void Initialize(string mode, string user_fields, string draftMode, string draft_fields, string teamMode, string team_fields, string workerResumeMode, string workerResume_fields, string totalCountMode)
        {
            Enum.TryParse<UserListingMode>(mode, true, out _UserMode);
            _FieldArrayStr = user_fields;
            Enum.TryParse<DraftListingMode>(draftMode, true, out _DraftMode);
            // Gets the raw draft mode string, separately from _DraftMode parsed above, and the
            // team field string as well.
            _DraftQueryParameters = new DraftQueryParameters(draftMode, draft_fields, workerResumeMode, workerResume_fields, team_fields);
            Enum.TryParse<TeamListingMode>(teamMode, true, out _TeamMode);
            // Team members and roles are always requested with the field string "all", and this
            // instance is passed in too.
            _TeamQueryParameters = new TeamQueryParameters(team_fields, new TeamMemberQueryParameters("all"), new TeamRoleQueryParameters("all"), this);
            Enum.TryParse<TotalCountListingMode>(totalCountMode, true, out _TotalCountPopulationMode);
        }

        public void SetLimitedRights()
        {
            // Only this object's draft and team modes are switched off; the child parameter
            // objects built in Initialize keep their own settings.
            _DraftMode = DraftListingMode.NONE;
            _TeamMode = TeamListingMode.NONE;

            List<string> allowedFields = new List<string>();
            var fields = this._FieldArrayStr.Split(',');

            foreach (var field in fields)
            {
                var trimmedField = field.Trim();
                // A case-insensitive "all" replaces everything gathered so far with the whole
                // allow-list and stops, so "email,ALL" yields every allowed field.
                if (trimmedField.ToLower() == "all")
                {
                    allowedFields = AllowedLimitedList;
                    break;
                }
                else
                {
                    if (AllowedLimitedList.Contains(trimmedField))
                    {
                        // Membership is tested on the trimmed name, but the entry is added
                        // untrimmed. So "id, email, password" becomes "id, email": password is
                        // dropped, and the space before email stays. Duplicates are kept.
                        allowedFields.Add(field);
                    }
                }
            }

            this._FieldArrayStr = string.Join(",", allowedFields);
        }
    }
}
