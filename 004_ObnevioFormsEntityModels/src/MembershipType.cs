/*
 * The kind of account a team member row holds (team_member.type): a user or a group, as TeamRepository's
 * GetUserTypeTeamMembers (0) and GetGroupTypeTeamMembers (1) read it.
 */
namespace Obnevio.Forms.EntityModels
{
    public enum MembershipType
    {
        user = 0,
        group = 1
    }
}
