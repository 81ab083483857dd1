/*
 * Runs team filter rules through BusinessRuleServices against a team built in the test database.
 * The three users are saved first, so their user_id values can be put into the team_member rows;
 * then the team is committed. Each GetFilterResult call is checked for the chosen members, the
 * logged output, the count from a braced XPath filter, and the error from a script that does not
 * parse. GetFunctions is checked for which team methods a script may call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.SharedServices.QueryServices;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// A team's filter rule tried out as 019's BusinessRuleServices runs it (RuleExecutionService: JavaScript with the team's
    /// base methods, or a braced XPath filter), on a team stored in the database.
    /// </summary>
    public class BusinessRuleTests
    {
        /// <summary>
        /// Appends ten hex characters of a new GUID, so user names, SIDs and team names differ from
        /// rows left by earlier runs.
        /// </summary>
        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 10);

        [Fact]
        public void ATeamRuleKeepsTheMembersItChoosesAndAFaultyScriptIsReported()
        {
            // Only reads TestDatabase.ConnectionString and discards the value; the context is then
            // created directly rather than through TestDatabase.NewContext.
            string unused = TestDatabase.ConnectionString;
            using (var context = new GeneralEntityContext())
            {
                var users = new[] { "ann", "bob", "cid" }.Select(n => new cf_users { username = Unique(n), displayname = n, sid = Unique("S-1-5-"), is_activated = 1, user_type = UserType.LocalUser }).ToArray();
                context.GetPersistenceContext().cf_users.AddRange(users);
                // Committed before the team is built, because the team_member rows take
                // users[i].user_id, which the users get only from this save.
                context.Commit();
                var team = new team { name = Unique("team"), team_member = new List<team_member>() };
                // The role is named Reviewer while the script asks for 'reviewer', yet ann and cid
                // are returned, so that lookup ignores case; the braced filter below uses the
                // exact name.
                var reviewer = new team_role { name = "Reviewer" };
                team.team_member.Add(new team_member { user_group_id = users[0].user_id, team_role = new List<team_role> { reviewer } });
                // bob holds no role but has MANAGE_MEMBERS rights; with an amount of 5,
                // getManagers returns him alone.
                team.team_member.Add(new team_member { user_group_id = users[1].user_id, admin_rights = TeamAdminRights.MANAGE_MEMBERS, team_role = new List<team_role>() });
                team.team_member.Add(new team_member { user_group_id = users[2].user_id, team_role = new List<team_role> { reviewer } });
                context.GetPersistenceContext().team.Add(team);
                context.Commit();
                var rules = new BusinessRuleServices(new WebApiContext(context));

                // Example: the amount "500" arrives as a JSON string, yet "500" > 100 holds in
                // JavaScript, so the reviewers are returned. log writes 'amount 500' plus a
                // newline into TestOutput.
                string script = "log('amount ' + dataset.amount);\nreturn dataset.amount > 100 ? team.getMembersWithRole('reviewer') : team.getManagers();";
                var big = rules.GetFilterResult(new BusinessRuleDC { TeamId = team.id, Script = script, jsonData = "{\"amount\":\"500\"}" });
                Assert.Null(big.Error);
                // The members are sorted before comparing, so the order in which the rule returns
                // them does not matter.
                Assert.Equal(new[] { users[0].username, users[2].username }, big.Members.OrderBy(m => m));
                Assert.Equal("amount 500\n", big.TestOutput);
                Assert.Equal(new[] { users[1].username }, rules.GetFilterResult(new BusinessRuleDC { TeamId = team.id, Script = script, jsonData = "{\"amount\":\"5\"}" }).Members);

                // a braced script is an XPath filter over each member of the team XML
                var xpath = rules.GetFilterResult(new BusinessRuleDC { TeamId = team.id, Script = "{role = 'Reviewer'}" });
                // Two members match: the two holding the Reviewer role.
                Assert.Equal(2, xpath.TotalCount);

                // The unclosed call does not throw out of GetFilterResult; the failure comes back
                // as text in Error.
                Assert.NotEmpty(rules.GetFilterResult(new BusinessRuleDC { TeamId = team.id, Script = "return team.getManagers(;" }).Error);
                // GetFunctions lists the methods a team script may call: getMembersWithRole is
                // among them and getAllMembers is not.
                Assert.Contains("getMembersWithRole", rules.GetFunctions("team").FunctionNameList);
                Assert.DoesNotContain("getAllMembers", rules.GetFunctions("team").FunctionNameList);
            }
        }
    }
}
