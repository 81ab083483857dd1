/*
 * Values of TeamAdminRights, as the callers name them; where two spellings stand for one state, both are listed.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    [Flags]
    public enum TeamAdminRights : long
    {
        ADD_MEMBERS = 1,
        ANYADMIN = 2,
        ASSIGN_ROLES = 4,
        CanViewTeamTasks = 8,
        EDIT_MEMBERS = 16,
        MANAGE_MEMBERS = 32,
        MANAGE_ROLES = 64,
        None = 0,
        PROMOTE_AND_DEMOTE = 256,
        UPDATE_TEAM_INFO = 512,
        UPDATE_TEAM_SETTINGS = 1024
    }
}
