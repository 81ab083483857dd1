/*
 * Turns team members and roles, completed task history and routing XML into JSON strings. Team and
 * task data are projected into anonymous objects and written by one JavaScriptSerializer per
 * instance. The routing XML is converted with Json.NET after list nodes are marked as arrays, then
 * reshaped into a script assignment.
 */
using Obnevio.Forms.EntityModels.EntityViewModel;
using Obnevio.Forms.EntityModels.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using System.Xml;

namespace Obnevio.Forms.EntityModels.Services
{
    public class JsonConversionService : IJsonConversionService
    {
        JavaScriptSerializer _Serializer;

        public JsonConversionService()
        {
            _Serializer = new JavaScriptSerializer();
        }

        public string ConvertTeamToJSON(IEntityContext appContext, int teamId, List<TeamUserDC> teamUsers)
        {
            // Each member is written with UserId as both id and userId, username and displayname
            // from cf_users, and its team_role entries as id/name pairs.
            var json = new { id = teamId, members = teamUsers.Select(teamMember => new { id = teamMember.UserId, userId = teamMember.UserId, name = teamMember.cf_users.username, displayName = teamMember.cf_users.displayname, roles = teamMember.team_role.Select(role => new { id = role.id, name = role.name }) }) };
            return _Serializer.Serialize(json);
        }

        public string ConvertTeamToRolesJSON(team team)
        {
            var roles = team.team_role.Select(role => new { id = role.id, name = role.name });
            return _Serializer.Serialize(roles);
        }

        public string ConvertInstanceToUserTasksJSON(cf_bp_main_instances mainInstance)
        {
            // A null instance yields an empty JSON array rather than null.
            if (mainInstance == null)
            {
                return "[]";
            }
            var stepIdToSubmissions = new Dictionary<int, List<cf_submissions>>();
            var steps = new HashSet<cf_bp_steps>();

            // Collects history from all worker instances, keeping only complete entries with a
            // finish date, newest first, so each step's list runs from newest to oldest.
            foreach (var history in mainInstance.cf_bp_worker_instances.SelectMany(gb => gb.cf_bp_worker_instance_history).Where(h => h.finish_date != null && h.status == "complete").OrderByDescending(h => h.finish_date))
            {
                var submission = history.submission;
                var step = history.cf_bp_steps;
                // History without a submission is dropped. A step therefore appears only with at
                // least one submission, which keeps First below from failing.
                if (submission != null)
                {
                    if (!stepIdToSubmissions.ContainsKey(step.step_id))
                    {
                        stepIdToSubmissions.Add(step.step_id, new List<cf_submissions>());
                    }

                    steps.Add(step);
                    stepIdToSubmissions[step.step_id].Add(submission);
                }
            }

            // lastAssignment is the first submission in the step's list, which is the most
            // recently finished one. assignees lists all submissions in the same newest-first
            // order.
            var stepAssignments = steps.Select(step => new { step_id = step.step_id, step = step.name, lastAssignment = new { id = stepIdToSubmissions[step.step_id].First().cf_user_snapshot.user_id, name = stepIdToSubmissions[step.step_id].First().cf_user_snapshot.username, action = stepIdToSubmissions[step.step_id].First().action }, assignees = stepIdToSubmissions[step.step_id].Select(submission => new { id = submission.cf_user_snapshot.user_id, name = submission.cf_user_snapshot.username, action = submission.action }) });
            return _Serializer.Serialize(stepAssignments);
        }

        private void AddJsonNetRootAttribute(XmlDocument xmlD)
        {
            // Declares the json prefix on the root element so that Json.NET reads json:Array
            // attributes. It needs a DocumentElement and changes the document in place.
            var jsonNode = xmlD.CreateAttribute("xmlns", "json", "http://www.w3.org/2000/xmlns/");
            jsonNode.Value = "http://james.newtonking.com/projects/json";
            xmlD.DocumentElement.SetAttributeNode(jsonNode);
        }

        // Don't save the file - Just return the string
        public string ConvertVariablesToJSON(cf_bp_processes process, XmlDocument routingXml)
        {
            // The passed-in routingXml is modified: it gains the namespace declaration and any
            // array markers.
            AddJsonNetRootAttribute(routingXml);

            // Select complex nodes
            XmlNodeList complexNodeList = routingXml.SelectNodes("dataset//*[@type='complex']");

            if (complexNodeList != null)
            {
                foreach (XmlElement element in complexNodeList)
                {
                    XmlAttribute mPathAttribute = element.Attributes["m_path"];

                    // Only want to add this to the complex types that are actually lists/arrays
                    if (mPathAttribute != null
                        && (mPathAttribute.Value.Substring(mPathAttribute.Value.Length - 1) == "_"))
                    {
                        var jsonArrayFlagNode = routingXml.CreateAttribute("json", "Array", "http://james.newtonking.com/projects/json");
                        jsonArrayFlagNode.Value = "true";
                        element.SetAttributeNode(jsonArrayFlagNode);
                    }

                }
            }

            string json = Newtonsoft.Json.JsonConvert.SerializeXmlNode(routingXml);
            // A result of two characters or fewer, such as "{}", returns null.
            if (json.Length > 2)
            {

                // Singleline lets the lazy match span newlines up to the second opening brace. For
                // example, {"dataset":{"a":"1"}} becomes var $var = {"a":"1"}}.
                json = System.Text.RegularExpressions.Regex.Replace(json, "^{(.*?){", "var $var = {", System.Text.RegularExpressions.RegexOptions.Singleline);

                // Strip the root node
                return json.Substring(0, json.Length - 1);
            }
            else return null;
        }


    }
}
