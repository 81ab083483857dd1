/*
 * Builds four team members with different roles and admin rights and turns the team into XML with
 * TeamXMLGenerator. It then runs filters through TeamFilterParser against that XML and the same
 * member list, checking which member ids remain.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using FormsModel.RoutingModels;
using Obnevio.Forms.EntityModels;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// A team filter (XPath 2.0) applied to the team XML that TeamXMLGenerator makes, as TeamFilterParser runs it.
    /// </summary>
    public class TeamFilterTests
    {
        private static team_member Member(int id, TeamAdminRights rights, params string[] roles)
        {
            // Role ids are derived from the member id, so member 2's roles Approver and Clerk get
            // ids 20 and 21 and no two roles share an id.
            return new team_member { id = id, admin_rights = rights, team_role = roles.Select((r, i) => new team_role { id = id * 10 + i, name = r }).ToList() };
        }

        [Fact]
        public void FilterKeepsTheMembersWhoseXmlMatchesAndRefusesABadExpression()
        {
            List<team_member> members = new List<team_member>
            {
                Member(1, TeamAdminRights.None, "Clerk"),
                Member(2, TeamAdminRights.None, "Approver", "Clerk"),
                Member(3, TeamAdminRights.ANYADMIN, "Approver"),
                Member(4, (TeamAdminRights)(-1)),
            };
            team team = new team { id = 7, team_member = members };
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(new TeamXMLGenerator(new GeneralEntityContext()).GenerateTeamXML(team).ToString());
            TeamFilterParser parser = new TeamFilterParser();

            // Members 2 and 3 hold an Approver role, member 1 has only Clerk and member 4 has
            // none; the expected ids are compared in list order.
            Assert.Equal(new[] { 2, 3 }, parser.ParseAndApplyTeamFilter(xml, "some $r in role satisfies $r = 'Approver'", members).Select(m => m.id));
            // a manager attribute selected stands for a manager with all rights (-1) only
            Assert.Equal(new[] { 4 }, parser.ParseAndApplyTeamFilter(xml, "@manager", members).Select(m => m.id));
            // An unclosed predicate must throw rather than yield an empty result.
            Assert.ThrowsAny<System.Exception>(() => parser.ParseAndApplyTeamFilter(xml, "role[", members));
        }
    }
}
