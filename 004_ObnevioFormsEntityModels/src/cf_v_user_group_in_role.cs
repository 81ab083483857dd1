/*
 * Holds one user or group account with its role, as UserRepository.GetLDAPAndParticipantAccounts
 * builds it in memory; IsGroup tells which table Id comes from, and UniqueId holds the id of the
 * tenant mapping row, not of the account.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_v_user_group_in_role
    {
        public int Id { get; set; }
        public string RDN { get; set; }
        public bool CanBeDelete { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public bool IsActivated { get; set; }
        public bool IsChanged { get; set; }
        public bool IsGroup { get; set; }
        public bool IsLDAP { get; set; }
        public bool IsParticipant { get; set; }
        public bool IsWinAccount { get; set; }
        public string Name { get; set; }
        public int RoleId { get; set; }
        public string Sid { get; set; }
            public int UniqueId { get; set; }
    }
}
