/*
 * Runs a team's business rule (a task's team filter) and answers the team's users it keeps. A rule whose script is
 * braced ("{role = 'Reviewer'}") is an XPath 2.0 filter applied to each <member> of the team XML (TeamFilterParser over
 * TeamXMLGenerator's XML); any other script is JavaScript (the served interpreter Jint) run as the body of a function
 * after the base methods (BusinessRules/UserInputRule/TeamMethods.js beside the program). The script sees `team`
 * ({id, name, members: [{id, userId, name, manager, roles}]}), `dataset` (the instance's dataset XML as JSON), `process`
 * ({id, name, timeZone}) and `instance` ({id}), and returns the members to keep (member objects, user names or user ids);
 * `log(value)` writes a line of the test output.
 */
using FormsModel.RoutingModels;
using Jint;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obnevio.Forms.EntityModels.EntityViewModel;
using Obnevio.Forms.EntityModels.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using WebCommonCtrls.XML_Extensions;

namespace Obnevio.Forms.EntityModels
{
    public class RuleExecutionService
    {
        public enum BaseMethodTypes
        {
            UserInputRule
        }

        public static readonly string JintParserError = typeof(Jint.Parser.ParserException).FullName;
        public static readonly string JintRuntimeJSError = typeof(Jint.Runtime.JavaScriptException).FullName;

        /// <summary>
        /// The output of the last team filter run on this thread (logged with a failed filter).
        /// </summary>
        [ThreadStatic]
        public static string TeamFilterDetail;

        public static RuleExecutionService Current { get; } = new RuleExecutionService();

        public static string BaseMethodDirectory(BaseMethodTypes type)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BusinessRules", type.ToString()) + Path.DirectorySeparatorChar;
        }

        public List<TeamUserDC> ExecuteTeamScriptFilter(IEntityContext appContext, team team, business_rule rule, cf_bp_main_instances busiInstance,
            cf_bp_processes busiProcess, XmlDocument xmlData, ref string testOutput)
        {
            List<TeamUserDC> teamUsers = new TeamUserService(appContext).GetAllTeamUsers(team);
            TeamFilterDetail = testOutput = string.Empty;
            if (rule.IsXPathRule)
            {
                XmlDocument teamXml = new TeamXMLGenerator(appContext).GenerateTeamXML(team).ToXmlDocument();
                string xpath = rule.script.Trim();
                List<int> memberIds = new TeamFilterParser().ParseAndApplyTeamFilter(teamXml, xpath.Substring(1, xpath.Length - 2), team.team_member.ToList())
                    .Select(m => m.id).ToList();
                return teamUsers.Where(u => u.MemberIds.Any(memberIds.Contains)).ToList();
            }

            StringBuilder output = new StringBuilder();
            Engine engine = new Engine();
            engine.SetValue("log", new Action<object>(value => output.Append(Convert.ToString(value)).Append('\n')));
            engine.SetValue("__team", JsonConvert.SerializeObject(new
            {
                id = team.id,
                name = team.name,
                members = teamUsers.Select(u => new { id = u.MemberId, userId = u.UserId, name = u.Name, manager = u.AdminRights != TeamAdminRights.None, roles = u.team_role.Select(r => r.name) })
            }));
            engine.SetValue("__dataset", xmlData?.DocumentElement == null ? "{}" : JsonConvert.SerializeXmlNode(xmlData.DocumentElement, Newtonsoft.Json.Formatting.None, true));
            engine.SetValue("__process", JsonConvert.SerializeObject(busiProcess == null ? null : new { id = busiProcess.process_id, name = busiProcess.cf_business_processes?.name, timeZone = busiProcess.tz_setting }));
            engine.SetValue("__instance", JsonConvert.SerializeObject(busiInstance == null ? null : new { id = busiInstance.bp_instance_id }));
            try
            {
                engine.Execute("var team = JSON.parse(__team), dataset = JSON.parse(__dataset), process = JSON.parse(__process), instance = JSON.parse(__instance);");
                engine.Execute(File.ReadAllText(BaseMethodDirectory(BaseMethodTypes.UserInputRule) + "TeamMethods.js"));
                engine.Execute("var __result = (function () {\n" + rule.script + "\n})();");
                JArray kept = JArray.Parse(engine.Execute("JSON.stringify(__result === undefined || __result === null ? [] : [].concat(__result))").GetCompletionValue().AsString());
                return teamUsers.Where(u => kept.Any(k => k.Type == JTokenType.Object ? (int?)k["userId"] == u.UserId
                    : k.Type == JTokenType.Integer ? (int)k == u.UserId
                    : string.Equals((string)k, u.Name, StringComparison.OrdinalIgnoreCase))).ToList();
            }
            finally
            {
                TeamFilterDetail = testOutput = output.ToString();
            }
        }
    }
}
