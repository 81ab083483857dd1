/*
 * Carries a list of cf_v_user_group_in_role rows plus two counts; the constructor starts the list
 * empty and both counts at zero.
 */
using System.Collections.Generic;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    public class UserGroupInternalDC
    {
        public List<cf_v_user_group_in_role> Accounts
        {
            get;
            set;
        }

        /// <summary>
        /// Set on its own; nothing here keeps it equal to Accounts.Count.
        /// </summary>
        public int TotalAccounts
        {
            get;
            set;
        }

        public int ActivatedParticipants
        {
            get;
            set;
        }

        public UserGroupInternalDC()
        {
            // An empty list lets callers add to or loop over Accounts without a null check.
            this.Accounts = new List<cf_v_user_group_in_role>();
            this.TotalAccounts = 0;
            this.ActivatedParticipants = 0;
        }
    }
}
